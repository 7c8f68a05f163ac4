/*
 * While Constants.Fire is set, each frame plays a water sound and casts a ray 50 units forward
 * from this object. Each frame the ray hits something tagged Water, a counter drops by 10; once it
 * falls below 10, the level is marked complete and the object named Fire is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

public class FireRayCast : MonoBehaviour {
	
	/// <summary>
	/// Starts at 3000 and drops 10 per hit frame, so 300 hit frames are needed: after 299 it is 10,
	/// which is not below 10.
	/// </summary>
	private int count=3000;
	
	public GameObject WaterSoundObj;

	public AudioSource WaterSound;
	
	private GameObject Fire;
	
	private float CounterC;
	
	private float counter =10f;
	
	// Use this for initialization
	void Start () {
		counter=10f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Constants.Fire)
		{
			WaterSoundObj.SetActive(true);
			if(!WaterSound.isPlaying)
			{
				WaterSound.Play();
			}
			
			RaycastHit hit;
			Vector3 fwd = transform.TransformDirection(Vector3.forward);	
			Debug.DrawRay(transform.position, fwd * 20, Color.green);
			
			if(Physics.Raycast (transform.position, fwd,out hit,50))
			{	
				if(hit.collider.tag=="Water")						
				{
					count =count-10;
					Debug.Log("Count"+count);					
				}
				
				if(hit.collider.tag=="Water"&&count<10)						
				{	
					Constants.isLevelComplete=true;
					Fire=GameObject.Find("Fire");
					Fire.SetActive(false);
					Debug.Log("Hit");					
				}
			}
		}
		else if(!Constants.Fire)
		{
			// The water object is shown only while Constants.Fire is set.
			WaterSoundObj.SetActive(false);
		}
	}
}

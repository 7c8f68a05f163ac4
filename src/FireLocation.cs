/*
 * Switches the scene from driving to the on-foot firefighting stage when a collider tagged Truck
 * enters this trigger. It sets a shared flag in Constants, starts the background sound, hides the
 * driving cameras, controls, cars and truck, and shows the player controls, fire button and
 * message.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

public class FireLocation : MonoBehaviour {

	public  GameObject playerRelitiveControls;
	
	public  GameObject insideView;
	
	public GameObject insideCamera;
	
	public GameObject outSideCamera;
	
	public GameObject fireButton;
	
	public  GameObject hudCamera;
	
	public GameObject FireTruck;
	
	public GameObject Textmsg;
	
	public GameObject Camerabtn;
	
	public GameObject Gear;
	public GameObject Race;
	public GameObject Brake;
	
	public GameObject Steering;
	
	public GameObject cars;
	
	public GameObject ArrowAnimation;

	public AudioSource GameBgSound;

	/// <summary>
	/// Unity calls this when another collider enters this object's trigger; colliders with any tag
	/// other than Truck change nothing.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag == "Truck")
		{
			// Constants is used through its type name, so this flag is shared state that any other
			// script can read.
			Constants.FireLocationHit = true;
			GameBgSound.Play ();
			ArrowAnimation.SetActive(false);
			insideView.SetActive(false);
			insideCamera.SetActive(false);
			
			outSideCamera.SetActive(false);
			cars.SetActive(false);
			playerRelitiveControls.SetActive(true);
			fireButton.SetActive(true);
			FireTruck.SetActive(false);
			Textmsg.SetActive(true);
			Debug.Log("TargetEnter");
			Camerabtn.SetActive(false);
			
			Gear.SetActive(false);
			Race.SetActive(false);
			Brake.SetActive(false);
			Gear.SetActive(false);
			Steering.SetActive(false);
			
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

/*
 * Reacts to trigger contacts by tag. A civilian hit hides the live civilian object and shows the
 * dead one, and a MiniBus hit stops this object's TrafficMovement.
 */
using UnityEngine;

public class CriminalCarCollision : MonoBehaviour {

	public GameObject CivillianLive;
	public GameObject CivillianDie;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		
		// Both branches test the other collider's tag; contacts with any other tag are ignored.
		if(other.collider.tag == "Civillian")
		{
			CivillianLive.SetActive(false);
			CivillianDie.SetActive(true);
			Debug.Log("Civillianhit");
		}
		else if(other.collider.tag == "MiniBus")
		{
			gameObject.GetComponent<TrafficMovement>().enabled =false;
			Debug.Log("jeep hit");
		}
	}
}

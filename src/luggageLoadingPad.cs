/*
 * Plays a forty-second loading sequence when a Vehicle-tagged collider enters: the outside camera
 * gives way to the loading animation, then pipes appear, the drop props hide, the camera returns
 * and the second objective replaces the first.
 */
using UnityEngine;
using System.Collections;

public class luggageLoadingPad : MonoBehaviour {

	public GameObject loadingAnimatin;
	public GameObject firstObjective;
	public GameObject secondObjective;
	public GameObject outSideCamera;
	public GameObject pipes;
	public GameObject dropPipes;
	public GameObject dropBoxes;
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
			
	}
	
	void OnTriggerEnter(Collider other){
		if (other.collider.tag == "Vehicle") 
		{
			Debug.Log("heloooooooooooooooooooooooooooooooooo");
			StartCoroutine (WaitTime (40));
			
		} 
		
		
	}

	IEnumerator WaitTime(float waitTime) 
	{ 
			  outSideCamera.SetActive (false);
			  loadingAnimatin.SetActive(true);
			   yield return new WaitForSeconds(waitTime); 
				
				// Only the three prop fields are optional; the camera, animation and objective
				// fields must be assigned.
				if (pipes != null) 
				{
					   pipes.SetActive(true);
				}

				if(dropPipes != null) 
				{
					  dropPipes.SetActive(false);
				}

				if(dropBoxes != null) 
				{
					  dropBoxes.SetActive(false);
				}

				secondObjective.SetActive (true);
				outSideCamera.SetActive (true);
			  loadingAnimatin.SetActive(false);
			  firstObjective.SetActive (false);

	}
}

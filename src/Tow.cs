/*
 * Hands the tow task from the first objective and car to the second when a Tow-tagged collider
 * enters, and disables the TowPoint collider for ten seconds once Constants.PreDestination is set.
 */
using UnityEngine;
using System.Collections;

public class Tow : MonoBehaviour {

	public GameObject Car1;
	public GameObject Car2;
	public GameObject firstObjective;
	public GameObject secondObjective;
	bool pre = true;
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {

		if(Constants.PreDestination && pre)
		{
			// Cleared first so that later frames don't start another timer.
			pre = false;
			StartCoroutine (WaitTime(10));
		}
			
	}

	void OnTriggerEnter(Collider other){
			
			if (other.collider.tag == "Tow") 
			{
				 secondObjective.SetActive(true);
				 Car2.SetActive(true);
				 firstObjective.SetActive(false);
				 Car1.SetActive(false);
				 Debug.Log("Falling Down");
			}


}

	IEnumerator WaitTime(float waitTime) 
    { 
		Debug.Log ("fffffffffffffffffffffffffffffff");
		GameObject.Find("TowPoint").GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(waitTime); 
		GameObject.Find("TowPoint").GetComponent<BoxCollider>().enabled = true;
   }
}

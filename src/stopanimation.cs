using UnityEngine;
using System.Collections;

public class stopanimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		  StartCoroutine (WaitTime3 (1f));
			
	}
	
	// Update is called once per frame
	void Update () {
			
	}

	 IEnumerator WaitTime3(float waitTime) 
	{ 
		   yield return new WaitForSeconds(waitTime); 
		   animation.Stop("Shot_Rifle");
	}


}

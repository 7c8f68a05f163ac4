using UnityEngine;
using System.Collections;

public class terrorAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		  StartCoroutine (WaitTime (1.5f));
	}
	
	// Update is called once per frame
	void Update () {
			
	}

	 IEnumerator WaitTime(float waitTime) 
	{ 
		  animation.Play("Run");
		  yield return new WaitForSeconds(waitTime); 
		  animation.Stop("Run");
		  animation.Play ("Shot_Rifle");
	}

}

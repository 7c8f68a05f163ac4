/*
 * Plays a timed sequence: three seconds after start the standing snatcher is swapped for the
 * running one, and three seconds later the runner and the static fake car are hidden and the
 * moving fake car is shown.
 */
using UnityEngine;
using System.Collections;

public class level4controller : MonoBehaviour {

    public GameObject snatcher;
	public GameObject snatcherRun;
	public GameObject fakecarStatic;
	public GameObject fakecarRun;
	// Use this for initialization
	void Start () {
			StartCoroutine(WaitTime1(3f));
	}
	
	// Update is called once per frame
	void Update () {
			
	}


	IEnumerator WaitTime1(float waitTime) 
	{ 
		yield return new WaitForSeconds(waitTime); 
		snatcher.SetActive(false);
		snatcherRun.SetActive (true);
		StartCoroutine(WaitTime2(3f));
	}

	IEnumerator WaitTime2(float waitTime) 
	{ 
		yield return new WaitForSeconds(waitTime); 		
		snatcherRun.SetActive (false);
		fakecarStatic.SetActive (false);
		fakecarRun.SetActive (true);
	}

}

/*
 * Eight seconds after the scene starts, the criminal and the lady each switch once from their
 * first pose object to their second, by turning four scene objects off and on.
 */
using UnityEngine;
using System.Collections;

public class SnatchController : MonoBehaviour {

	// Use this for initialization
    public GameObject CriminalRun;
    public GameObject CriminalSnatch;
    public GameObject LadyStand;
    public GameObject LadyRun;
	void Start () {
      
        StartCoroutine(WaitTime(8f));
    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator WaitTime(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        CriminalRun.SetActive(false);
        CriminalSnatch.SetActive(true);
        LadyStand.SetActive(false);
        LadyRun.SetActive(true);

    }
}

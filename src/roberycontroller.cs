/*
 * Eight seconds after Start, CriminalIn is hidden; on levels 3 and 4 a second coroutine shows
 * Criminalout four seconds later, twelve seconds in all, while other levels leave Criminalout
 * untouched.
 */
using UnityEngine;
using System.Collections;

public class roberycontroller : MonoBehaviour {

public GameObject CriminalIn;
public GameObject Criminalout;
	// Use this for initialization
	void Start () {
        StartCoroutine(WaitTime(8f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator WaitTime(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        CriminalIn.SetActive(false);
        if (Constants.LevelNumber == 3 || Constants.LevelNumber == 4)
        {
            StartCoroutine(WaitTime3(4f));
        }

    }

    IEnumerator WaitTime3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Criminalout.SetActive(true);
    }


}

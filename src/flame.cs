using UnityEngine;
using System.Collections;

public class flame : MonoBehaviour {

	// Use this for initialization
    public GameObject flames;
	void Start () {
        
        // The flames switch on 8 s after start. Scaled time is used, so a pause delays them.
        StartCoroutine(WaitTime(8f));
    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator WaitTime(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        flames.SetActive(true);
      
    }
}

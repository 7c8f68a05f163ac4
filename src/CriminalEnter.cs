using UnityEngine;

public class CriminalEnter : MonoBehaviour {
	public GameObject Destination;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("hellooooooooooooo");

		// Only a collider tagged exactly "Vehicle" completes the level; anything else just logs.
		if (other.collider.tag == "Vehicle") {
			Constants.isLevelComplete = true;
		}
		
	}

}

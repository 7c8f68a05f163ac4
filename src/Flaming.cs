using UnityEngine;

public class Flaming : MonoBehaviour {
	public GameObject flame;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("hellooooooooooooo");
		
		// Only a "Criminal" entry lights the flame; nothing here switches it off again.
		if (other.collider.tag == "Criminal") {
			flame.SetActive(true);
		}
		
	}
}

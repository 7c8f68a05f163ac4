using UnityEngine;

public class StopCar : MonoBehaviour {

	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
			
	}
	  void OnTriggerEnter(Collider other)
	  {
			Debug.Log("hellooooooooooooo");
			if (other.collider.tag == "Vehicle") 
				{
					gameObject.GetComponent<hoMove> ().Stop ();
				}
	  }
}

using UnityEngine;

public class force : MonoBehaviour {

	// Use this for initialization
	void Start () {
			
	}
	
	void FixedUpdate(){
		 
		gameObject.rigidbody.AddForce (transform.forward * 1000f);
	}
}

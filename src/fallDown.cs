using UnityEngine;

public class fallDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
			
	}

	void OnCollisionEnter(Collision  collision){
		if (collision.collider.tag == "Terrain") {
			Constants.isGameOver = true;
			Debug.Log("terrain hitting");
			Debug.Log ("gameover" + Constants.isGameOver);
		}
	}
}

using UnityEngine;

public class luggageControl : MonoBehaviour {
	public GameObject luggage1;
	public GameObject luggage2;
	public GameObject luggage3;
	// Use this for initialization
	void Start () {
		if (luggage1 != null) 
		{
			  luggage1.SetActive (true);
		}

		if (luggage2 != null) 
		{
				luggage2.SetActive (true);
		}

		if (luggage3 != null) 
		{
				luggage3.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
			
	}
}

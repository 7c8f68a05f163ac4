using UnityEngine;

public class PAnimation : MonoBehaviour {

		// Use this for initialization
		void Start ()
		{

		}
		
		// Update is called once per frame
		void Update ()
		{
				if (Constants.PoliceAnimation) {
						animation.Play ("Aming");
				}
		}
}

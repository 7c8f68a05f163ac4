/*
 * Each frame checks four parking flags in Constants. When all are set, it disables cube1RayCast on
 * the object named Cube1 and runs a four-second WaitTime. WaitTime shows the progress bar and the
 * optional destination and animation, and hides race and brake for the wait. It then restores
 * them, hides the fuel pad, re-enables the raycast and shows FuelObj.
 */
using UnityEngine;
using System.Collections;

public class FuelPadScript : MonoBehaviour {

	public  GameObject progressBar;
	
	public GameObject fuelPad;

	public GameObject destination;

	public GameObject Z_Animation;

	public GameObject race;

	public GameObject brake;

	public GameObject FuelObj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Constants.cube1Parked && Constants.cube2Parked && Constants.cube3Parked && Constants.cube4Parked)
		{
			GameObject.Find ("Cube1").GetComponent<cube1RayCast> ().enabled=false;
			// Clearing only cube1Parked makes the condition false again, so the coroutine starts
			// once each time all four become set.
			Constants.cube1Parked=false;
			Debug.Log("destinationHit");	
			StartCoroutine(WaitTime(4));
		}	
	}
	
	IEnumerator WaitTime(float waitTime) {
		// On level 5 the count rises at the start of the wait, and the level completes only when
		// it is exactly 2 afterwards.
		if (Constants.LevelNumber == 5) {
			Constants.FuelPad = Constants.FuelPad + 1;		
		}
				// Z_Animation, destination and FuelObj may be left unassigned; race, brake,
				// progressBar and fuelPad are used without checks.
				if (Z_Animation != null) {
						Z_Animation.SetActive (true);
				}

				progressBar.SetActive (true);

				if (destination != null) {
						destination.SetActive (true);
				}

				race.SetActive (false);
				brake.SetActive (false);

				yield return new WaitForSeconds (waitTime);

				race.SetActive (true);
				brake.SetActive (true);

				fuelPad.SetActive (false);

				if (Z_Animation != null) {
						Z_Animation.SetActive (false);
				}
				GameObject.Find ("Cube1").GetComponent<cube1RayCast> ().enabled = true;
				if (Constants.LevelNumber == 5 && Constants.FuelPad == 2) {
						Constants.isLevelComplete = true;
				}
			if(FuelObj!=null)
			{
				FuelObj.SetActive(true);
			}
	}
}

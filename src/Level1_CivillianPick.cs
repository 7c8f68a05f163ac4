/*
 * Runs the pickup scene once all four parking cubes report parked, in the same order as the
 * drop-off script. It clears cube1Parked and disables Cube1's raycast so the coroutine starts only
 * once. WaitTime then lets the assigned civilians walk using their MoveTowardsCar targets and
 * shows them on the outside camera. After the wait it hides them and swaps the parking pad for the
 * destination pad. It also shows the objective when one is assigned.
 */
using UnityEngine;
using System.Collections;

public class Level1_CivillianPick : MonoBehaviour
{
	public GameObject outsideCamera;
	public GameObject insideCamera;
	public GameObject insideView;
	
	public GameObject civillian1;
	public GameObject civillian2;
	public GameObject civillian3;
	public GameObject civillian4;
	public GameObject civillian5;
	public GameObject civillian6;
	public GameObject civillian7;

	public GameObject Objective;

	public GameObject destinationPad;
	public GameObject parkingPad;
	public GameObject arrowAnimation;


	void Start ()
	{
	
	}
	

	void Update ()
	{
		if (Constants.cube1Parked && Constants.cube2Parked && Constants.cube3Parked && Constants.cube4Parked) {
			GameObject.Find ("Cube1").GetComponent<cube1RayCast> ().enabled = false;

			Constants.cube1Parked = false;
			Debug.Log ("destinationHit");
			StartCoroutine (WaitTime (4));
		}
	
	}


	IEnumerator WaitTime (float waitTime)
	{
		// Unlike the drop-off script, civilians keep the positions and targets they already have;
		// enabling MoveTowardsCar is what starts them walking.
		civillian1.GetComponent<MoveTowardsCar> ().enabled = true;
		civillian2.GetComponent<MoveTowardsCar> ().enabled = true;
		
		if (civillian3 != null) {
			civillian3.GetComponent<MoveTowardsCar> ().enabled = true;
		}
		if (civillian4 != null) {
			civillian4.GetComponent<MoveTowardsCar> ().enabled = true;
		}
		if (civillian5 != null) {
			civillian5.GetComponent<MoveTowardsCar> ().enabled = true;
		}
		if (civillian6 != null) {
			civillian6.GetComponent<MoveTowardsCar> ().enabled = true;
		}
		if (civillian7 != null) {
			civillian7.GetComponent<MoveTowardsCar> ().enabled = true;
		}
		
		outsideCamera.SetActive (true);
		insideView.SetActive (false);

		outsideCamera.GetComponent<SimpleSmoothFollow> ().target = civillian1.transform;
		outsideCamera.GetComponent<SimpleSmoothFollow> ().distance = 3;

		// The outside camera stays on civilian1 at distance 3 for the wait, 4 seconds when called
		// from Update.
		yield return new WaitForSeconds (waitTime);

		outsideCamera.GetComponent<SimpleSmoothFollow> ().target = GameObject.Find ("firetruck").transform;
		outsideCamera.GetComponent<SimpleSmoothFollow> ().distance = 10;
	
	
		civillian1.SetActive (false);
		civillian2.SetActive (false);
		if (civillian3 != null) {
			civillian3.SetActive (false);
		}
		if (civillian4 != null) {
			civillian4.SetActive (false);
		}
		if (civillian5 != null) {
			civillian5.SetActive (false);
		}
		if (civillian6 != null) {
			civillian6.SetActive (false);
		}
		if (civillian7 != null) {
			civillian7.SetActive (false);
		}
		// Cube1's raycast is re-enabled only after the parking pad is hidden, so the next parking
		// check runs against the destination pad.
		parkingPad.SetActive (false);
		GameObject.Find ("Cube1").GetComponent<cube1RayCast> ().enabled = true;
		
		destinationPad.SetActive (true);

		if (Objective != null) {
			Objective.SetActive(true);
		}
		if (arrowAnimation != null) {
			arrowAnimation.SetActive (false);
		}

		
	}
}

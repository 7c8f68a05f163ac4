/*
 * Runs the drop-off scene once all four parking cubes report parked. Update clears
 * Constants.cube1Parked and disables the cube1RayCast on Cube1, which stops the next frame from
 * starting the coroutine again. WaitTime then adds one to Constants.DestinationCounter. It places
 * the civilians around OutPosition, sends them toward Destination_Cube and points the outside
 * camera at them. After the wait it hides them, turns the camera back to the fire truck and marks
 * the level complete. Every object it looks up by name (Cube1, Destination_Cube, OutPosition,
 * firetruck) must exist in the scene.
 */
using UnityEngine;
using System.Collections;

public class Level1_CivillianDestination : MonoBehaviour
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
	Transform fireTruck;
	
	Transform destinationCube;
	Transform civillian_Out;
	
	public GameObject destination1;
	public GameObject destination2;
	public GameObject extraArrow;

	void Start ()
	{
	
	}
	
	
	void Update ()
	{
		if (Constants.cube1Parked && Constants.cube2Parked && Constants.cube3Parked && Constants.cube4Parked) {
			// Only cube1Parked is reset; with it false the four-way test fails on later frames, so
			// one arrival starts exactly one coroutine.
			Constants.cube1Parked = false;
			GameObject.Find ("Cube1").GetComponent<cube1RayCast> ().enabled = false;
			StartCoroutine (WaitTime (4));
		}
	
	}

	IEnumerator WaitTime (float waitTime)
	{
		// Counts this drop-off before anything else; level 8 reads the count after the wait to
		// decide whether it is finished.
		Constants.DestinationCounter += 1;
		if (destination2 != null) {
			destination2.SetActive (true);
		}

		civillian1.SetActive (true);
		civillian2.SetActive (true);
		destinationCube = GameObject.Find ("Destination_Cube").transform;
		civillian_Out = GameObject.Find ("OutPosition").transform;
		// civilian1 and civilian2 are required; they stand at OutPosition + (0,0,1) and at
		// OutPosition itself, and the optional ones use other offsets so nobody starts overlapped.
		civillian1.transform.position = civillian_Out.position + new Vector3 (0, 0, 1);
		civillian2.transform.position = civillian_Out.position;

		fireTruck = GameObject.Find ("firetruck").transform;


		outsideCamera.SetActive (true);
		insideView.SetActive (false);
		
		Debug.Log ("before_Coroutine");
		// The camera follows civilian1 at distance 3 while they walk, then goes back to the truck
		// at distance 10.
		outsideCamera.GetComponent<SimpleSmoothFollow> ().target = civillian1.transform;
		outsideCamera.GetComponent<SimpleSmoothFollow> ().distance = 3;
		
		civillian1.GetComponent<MoveTowardsCar> ().enabled = true;
		civillian2.GetComponent<MoveTowardsCar> ().enabled = true;
		
		
		civillian1.GetComponent<MoveTowardsCar> ().target = destinationCube;
		civillian2.GetComponent<MoveTowardsCar> ().target = destinationCube;
		
		if (civillian3 != null) {
			civillian3.SetActive (true);
			civillian3.transform.position = civillian_Out.position + new Vector3 (0, 0, 2);
			civillian3.GetComponent<MoveTowardsCar> ().enabled = true;
			civillian3.GetComponent<MoveTowardsCar> ().target = destinationCube;
		}
		if (civillian4 != null) {
			civillian4.SetActive (true);
			civillian4.transform.position = civillian_Out.position + new Vector3 (1, 0, 1);
			civillian4.GetComponent<MoveTowardsCar> ().enabled = true;
			civillian4.GetComponent<MoveTowardsCar> ().target = destinationCube;
		}
		if (civillian5 != null) {
			civillian5.SetActive (true);
			civillian5.transform.position = civillian_Out.position + new Vector3 (1, 0, 2);
			civillian5.GetComponent<MoveTowardsCar> ().enabled = true;
			civillian5.GetComponent<MoveTowardsCar> ().target = destinationCube;
		}
		if (civillian6 != null) {
			civillian6.SetActive (true);
			civillian6.transform.position = civillian_Out.position + new Vector3 (2, 0, 2);
			civillian6.GetComponent<MoveTowardsCar> ().enabled = true;
			civillian6.GetComponent<MoveTowardsCar> ().target = destinationCube;
		}
		if (civillian7 != null) {
			civillian7.SetActive (true);
			civillian7.transform.position = civillian_Out.position + new Vector3 (1, 0, 3);
			civillian7.GetComponent<MoveTowardsCar> ().enabled = true;
			civillian7.GetComponent<MoveTowardsCar> ().target = destinationCube;
		}
		
		// With the call from Update this is 4 seconds of walking before everyone is hidden.
		yield return new WaitForSeconds (waitTime);
		
		
		outsideCamera.GetComponent<SimpleSmoothFollow> ().target = fireTruck;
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
		
		if (extraArrow != null) {
			extraArrow.SetActive (true);
		}
		
		
		// Cube1's raycast is switched back on only when destination1 is assigned.
		if (destination1 != null) {
			destination1.SetActive (false);
			GameObject.Find ("Cube1").GetComponent<cube1RayCast> ().enabled = true;
		}

		// Any level other than 8 ends after one drop-off; level 8 ends only on the second, when
		// DestinationCounter reaches 2.
		if (Constants.LevelNumber != 8) {
			
			Constants.isLevelComplete = true;

		}

		if(Constants.LevelNumber == 8 && Constants.DestinationCounter == 2){

			Constants.isLevelComplete = true;
			
		}

	}
	
	
}

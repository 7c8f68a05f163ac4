/*
 * Waits 12 seconds after the scene starts, then turns on the HUD camera, pause, clock, map,
 * ArmyMan and joystick. It also hides the crime camera and, if assigned, SignalCars.
 */
using UnityEngine;
using System.Collections;

public class Level5Controller : MonoBehaviour
{

	public GameObject hudcamera;
	public GameObject pause;
	public GameObject Clock;
	public GameObject map;
	public GameObject ArmyMan;
	public GameObject JoyStickControl;
	public GameObject CrimeCamera;
	public GameObject SignalCars;
	void Start ()
	{
		StartCoroutine (WaitTime (12));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	IEnumerator WaitTime (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		
		hudcamera.SetActive (true);
		pause.SetActive (true);
		Clock.SetActive (true);
		map.SetActive (true);
		ArmyMan.SetActive(true);
		JoyStickControl.SetActive (true);
		CrimeCamera.SetActive (false);
		if(SignalCars != null){
			SignalCars.SetActive (false);
		}

		
	}
}

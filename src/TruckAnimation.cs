/*
 * Each frame, restores normal time scale and plays the "BikeAnimation" clip.
 */
using UnityEngine;

public class TruckAnimation : MonoBehaviour {
 void Start () {
	}
	
	void Update () {
	Time.timeScale = 1;
		animation.Play("BikeAnimation");
	}
}

/*
 * Each frame, checks whether the police object is within 5 units of the criminal and then ends the
 * chase. Ending stops the criminal's NavMeshAgent, plays the idle animation, turns off joystick
 * control of the object named Police and raises the shared flags. Levels 8 and 10 instead mark the
 * first objective and swap the objective objects, level 10 after a 4 second delay.
 */
using UnityEngine;
using System.Collections;

public class CriminalChased : MonoBehaviour {
	
	public GameObject police;
	public GameObject criminal;
	public GameObject firstObjective,secondObjective;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		float distance = Vector3.Distance(police.transform.position, criminal.transform.position);	
		
		// On any level except 8 and 10, a catch finishes the level outright.
		if(distance< 5f && Constants.LevelNumber != 8 && Constants.LevelNumber != 10 )
		{
			criminal.GetComponent<NavMeshAgent>().enabled=false;
			animation.Play ("Idle_Combat_Base");
			GameObject.Find("Police").GetComponent<JoyStickObjectMovementScript>().enabled=false;
				Constants.PoliceAnimation=true;
			Constants.isLevelComplete = true;			
		}
		// Setting Objective1 here makes the check below true in the same frame, so on level 8 the
		// level also completes on the first catch.
		if(distance< 5f && Constants.LevelNumber == 8)
		{
				
			Constants.Objective1 = true;
			criminal.GetComponent<NavMeshAgent>().enabled=false;
			if(firstObjective != null)
				firstObjective.SetActive(false);
			if(secondObjective !=null)
				secondObjective.SetActive(true);
		}
		if(distance< 5f && Constants.LevelNumber == 10)
		{
			// This runs every frame while in range, so a new coroutine starts each frame, and each
			// one sets Objective1 after its own 4 seconds.
			StartCoroutine(WaitTime3(4f));
		}
		if(distance< 5f && Constants.LevelNumber == 8 && Constants.Objective1)
		{
			criminal.GetComponent<NavMeshAgent>().enabled=false;	
			Constants.PoliceAnimation=true;
			GameObject.Find("Police").GetComponent<JoyStickObjectMovementScript>().enabled=false;
			animation.Play ("Idle_Combat_Base");
			Constants.isLevelComplete = true;
			
		}
		
		Debug.Log("levelNumber"+ Constants.LevelNumber);
	}
	/// <summary>
	/// The stop, the control lock and the animation happen at once; only the objective swap waits
	/// for waitTime seconds.
	/// </summary>
	IEnumerator WaitTime3(float waitTime)
	{
		
		criminal.GetComponent<NavMeshAgent>().enabled=false;	
		Constants.PoliceAnimation=true;
		GameObject.Find("Police").GetComponent<JoyStickObjectMovementScript>().enabled=false;
		animation.Play ("Idle_Combat_Base");
		yield return new WaitForSeconds(waitTime);
			Constants.Objective1 = true;
			if(firstObjective != null)
				firstObjective.SetActive(false);
			if(secondObjective !=null)
				secondObjective.SetActive(true);
		
	}
}

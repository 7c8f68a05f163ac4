/*
 * Watches the distance between the objects found as firetruck and CriminalCar, and stops the
 * criminal car's NavMeshAgent when it drops under 5 units. Outside level 8 this also completes the
 * level. On level 8 it starts a coroutine that sets Objective1 after 4 seconds and swaps the
 * objective objects.
 */
using UnityEngine;
using System.Collections;

public class CriminalDetection : MonoBehaviour {
	
	GameObject jeep;
	GameObject CriminalCar;
	public GameObject firstObjective,secondObjective;
	// Use this for initialization
	void Start () 
	{
	// The lookups run once. If either object is missing, Update does nothing for this object's
	// lifetime.
	jeep =  GameObject.Find("firetruck");
		CriminalCar =  GameObject.Find("CriminalCar");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(jeep !=null && CriminalCar!= null)
		{
			float distance = Vector3.Distance(jeep.transform.position, CriminalCar.transform.position);
			
			
			if(distance< 5f && Constants.LevelNumber != 8)
			{
				CriminalCar.GetComponent<NavMeshAgent>().enabled=false;
				Constants.isLevelComplete = true;
			}
			if(distance< 5f && Constants.LevelNumber == 8)
			{
				StartCoroutine(WaitTime3(4f));
			}
			if(distance< 5f && Constants.LevelNumber == 8 && Constants.Objective1)
			{
				CriminalCar.GetComponent<NavMeshAgent>().enabled=false;	
			}
		}
	}
	IEnumerator WaitTime3(float waitTime)
	{
		
		CriminalCar.GetComponent<NavMeshAgent>().enabled=false;	
		yield return new WaitForSeconds(waitTime);
			Constants.Objective1 = true;
			if(firstObjective != null)
				firstObjective.SetActive(false);
			if(secondObjective !=null)
				secondObjective.SetActive(true);
		
	}
}

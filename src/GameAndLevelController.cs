using UnityEngine;
using System.Collections;

public class GameAndLevelController : MonoBehaviour
{
	public GameObject[] Levels;
	GameObject Car, Starting;
	public GameObject listner,truck;
	void Start ()
	{
		// A missing key reads as 0, so sound starts off. Values other than 0 and 1 leave the
		// listener as it is.
		if(PlayerPrefs.GetInt("SoundValue")==0)
		{
			listner.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("SoundValue")==1)
		{
			listner.SetActive(true);
		}
		Car = GameObject.Find ("firetruck");
		CreateLevel (Constants.LevelNumber);
	}

	//***************IMPORTANT NOTE************
	/*
     Create Level Function Defines that, which level will instantiate on startup
     when player click any level.
    */
	public void CreateLevel (int levelNumber)
	{
		// Level numbers start at 1, so Levels[0] is level 1. A 0 or an out-of-range number throws.
		GameObject levelWalls = Levels [levelNumber-1];
		levelWalls.SetActive (true);

		// GameObject.Find only sees active objects, so the level must be activated first for its
		// StartPosition to be found.
		truck.transform.position=GameObject.Find("StartPosition").transform.position;

		/*
		 Each Scene contains a start position where car is placed.
		 */
		
		Starting = GameObject.Find ("StartPosition");
		Car.transform.position=Starting.transform.position;
	}
	
	void Update ()
	{
	}
	
	IEnumerator WaitTime (float waitTime)
	{
		yield return new WaitForSeconds (waitTime); 
	}

	IEnumerator WaitTime1 (float waitTime)
	{
		yield return new WaitForSeconds (waitTime); 
	}
}

/*
 * A fire button drives watering: ButtonDown sets Constants.Fire and increments SeedCounter,
 * ButtonUp clears Fire, and Update reads the count each frame to flag level completion or the
 * second objective and to toggle the water object.
 */
using UnityEngine;

public class testEvent : MonoBehaviour {
	public GameObject water;
	public bool isPressed;
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		 
				if (Constants.SeedCounter == 15 && Constants.LevelNumber != 4 && Constants.LevelNumber != 7 && Constants.LevelNumber != 9) 
				{
					Constants.isLevelComplete = true;
				}

				if(Constants.SeedCounter > 15)
			   {
						Constants.Level4SecondObjCheck = false;
			   }

				if(Constants.SeedCounter == 15)
				{
					  // Level 10 also meets the completion check above at 15.
					  if(Constants.LevelNumber == 4 || Constants.LevelNumber == 7 || Constants.LevelNumber == 9 || Constants.LevelNumber == 10)
					  {
						   Constants.Level4SecondObjCheck = true;
					  }
				}

				if (Constants.SeedCounter > 30 && Constants.LevelNumber == 4) {
						Constants.isLevelComplete = true;
				}

			  // If Fire is held while Level4SecondObjCheck is true, neither branch runs and water
			  // keeps its state.
			  if (Constants.Fire && !Constants.Level4SecondObjCheck) {
						water.SetActive (true); 
				} else if (!Constants.Fire) {
						water.SetActive (false); 
				}

				if (Constants.isLevelComplete) {
					water.SetActive (false);	
				}
		
	}

	
	public void ButtonDown(){
		
		Constants.Fire = true;
		isPressed = true;

		Debug.Log ("Button Down");
		Constants.SeedCounter ++;

	}
	
	public void ButtonUp(){
		Constants.Fire = false;
		isPressed = false;
		Debug.Log ("Button Up");		

		
	}

}

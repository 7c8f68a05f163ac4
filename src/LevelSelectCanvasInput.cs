/*
 * Handles the level-select screen: sound state on start, Escape back to truck selection, and every
 * level button through one handler keyed by the button's tag. Start must run before the handler,
 * because it builds the lock table from the saved unlock count. Tags 1 to 10 select a level, show
 * its objective panel and set the level number and timer. Tag 11 goes back, tag 12 loads the game
 * scene and tag 13 dismisses the locked message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectCanvasInput : MonoBehaviour
{
	int levelCounter;

	int[] lockedLevels;
	int currentUnlockLevel;

	
	public GameObject loading;

	public AudioSource click;
	public AudioSource bgSound; 

	public GameObject listner;
	
	public GameObject btnClick;
	
	public GameObject levelSelectionBgSoundObj;
	
	public GameObject Objective1;
	public GameObject Objective2;
	public GameObject Objective3;
	public GameObject Objective4;
	public GameObject Objective5;
	public GameObject Objective6;
	public GameObject Objective7;
	public GameObject Objective8;
	public GameObject Objective9;
	public GameObject Objective10;
	public GameObject next;
	public GameObject back;

	public AudioSource levelSelectionBgSound;

	public GameObject LockedMessage;


	void Start ()
	{
		if (PlayerPrefs.GetInt ("SoundValue") == 0) {
			listner.SetActive (false);
		} else if (PlayerPrefs.GetInt ("SoundValue") == 1) {
			listner.SetActive (true);
			
			levelSelectionBgSoundObj.SetActive (true);
			levelSelectionBgSound.Play ();
			
		}

		// One entry per tag from 1 to 13, read at tag - 1; 0 is open, -1 is locked. Entry 0 starts
		// open, so level 1 is open even with no saved count.
		lockedLevels = new int[]{0 , -1 , -1 , -1 , -1, -1, - 1, -1, -1, -1, -1, -1, -1};
		currentUnlockLevel = PlayerPrefs.GetInt (Constants.Player_Last_Unlock);
		Debug.Log ("PlayerLast Unlocked" + PlayerPrefs.GetInt (Constants.Player_Last_Unlock));
		// Opens the first currentUnlockLevel entries; with a saved count of 3, tags 1, 2 and 3
		// read 0.
		for (int i = 0; i < currentUnlockLevel; i++) {
			lockedLevels[i] = 0 ;
			Debug.Log ("Loop" + lockedLevels[i]);			
		}
		
		Constants.pausecontroller = false;
	}	
	// Update is called once per frame
	
		
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("TruckSelection");
		}

	}
	
	public void LevelsSelectionHandler (Button levelButton)
	{

		// The tag must be a whole number from 1 to 13; Convert.ToInt32 throws on a non-numeric
		// tag, and a larger value falls outside lockedLevels.
		levelCounter = Convert.ToInt32 (levelButton.tag);

		int lockState = lockedLevels [levelCounter - 1];

		// Tags 11 and 12 never show the locked message, whatever their entry holds.
		if (lockState == -1 && levelButton.tag != "12" && levelButton.tag != "11") {
			click.Play ();
			LockedMessage.SetActive(true);
			next.SetActive (false);
			back.SetActive(false);
		}

		// For tag 13 this runs after the check above, so a locked tag 13 shows the message and
		// closes it in the same call.
		if (levelButton.tag == "13") {
			Debug.Log("ok");
			LockedMessage.SetActive(false);
			next.SetActive(true);
			back.SetActive(true);
		}

		Debug.Log ("Index Value = " + lockState);
		// Entry 0 sends any tag other than 11 into the level branch, ahead of the tag 11 and 12
		// branches; those run only when this test fails.
		if (lockState == 0 && levelButton.tag != "11") {
			if (PlayerPrefs.GetInt ("SoundValue") == 1) {
				bgSound.Stop ();
				btnClick.SetActive (true);
				click.Play ();
			}
			Constants.LevelNumber = levelCounter;
			
			
			
			// Each case enables next and leaves exactly the matching objective panel active; tags
			// 11 to 13 match none of them.
			if (levelCounter == 1) {
				next.SetActive(true);

				Objective2.SetActive (false);
				Objective3.SetActive (false);
				Objective4.SetActive (false);
				Objective5.SetActive (false);
				Objective6.SetActive (false);
				Objective7.SetActive (false);
				Objective8.SetActive (false);
				Objective9.SetActive (false);
				Objective10.SetActive (false);
				Objective1.SetActive (true);
				
			} else if (levelCounter == 2) {

				next.SetActive(true);
		
				Objective1.SetActive (false);
				Objective3.SetActive (false);
				Objective4.SetActive (false);
				Objective5.SetActive (false);
				Objective6.SetActive (false);
				Objective7.SetActive (false);
				Objective8.SetActive (false);
				Objective9.SetActive (false);
				Objective10.SetActive (false);
				Objective2.SetActive (true);
				
			} else if (levelCounter == 3) {
				next.SetActive(true);
				Objective1.SetActive (false);
				Objective2.SetActive (false);
				Objective4.SetActive (false);
				Objective5.SetActive (false);
				Objective6.SetActive (false);
				Objective7.SetActive (false);
				Objective8.SetActive (false);
				Objective9.SetActive (false);
				Objective10.SetActive (false);
				Objective3.SetActive (true);
				
			} else if (levelCounter == 4) {
				next.SetActive(true);
				Objective1.SetActive (false);
				Objective2.SetActive (false);
				Objective3.SetActive (false);
				Objective5.SetActive (false);
				Objective6.SetActive (false);
				Objective7.SetActive (false);
				Objective8.SetActive (false);
				Objective9.SetActive (false);
				Objective10.SetActive (false);
				Objective4.SetActive (true);
				
			} else if (levelCounter == 5) {
				next.SetActive(true);
				Objective1.SetActive (false);
				Objective2.SetActive (false);
				Objective3.SetActive (false);
				Objective4.SetActive (false);
				Objective6.SetActive (false);
				Objective7.SetActive (false);
				Objective8.SetActive (false);
				Objective9.SetActive (false);
				Objective10.SetActive (false);
				Objective5.SetActive (true);
				
			} else if (levelCounter == 6) {
				next.SetActive(true);
				Objective1.SetActive (false);
				Objective2.SetActive (false);
				Objective3.SetActive (false);
				Objective4.SetActive (false);
				Objective5.SetActive (false);
				Objective7.SetActive (false);
				Objective8.SetActive (false);
				Objective9.SetActive (false);
				Objective10.SetActive (false);
				Objective6.SetActive (true);
				
			} else if (levelCounter == 7) {
				next.SetActive(true);
				Objective1.SetActive (false);
				Objective2.SetActive (false);
				Objective3.SetActive (false);
				Objective4.SetActive (false);
				Objective5.SetActive (false);
				Objective6.SetActive (false);
				Objective8.SetActive (false);
				Objective9.SetActive (false);
				Objective10.SetActive (false);
				Objective7.SetActive (true);
				
			} else if (levelCounter == 8) {
				next.SetActive(true);
				Objective1.SetActive (false);
				Objective2.SetActive (false);
				Objective3.SetActive (false);
				Objective4.SetActive (false);
				Objective5.SetActive (false);
				Objective6.SetActive (false);
				Objective7.SetActive (false);
				Objective9.SetActive (false);
				Objective10.SetActive (false);
				Objective8.SetActive (true);
				
			} else if (levelCounter == 9) {
				next.SetActive(true);
				Objective1.SetActive (false);
				Objective2.SetActive (false);
				Objective3.SetActive (false);
				Objective4.SetActive (false);
				Objective5.SetActive (false);
				Objective6.SetActive (false);
				Objective7.SetActive (false);
				Objective8.SetActive (false);
				Objective10.SetActive (false);
				Objective9.SetActive (true);
			}
			else if (levelCounter == 10) {
				next.SetActive(true);
				Objective1.SetActive (false);
				Objective2.SetActive (false);
				Objective3.SetActive (false);
				Objective4.SetActive (false);
				Objective5.SetActive (false);
				Objective6.SetActive (false);
				Objective7.SetActive (false);
				Objective8.SetActive (false);
				Objective9.SetActive (false);
				Objective10.SetActive (true);
			}
			Debug.Log ("levelNumber" + Constants.LevelNumber);
			// Each level gets two seconds less: level 1 gets 118 and level 10 gets 100.
			Constants.Timer = 120 - (levelCounter * 2);
			
		} else if (levelButton.tag == "11") {
			
			if (PlayerPrefs.GetInt ("SoundValue") == 1) {
				bgSound.Stop ();

				btnClick.SetActive (true);
				click.Play ();
			}

			Constants.heyzep = false;
			click.Play ();
			// Going back clears Constants.heyzep before the scene loads.
			Application.LoadLevel ("TruckSelection");
		} else if (levelButton.tag == "12") {
			
			
			click.Play ();
			
			
			Objective1.SetActive (false);
			Objective2.SetActive (false);
			Objective3.SetActive (false);
			Objective4.SetActive (false);
			Objective5.SetActive (false);
			Objective6.SetActive (false);
			Objective7.SetActive (false);
			Objective8.SetActive (false);
			Objective9.SetActive (false);
			Objective10.SetActive (false);
			
			// All objective panels and the next button are hidden before the loading panel appears
			// and GamePlay loads.
			next.SetActive (false);
			
			loading.SetActive (true);
			
			
			Application.LoadLevel ("GamePlay");
			
		}
		
	}
	
	
	
}

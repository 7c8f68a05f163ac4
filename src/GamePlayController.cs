using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// Runs the HUD, pause menu, game-over and level-complete screens, ads and level unlocking for one
/// play of a level.
/// </summary>
public class GamePlayController : MonoBehaviour
{
	public GameObject timeAndlife,pauseLayer,levelCompleteLayer,gameOverLayer;
	public GameObject FireButton, JoyStick ;
	float Timing;
	public GameObject timer,pause,CarTitleControl, jeep, Hud,Listner;
	public AudioSource BgSound, TractorSound;
	public AudioSource btnClick;
	public GameObject btnClickobj;
	public GameObject waterBtn, seedBtn;
	public GameObject JoyStickBg;
	public AudioSource gameoversound;

	bool add_Check, chartBoost=true;
	
	GameObject playerController;
	GameObject fireButton;
	GameObject playerControllerBg;
	bool pauseChk;
	void Awake()
	{
	}
	// Use this for initialization
	void Start ()
	{

		MoPubAds.hideBanner (true);
		add_Check = true;


		// The Constants values are static and survive scene loads such as Retry, so every
		// per-level flag and counter is reset here.
		Constants.WaterSeedCounter = 0;
		Constants.PoliceAnimation = false;

		
		// Pause and end screens set timeScale to 0, and that value persists across scene loads.
		Time.timeScale = 1;



		Constants.isGameOver = false;
		Constants.isLevelComplete = false;
		Constants.FireLocationHit = false;
		Constants.DestinationCounter = 0;
		Constants.FuelPad = 0;
		Timing = Constants.Timer;
		Debug.Log("Timing...."+ Timing);
		Constants.FuelPad = 0;
		Constants.SandCounter = 0;
		Constants.JoyStickMovement = false;
		Constants.Objective1 = false;
		Constants.PoliceAnimation = false;
		Constants.SeedCounter = 0;
		Constants.PloughingPadCounter = 0;
		Constants.Level4SecondObjCheck=false;
		Constants.Level10SecondObjCheck=false;
		Constants.NewSandCounter = 0;
		Constants.FirstObjective = false;
		Constants.ObjectiveCounter=0;
		Constants.PreDestination = false;
	}

	//When Pause Button Click, call Onbutton controller function.
	//this function check its tag so in this way onbutton controller called.
	//e.x on view there are 6 buttons so its function determine on the basis of tag
	#region OnButtonController Function
	public void ButtonController (Button button)
	{
		/*
		When user click on Pause_Panel Build-In Button then,
		This if condition inside, check buttons tags and according to it 
		will reload the level or return to main menu.
		Tag in unity can be define from editor window.(Pause_Panel)
		mostly we can manage through tags rather than name.

		Time.Timescale  ==  0 ( It means that , this will  stop the game.
	 */

		if (button.tag == ("Pause")) {
			MoPubAds.requestInterstitalAd(MoPubAds._onPause);
			Listner.SetActive(false);
			if (Constants.FireLocationHit) {
				
				FireButton.SetActive(false);
				JoyStick.SetActive(false);
				JoyStickBg.SetActive(false);
				}
				pauseChk = true;
			
						
						if (PlayerPrefs.GetInt ("SoundValue") == 1) {
							btnClickobj.SetActive(true);
							btnClick.Play ();
			
						}
			// Update keeps running, but Time.deltaTime becomes 0, so the Timing countdown stops
			// while paused.
			Time.timeScale = 0;
			pauseLayer.SetActive (true);
			CarTitleControl.SetActive (false);
			timer.SetActive (false);
			pause.SetActive (false);
			timeAndlife.SetActive (false);
		}
		if (button.tag == ("Home")) {
						if (PlayerPrefs.GetInt ("SoundValue") == 1) {
							btnClickobj.SetActive(true);
							btnClick.Play ();
			
						}
			Application.LoadLevel ("NewMainMenu");
		}
		if (button.tag == ("Retry")) {
						if (PlayerPrefs.GetInt ("SoundValue") == 1) {
							btnClickobj.SetActive(true);
							btnClick.Play ();
			
						}
			// The scale is restored before reloading, so the reloaded scene does not start frozen.
			Time.timeScale = 1;
			
			Application.LoadLevel (Application.loadedLevel);
		}
		if (button.tag == ("Resume")) {
			Listner.SetActive(true);
			pauseChk = false;
			
						if (PlayerPrefs.GetInt ("SoundValue") == 1) {
							btnClickobj.SetActive(true);
							btnClick.Play ();
			
						}
			Time.timeScale = 1;
			pauseLayer.SetActive (false);
			CarTitleControl.SetActive (true);
			timer.SetActive (true);
			pause.SetActive (true);
			if (Constants.FireLocationHit) {
				
				FireButton.SetActive(true);
				JoyStick.SetActive(true);
				JoyStickBg.SetActive(true);
			}
		}
		if (button.tag == ("Next")) {
			pauseChk = false;
						if (PlayerPrefs.GetInt ("SoundValue") == 1) {
							btnClickobj.SetActive(true);
							btnClick.Play ();
			
						}
			Application.LoadLevel ("LevelSelection");
			Debug.Log ("Next");
		}
	}
	#endregion
	// Update is called once per frame
	#region UPDATE METHOD
	void Update ()
	{
	
		Debug.Log (Constants.FirstObjective);

		if (PlayerPrefs.GetInt ("SoundValue") == 0) {
						TractorSound.Stop ();
				}
		if (Constants.LevelNumber == 8 && Constants.Objective1) {
						jeep.SetActive (false);
						Hud.SetActive (false);
				}
		//Key Press Esc just for testing that Pause Layer will appear when Esc key Pressed.
		if (Input.GetKeyDown (KeyCode.Escape) && !Constants.levelComplete) {
			CarTitleControl.SetActive (false);
			timer.SetActive (false);
			pause.SetActive (false);
			pauseLayer.SetActive (true);
			Time.timeScale=0;
		}
		
		// The countdown starts from Constants.Timer, copied in Start.
		Timing -= Time.deltaTime;
		/*
		When isGameOver paramter is true, Game Over Layer will appear.
	 */
		if (Constants.isGameOver) {
			Debug.Log("yessss");
			gameOverLayer.SetActive (true);
			waterBtn.SetActive (false);
			seedBtn.SetActive (false);

			CarTitleControl.SetActive (false);
			timer.SetActive (false);
			pause.SetActive (false);
			timeAndlife.SetActive (false);

			BgSound.Stop();
			if (PlayerPrefs.GetInt ("SoundValue") == 0) {
								gameoversound.Stop();
						}
			Constants.pausecontroller = true;
			Time.timeScale = 0;
			timer.SetActive (false);
			pause.SetActive (false);
			CarTitleControl.SetActive (false);
			timeAndlife.SetActive (false);
			
			// Find returns null for inactive objects, so after the first frame these are null and
			// the checks skip them.
			playerController = GameObject.Find ("RightJoystick");
			playerControllerBg = GameObject.Find ("RightJoystickBG");
			fireButton = GameObject.Find ("FireButton");
			if (playerController != null) {
				playerController.SetActive (false);
			}
			if (playerControllerBg != null) {
				playerControllerBg.SetActive (false);
			}
			
			if (fireButton != null) {
				fireButton.SetActive (false);
			}

			if(add_Check)
				{
					MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnGpEndId);
					MoPubAds.hideBanner (false);
					add_Check=false;
				}	

			Time.timeScale = 0;
		}
		/*
		When isLevelComplete paramter is true, Level Complete Layer will appear.
     */
		if (Constants.isLevelComplete == true && Constants.isGameOver == false) {
			
			BgSound.Stop();
			waterBtn.SetActive (false);
			seedBtn.SetActive (false);

			CarTitleControl.SetActive (false);
			timer.SetActive (false);
			pause.SetActive (false);
			timeAndlife.SetActive (false);
			
			
			if(chartBoost)
			{
				MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnGpEndId);
				MoPubAds.hideBanner (false);
				chartBoost=false;

			}



			pause.SetActive (false);
			playerController = GameObject.Find ("RightJoystick");
			playerControllerBg = GameObject.Find ("RightJoystickBG");
			fireButton = GameObject.Find ("FireButton");
			if (playerController != null) {
				playerController.SetActive (false);
			}
			if (playerControllerBg != null) {
				playerControllerBg.SetActive (false);
			}
			
			if (fireButton != null) {
				fireButton.SetActive (false);
			}

			// Only finishing the highest unlocked level unlocks a new one. For example, level 3
			// with last unlock 3 stores 4. On the next frame 3 no longer equals 4, so the value
			// rises only once.
			if (Constants.LevelNumber == PlayerPrefs.GetInt (Constants.Player_Last_Unlock)) {
				PlayerPrefs.SetInt (Constants.Player_Last_Unlock, PlayerPrefs.GetInt (Constants.Player_Last_Unlock) + 1);
				PlayerPrefs.Save ();
			}

			timeAndlife.SetActive (false);
			
			// A new coroutine starts on every frame of this block.
			StartCoroutine (WaitTime (2.0f));
		}	
	}
	#endregion
	/// <summary>
	/// WaitForSeconds uses scaled time, so the layer appears 2 seconds after completion. The
	/// timeScale of 0 set here then freezes any waits still pending.
	/// </summary>
	IEnumerator WaitTime (float waitTime)
	{
		yield return new WaitForSeconds (waitTime); 
		levelCompleteLayer.SetActive (true);
		Time.timeScale = 0;
	}
}

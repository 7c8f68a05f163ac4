/*
 * Main menu controller. Start sets up the banner and an interstitial request, defaults SoundValue
 * to 1 and sets the music and audio listener to match, then starts AGameUtils analytics. Escape
 * opens the exit layer and hides the three menu buttons. MenuButtonHandler dispatches on the
 * pressed button's tag, and "No" restores those buttons. "Sound" and "SoundOff" store SoundValue
 * as 0 or 1, and other scenes read that value. Pause and quit hooks stop analytics on mobile, and
 * analytics restarts on resume only on Android.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

	public GameObject exitLayer;
	public GameObject listner;
	public AudioSource btnClick;
	public GameObject click;
	
	public GameObject MainMenuSoundObj;
	public AudioSource MainMenuSound;
	
	public GameObject Rateus;
	public GameObject MoreApps;
	public GameObject Play;



	void Start ()	
	{

		MoPubAds.createBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.requestInterstitalAd (MoPubAds._interstitialOnStartId);
		MoPubAds.hideBanner (false);

		// Without this default a first run would read 0 and start muted.
		if (!PlayerPrefs.HasKey ("SoundValue")) {
			PlayerPrefs.SetInt ("SoundValue", 1);
		}
		
		if (PlayerPrefs.GetInt ("SoundValue") == 1) {
			MainMenuSoundObj.SetActive (true);
			MainMenuSound.Play ();
		} else {
			MainMenuSoundObj.SetActive (false);
		}
		
		// With sound off the music object ends up active but stopped, and the listener is off.
		if (PlayerPrefs.GetInt ("SoundValue") == 0) {
			listner.SetActive (false);	
			MainMenuSoundObj.SetActive (true);
			MainMenuSound.Stop ();
		} else if (PlayerPrefs.GetInt ("SoundValue") == 1) {
			listner.SetActive (true);
		}
		
		AGameUtils.initAnalytics ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// An interstitial is requested as the exit prompt opens; the exit layer covers the
			// hidden menu buttons until Yes or No is pressed.
			MoPubAds.requestInterstitalAd (MoPubAds._onExit);
			exitLayer.SetActive (true);
			Rateus.SetActive (false);
			MoreApps.SetActive (false);
			Play.SetActive (false);
		}
	}

	
	public void MenuButtonHandler(Button menuButton)
	{
		if (menuButton.tag == "MoreApps") {
			
			if (PlayerPrefs.GetInt ("SoundValue") == 1) {
				
				click.SetActive (true);
				btnClick.Play ();
			}
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
			Debug.Log("MoreApp Click");
		}
		else if(menuButton.tag == "RateUs")
		{
			if (PlayerPrefs.GetInt ("SoundValue") == 1) {
				click.SetActive (true);
				btnClick.Play ();
			}
			Application.OpenURL("https://play.google.com/store/apps/dev?id=com.example.downhill.truck.driver");
			Debug.Log("RateUs Click");
		}
		else if(menuButton.tag == "Play")
		{
			if (PlayerPrefs.GetInt ("SoundValue") == 1) {
				click.SetActive (true);
				btnClick.Play ();
			}
			Application.LoadLevel("TruckSelection");
		}
		else if(menuButton.tag == "Yes" )
		{
			if (PlayerPrefs.GetInt ("SoundValue") == 1) {
				click.SetActive (true);
				btnClick.Play ();
			}

			Application.Quit();
		}
		else if(menuButton.tag == "No"){

			if (PlayerPrefs.GetInt ("SoundValue") == 1) {
				click.SetActive (true);
				btnClick.Play ();
			}
			exitLayer.SetActive (false);
			Rateus.SetActive (true);
			MoreApps.SetActive (true);
			Play.SetActive (true);
			
		}
		else if(menuButton.tag == "Sound"){
			// "Sound" is the mute button: the click plays first, then the listener and music
			// object are turned off and 0 is saved.
			click.SetActive (true);
			btnClick.Play ();
			
			PlayerPrefs.SetInt ("SoundValue", 0);
			listner.SetActive (false);
			MainMenuSoundObj.SetActive (false);
			
		}
		else if(menuButton.tag == "SoundOff"){
			// "SoundOff" unmutes: it restores the listener and music, restarts the track and saves
			// 1.
			click.SetActive (true);
			btnClick.Play ();
			
			listner.SetActive (true);
			MainMenuSoundObj.SetActive (true);
			MainMenuSound.Play ();
			PlayerPrefs.SetInt ("SoundValue", 1);
		}
		
		
	}
	
	void OnApplicationQuit ()
	{
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			
			Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
			
			AGameUtils.closeAnalytics ();
			
		}
		
	}
	
	void OnApplicationPause (bool pauseStatus)
	{
		
		// On mobile a pause closes analytics; on resume only Android starts it again, while on
		// iPhone it stays closed.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			
			if (pauseStatus) {
				
				AGameUtils.closeAnalytics ();
				
			} else {
				
				if (Application.platform == RuntimePlatform.Android) {
					
					AGameUtils.initAnalytics ();
					
				}
			}	
		}		
	}
}

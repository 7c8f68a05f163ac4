/*
 * Ends the level when this trigger meets a collider tagged Target: it freezes the target car,
 * hides the HUD, shows the level-complete layer and pauses the game. If a PoliceAnimation object
 * exists, a coroutine plays that scene for eight seconds first; otherwise the result shows at
 * once. Either way the next level is unlocked in player prefs.
 */
using UnityEngine;
using System.Collections;

public class TargetDetection : MonoBehaviour {

	// Use this for initialization
    private GameObject policeAnimation;
    private GameObject policeAnimation_child;
    public GameObject levelCompleteLayer;
    public GameObject pauseButton;
    public GameObject timer;
    public GameObject CarTitleControl;
    private Rigidbody targetBody;
    private GameObject targetcar;
    public AudioSource BgSound;
    public GameObject levelCompleteObj;
    public AudioSource levelcompleteSound;
    public GameObject PanimationSoundObj;
    public AudioSource PanimationSound;

	void Start () {
	}

    void OnTriggerEnter(Collider other)
    {
       

       if (other.collider.tag == "Target")
       {
           Constants.levelComplete = true;
          
           BgSound.Stop();
            targetcar = GameObject.Find("TargetCar");
            // Making the rigidbody kinematic stops physics from moving the target car any further.
            targetBody = targetcar.rigidbody;
            targetBody.isKinematic = true;

            if (GameObject.Find("PoliceAnimation"))
            {
                policeAnimation = GameObject.Find("PoliceAnimation");
                // The first child of PoliceAnimation is what the coroutine shows and later hides.
                policeAnimation_child = policeAnimation.transform.GetChild(0).gameObject;
                StartCoroutine(WaitTime(8f));
            }

            else
            {
                pauseButton.SetActive(false);
                timer.SetActive(false);
                CarTitleControl.SetActive(false);

               if(PlayerPrefs.GetInt("SoundValue")==1)
               {
                levelCompleteObj.SetActive(true);
                levelcompleteSound.Play();
               }

                levelCompleteLayer.SetActive(true);
                Time.timeScale = 0f;
                Debug.Log("TargetHit");
            }

            // Unlocks only when the finished level is the highest one unlocked: finishing level 3
            // with 3 stored saves 4, while replaying level 2 leaves it at 3. This runs right away,
            // before any police wait ends.
            if (Constants.LevelNumber == PlayerPrefs.GetInt(Constants.Player_Last_Unlock))
            {
                PlayerPrefs.SetInt(Constants.Player_Last_Unlock, PlayerPrefs.GetInt(Constants.Player_Last_Unlock) + 1);
                PlayerPrefs.Save();
            }
        
        }
    }

    IEnumerator WaitTime(float waitTime)
    {
        if (policeAnimation_child != null)
        policeAnimation_child.SetActive(true);

        if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            PanimationSoundObj.SetActive(true);
            PanimationSound.Play();
        }
        pauseButton.SetActive(false);
        timer.SetActive(false);
        CarTitleControl.SetActive(false);
        Debug.Log("Before Co");
        yield return new WaitForSeconds(waitTime);
        PanimationSoundObj.SetActive(false);
        levelCompleteLayer.SetActive(true);
        Debug.Log("After Co");

        if (policeAnimation_child != null)
            policeAnimation_child.SetActive(false);

        if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            levelCompleteObj.SetActive(true);
            levelcompleteSound.Play();
        }

        // timeScale is zeroed last, after the wait, because WaitForSeconds counts scaled time and
        // would not finish at a zero scale.
        Time.timeScale = 0f;
        
    }

}

/*
 * Runs the level countdown held in Constants.Timing: Start sets the level's seconds, each frame
 * subtracts elapsed time and writes mm:ss into the Text on this object, and once time runs out the
 * shared game-over flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour {

	// Use this for initialization

    private float TimerForMinutes;
    private float TimerForSeconds;
    private Text TimerMinutesText;
    
    private bool isAdDisplayed;
	void Start () {
       
        // Levels 1 to 4 get 300 seconds and levels 5 to 10 get 420; any other level keeps whatever
        // Constants.Timing already holds.
        if(Constants.LevelNumber == 1)
        {
            Constants.Timing = 300;
        }
        if (Constants.LevelNumber == 2)
        {
            Constants.Timing = 300;
        }
        if (Constants.LevelNumber == 3)
        {
            Constants.Timing = 300;
        }
        if (Constants.LevelNumber == 4)
        {
            Constants.Timing = 300;
        }
        if (Constants.LevelNumber == 5)
        {
            Constants.Timing = 420;
        }
        if (Constants.LevelNumber == 6)
        {
            Constants.Timing = 420;
        }
        if (Constants.LevelNumber == 7)
        {
            Constants.Timing = 420;
        }
        if (Constants.LevelNumber == 8)
        {
            Constants.Timing = 420;
        }
        if (Constants.LevelNumber == 9)
        {
            Constants.Timing = 420;
        }
        if (Constants.LevelNumber == 10)
        {
            Constants.Timing = 420;
        }
        
       
        TimerMinutesText = this.gameObject.GetComponent<Text>(); 
        
	}
	
	// Update is called once per frame
	void Update () {
        
        if (Constants.Timing > 0.4)
        {
            Constants.Timing -= Time.deltaTime;
            // With 125.7 seconds left, minutes is floor(2.095) = 2 and seconds is floor(5.7) = 5,
            // shown as 02:05.
            TimerForMinutes = Mathf.Floor(Constants.Timing / 60);
            TimerForSeconds = Mathf.Floor(Constants.Timing % 60);
            TimerMinutesText.text = TimerForMinutes.ToString("00") + ":" + TimerForSeconds.ToString("00");
           
          
        }

        else if (Constants.Timing < 0.5)
        {
            // This branch is reached once Timing is 0.4 or less; the text is then no longer
            // updated and game over is set again on each frame.
            GameOver();
        }
	}


    void GameOver()
    {
        Constants.isGameOver = true;
        
    }




}

/*
 * Drains a time bar: each frame totalTime falls by the frame time divided by totalTime1 and
 * becomes the bar's x scale. Starting at 1 with totalTime1 set to 60, it empties in 60 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeHandler : MonoBehaviour {

	// Use this for initialization
    public Text TimerMinutesText;

    private float Timing;
    private float TimerForMinutes;
    private float TimerForSeconds;
    public GameObject timeBar;
    public float timeBarValue;
    public float totalTime;
    public float totalTime1;
    
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        if (totalTime > 0)
        {
            totalTime = totalTime - Time.deltaTime / totalTime1;
        }

        // Below 0.01 the shared game-over flag is set.
        if (totalTime < 0.01)
        {
            Constants.isGameOver = true;
        }

        timeBar.transform.localScale = new Vector3(totalTime, timeBar.transform.localScale.y, timeBar.transform.localScale.z);

	}
}

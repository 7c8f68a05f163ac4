using UnityEngine;

public class WheelsRpm : MonoBehaviour {

    private GameObject Vehicle;
    private DriveScript driveScript;
    public Transform wheel;
	// Use this for initialization
	void Start () {
        Vehicle = GameObject.FindGameObjectWithTag("Vehicle");

        
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Vehicle is found once in Start, but DriveScript is fetched every frame.
        driveScript = (DriveScript)Vehicle.GetComponent("DriveScript");
        if (wheel != null && driveScript.raceOn == true) 
        {
            // Rotates 100 degrees about x per frame while raceOn, so the spin rate follows frame
            // rate, not vehicle speed.
            wheel.transform.Rotate(100, 0, 0);
        }  

	}
}

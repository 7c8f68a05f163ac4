/*
 * Sensor on a vehicle that, each frame, reports parking with a downward ray, checks
 * Constants.WaterSeedCounter against level goals, and stops or resumes its hoMove with a forward
 * ray.
 */
using UnityEngine;

public class cube1RayCast : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        RaycastHit Hit;

        // Like its three siblings, this sensor's downward ray sets its parked flag.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.down), out Hit, 100))
        {
            // When the ray hits nothing within 100 units, the flag keeps its last value.
            Constants.cube1Parked = Hit.collider.gameObject.tag == "parkingPlace" || Hit.collider.gameObject.tag == "Destination_Pad";
        }

        // At exactly 1000, every level except 4, 7 and 9 completes; level 10 both completes and
        // sets Level4SecondObjCheck.
        if (Constants.WaterSeedCounter == 1000 && Constants.LevelNumber != 4 && Constants.LevelNumber != 7 && Constants.LevelNumber != 9)
        {
            Constants.isLevelComplete = true;
        
        }

        // Passing 1000 clears Level4SecondObjCheck, which is set only while the counter equals
        // 1000 on levels 4, 7, 9 or 10.
        if (Constants.WaterSeedCounter > 1000)
        {
            Constants.Level4SecondObjCheck = false;
        }

        if (Constants.WaterSeedCounter == 1000)
        {
            if (Constants.LevelNumber == 4 || Constants.LevelNumber == 7 || Constants.LevelNumber == 9 || Constants.LevelNumber == 10)
            {
                Constants.Level4SecondObjCheck = true;
               
            }

        
        }

        // Level 4 completes only after the counter exceeds 2000.
        if (Constants.WaterSeedCounter > 2000 && Constants.LevelNumber == 4)
        {
            Constants.isLevelComplete = true;
        }

        Vector3 fwd = transform.TransformDirection(Vector3.forward);

        Debug.DrawRay(new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z), fwd * 100, Color.red);
        if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z), fwd, out Hit, 100))
        {
            Debug.Log("Tag of object is" + Hit.collider.tag);
            // Any other collider hit resumes movement; with no hit in range, neither call is made.
            if (Hit.collider.gameObject.tag == "Vehicle")
            {
                Debug.Log("hitting............");
                gameObject.GetComponent<hoMove>().Stop();
            }

            else
            {
                Debug.Log("not hitting");
                gameObject.GetComponent<hoMove>().Resume();
            }
        }
	
	}
}

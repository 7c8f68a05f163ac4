/*
 * Marks Constants.cube2Parked each frame from what lies under this object: a ray cast straight
 * down up to 100 units sets it true over a parkingPlace or Destination_Pad tag and false over
 * anything else.
 */
using UnityEngine;

public class cube2RayCast : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        RaycastHit Hit;

        Vector3 down = transform.TransformDirection(Vector3.down);

        Debug.DrawRay(transform.position, down * 100, Color.green);

        if (Physics.Raycast(transform.position,down,out Hit , 100))
            {
                if (Hit.collider.gameObject.tag == "parkingPlace" || Hit.collider.gameObject.tag == "Destination_Pad")
                {
                    Constants.cube2Parked = true;
                }


                else
                {
                    Constants.cube2Parked = false;
                }
            }
	}
}

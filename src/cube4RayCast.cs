/*
 * Sets Constants.cube4Parked from a 100-unit downward ray each frame: true when the collider below
 * is tagged parkingPlace or Destination_Pad, false for any other hit, and unchanged when nothing
 * is hit.
 */
using UnityEngine;

public class cube4RayCast : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        RaycastHit Hit;

        Vector3 down = transform.TransformDirection(Vector3.down);

        Debug.DrawRay(transform.position, down * 100, Color.green);

        if (Physics.Raycast(transform.position, down, out Hit, 100))
        {
            Debug.Log("Tag of object is" + Hit.collider.tag);
            if (Hit.collider.gameObject.tag == "parkingPlace" || Hit.collider.gameObject.tag == "Destination_Pad")
            {
                Debug.Log("Hit to the parking place  cube 4");
                Constants.cube4Parked = true;
            }


            else
            {
                Constants.cube4Parked = false;
            }
        }

	}
}

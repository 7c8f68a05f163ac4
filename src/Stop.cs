/*
 * Each frame casts a ray forward from 2.5 units above this object and sets its hoMove speed from
 * the tag of the first collider hit within 100 units.
 */
using UnityEngine;

public class Stop : MonoBehaviour {

	// Use this for initialization
	private float distance;

	public GameObject truckObj;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        RaycastHit Hit;
        
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        
        Debug.DrawRay(new Vector3(transform.position.x,transform.position.y + 2.5f,transform.position.z), fwd * 100,Color.red);
      
        if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z), fwd, out Hit, 100))
        {
            Debug.Log (Hit.collider.tag);
            // A Vehicle ahead passes 0 to ChangeSpeed and an Untagged hit passes 13; any other
            // tag, or no hit at all, leaves the speed as it was.
            if (Hit.collider.gameObject.tag == "Vehicle")
            {
                gameObject.GetComponent<hoMove>().ChangeSpeed(0);
                
            }

            if (Hit.collider.gameObject.tag == "Untagged")
            { 
                Debug.Log (Hit.collider.tag);
                gameObject.GetComponent<hoMove>().ChangeSpeed (13f);
                Debug.Log("@@@@@@@");
            }

        }
        
	}
}

using UnityEngine;

public class moveobj : MonoBehaviour {

	// Use this for initialization
    public GameObject target1;
    public GameObject target2;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        NavMeshAgent nav = GetComponent<NavMeshAgent>();
        // The agent heads for target1 and, once there, for target2.
        if (nav.destination != target2.transform.position)
            nav.destination = target1.transform.position;
        if (transform.position == target1.transform.position)
            nav.destination = target2.transform.position;
	}
}

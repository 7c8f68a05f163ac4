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
        // The destination is reassigned every frame. Which target the agent heads for depends on
        // whether it reads back equal to target1's position.
        nav.destination = target1.transform.position;
        if (nav.destination == target1.transform.position)
            nav.destination = target2.transform.position;
	}
}

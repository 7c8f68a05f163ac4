/*
 * Drives a NavMesh agent between randomly chosen targets: each frame it measures how far the
 * Source object is from the current target, picks another target once within 3 units, and
 * otherwise keeps steering there at a speed set by the level number.
 */
using UnityEngine;

public class TrafficMovement : MonoBehaviour {
    public GameObject Source;
    private float distance;
    private float newDistance;
    private float distance2;
    private NavMeshAgent agent;
    public Transform[] target;
    private bool setDest;
    private int targetIndex;
    // Use this for initialization
	void Start () {
      
        
        agent = this.GetComponent<NavMeshAgent>();
        // target must hold at least one entry, or indexing target[targetIndex] fails.
        targetIndex = Random.Range(0, target.Length);
        
        
        
	}
	
	// Update is called once per frame
	void Update () {

        // The distance is taken from Source rather than from this object, so reaching a target
        // depends on where Source is.
        newDistance = Vector3.Distance(target[targetIndex].position, Source.transform.position);
        if (newDistance <= 3)
        {
            setDest = true;
            SetNewDestination();
        }

        else
        {

            agent.SetDestination(target[targetIndex].transform.position);
            // Level 1 uses speed 10, levels 2 to 7 use 30 and levels 8 to 10 use 50; any other
            // level keeps the agent's current speed.
            if (Constants.LevelNumber == 1)
            {
                agent.speed = 10f;
            }

            if (Constants.LevelNumber == 2)
            {
                agent.speed = 30f;
            }

            if (Constants.LevelNumber == 3)
            {
                agent.speed = 30f;
            }

            if (Constants.LevelNumber == 4)
            {
                agent.speed = 30f;
            }

            if (Constants.LevelNumber == 5)
            {
                agent.speed = 30f;
            }

            if (Constants.LevelNumber == 6)
            {
                agent.speed = 30f;
            }

            if (Constants.LevelNumber == 7)
            {
                agent.speed = 30f;
            }

            if (Constants.LevelNumber == 8)
            {
                agent.speed = 50f;
            }

            if (Constants.LevelNumber == 9)
            {
                agent.speed = 50f;
            }

            if (Constants.LevelNumber == 10)
            {
                agent.speed = 50f;
            }

        }
	}

    void SetNewDestination()
    {
        // Integer Random.Range excludes its upper bound, so any index from 0 to target.Length - 1
        // can come up, the current one included; then the check simply repeats next frame.
        targetIndex = Random.Range(0, target.Length);
    
    }
}

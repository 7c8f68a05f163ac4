using UnityEngine;

public class Way_Points : MonoBehaviour {

    public Transform objectToMoveTowards;

    public PathWay path;
    public float speed;
    public float turnSpeed;
    public int currentNodeIndex;
    private Transform currentNodeTransform;

    public bool isCustomStart;

    private bool follow = true;

    void Start()
    {
        Debug.Log("TrainWayPointFollow starts");
        //set custom node on start
        if (isCustomStart)
        {
            setCustomStartNode(objectToMoveTowards.gameObject);
        }
        else
        {
            currentNodeTransform = path.nodes[currentNodeIndex].transform;
        }

    
    }

	void Update () {
        
	    // The run clip is chosen by the object's exact name and replayed every frame.
	    if (this.gameObject.name.Equals("LION") || this.gameObject.name.Equals("BEAR") || this.gameObject.name.Equals("HIPPOPOTAMUS"))
       {
           this.gameObject.animation.Play("run");
       }
       
       if (this.gameObject.name.Equals("Deer new2"))
       {
           this.gameObject.animation.Play("RunLoop");
       }
       if (this.gameObject.name.Equals("Wolf"))
       {
           this.gameObject.animation.Play("Run");
       }
        
		if (follow)
        {
			//this block if code will help my object to turn left or right not compalsary to aim at target object
			//lets start with clamping the turn speed
			float _turnSpeed = Mathf.Clamp01(turnSpeed* Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(objectToMoveTowards.position - transform.position), _turnSpeed);

            

            //calculating actual speed
            float actualSpeed = Mathf.Clamp01(speed * Time.deltaTime);
            
           
                // Movement follows the object's own forward, not the line to the node, so it
                // curves toward each node as it turns.
                transform.position += transform.forward * actualSpeed;

		   Debug.DrawLine (transform.position, objectToMoveTowards.position, Color.cyan);
			
            checkAndChangeNextNode();
        }
	}

    private void checkAndChangeNextNode()
    {
        // A node counts as reached within 2 units, and the object then aims at the next node.
        bool reached = (transform.position - path.nodes[currentNodeIndex].transform.position).magnitude < 2;
        if (reached && currentNodeIndex < path.nodes.Length - 1)
        {
            currentNodeIndex++;
			objectToMoveTowards = path.nodes[currentNodeIndex];
        }

        // On a circular path the index wraps to 0 once the last node is reached.
        else if (reached && path.isCircular)
        {
            currentNodeIndex = 0;
			objectToMoveTowards = path.nodes[currentNodeIndex];
            currentNodeTransform = path.nodes[currentNodeIndex].transform;
        }
    }

    //this function is just for testing if the logic holds, lets change the road
    public void setNewPath(PathWay path_)
    {
        Debug.Log("setting New Path for" + this.gameObject.name);
        path = path_;
        currentNodeIndex = 0;
		objectToMoveTowards = path.nodes[currentNodeIndex];
        currentNodeTransform = path.nodes[currentNodeIndex].transform;
        follow = false;
    }

    //to make object start from its closes point, lets not us this for custom point
    //this function is for setting the object to its starting path manuallly we ll get gameobject as parameter
    //for this we ll find out matching name of the path obj within the array and set the same index as currentNodeIndex
    public void setCustomStartNode(GameObject customStartNode)
    {
        Debug.Log("setting new path with custom node");
        for (int i = 0; i < path.nodes.Length; i++)
        {
            if (customStartNode.name == path.nodes[i].name)
            {
                Debug.Log("---->customNodeIndex:" + i);
                currentNodeIndex = i;
				objectToMoveTowards = path.nodes[i];
                currentNodeTransform = objectToMoveTowards.transform;
                break;

            }
        }
        follow = true;
    }

}

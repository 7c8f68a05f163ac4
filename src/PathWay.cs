using UnityEngine;

/// <summary>
/// Start and Update also run in the editor, so the node list and the debug lines update while the
/// scene is being edited.
/// </summary>
[ExecuteInEditMode] //Just for debug purpose
public class PathWay : MonoBehaviour
{
    public Transform[] nodes;
    public bool isCircular;

    // Use this for initialization
    void Start()
    {
        // GetComponentsInChildren returns this object's own transform first, so nodes holds only
        // the children, in hierarchy order.
        Transform[] nodeArray = GetComponentsInChildren<Transform>();
        nodes = new Transform[nodeArray.Length - 1];
        for (int i = 0; i < nodes.Length; i++)//i cant take first element ,because by default it has zero local position
        {
            nodes[i] = nodeArray[i + 1];
        }
    }

    void Update()
    {
        for (int i = 0; i < nodes.Length - 1; i++)
        {
            // Each segment is drawn one unit higher, because subtracting Vector3.down adds 1 to y.
            if (nodes[i + 1].position != null)
                Debug.DrawLine(nodes[i].position - Vector3.down, nodes[i + 1].position - Vector3.down, Color.magenta);
        }

    }


}

// Stand-in for hoMove, the waypoint mover of an asset store package, not the real package: it
// moves its object along its waypoint transforms at its speed until stopped.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
	public float speed = 5;
	int next;
	bool stopped;

	void Update ()
	{
		if (stopped || next >= waypoints.Length)
			return;
		transform.position = Vector3.MoveTowards (transform.position, waypoints [next].position, speed * Time.deltaTime);
		if (transform.position == waypoints [next].position)
			next++;
	}

	public void Stop ()
	{
		stopped = true;
	}

	public void Resume ()
	{
		stopped = false;
	}

	public void ChangeSpeed (float newSpeed)
	{
		speed = newSpeed;
	}
}

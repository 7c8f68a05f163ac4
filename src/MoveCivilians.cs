/*
 * Moves this object toward target each frame by up to speed * deltaTime without overshooting.
 */
using UnityEngine;

public class MoveCivilians : MonoBehaviour {

	public Transform target;
	public float speed;
	void Update ()
	{

				float step = speed * Time.deltaTime;

				transform.position = Vector3.MoveTowards (transform.position, target.position, step);
				
		}
}

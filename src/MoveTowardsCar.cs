/*
 * Each frame it moves this object toward target by up to speed * deltaTime without passing it. The
 * distance logged is measured once in Start and never updated.
 */
using UnityEngine;

public class MoveTowardsCar : MonoBehaviour {

		public Transform target;
		public float speed;
		private float distance;
		void Start ()
		{
				// target must be set before Start runs, because this is its only read outside
				// Update.
				distance = Vector3.Distance (transform.position, target.position);
		}
		void Update ()
		{

				float step = speed * Time.deltaTime;
				Debug.Log ("Distance" + distance);
				transform.position = Vector3.MoveTowards (transform.position, target.position, step);
		}
}

using UnityEngine;

public class SimpleSmoothFollow : MonoBehaviour {
	
	public Transform target;
	public float distance = 6.0f;
	public float height = 1.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void Start () {
	
	}
	
	/// <summary>
	/// Runs after all Update calls, so the camera uses where the target ended up this frame.
	/// </summary>
	void LateUpdate () {
		if(target) {
			// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw and height lag behind. The x-z position snaps to distance units behind the
		// target along the damped heading.
		transform.position -= currentRotation * Vector3.forward * distance;
	
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
			
			// Always look at the target
			transform.LookAt (target);
		}
	}
}

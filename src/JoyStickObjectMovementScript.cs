/*
 * Drives a CharacterController-based character from an on-screen joystick and picks its animation.
 * Start caches the Animator, the JoyStick found on moveJoystickObject and the CharacterController,
 * so it must run before the first Update. Each Update reads the stick, moves forward or backward
 * by the stronger axis and turns by the x axis. It then applies the vertical motion kept in
 * moveDirection, where jumps and gravity add up. Finally it picks the Walk, RunLoop or Idle clip
 * and writes Constants.JoyStickMovement, unless Constants.PoliceAnimation forces the aiming clip.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[RequireComponent(typeof (CharacterController))]
public class JoyStickObjectMovementScript : MonoBehaviour
{
	public GameObject moveJoystickObject;
	Animator animator;
	JoyStick moveJoystick;
	float finalSpeed;
	public float speed = 15.0f;
	bool canJump = true;
	public float jumpSpeed;
	int enemyLayer;
	int obstaclelayer;

	GameObject[] List_of_Animals;
	GameObject[] List_of_rabbit;
	GameObject[] List_of_goats;

	private CharacterController character;
	private Vector3 moveDirection = Vector3.zero;
	private Vector3 velocity;

	int hitCount;

	DialogButton jumpButton;

	bool notify;
	bool show;

	private float distance;
	RaycastHit hit;

	void Start ()
	{
		animator = GetComponent<Animator> ();
		moveJoystick = moveJoystickObject.GetComponent<JoyStick> ();
		character = GetComponent <CharacterController> ();
	}

	public void JumbButton_OnClick (GameObject sender)
	{
		moveDirection.y = jumpSpeed;
	}

	void Update ()
	{  

		Vector2 value = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x),Mathf.Abs(moveJoystick.GetPosition().y));
		// Speed scales with whichever axis is pushed harder, ignoring sign; a stick at (0.2, -0.6)
		// gives 15 * 0.6 = 9.
		finalSpeed = speed*(value.x >value.y ? value.x: value.y);

		// Brings a slowed time scale back up by 0.03 per frame and clamps it at 1, so a scale of
		// 0.5 takes about 17 frames to recover.
		if(Time.timeScale < 1){
			Time.timeScale = Time.timeScale+0.03f;
			if(Time.timeScale > 1){
				Time.timeScale = 1;
			}
		}

		Vector3 forward = transform.TransformDirection (Vector3.forward);
		// finalSpeed is always non-negative, so the sign of y alone decides forward or backward.
		if (moveJoystick.GetPosition ().y < 0) {
			character.SimpleMove (forward * -finalSpeed);
		} else {
			character.SimpleMove (forward * finalSpeed);
		}

		// The turn is x degrees per frame, so turning speed depends on frame rate.
		transform.Rotate (0, moveJoystick.GetPosition ().x, 0);

		if (Input.GetButtonDown ("Jump"))
			moveDirection.y = jumpSpeed;  

		// Clearing downward speed on the ground stops gravity building up while standing; 13
		// units/s² is then taken off each frame.
		if (character.isGrounded && moveDirection.y < 0)
			moveDirection.y = 0;
		moveDirection.y -= 13f * Time.deltaTime; 


		character.Move (moveDirection * Time.deltaTime); 

		// The early return skips every locomotion clip and leaves JoyStickMovement unchanged while
		// aiming.
		if (Constants.PoliceAnimation) {
			animation.Stop ("Walk");
			animation.Stop ("RunLoop");
			animation.Stop ("Idle");
			animation.Play ("Aming");
			return;
		}

		
		
		// Taken together, the checks mean 0 < |y| < 0.3 walks, |y| >= 0.3 runs and y exactly 0
		// idles.
		if (Mathf.Abs (moveJoystick.GetPosition ().y) > 0) { 
			if (Mathf.Abs (moveJoystick.GetPosition ().y) < 0.3f) {
				animation.Play ("Walk");
				Debug.Log ("iswalking");
				Constants.JoyStickMovement = true;
			}

		}

		if (Mathf.Abs (moveJoystick.GetPosition ().y) >=0.3f) {
			animation.Play ("RunLoop");
			Debug.Log ("isrunning");
			Constants.JoyStickMovement = true;
		}
		else if (moveJoystick.GetPosition ().y == 0) {
			animation.Play ("Idle");
			Debug.Log ("isIdle");
			Constants.JoyStickMovement = false;
		}
	}

	/// <summary>
	/// Casts from 0.45 above the pivot, first down and then forward, each up to 2.5 units, and
	/// stores the hit in the hit field.
	/// </summary>
	public bool CheckRaycasting ()
	{
		Vector3 down = transform.TransformDirection (Vector3.down);
		Vector3 origin = new Vector3 (transform.position.x, transform.position.y + 0.45f, transform.position.z);
		if (Physics.Raycast (origin, down, out hit, 2.5f)) {
			return true;
		}
		Vector3 forward = transform.TransformDirection (Vector3.forward);
		if (Physics.Raycast (origin, forward, out hit, 2.5f)) {
			Debug.Log ("Hit Tag " + hit.transform.tag);
			return true;
		}
		return false;
	}

	public void mover ()
	{
	}

}

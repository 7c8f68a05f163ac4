/*
 * Drives a wheeled vehicle each frame by setting WheelCollider steering, motor and brake torque,
 * then spinning the wheel meshes to match. Update first works out power from accelerator,
 * enginePower and engineStart. In the editor, keyboard axes and the space bar, through applyBreak
 * and releaseBreak, replace power, steer and brake. A positive brake picks the braking center of
 * mass and brake torques. Otherwise it clears the brakes and drives the power wheels.
 */
using UnityEngine;

public class DriveScript : MonoBehaviour {

	public Transform[] frontWheels;
	public Transform[] powerWheels;	
	public Transform[] wheels;

	public Transform[] visibleWheels;
	public Transform[] visibleFrontWheels;

	public float engineStart;

	public float power;
	public float brake;
	public float steer;
	public float enginePower = 30.0f;
	public float brakeValue = 0.05f;
	public float maxSteer = 25.0f;
	public float busSpeed;
	public float divider = 10.0f;
	public bool raceOn; 

	private RaycastHit hit;
	private Ray myRay;
	public float accelerator;
	public Vector3 centerOfMass_ ;
	public Vector3 centerOfMass_brake ;

	private Vector3 CenterOfMass;

	private GameObject hudCameraObj;
	private HudCameraScript hudScript;
	RuntimePlatform Platform;
	GameObject gameplay;

	// Use this for initialization
	void Start () {
		CenterOfMass=centerOfMass_;
		Platform =Application.platform;
		hudCameraObj = GameObject.Find("HudCamera"); 
		// The scene needs an object named "HudCamera", or this line throws.
		hudScript = (HudCameraScript) hudCameraObj.GetComponent("HudCameraScript");
		for (int i = 0; i < frontWheels.Length; i++){
			WheelCollider Wheel = (WheelCollider)frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
			Wheel.steerAngle =0;
		}
	}

	
	// Update is called once per frame
	void Update () {
		// This applies the center of mass chosen in the previous frame's brake branch, so a change
		// takes effect one frame later.
		gameObject.rigidbody.centerOfMass =CenterOfMass;
	
		// For example, accelerator 0.5, enginePower 30 and engineStart 1 give 15; an engineStart
		// of 0 gives no power.
		power = accelerator * enginePower * engineStart;
		if(Platform == RuntimePlatform.OSXEditor || Platform == RuntimePlatform.WindowsEditor){
			power = Input.GetAxis("Vertical")*enginePower;
			steer = Input.GetAxis("Horizontal")*maxSteer;
			
			if (Input.GetKey("space")) {
				applyBreak();
			}else {
				releaseBreak();
			}
			
		}
		
		for (int i = 0; i < frontWheels.Length; i++){
			 
			WheelCollider Wheel = (WheelCollider)frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
			Wheel.steerAngle =steer;
			
		}
		

		// While braking the power wheels get no motor torque.
		if(brake >0){
			CenterOfMass=centerOfMass_brake;
			for (int i = 0; i < frontWheels.Length; i++){
				WheelCollider Wheel = (WheelCollider)frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
				Wheel.brakeTorque =brake/2;
			}	
			for (int i = 0; i < powerWheels.Length; i++){
				WheelCollider Wheel = (WheelCollider)powerWheels[i].transform.gameObject.GetComponent("WheelCollider");
				Wheel.brakeTorque =brake ;
				Wheel.motorTorque = 0;
			}	
		}else {
			CenterOfMass=centerOfMass_;
			for (int i = 0; i < frontWheels.Length; i++){
				WheelCollider Wheel = (WheelCollider)frontWheels[i].transform.gameObject.GetComponent("WheelCollider");
				Wheel.brakeTorque = 0;
			}	
			// This clears brake torque on every collider in wheels, not only the front ones.
			for (int i = 0; i < wheels.Length; i++){
				GetCollider(i).brakeTorque =0;
			}
			
			for (int i = 0; i < powerWheels.Length; i++){
				WheelCollider Wheel = (WheelCollider)powerWheels[i].transform.gameObject.GetComponent("WheelCollider");
				Wheel.motorTorque = power; 
			}
		}

		// The speed comes from wheels[1], so wheels needs at least two entries.
		busSpeed = GetCollider(1).rpm;
	
		

		for (int i = 0; i < visibleFrontWheels.Length; i++){
			visibleFrontWheels[i].transform.localRotation = Quaternion.Euler(0, steer, 0);  
		}

		for (int i = 0; i < visibleWheels.Length; i++){

			GameObject visibleWheel = getVisibleWheel(i);
			// The rpm value times 6 turns revolutions per minute into degrees per second (360/60).
			visibleWheel.transform.Rotate (busSpeed*6 * Time.deltaTime, 0, 0);
		}

	}

	
	public void applyBreak(){
		// Braking scales with mass, so a mass of 2000 and a brakeValue of 0.05 give 100, and each
		// front wheel gets 50.
		brake =rigidbody.mass*brakeValue;
	}
	
	public void releaseBreak(){
		brake =0;
	}
	
	GameObject getWheel(int n){
		return wheels[n].gameObject;
	}
	
	GameObject getVisibleWheel(int n){
		return visibleWheels[n].gameObject;
	}
	
	WheelCollider GetCollider(int n){
		return (WheelCollider)wheels[n].transform.gameObject.GetComponent("WheelCollider");
	}
}

/*
 * Builds small scenes for the driving, moving and following scripts, steps them by frames or by
 * seconds, and asserts on transforms, wheel values and shared flags. Truck, Traffic and Mover
 * build the setups that recur, and each test then drives the script through its fields, Input or
 * the platform. Movement comes from Physics.Step: non-kinematic bodies move by their velocity and
 * enabled agents walk straight at their speed. Boxes on different objects that newly overlap get
 * OnTriggerEnter, or OnCollisionEnter when neither is a trigger. The expected distances fit 1/60 s
 * per frame.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
using Xunit;
using static Make;

/// <summary>Jobs D1 to D10: driving, moving and following.</summary>
public class DrivingTests : Scenes
{
	/// <summary>
	/// Builds the truck the driving tests share: a body of mass 1000 with DriveScript, wheels from
	/// Wheels, one visible front and one visible rear wheel under the truck, and the two centres of
	/// mass that the brake asserts switch between.
	/// </summary>
	static DriveScript Truck ()
	{
		Obj ("HudCamera").AddComponent<HudCameraScript> ();
		GameObject truck = Obj ("firetruck", tag: "Vehicle");
		truck.AddComponent<Rigidbody> ().mass = 1000;
		var drive = truck.AddComponent<DriveScript> ();
		Wheels (drive);
		drive.visibleFrontWheels = new [] { Obj ("VisibleFront", truck).transform };
		drive.visibleWheels = new [] { Obj ("VisibleRear", truck).transform };
		drive.centerOfMass_ = new Vector3 (0, -1, 0);
		drive.centerOfMass_brake = new Vector3 (0, -1, 1);
		return drive;
	}

	/// <summary>
	/// Reads the WheelCollider of wheel i from drive.wheels, so it needs a truck built by Truck;
	/// the tests use indices 0 to 3.
	/// </summary>
	static WheelCollider Wheel (DriveScript drive, int i) => drive.wheels [i].GetComponent<WheelCollider> ();

	[Fact]
	public void TruckDrivesSteersAndBrakesOnThePhone ()
	{
		// On Android the truck follows the accelerator, engineStart and steer fields set below,
		// while the editor test drives it through the Input axes and the space key.
		Application.platform = RuntimePlatform.Android;
		var drive = Truck ();
		drive.accelerator = 1;
		drive.engineStart = 1;
		drive.steer = 10;
		Wheel (drive, 1).rpm = 100;
		Frames ();
		// Full accelerator gives a motor torque of 30 on wheel 2; the keyboard test expects 15 for
		// a Vertical axis of 0.5.
		Assert.Equal (30, Wheel (drive, 2).motorTorque);
		Assert.Equal (10, Wheel (drive, 0).steerAngle);
		// The visible front wheel turns by the steer angle of 10 about y, and the visible rear
		// wheel rolls 10 degrees about x with an rpm of 100 set on wheel 1.
		Assert.Equal (10, drive.visibleFrontWheels [0].localRotation.eulerAngles.y, 3);
		Assert.Equal (10, drive.visibleWheels [0].localRotation.eulerAngles.x, 3);
		Assert.Equal (new Vector3 (0, -1, 0), drive.rigidbody.centerOfMass);

		drive.engineStart = 0;
		drive.applyBreak ();
		Frames (2);
		// With the engine off and the brake on, wheel 3 brakes at 50 and wheel 0 at 25, half as
		// much, the motor torque drops to 0 and the body takes centerOfMass_brake.
		Assert.Equal (50, Wheel (drive, 3).brakeTorque);
		Assert.Equal (25, Wheel (drive, 0).brakeTorque);
		Assert.Equal (0, Wheel (drive, 3).motorTorque);
		Assert.Equal (new Vector3 (0, -1, 1), drive.rigidbody.centerOfMass);
		drive.releaseBreak ();
		Frames ();
		// Releasing the brake clears both torques on the rear wheel.
		Assert.Equal ((0f, 0f), (Wheel (drive, 3).brakeTorque, Wheel (drive, 3).motorTorque));
	}

	[Fact]
	public void TruckTakesTheKeyboardInTheEditor ()
	{
		var drive = Truck ();
		Input.SetAxis ("Vertical", 0.5f);
		Input.SetAxis ("Horizontal", -1);
		Frames ();
		Assert.Equal (15, Wheel (drive, 2).motorTorque);
		Assert.Equal (-25, Wheel (drive, 1).steerAngle);
		Input.SetKey ("space", true);
		Frames ();
		Assert.Equal (50, Wheel (drive, 2).brakeTorque);
	}

	[Fact]
	public void WheelsSpinOnlyWhileTheRaceIsOn ()
	{
		var drive = Truck ();
		// DriveScript is disabled, so only raceOn decides the spin: the wheel keeps facing along
		// z, with forward.y 0, until raceOn is set.
		drive.enabled = false;
		var spin = Obj ("Wheel").AddComponent<WheelsRpm> ();
		spin.wheel = spin.transform;
		Frames ();
		Assert.Equal (0, spin.transform.forward.y, 3);
		drive.raceOn = true;
		Frames ();
		Assert.Equal (-0.985f, spin.transform.forward.y, 3);
	}

	[Fact]
	public void TippedStillCarRightsItselfAfterWaitTime ()
	{
		GameObject car = Obj ("Car");
		car.transform.Rotate (0, 0, 170);
		// Physics.Step moves only non-kinematic bodies, so this car never moves, and after a 170
		// degree roll about z its up.y is cos 170, about -0.985, below zero.
		car.AddComponent<Rigidbody> ().isKinematic = true;
		car.AddComponent<CarSelfRighting> ();
		EngineLoop.Run (2.9f);
		Assert.True (car.transform.up.y < 0);
		// The righting comes between 2.9 and 3.1 seconds, and it stands the car upright at a
		// height of 1.
		EngineLoop.Run (0.2f);
		Assert.True (car.transform.up.y > 0.99f);
		Assert.Equal (1, car.transform.position.y);

		car.transform.Rotate (0, 0, 170);
		// A kinematic body does not move by this velocity, yet the car stays tipped for 4 seconds,
		// so the velocity alone is enough to hold the righting back.
		car.rigidbody.velocity = new Vector3 (5, 0, 0);
		EngineLoop.Run (4);
		Assert.True (car.transform.up.y < 0);
	}

	[Fact]
	public void JoystickFollowsTheMouseClampedToItsRadiusAndReturns ()
	{
		JoyStick stick = Joystick ();
		Input.SetMouse (new Vector3 (400, 240, 0), true);
		Frames ();
		Input.SetMouse (new Vector3 (500, 240, 0), true);
		Frames ();
		// Dragging from x 400 to x 500 reads 0.8 on x; at x 700 the reading clamps to 1 while the
		// stick's transform stops at x 3.
		Assert.Equal (0.8f, stick.GetPosition ().x, 2);
		Input.SetMouse (new Vector3 (700, 240, 0), true);
		Frames ();
		Assert.Equal (1, stick.GetPosition ().x, 3);
		Assert.Equal (3, stick.transform.position.x, 3);
		Input.SetMouse (new Vector3 (700, 240, 0), false);
		Frames ();
		// Releasing the mouse returns the reading to zero.
		Assert.Equal (Vector3.zero, stick.GetPosition ());
	}

	[Fact]
	public void JoystickFollowsATouchThatBeganOnIt ()
	{
		Application.platform = RuntimePlatform.Android;
		JoyStick stick = Joystick ();
		// This touch begins at (100, 240), away from where the mouse test grabbed the stick, so
		// dragging it leaves y at 0.
		Input.SetTouches (new Touch { position = new Vector2 (100, 240), phase = TouchPhase.Began, fingerId = 1 });
		Frames ();
		Input.SetTouches (new Touch { position = new Vector2 (400, 100), phase = TouchPhase.Moved, fingerId = 1 });
		Frames ();
		Assert.Equal (0, stick.GetPosition ().y);
		// A touch that begins at (400, 240) is followed: dragging it to y 100 reads -1, and ending
		// it resets the reading to zero.
		Input.SetTouches (new Touch { position = new Vector2 (400, 240), phase = TouchPhase.Began, fingerId = 2 });
		Frames ();
		Input.SetTouches (new Touch { position = new Vector2 (400, 100), phase = TouchPhase.Moved, fingerId = 2 });
		Frames ();
		Assert.Equal (-1, stick.GetPosition ().y, 3);
		Input.SetTouches (new Touch { position = new Vector2 (400, 100), phase = TouchPhase.Ended, fingerId = 2 });
		Frames ();
		Assert.Equal (Vector3.zero, stick.GetPosition ());
	}

	[Fact]
	public void PoliceWalkRunIdleJumpAndAim ()
	{
		JoyStick stick = Joystick ();
		stick.radius = 1;
		// The unit ground box centred at y -0.5 spans y -1 to 0 and x, z -0.5 to 0.5, so its top
		// at 0 is where CharacterController.Move ends a downward step.
		Obj ("Ground", y: -0.5f).AddComponent<BoxCollider> ();
		GameObject police = Obj ("Police");
		police.AddComponent<CharacterController> ();
		police.AddComponent<Animation> ();
		var walker = police.AddComponent<JoyStickObjectMovementScript> ();
		walker.moveJoystickObject = stick.gameObject;
		walker.jumpSpeed = 10;
		// Stick heights of 0.29, 0.3 and 0 pick Walk, RunLoop and Idle, so the walk-run threshold
		// lies between 0.29 and 0.3.
		foreach ((float y, string clip) in new [] { (0.29f, "Walk"), (0.3f, "RunLoop"), (0f, "Idle") }) {
			stick.transform.position = new Vector3 (0, y, 10);
			Frames ();
			Assert.True (police.animation.IsPlaying (clip), clip);
		}
		Assert.True (police.transform.position.z > 0);
		stick.transform.position = new Vector3 (0.5f, 0, 10);
		Frames ();
		Assert.Equal (0.5f, police.transform.eulerAngles.y, 3);
		stick.transform.position = new Vector3 (0, 0, 10);
		Input.PressButton ("Jump");
		Frames ();
		Assert.True (police.transform.position.y > 0);
		Frames (240);
		// 240 frames, 4 seconds, are enough for the jump to come back down, and Move lands the
		// police exactly on the ground's top at y 0.
		Assert.Equal (0, police.transform.position.y);
		stick.transform.position = new Vector3 (0, 1, 10);
		Frames (4);
		// The ground box is one unit across, and the expected drop just under y 0 within four
		// frames of running means Move no longer finds a box below.
		Assert.InRange (police.transform.position.y, -0.1f, -0.01f);
		// Setting the shared PoliceAnimation flag makes the walker play the Aming clip.
		Constants.PoliceAnimation = true;
		Frames ();
		Assert.True (police.animation.IsPlaying ("Aming"));
	}

	[Fact]
	public void CamerasFollowBehindTheirTargetAndLookAtIt ()
	{
		// The target is tagged Vehicle; VehicleCamera gets no target, yet the asserts expect it to
		// reach the same spot and to lose its target once the object is hidden.
		GameObject target = Obj ("Target", tag: "Vehicle", x: 10);
		var follow = Obj ("Camera", y: 1.5f, z: -6).AddComponent<SimpleSmoothFollow> ();
		follow.target = target.transform;
		var vehicleCamera = Obj ("VehicleCamera", y: 1.5f).AddComponent<SmoothFollowCSharp> ();
		Frames ();
		Assert.Equal (new Vector3 (10, 1.5f, -6), follow.transform.position);
		Assert.Equal (new Vector3 (10, 1.5f, -6), vehicleCamera.transform.position);
		// Looking from (10, 1.5, -6) at (10, 0, 0) gives the direction (0, -1.5, 6), of length
		// about 6.18, so forward.z is about 0.97.
		Assert.Equal (0.97f, follow.transform.forward.z, 2);
		target.transform.position = new Vector3 (10, 10, 0);
		Frames ();
		// The target jumps to y 10, but one frame lifts the camera only to between 1.6 and 2.
		Assert.InRange (follow.transform.position.y, 1.6f, 2);
		Hide (target);
		Frames ();
		Assert.Null (vehicleCamera.target);
		Assert.InRange (vehicleCamera.transform.position.y, 1.6f, 2);
	}

	/// <summary>
	/// Adds the NavMeshAgent before TrafficMovement, with the car as its own Source and the given
	/// target list.
	/// </summary>
	static TrafficMovement Traffic (GameObject car, params Transform [] targets)
	{
		car.AddComponent<NavMeshAgent> ();
		var traffic = car.AddComponent<TrafficMovement> ();
		traffic.Source = car;
		traffic.target = targets;
		return traffic;
	}

	[Fact]
	public void TrafficHeadsForAFarTargetAtTheLevelsSpeed ()
	{
		// Each level paired with the agent speed TrafficMovement is expected to set.
		foreach ((int level, float speed) in new [] { (1, 10f), (2, 30f), (8, 50f) }) {
			Application.LoadLevel ("GamePlay");
			Constants.LevelNumber = level;
			GameObject car = Obj ("Car");
			// The first target is the car's own transform, zero away, so a destination of z 100
			// shows that the far target was chosen.
			var traffic = Traffic (car, car.transform, Obj ("Far", z: 100).transform);
			Frames (60);
			var agent = traffic.GetComponent<NavMeshAgent> ();
			Assert.Equal (speed, agent.speed);
			Assert.Equal (100, agent.destination.z);
			Assert.True (traffic.transform.position.z > 3);
		}
	}

	[Fact]
	public void CriminalCarKillsACivilianAndAMinibusStopsIt ()
	{
		// The car's box at z 5 spans 4.5 to 5.5 and the civilian's at 5.5 spans 5 to 6, so they
		// overlap and the car's trigger gets OnTriggerEnter.
		var car = Script<CriminalCarCollision> (Obj ("CriminalCar", z: 5));
		Traffic (car.gameObject, Obj ("Far", z: 100).transform);
		car.gameObject.AddComponent<BoxCollider> ().isTrigger = true;
		// The message is sent by hand with a bus tagged Other, and CivillianLive stays active, so
		// that tag kills no one.
		car.gameObject.SendMessage ("OnTriggerEnter", Obj ("Bus", tag: "Other").AddComponent<BoxCollider> ());
		Assert.True (car.CivillianLive.activeSelf);
		Hide (car.CivillianDie);
		Obj ("Civillian", tag: "Civillian", z: 5.5f).AddComponent<BoxCollider> ();
		Frames ();
		Assert.False (car.CivillianLive.activeSelf);
		Assert.True (car.CivillianDie.activeSelf);
		// The minibus box at z 4.5 spans 4 to 5 and overlaps the car, which stops its
		// TrafficMovement.
		Obj ("MiniBus", tag: "MiniBus", z: 4.5f).AddComponent<BoxCollider> ();
		Frames ();
		Assert.False (car.GetComponent<TrafficMovement> ().enabled);
	}

	[Fact]
	public void PathFollowersGoNodeToNodeAndWrapOnACircularPath ()
	{
		var path = Obj ("Path").AddComponent<PathWay> ();
		path.isCircular = true;
		foreach ((string name, float x, float z) in new [] { ("N0", 0f, 10f), ("N1", 10f, 10f), ("N2", 10f, 0f) })
			Obj (name, path.gameObject, x: x, z: z);
		var follower = Obj ("Train").AddComponent<Way_Points> ();
		follower.path = path;
		follower.speed = 60;
		follower.turnSpeed = 600;
		// The follower starts at node 1 by its custom start and the bus heads for node 0, so after
		// one frame the follower's currentNodeIndex is 1.
		follower.isCustomStart = true;
		follower.objectToMoveTowards = path.transform.GetChild (1);
		var bus = Obj ("Bus", z: -5).AddComponent<Way_Points> ();
		bus.path = path;
		bus.speed = 60;
		bus.turnSpeed = 600;
		bus.objectToMoveTowards = path.transform.GetChild (0);
		Frames ();
		// The nodes come from the path's children in their order.
		Assert.Equal (new [] { "N0", "N1", "N2" }, System.Array.ConvertAll (path.nodes, n => n.name));
		Assert.Equal (1, follower.currentNodeIndex);
		Frames (14);
		Assert.True (follower.transform.position.x > 7);
		Assert.Same (path.nodes [2], follower.objectToMoveTowards);
		Assert.Equal (1, bus.currentNodeIndex);
		Assert.Same (path.nodes [1], bus.objectToMoveTowards);
		Assert.True (bus.transform.position.x > 0);
		// On the circular path the follower wraps from node 2 back to index 0.
		Frames (12);
		Assert.Equal (0, follower.currentNodeIndex);
		Assert.Same (path.nodes [0], follower.objectToMoveTowards);
		// Once the path is not circular, the bus stops at the last node, index 2.
		path.isCircular = false;
		Frames (30);
		Assert.Equal (2, bus.currentNodeIndex);

		// After setNewPath the follower holds still until setCustomStartNode gives it a node.
		follower.setNewPath (path);
		Vector3 held = follower.transform.position;
		Frames (5);
		Assert.Equal (held, follower.transform.position);
		follower.setCustomStartNode (path.nodes [2].gameObject);
		Frames (3);
		Assert.NotEqual (held, follower.transform.position);
	}

	/// <summary>
	/// Sends an hoMove toward z 100 at its default speed of 5, adds T, and puts a tagged unit box
	/// at y 2.5, z 20, spanning y 2 to 3 and z 19.5 to 20.5, before ten frames.
	/// </summary>
	static hoMove Mover<T> (string ahead) where T : MonoBehaviour, new()
	{
		Application.LoadLevel ("GamePlay");
		GameObject car = Obj ("Traffic");
		var mover = car.AddComponent<hoMove> ();
		mover.waypoints = new [] { Obj ("End", z: 100).transform };
		car.AddComponent<T> ();
		Obj ("Ahead", tag: ahead, y: 2.5f, z: 20).AddComponent<BoxCollider> ();
		Frames (10);
		return mover;
	}

	[Fact]
	public void TrafficStopsForAVehicleAheadAndGoesOnWhenClear ()
	{
		// Stop sets the mover's speed by the tag ahead: 0 for Vehicle, 13 for Untagged and 5,
		// hoMove's default, for Civillian.
		Assert.Equal (0, Mover<Stop> ("Vehicle").speed);
		Assert.Equal (13, Mover<Stop> ("Untagged").speed);
		Assert.Equal (5, Mover<Stop> ("Civillian").speed);
		// Unblocked, hoMove covers 5 × 10/60, about 0.83, in ten frames, so a position above 0.5
		// means it went on and one below 0.1 means it stopped.
		Assert.True (Mover<cube1RayCast> ("Vehicle").transform.position.z < 0.1f);
		Assert.True (Mover<cube1RayCast> ("Untagged").transform.position.z > 0.5f);

		hoMove stopping = Mover<StopCar> ("Untagged");
		// The car's trigger box overlaps the Vehicle-tagged truck at z 1, so Physics.Step sends
		// OnTriggerEnter to both, and after that z must hold for five frames.
		stopping.gameObject.AddComponent<BoxCollider> ().isTrigger = true;
		Obj ("Truck", tag: "Vehicle", z: 1).AddComponent<BoxCollider> ();
		Frames ();
		float z = stopping.transform.position.z;
		Frames (5);
		Assert.Equal (z, stopping.transform.position.z);
	}

	[Fact]
	public void WalkersAndPushersMove ()
	{
		GameObject target = Obj ("Target", x: 10), second = Obj ("Second", z: -10);
		var walker = Obj ("Walker").AddComponent<MoveTowardsCar> ();
		walker.target = target.transform;
		walker.speed = 60;
		var civilian = Obj ("Civilian").AddComponent<MoveCivilians> ();
		civilian.target = target.transform;
		civilian.speed = 6;
		var mover = Obj ("Agent").AddComponent<moveobj> ();
		mover.gameObject.AddComponent<NavMeshAgent> ().speed = 60;
		mover.target1 = target;
		mover.target2 = second;
		var pushed = Obj ("Pushed");
		pushed.AddComponent<Rigidbody> ().mass = 100;
		pushed.AddComponent<force> ();
		Frames (5);
		// Speed 60 for five frames of 1/60 s gives 5 units, and speed 6 gives 0.5.
		Assert.Equal (5, walker.transform.position.x, 3);
		Assert.Equal (0.5f, civilian.transform.position.x, 3);
		// The agent covers 4 of the 5 units, one frame's step short.
		Assert.Equal ((4, 0), (mover.transform.position.x, mover.transform.position.z));
		Assert.True (pushed.transform.position.z > 0);
		Frames (10);
		// After the first target, the mover turns toward the second one at z -10.
		Assert.True (mover.transform.position.z < 0);
	}
}

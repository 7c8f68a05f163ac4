/*
 * Checks the objective scripts, the shared flags they raise and the timed scenes that play by
 * themselves. Zone and Touch place unit boxes on the same x, so Physics.Step sees a new overlap
 * and sends OnTriggerEnter, or OnCollisionEnter when neither box is a trigger; zones sit 10 apart
 * so that neighbours never overlap. Press, Chase and Target build the button, chase and target
 * setups. Timed tests run EngineLoop just before and just after the expected moment, and
 * ParticleHit's output is read from a captured Console.Error.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Make;

/// <summary>Jobs O1 to O11 and C1 to C3: the objectives and the scenes that play by themselves.</summary>
public class ObjectiveTests : Scenes
{
	/// <summary>
	/// Puts T on an object named after its type at x with a unit box, a trigger by default; a box
	/// at x 10 spans 9.5 to 10.5, clear of one at 0 or 20.
	/// </summary>
	static T Zone<T> (float x, bool trigger = true) where T : MonoBehaviour, new()
	{
		T script = Script<T> (Obj (typeof (T).Name, x: x));
		script.gameObject.AddComponent<BoxCollider> ().isTrigger = trigger;
		return script;
	}

	/// <summary>
	/// Each call adds a new tagged box at x, so the pair is new and one frame sends the enter
	/// message even at an x already touched.
	/// </summary>
	static void Touch (float x, string tag)
	{
		Obj (tag + x, tag: tag, x: x).AddComponent<BoxCollider> ();
		Frames ();
	}

	[Fact]
	public void FireControlsShowOnlyForTheTruck ()
	{
		var fire = Zone<FireLocation> (0);
		Hide (fire.playerRelitiveControls, fire.fireButton);
		Touch (0, "Vehicle");
		// A Vehicle-tagged touch shows no fire controls; only a Truck-tagged one does, and it
		// hides the steering.
		Assert.False (fire.fireButton.activeSelf || Constants.FireLocationHit);
		Touch (0, "Truck");
		Assert.True (fire.playerRelitiveControls.activeSelf && fire.fireButton.activeSelf && Constants.FireLocationHit);
		Assert.False (fire.Steering.activeSelf);
	}

	/// <summary>
	/// Each press is a down frame followed by an up frame, so the script sees both edges.
	/// </summary>
	static void Press (testEvent button, int times)
	{
		for (int i = 0; i < times; i++) {
			button.ButtonDown ();
			Frames ();
			button.ButtonUp ();
			Frames ();
		}
	}

	[Fact]
	public void WaterShowsWhileHeldAndThePressCountFollowsTheLevelRules ()
	{
		var button = Script<testEvent> ();
		button.ButtonDown ();
		Frames ();
		Assert.True (button.water.activeSelf);
		button.ButtonUp ();
		Frames ();
		Assert.False (button.water.activeSelf);
		// Counting the first manual press, fourteen presses leave the level open and the fifteenth
		// completes it.
		Press (button, 13);
		Assert.False (Constants.isLevelComplete);
		Press (button, 1);
		Assert.True (Constants.isLevelComplete);

		Constants.isLevelComplete = false;
		Constants.SeedCounter = 0;
		Constants.LevelNumber = 4;
		Press (button, 15);
		// On level 4, fifteen presses set the second-objective check; the next frame clears it and
		// starts a fresh count.
		Assert.True (Constants.Level4SecondObjCheck);
		button.ButtonDown ();
		// The water appears only on the frame after ButtonDown, not at the call itself.
		Assert.False (button.water.activeSelf);
		Frames ();
		Assert.False (Constants.isLevelComplete || Constants.Level4SecondObjCheck);
		Assert.True (button.water.activeSelf);
		Press (button, 14);
		Assert.False (Constants.isLevelComplete);
		Press (button, 1);
		Assert.True (Constants.isLevelComplete);
	}

	[Fact]
	public void SprayPutsOutTheFireOnlyAfterEnoughHitsOnWater ()
	{
		var spray = Script<FireRayCast> ();
		Obj ("Wall", z: 5).AddComponent<BoxCollider> ();
		Obj ("Fire", tag: "Water", z: 10).AddComponent<BoxCollider> ();
		Constants.Fire = true;
		// While the wall at z 5 is the nearest box on the line to the fire, the hits do not count:
		// after it is hidden, 299 frames leave the fire and the 300th removes it.
		Frames (100);
		Assert.True (spray.WaterSound.isPlaying);
		Hide (GameObject.Find ("Wall"));
		Frames (299);
		Assert.NotNull (GameObject.Find ("Fire"));
		Assert.False (Constants.isLevelComplete);
		Frames ();
		Assert.Null (GameObject.Find ("Fire"));
		Assert.True (Constants.isLevelComplete);
		Constants.Fire = false;
		Frames ();
		// Clearing Fire turns the water sound object off.
		Assert.False (spray.WaterSoundObj.activeSelf);
	}

	[Fact]
	public void CriminalCarIsCaughtWithinFiveUnits ()
	{
		Obj ("firetruck");
		GameObject car = Obj ("CriminalCar", z: 5.5f);
		car.AddComponent<NavMeshAgent> ();
		Script<CriminalDetection> ();
		Frames ();
		Assert.False (Constants.isLevelComplete);
		car.transform.position = new Vector3 (0, 0, 4.5f);
		// The firetruck is at the origin, so a car at z 5.5 is not caught and one at 4.5 is, which
		// also stops its agent.
		Frames ();
		Assert.True (Constants.isLevelComplete);
		Assert.False (car.GetComponent<NavMeshAgent> ().enabled);
	}

	/// <summary>
	/// Sets the level, gives the police a controller, animation and joystick walker, puts the
	/// criminal gap units ahead on z with an agent, and hides secondObjective.
	/// </summary>
	static CriminalChased Chase (int level, float gap)
	{
		Constants.LevelNumber = level;
		JoyStick stick = Joystick ();
		GameObject police = Obj ("Police");
		police.AddComponent<CharacterController> ();
		police.AddComponent<Animation> ();
		police.AddComponent<JoyStickObjectMovementScript> ().moveJoystickObject = stick.gameObject;
		var chase = Script<CriminalChased> ();
		chase.gameObject.AddComponent<Animation> ();
		chase.police = police;
		chase.criminal = Obj ("Criminal", z: gap);
		chase.criminal.AddComponent<NavMeshAgent> ();
		Hide (chase.secondObjective);
		return chase;
	}

	[Fact]
	public void CriminalOnFootIsCaughtWithinFiveUnitsAndThePoliceAim ()
	{
		var chase = Chase (1, 5.5f);
		var aiming = Obj ("PoliceModel").AddComponent<PAnimation> ();
		aiming.gameObject.AddComponent<Animation> ();
		Frames ();
		Assert.False (Constants.isLevelComplete || Constants.PoliceAnimation);
		chase.criminal.transform.position = new Vector3 (0, 0, 4.5f);
		Frames (2);
		// Within two frames of the 4.5 gap the level is complete, the walker stops, the criminal
		// plays Idle_Combat_Base and the police model aims.
		Assert.True (Constants.isLevelComplete && Constants.PoliceAnimation);
		Assert.False (chase.police.GetComponent<JoyStickObjectMovementScript> ().enabled);
		Assert.True (chase.animation.IsPlaying ("Idle_Combat_Base"));
		Assert.True (aiming.animation.IsPlaying ("Aming"));
	}

	[Fact]
	public void OnLevelEightTheCarCatchLeadsToTheCatchOnFoot ()
	{
		Obj ("firetruck");
		Obj ("CriminalCar", z: 4).AddComponent<NavMeshAgent> ();
		var detection = Script<CriminalDetection> ();
		Hide (detection.secondObjective);
		var chase = Chase (8, 20);
		// On level 8 the car at z 4 is caught by the truck, and the first objective is met between
		// 3.9 and 4.1 seconds.
		EngineLoop.Run (3.9f);
		Assert.False (Constants.Objective1 || detection.secondObjective.activeSelf);
		EngineLoop.Run (0.2f);
		Assert.True (Constants.Objective1 && detection.secondObjective.activeSelf);
		Assert.False (detection.firstObjective.activeSelf || Constants.isLevelComplete);
		// A gap of 4 from the police then completes the level.
		chase.criminal.transform.position = chase.police.transform.position + new Vector3 (0, 0, 4);
		Frames ();
		Assert.True (Constants.isLevelComplete);
	}

	[Fact]
	public void OnLevelTenTheCatchOnFootShowsTheSecondObjectiveWithoutCompleting ()
	{
		var chase = Chase (10, 4);
		EngineLoop.Run (3.9f);
		// On level 10 the police aim before 3.9 seconds, while the second objective and Objective1
		// come only after 4 seconds, and the level stays open.
		Assert.True (Constants.PoliceAnimation);
		Assert.False (chase.secondObjective.activeSelf);
		EngineLoop.Run (0.2f);
		Assert.True (chase.secondObjective.activeSelf && Constants.Objective1);
		Assert.False (Constants.isLevelComplete);
	}

	/// <summary>
	/// Stores an unlock of 2 for level 2, optionally adds a hidden Police under PoliceAnimation,
	/// and touches the zone with a Target-tagged body, which must turn kinematic and raise the
	/// unlock to 3.
	/// </summary>
	static TargetDetection Target (bool policeScene)
	{
		PlayerPrefs.SetInt (Constants.Player_Last_Unlock, 2);
		Constants.LevelNumber = 2;
		if (policeScene)
			Hide (Obj ("Police", Obj ("PoliceAnimation")));
		var target = Zone<TargetDetection> (0);
		Hide (target.levelCompleteLayer);
		Obj ("TargetCar", tag: "Target").AddComponent<Rigidbody> ();
		GameObject.Find ("TargetCar").AddComponent<BoxCollider> ();
		Frames ();
		Assert.True (GameObject.Find ("TargetCar").rigidbody.isKinematic);
		Assert.Equal (3, PlayerPrefs.GetInt (Constants.Player_Last_Unlock));
		return target;
	}

	[Fact]
	public void TargetCarCaughtCompletesAtOnceOrAfterThePoliceScene ()
	{
		TargetDetection target = Target (false);
		// Without the police scene the complete screen shows at once and time stops.
		Assert.True (target.levelCompleteLayer.activeSelf);
		Assert.Equal (0, Time.timeScale);

		Application.LoadLevel ("GamePlay");
		Time.timeScale = 1;
		target = Target (true);
		Assert.True (GameObject.Find ("Police").activeSelf);
		// With it the police appear, the screen comes between 7.9 and 8.1 seconds, and the police
		// can no longer be found.
		EngineLoop.Run (7.9f);
		Assert.False (target.levelCompleteLayer.activeSelf);
		EngineLoop.Run (0.2f);
		Assert.True (target.levelCompleteLayer.activeSelf);
		Assert.Null (GameObject.Find ("Police"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void OnlyTheirOwnTagsTriggerTheObjectives ()
	{
		var luggage = Zone<luggageLoadingPad> (10);
		var flaming = Zone<Flaming> (20);
		var tow = Zone<Tow> (30);
		Zone<CriminalEnter> (0);
		Zone<fallDown> (40, false);
		Hide (flaming.flame, tow.secondObjective, tow.Car2, luggage.loadingAnimatin);
		// Untagged touches at every zone raise nothing.
		foreach (float x in new [] { 0f, 10, 20, 30, 40 })
			Touch (x, "Untagged");
		Assert.False (Constants.isLevelComplete || Constants.isGameOver || flaming.flame.activeSelf || tow.secondObjective.activeSelf || luggage.loadingAnimatin.activeSelf);
		Touch (0, "Vehicle");
		Assert.True (Constants.isLevelComplete);
		Touch (10, "Vehicle");
		Assert.True (luggage.loadingAnimatin.activeSelf);
		Assert.False (luggage.outSideCamera.activeSelf);
		Touch (20, "Criminal");
		Assert.True (flaming.flame.activeSelf);
		Touch (30, "Tow");
		Assert.True (tow.secondObjective.activeSelf && tow.Car2.activeSelf);
		Assert.False (tow.firstObjective.activeSelf || tow.Car1.activeSelf);
		// fallDown's box is not a trigger, so the Terrain touch reaches it as OnCollisionEnter and
		// raises game over.
		Touch (40, "Terrain");
		Assert.True (Constants.isGameOver);
	}

	[Fact]
	public void TowPointRestsAndLuggageLoadsOnTime ()
	{
		Script<Tow> ();
		var towPoint = Obj ("TowPoint").AddComponent<BoxCollider> ();
		var luggage = Zone<luggageLoadingPad> (10);
		Hide (luggage.secondObjective, luggage.pipes);
		var shown = Script<luggageControl> ();
		Hide (shown.luggage1);
		Constants.PreDestination = true;
		// PreDestination shows the first luggage and disables the tow point's box.
		Frames ();
		Assert.True (shown.luggage1.activeSelf);
		Assert.False (towPoint.enabled);
		Touch (10, "Vehicle");
		EngineLoop.Run (39.9f);
		Assert.True (towPoint.enabled);
		Assert.False (luggage.secondObjective.activeSelf);
		EngineLoop.Run (0.2f);
		Assert.True (luggage.secondObjective.activeSelf && luggage.pipes.activeSelf && luggage.outSideCamera.activeSelf);
		// The luggage finishes between 39.9 and 40.1 seconds after the touch, showing the pipes
		// and outside camera and hiding the loading animation.
		Assert.False (luggage.loadingAnimatin.activeSelf || luggage.firstObjective.activeSelf || luggage.dropBoxes.activeSelf);
	}

	[Fact]
	public void WaterSeedCounterRules ()
	{
		Obj ("Cube1").AddComponent<cube1RayCast> ();
		// Each row is level, water count, expected completion and expected second-objective check.
		foreach ((int level, int count, bool complete, bool second) in new [] { (1, 1000, true, false), (4, 1000, false, true), (10, 1000, true, true), (4, 2000, false, false), (4, 2001, true, false), (7, 999, false, true) }) {
			Constants.LevelNumber = level;
			Constants.WaterSeedCounter = count;
			Constants.isLevelComplete = false;
			// The check is seeded true only below 1000, so the row for 999 on level 7 shows the
			// seed kept, while the row for 1000 on level 4 shows the script setting it.
			Constants.Level4SecondObjCheck = count < 1000;
			Frames ();
			Assert.Equal ((complete, second), (Constants.isLevelComplete, Constants.Level4SecondObjCheck));
		}
	}

	[Fact]
	public void TimedSwapsComeOnTimeAndAPauseHoldsThem ()
	{
		Constants.LevelNumber = 3;
		var snatch = Script<SnatchController> ();
		var level4 = Script<level4controller> ();
		var level5 = Script<Level5Controller> ();
		var robbery = Script<roberycontroller> ();
		var flames = Script<flame> ();
		Hide (snatch.CriminalSnatch, level4.snatcherRun, level4.fakecarRun, level5.hudcamera, robbery.Criminalout, flames.flames);
		// The snatcher swaps between 2.9 and 3.1 seconds, the fake car runs by 6.1 and the snatch
		// and flames show by 8.1.
		EngineLoop.Run (2.9f);
		Assert.True (level4.snatcher.activeSelf);
		EngineLoop.Run (0.2f);
		Assert.True (level4.snatcherRun.activeSelf);
		Assert.False (level4.snatcher.activeSelf);
		EngineLoop.Run (3);
		Assert.True (level4.fakecarRun.activeSelf);
		Assert.False (level4.snatcherRun.activeSelf || snatch.CriminalSnatch.activeSelf);
		EngineLoop.Run (2);
		Assert.True (snatch.CriminalSnatch.activeSelf && snatch.LadyRun.activeSelf && flames.flames.activeSelf);
		Assert.False (snatch.CriminalRun.activeSelf || robbery.CriminalIn.activeSelf);
		Time.timeScale = 0;
		// At speed 0, ten seconds add no game time, so the robbery swap comes after 8.1 + 3.7 =
		// 11.8 and by 12.2, not during the pause.
		EngineLoop.Run (10);
		Assert.False (robbery.Criminalout.activeSelf || level5.hudcamera.activeSelf);
		Time.timeScale = 1;
		EngineLoop.Run (3.7f);
		Assert.False (robbery.Criminalout.activeSelf || level5.hudcamera.activeSelf);
		EngineLoop.Run (0.4f);
		Assert.True (robbery.Criminalout.activeSelf && level5.hudcamera.activeSelf && level5.JoyStickControl.activeSelf);
		Assert.False (level5.CrimeCamera.activeSelf);
	}

	[Fact]
	public void RobberyCriminalComesOutOnlyOnLevelsThreeAndFour ()
	{
		Constants.LevelNumber = 5;
		var robbery = Script<roberycontroller> ();
		Hide (robbery.Criminalout);
		// On level 5 neither criminal object shows within 13 seconds.
		EngineLoop.Run (13);
		Assert.False (robbery.CriminalIn.activeSelf || robbery.Criminalout.activeSelf);
	}

	[Fact]
	public void AnimationsPlayTheirClipsInTurn ()
	{
		var terror = Obj ("Terrorist").AddComponent<Animation> ();
		terror.gameObject.AddComponent<terrorAnimation> ();
		var shooter = Obj ("Shooter").AddComponent<Animation> ();
		shooter.Play ("Shot_Rifle");
		shooter.gameObject.AddComponent<stopanimation> ();
		var truck = Obj ("Truck").AddComponent<Animation> ();
		truck.gameObject.AddComponent<TruckAnimation> ();
		Time.timeScale = 0.5f;
		Frames ();
		// A script here sets the speed back from 0.5 to 1 within the first frame.
		Assert.Equal (1, Time.timeScale);
		Assert.True (truck.IsPlaying ("BikeAnimation") && terror.IsPlaying ("Run") && shooter.IsPlaying ("Shot_Rifle"));
		// The shooter's clip stops within 1.1 seconds, and the terrorist switches to Shot_Rifle by
		// 1.6.
		EngineLoop.Run (1.1f);
		Assert.False (shooter.IsPlaying ("Shot_Rifle"));
		EngineLoop.Run (0.5f);
		Assert.True (terror.IsPlaying ("Shot_Rifle"));
	}

	[Fact]
	public void FlashingTextBlinksThenEndsEmpty ()
	{
		GameObject flashing = Obj ("Message");
		Text text = flashing.AddComponent<Text> ();
		flashing.AddComponent<FlashingTextScript> ();
		Frames ();
		Assert.Equal ("", text.text);
		// The text is empty at first, shows by 0.55 seconds, is empty again by 1.05 and stays
		// empty through 7.55.
		EngineLoop.Run (0.55f);
		Assert.Equal ("ATTACH TRACTOR'S FRONT SIDE!", text.text);
		EngineLoop.Run (0.5f);
		Assert.Equal ("", text.text);
		EngineLoop.Run (4.5f);
		Assert.Equal ("", text.text);
		EngineLoop.Run (2);
		Assert.Equal ("", text.text);
	}

	[Fact]
	public void ParticleHitLogsOnlyABody ()
	{
		var log = new StringWriter ();
		// Console.Error is redirected to capture the script's log and put back before the last
		// assert reads it.
		TextWriter engineLog = System.Console.Error;
		System.Console.SetError (log);
		GameObject hit = Obj ("Hit");
		hit.AddComponent<ParticleHit> ();
		hit.SendMessage ("OnParticleCollision", Obj ("Smoke"));
		Assert.DoesNotContain ("Particlehit", log.ToString ());
		GameObject body = Obj ("Body");
		body.AddComponent<Rigidbody> ();
		// A collision with a smoke object without a Rigidbody logs nothing; only one with a body
		// does.
		hit.SendMessage ("OnParticleCollision", body);
		System.Console.SetError (engineLog);
		Assert.Contains ("Particlehit", log.ToString ());
	}
}

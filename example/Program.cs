/*
 * Plays the menu, level selection and level 1 by calling the scripts' handlers directly and
 * running frames through EngineLoop. LoadLevel clears the scene, so only statics such as
 * Constants, and PlayerPrefs, carry state between scenes. Make.Script fills empty fields after
 * AddComponent has already run Awake, so they are ready for the next Frame's Start. Fields
 * assigned by hand afterwards replace those placeholders before that Start. Each wait loop stops
 * after 600 frames, ten seconds at the default frame length, if its condition never holds.
 */
using System;
using UnityEngine;
using static Make;

/// <summary>
/// Plays one round as a player would, doing the engine's part: each scene is built in code with the
/// objects its scripts look up, input is fed as a player would give it, and frames run through the
/// stand-in's loop. Unity is not rebuilt; the scripts compute all that is printed.
/// </summary>
static class Program
{
	static void Main ()
	{
		EngineLoop.Reset ();

		Application.LoadLevel ("NewMainMenu");
		var menu = Script<MainMenuScript> ();
		EngineLoop.Frame ();
		Console.WriteLine ($"NewMainMenu: music playing {menu.MainMenuSound.isPlaying}, sound value {PlayerPrefs.GetInt ("SoundValue")}");
		// Button makes an object named and tagged Play, and the handler is called with it directly
		// instead of through a click.
		menu.MenuButtonHandler (Button ("Play"));
		Console.WriteLine ($"Play pressed: {Application.loadedLevelName} loaded");

		// TruckSelection's script is not part of this code; the example goes on as that scene would.
		Application.LoadLevel ("LevelSelection");
		Console.WriteLine ($"{Application.loadedLevelName} loaded");
		GameObject levels = Obj ("Levels");
		for (int i = 1; i <= 10; i++)
			Obj ("Lock", Obj ("Level" + i, levels));
		Script<LevelController> ().Level = levels;
		var selection = Script<LevelSelectCanvasInput> ();
		EngineLoop.Frame ();
		Console.WriteLine ($"Level 1 unlocked: lock icon shown {levels.transform.GetChild (0).GetChild (0).gameObject.activeSelf}, level 2 lock icon shown {levels.transform.GetChild (1).GetChild (0).gameObject.activeSelf}");
		selection.LevelsSelectionHandler (Button ("1"));
		Console.WriteLine ($"Level {Constants.LevelNumber} chosen: its objective shown {selection.Objective1.activeSelf}, timer {Constants.Timer}");
		selection.LevelsSelectionHandler (Button ("12"));
		Console.WriteLine ($"Play pressed: {Application.loadedLevelName} loaded");
		PlayGamePlayLevel1 ();
	}

	static void PlayGamePlayLevel1 ()
	{
		// Ten inactive level roots, each with a StartPosition at x = 5 × index: Level1's is at the
		// origin and Level10's at x 45. While a root is inactive, Find skips it and its scripts
		// get no calls.
		var levelObjects = new GameObject [10];
		for (int i = 0; i < 10; i++) {
			levelObjects [i] = Obj ("Level" + (i + 1));
			levelObjects [i].SetActive (false);
			Obj ("StartPosition", levelObjects [i], x: 5 * i, z: 0);
		}
		var fireLocation = Script<FireLocation> (Obj ("FireLocation", levelObjects [0], z: 20));
		BoxCollider trigger = fireLocation.gameObject.AddComponent<BoxCollider> ();
		trigger.isTrigger = true;
		trigger.size = new Vector3 (6, 6, 6);
		Obj ("Fire", levelObjects [0], "Water", z: 40).AddComponent<BoxCollider> ().size = new Vector3 (4, 4, 4);

		GameObject truck = Obj ("firetruck", tag: "Truck", x: 50, z: 50);
		truck.AddComponent<BoxCollider> ().size = new Vector3 (2, 2, 4);
		truck.AddComponent<Rigidbody> ().mass = 1000;
		Script<HudCameraScript> (Obj ("HudCamera"));
		var drive = Script<DriveScript> (truck);
		Wheels (drive);
		// Array fields are not Components, so Script leaves them null, and empty arrays are set
		// here instead.
		drive.visibleWheels = drive.visibleFrontWheels = new Transform [0];
		// The nozzle is made at a world point and then parented, which keeps its world pose, so it
		// rides 2.5 units ahead in z and 0.5 up from the truck's start.
		var spray = Script<FireRayCast> (Obj ("Nozzle", truck, x: 50, y: 0.5f, z: 52.5f));

		var game = Script<GameAndLevelController> ();
		game.Levels = levelObjects;
		game.truck = truck;
		var hud = Script<GamePlayController> ();
		var clock = Obj ("Clock");
		clock.AddComponent<UnityEngine.UI.Text> ();
		clock.AddComponent<TimeCounter> ();
		var waterButton = Script<testEvent> (Obj ("WaterButton"));

		EngineLoop.Frame ();
		Console.WriteLine ($"Level {Constants.LevelNumber} active {levelObjects [0].activeSelf}; the truck at StartPosition {truck.transform.position}");

		// The player holds the accelerator; the engine's wheel physics would move the truck while
		// its power wheels have motor torque.
		Input.SetAxis ("Vertical", 1);
		var powerWheel = drive.powerWheels [0].GetComponent<WheelCollider> ();
		for (int frame = 0; !Constants.FireLocationHit && frame < 600; frame++) {
			EngineLoop.Frame ();
			if (powerWheel.motorTorque > 0)
				truck.transform.position += truck.transform.forward * 10 * Time.deltaTime;
			if (frame % 60 == 0)
				Console.WriteLine ($"Clock {clock.GetComponent<UnityEngine.UI.Text> ().text}, truck at {truck.transform.position}");
		}
		Input.SetAxis ("Vertical", 0);
		Console.WriteLine ($"The truck reached the fire: fire controls shown {fireLocation.playerRelitiveControls.activeSelf}, water button shown {fireLocation.fireButton.activeSelf}");

		waterButton.ButtonDown ();
		EngineLoop.Frame ();
		Console.WriteLine ($"Water button held: spraying {waterButton.water.activeSelf}, water sound playing {spray.WaterSound.isPlaying}");
		// Ends once no active object named Fire remains.
		for (int frame = 0; GameObject.Find ("Fire") != null && frame < 600; frame++)
			EngineLoop.Frame ();
		Console.WriteLine ($"The spray hit the fire until it went out: fire out {GameObject.Find ("Fire") == null}, clock {clock.GetComponent<UnityEngine.UI.Text> ().text}");
		waterButton.ButtonUp ();

		for (int frame = 0; !hud.levelCompleteLayer.activeSelf && frame < 600; frame++)
			EngineLoop.Frame ();
		// Time.time counts from Reset, and LoadLevel does not reset it.
		Console.WriteLine ($"Level complete screen shown {hud.levelCompleteLayer.activeSelf}, {Time.time:0.0} s of game time in all");
		Console.WriteLine ($"Stored unlock: level {PlayerPrefs.GetInt (Constants.Player_Last_Unlock)} is unlocked");
	}
}

/*
 * Tests the parking flow by building each scene in code: a truck with four corner sensor cubes,
 * pads with box colliders placed under it, and pick-up, drop-off or fuel scripts wired by hand.
 * Each test steps the loop, then checks object visibility, the camera target and the shared
 * Constants flags and counters. The Scenes base constructor restores those Constants before every
 * test, so tests that set LevelNumber leave no trace behind.
 */
using UnityEngine;
using Xunit;
using static Make;

/// <summary>A vehicle with its four corner sensor cubes, parked over pads.</summary>
public class ParkingTests : Scenes
{
	static GameObject Vehicle (float x = 0)
	{
		GameObject truck = Obj ("firetruck", x: x);
		// The cubes sit at x±1, z±2 around the truck, so a pad 6 wide and 8 deep centred on the
		// truck lies under all four.
		Obj ("Cube1", truck, x: x - 1, z: 2).AddComponent<cube1RayCast> ();
		Obj ("Cube2", truck, x: x + 1, z: 2).AddComponent<cube2RayCast> ();
		Obj ("Cube3", truck, x: x - 1, z: -2).AddComponent<cube3RayCast> ();
		Obj ("Cube4", truck, x: x + 1, z: -2).AddComponent<cube4RayCast> ();
		return truck;
	}

	static GameObject Pad (string tag, float x = 0, float width = 6)
	{
		// Tag and x are part of the name, so two pads with the same tag at different x get
		// different names; y -1 puts the pad below the cubes.
		GameObject pad = Obj ("Pad" + tag + x, tag: tag, x: x, y: -1);
		pad.AddComponent<BoxCollider> ().size = new Vector3 (width, 1, 8);
		return pad;
	}

	static T Civilians<T> (GameObject truck) where T : MonoBehaviour, new()
	{
		T script = Script<T> ();
		// Each of these names must be a public field of T, since the values are read and written
		// by reflection.
		foreach (string name in new [] { "civillian3", "civillian4", "civillian5", "civillian6", "civillian7" })
			typeof (T).GetField (name).SetValue (script, null);
		foreach (string name in new [] { "civillian1", "civillian2" }) {
			// The walkers start at x 10 and disabled, so any movement toward the truck must come
			// from the script under test turning them on.
			var walker = Obj (name, x: 10).AddComponent<MoveTowardsCar> ();
			walker.target = truck.transform;
			walker.speed = 2;
			walker.enabled = false;
			typeof (T).GetField (name).SetValue (script, walker.gameObject);
		}
		// The outsideCamera object gets the follow script here so tests can read which transform
		// the camera is following.
		Script<SimpleSmoothFollow> ((GameObject)typeof (T).GetField ("outsideCamera").GetValue (script));
		return script;
	}

	[Fact]
	public void ParkedAtThePickupPadTheCiviliansBoardThenTheDestinationShows ()
	{
		GameObject truck = Vehicle ();
		var pick = Civilians<Level1_CivillianPick> (truck);
		pick.parkingPad = Pad ("parkingPlace");
		pick.destinationPad.SetActive (false);
		Frames (2);
		var camera = pick.outsideCamera.GetComponent<SimpleSmoothFollow> ();
		Assert.Same (pick.civillian1.transform, camera.target);
		Frames (60);
		Assert.True (pick.civillian1.transform.position.x < 10);
		Assert.False (pick.destinationPad.activeSelf);
		Frames (190);
		Assert.False (pick.civillian1.activeSelf);
		Assert.True (pick.destinationPad.activeSelf);
		Assert.Same (truck.transform, camera.target);
		Assert.False (pick.parkingPad.activeSelf);
	}

	[Fact]
	public void ParkedAtTheDestinationTheCiviliansLeaveAndTheLevelCompletes ()
	{
		GameObject truck = Vehicle ();
		Obj ("Destination_Cube", x: 20);
		Obj ("OutPosition", x: 3);
		Obj ("Wall", y: 2.5f, z: 10).AddComponent<BoxCollider> ().size = new Vector3 (20, 5, 1);
		var drop = Civilians<Level1_CivillianDestination> (truck);
		drop.destination1 = Pad ("Destination_Pad");
		Frames (2);
		Assert.Equal (1, Constants.DestinationCounter);
		Assert.True (drop.civillian1.activeSelf);
		Assert.False (Constants.isLevelComplete);
		Frames (250);
		Assert.False (drop.civillian1.activeSelf);
		Assert.False (drop.destination1.activeSelf);
		Assert.True (Constants.isLevelComplete);
	}

	[Fact]
	public void OnLevelEightOnlyTheSecondDestinationCompletes ()
	{
		Constants.LevelNumber = 8;
		GameObject truck = Vehicle ();
		Obj ("Destination_Cube", x: 20);
		Obj ("OutPosition", x: 3);
		var drop = Civilians<Level1_CivillianDestination> (truck);
		drop.destination1 = Pad ("Destination_Pad");
		drop.destination2 = Pad ("Destination_Pad", 20);
		// The second destination starts hidden, and the test checks that the first drop-off shows
		// it.
		Hide (drop.destination2);
		EngineLoop.Run (4.5f);
		Assert.True (drop.destination2.activeSelf);
		Assert.False (Constants.isLevelComplete);
		// Moving the truck to x 20 puts its sensors over the second pad without any driving.
		truck.transform.position = new Vector3 (20, 0, 0);
		EngineLoop.Run (4.5f);
		Assert.True (Constants.isLevelComplete);
	}

	[Fact]
	public void OnLevelFiveTheSecondFuelPadCompletesTheLevel ()
	{
		Constants.LevelNumber = 5;
		GameObject truck = Vehicle ();
		GameObject first = Pad ("parkingPlace"), second = Pad ("parkingPlace", 20);
		second.SetActive (false);
		var fuelFirst = Script<FuelPadScript> (first);
		fuelFirst.fuelPad = first;
		fuelFirst.destination = second;
		Script<FuelPadScript> (second).fuelPad = second;
		// The last fuel pad has no next destination.
		second.GetComponent<FuelPadScript> ().destination = null;
		Frames (250);
		Assert.Equal (1, Constants.FuelPad);
		Assert.True (second.activeSelf);
		Assert.False (Constants.isLevelComplete);
		truck.transform.position = new Vector3 (20, 0, 0);
		Frames (250);
		Assert.Equal (2, Constants.FuelPad);
		Assert.True (Constants.isLevelComplete);
	}

	[Fact]
	public void OneSensorOffThePadStartsNothing ()
	{
		Vehicle ();
		// This pad spans x -1.5 to 0.5 and sits under only the left cubes; the untagged one spans
		// 1 to 3 and sits under the right cubes.
		Pad ("parkingPlace", -0.5f, 2);
		Pad ("Untagged", 2, 2);
		var fuel = Script<FuelPadScript> ();
		fuel.progressBar.SetActive (false);
		Frames (30);
		Assert.True (Constants.cube1Parked);
		Assert.False (Constants.cube2Parked);
		Assert.False (fuel.progressBar.activeSelf);
		Assert.True (GameObject.Find ("Cube1").GetComponent<cube1RayCast> ().enabled);
	}
}

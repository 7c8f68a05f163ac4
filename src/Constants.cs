/*
 * Holds game-wide state as static fields, so scripts share the same values without a reference to
 * an instance. The chase and detection scripts read LevelNumber and set Objective1,
 * PoliceAnimation and isLevelComplete.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

public class Constants : MonoBehaviour {
	
	
	/// <summary>
	/// Only the names with an initializer start at 1; LevelCount starts at 0.
	/// </summary>
	public static int LevelCount, LevelNumber = 1, Level=1, currentUnlockedLevel=1; 
	public static float Timer = 500f;
	public static string Player_Last_Unlock;
	public static bool sound = true,pausecontroller;
	public static bool levelComplete, Fire, isGameOver,isLevelComplete;
	
	public static bool FireLocationHit, heyzep=true, LeadboltInter = true;
	public static bool cube1Parked, cube2Parked, cube3Parked, cube4Parked;
	public static bool Level4SecondObjCheck,Level10SecondObjCheck;
	public static int DestinationCounter, FuelPad,SandCounter;
	public static float Timing=180f;
	public static bool JoyStickMovement,Objective1,PoliceAnimation;
	public static int SeedCounter, PloughingPadCounter, WaterSeedCounter,NewSandCounter;
	public static int TruckCounter;
	public static bool FirstObjective, PreDestination;
	public static int ObjectiveCounter;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

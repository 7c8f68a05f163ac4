using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Make;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and fresh stored state, builds its scene in code with the
/// objects the scripts look up (example/Make.cs), and runs frames through the stand-in's loop.
/// </summary>
public abstract class Scenes
{
	static readonly FieldInfo [] constants = typeof (Constants).GetFields (BindingFlags.Public | BindingFlags.Static);
	static readonly object [] firstValues = Array.ConvertAll (constants, field => field.GetValue (null));

	protected Scenes ()
	{
		EngineLoop.Reset ();
		for (int i = 0; i < constants.Length; i++)
			constants [i].SetValue (null, firstValues [i]);
	}

	/// <summary>Hides the objects that a scene would start hidden.</summary>
	protected static void Hide (params GameObject [] hidden)
	{
		foreach (GameObject o in hidden)
			o.SetActive (false);
	}

	protected static void Frames (int count = 1)
	{
		for (int i = 0; i < count; i++)
			EngineLoop.Frame ();
	}

	protected static JoyStick Joystick ()
	{
		var stick = Obj ("Stick", z: 10).AddComponent<JoyStick> ();
		stick.gameObject.AddComponent<BoxCollider> ();
		stick.cameraObject = Obj ("HudCamera");
		stick.cameraObject.AddComponent<Camera> ();
		Frames ();
		return stick;
	}
}

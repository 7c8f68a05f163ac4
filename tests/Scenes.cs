using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and fresh stored state, builds its scene in code with the
/// objects the scripts look up (example/Make.cs), and runs frames through the stand-in's loop.
/// </summary>
public abstract class Scenes
{
	protected Scenes ()
	{
		EngineLoop.Reset ();
		foreach (FieldInfo field in typeof (Constants).GetFields (BindingFlags.Public | BindingFlags.Static))
			field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
		typeof (Constants).TypeInitializer.Invoke (null, null);
	}

	protected static void Frames (int count = 1)
	{
		for (int i = 0; i < count; i++)
			EngineLoop.Frame ();
	}
}

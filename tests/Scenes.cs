using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and fresh stored state, builds its scene in code with the
/// objects the scripts look up, and runs frames through the stand-in's loop.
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

	protected static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		var made = new GameObject (name) { tag = tag };
		made.transform.position = new Vector3 (x, y, z);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	protected static Component Add (GameObject target, Type type) =>
		(Component)typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (target, null);

	/// <summary>Adds the script and gives each empty object or component field an object named after it.</summary>
	protected static T Script<T> (GameObject target = null) where T : MonoBehaviour, new()
	{
		T script = (target ?? Obj (typeof (T).Name)).AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (field.GetValue (script) == null && field.FieldType == typeof (GameObject))
				field.SetValue (script, Obj (field.Name));
			else if (field.GetValue (script) == null && typeof (Component).IsAssignableFrom (field.FieldType) && field.FieldType != typeof (Transform))
				field.SetValue (script, Add (Obj (field.Name), field.FieldType));
		return script;
	}

	protected static T Button<T> (string tag) where T : Component, new() => Obj (tag, tag: tag).AddComponent<T> ();

	protected static void Frames (int count = 1)
	{
		for (int i = 0; i < count; i++)
			EngineLoop.Frame ();
	}
}

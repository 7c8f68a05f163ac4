using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds scenes in code, as a scene file would: named objects, and scripts whose empty object and
/// component fields get an object named after the field. The tests use it too.
/// </summary>
public static class Make
{
	public static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		var made = new GameObject (name) { tag = tag };
		made.transform.position = new Vector3 (x, y, z);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	public static Component Add (GameObject target, Type type) =>
		(Component)typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (target, null);

	public static T Script<T> (GameObject target = null) where T : MonoBehaviour, new()
	{
		T script = (target ?? Obj (typeof (T).Name)).AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (field.GetValue (script) == null && field.FieldType == typeof (GameObject))
				field.SetValue (script, Obj (field.Name));
			else if (field.GetValue (script) == null && typeof (Component).IsAssignableFrom (field.FieldType) && field.FieldType != typeof (Transform))
				field.SetValue (script, Add (Obj (field.Name), field.FieldType));
		return script;
	}

	/// <summary>Four wheel colliders under the driven object: the first two steer, the last two drive.</summary>
	public static void Wheels (DriveScript drive)
	{
		drive.wheels = new Transform [4];
		for (int i = 0; i < 4; i++)
			drive.wheels [i] = Obj ("Wheel" + i, drive.gameObject).AddComponent<WheelCollider> ().transform;
		drive.frontWheels = new [] { drive.wheels [0], drive.wheels [1] };
		drive.powerWheels = new [] { drive.wheels [2], drive.wheels [3] };
	}

	/// <summary>A UI button; the scripts' handlers read its tag.</summary>
	public static UnityEngine.UI.Button Button (string tag) => Obj (tag, tag: tag).AddComponent<UnityEngine.UI.Button> ();
}

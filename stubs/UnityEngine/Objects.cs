// Stand-in for part of Unity 4's UnityEngine, not the engine itself: objects, components and the
// transform hierarchy, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// True for any non-null reference, and == compares references only, whereas in Unity both
		/// also treat a destroyed object as null.
		/// </summary>
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null);
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !ReferenceEquals (a, b);
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool inScene = true;
		bool active = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = Attach (new Transform ());
			Scene.objects.Add (this);
		}

		T Attach<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = Attach (new T ());
			if (component is MonoBehaviour behaviour) {
				Scene.behaviours.Add (behaviour);
				if (activeInHierarchy)
					behaviour.Wake ();
			}
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (string type) => components.FirstOrDefault (c => c.GetType ().Name == type);
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Animation animation => GetComponent<Animation> ();

		/// <summary>
		/// Only sets the flag, whereas Unity runs OnEnable or OnDisable at once. Here a script
		/// first made live by this gets Awake and Start at the next EngineLoop.Frame.
		/// </summary>
		public void SetActive (bool value) => active = value;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Matches the name exactly, with no path lookup as Unity's Find does for names with
		/// slashes. An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject Find (string name) => Scene.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag (string tag) => Scene.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);

		/// <summary>Calls the named method on every script of this object, as the engine's messages do.</summary>
		public void SendMessage (string methodName, object value)
		{
			// A message that no script here has a method for is ignored, whereas Unity's
			// SendMessage by default logs an error when nothing receives it.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				behaviour.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public Component GetComponent (string type) => gameObject.GetComponent (type);

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			var found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform node, List<T> found)
		{
			found.AddRange (node.gameObject.components.OfType<T> ());
			foreach (Transform child in node.children)
				if (child.gameObject.activeSelf)
					Collect (child, found);
		}

		public Animation animation => GetComponent<Animation> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Collider collider => GetComponent<Collider> ();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal bool started;
		bool awake;

		public void StartCoroutine (IEnumerator routine) => Scene.Advance (this, routine);

		internal void Wake ()
		{
			if (!awake) {
				awake = true;
				Call ("Awake");
			}
		}

		internal void Call (string methodName, object value = null)
		{
			var key = (GetType (), methodName);
			if (!methods.TryGetValue (key, out MethodInfo method))
				methods [key] = method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				// The engine logs an exception thrown out of a script's message and goes on.
				Debug.Log (e.InnerException);
			}
		}
	}

	public sealed class Transform : Component
	{
		Transform parentNode;
		internal readonly List<Transform> children = new List<Transform> ();

		internal Transform ()
		{
		}

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);
		internal Vector3 lossyScale => parentNode == null ? localScale : Vector3.Scale (parentNode.lossyScale, localScale);

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent {
			get => parentNode;
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentNode?.children.Remove (this);
				parentNode = value;
				value?.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get => parentNode == null ? localPosition : parentNode.position + parentNode.rotation * Vector3.Scale (parentNode.lossyScale, localPosition);
			set => localPosition = parentNode == null ? value : Vector3.Divide (Quaternion.Inverse (parentNode.rotation) * (value - parentNode.position), parentNode.lossyScale);
		}

		public Quaternion rotation {
			get => parentNode == null ? localRotation : parentNode.rotation * localRotation;
			set => localRotation = parentNode == null ? value : Quaternion.Inverse (parentNode.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		/// <summary>Turns about the transform's own axes.</summary>
		public void Rotate (float x, float y, float z) => localRotation = localRotation * Quaternion.Euler (x, y, z);
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);
		public Transform GetChild (int index) => children [index];
		public int GetChildCount () => children.Count;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}

	/// <summary>The scripts put this on a method, so it has no usage limit.</summary>
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}

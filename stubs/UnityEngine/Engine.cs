// Stand-in for part of Unity 4's UnityEngine, not the engine itself: the scene, the frame loop
// with coroutines, time, scene loading and stored preferences. EngineLoop is the host's entry:
// a test or the example runs frames through it, as the engine's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float time)> routines = new List<(MonoBehaviour, IEnumerator, int, float)> ();
		internal static int frame;

		internal static void Clear ()
		{
			objects.ForEach (o => o.inScene = false);
			objects.Clear ();
			behaviours.Clear ();
			routines.Clear ();
			Physics.Reset ();
		}

		/// <summary>Runs the body up to its next yield, then keeps it until what it waits for is done.</summary>
		internal static void Advance (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((owner, routine, frame + 1, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		internal static void RunCoroutines ()
		{
			foreach (var entry in routines.ToArray ()) {
				if (!entry.owner.gameObject.inScene || !entry.owner.gameObject.activeInHierarchy) {
					routines.Remove (entry);
				} else if (frame >= entry.frame && Time.time >= entry.time) {
					routines.Remove (entry);
					Advance (entry.owner, entry.routine);
				}
			}
		}
	}

	/// <summary>The host's entry to the engine's player loop (not part of Unity's API).</summary>
	public static class EngineLoop
	{
		/// <summary>Runs one frame of the given unscaled seconds.</summary>
		public static void Frame (float seconds = 1 / 60f)
		{
			Scene.frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live ().Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Wake ();
				behaviour.Call ("Start");
			}
			foreach (MonoBehaviour behaviour in Started ())
				behaviour.Call ("FixedUpdate");
			Physics.Step ();
			foreach (MonoBehaviour behaviour in Started ())
				behaviour.Call ("Update");
			Scene.RunCoroutines ();
			foreach (MonoBehaviour behaviour in Started ())
				behaviour.Call ("LateUpdate");
			Input.EndFrame ();
		}

		/// <summary>Runs frames for the given span of unscaled seconds.</summary>
		public static void Run (float seconds, float frameSeconds = 1 / 60f)
		{
			for (int i = (int)Math.Round (seconds / frameSeconds); i > 0; i--)
				Frame (frameSeconds);
		}

		/// <summary>Empties the scene and the stored state, as a fresh start of the game.</summary>
		public static void Reset ()
		{
			Scene.Clear ();
			PlayerPrefs.prefs.Clear ();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Reset ();
			Application.Reset ();
		}

		static IEnumerable<MonoBehaviour> Live () =>
			Scene.behaviours.ToArray ().Where (b => b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy);

		/// <summary>A script enabled or shown during a frame gets its Start before its first update.</summary>
		static IEnumerable<MonoBehaviour> Started () => Live ().Where (b => b.started);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>Keeps its value across scene loads.</summary>
		public static float timeScale { get; set; } = 1;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		WindowsEditor,
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		static readonly List<string> levels = new List<string> ();

		/// <summary>Settable by the host, as the device the game runs on.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel => levels.IndexOf (loadedLevelName);
		/// <summary>What OpenURL was last given, for the host to read; nothing is opened.</summary>
		public static string openedURL { get; private set; }
		/// <summary>Whether Quit was called, for the host to read.</summary>
		public static bool quit { get; private set; }

		/// <summary>Removes the current scene's objects; static fields and PlayerPrefs stay.</summary>
		public static void LoadLevel (string name)
		{
			Scene.Clear ();
			if (!levels.Contains (name))
				levels.Add (name);
			loadedLevelName = name;
		}

		public static void LoadLevel (int index) => LoadLevel (levels [index]);
		public static void OpenURL (string url) => openedURL = url;
		public static void Quit () => quit = true;

		internal static void Reset ()
		{
			platform = RuntimePlatform.WindowsEditor;
			loadedLevelName = "";
			openedURL = null;
			quit = false;
		}
	}

	/// <summary>Kept in memory. A null key is the empty key, as in the engine.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int> ();

		public static int GetInt (string key) => prefs.TryGetValue (key ?? "", out int value) ? value : 0;
		public static void SetInt (string key, int value) => prefs [key ?? ""] = value;
		public static bool HasKey (string key) => prefs.ContainsKey (key ?? "");
		public static void Save ()
		{
		}
	}

	public static class Debug
	{
		/// <summary>The engine's log goes to standard error.</summary>
		public static void Log (object message) => Console.Error.WriteLine (message);
		public static void DrawRay (Vector3 start, Vector3 direction, Color color)
		{
		}
		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int fingerId { get; set; }
	}

	/// <summary>Read by the scripts; fed by the host's setters, as a device would. A "down" lasts one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly HashSet<string> keysHeld = new HashSet<string> (), buttonsDown = new HashSet<string> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static bool mouseHeld, mouseDown, mouseUp;
		static Touch [] touches = new Touch [0];

		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
		public static bool GetKey (string name) => keysHeld.Contains (name);
		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float value) ? value : 0;
		public static bool GetButtonDown (string buttonName) => buttonsDown.Contains (buttonName);
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
		public static bool GetMouseButton (int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonUp (int button) => button == 0 && mouseUp;
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches [index];

		public static void PressKey (KeyCode key) => keysDown.Add (key);
		public static void SetKey (string name, bool held)
		{
			if (held)
				keysHeld.Add (name);
			else
				keysHeld.Remove (name);
		}
		public static void SetAxis (string axisName, float value) => axes [axisName] = value;
		public static void PressButton (string buttonName) => buttonsDown.Add (buttonName);
		public static void SetTouches (params Touch [] current) => touches = current;

		/// <summary>Moves the mouse to position with the left button held or not.</summary>
		public static void SetMouse (Vector3 position, bool held)
		{
			mousePosition = position;
			mouseDown |= held && !mouseHeld;
			mouseUp |= !held && mouseHeld;
			mouseHeld = held;
		}

		internal static void EndFrame ()
		{
			keysDown.Clear ();
			buttonsDown.Clear ();
			mouseDown = mouseUp = false;
		}

		internal static void Reset ()
		{
			EndFrame ();
			keysHeld.Clear ();
			axes.Clear ();
			mouseHeld = false;
			mousePosition = Vector3.zero;
			touches = new Touch [0];
		}
	}
}

// A stand-in for the Unity engine (not the real one): time, screen, input, levels, saved prefs,
// and the frame loop that the host drives.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, timeScale = 1, realtimeSinceStartup;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	// Fed by the host for one frame; the accelerometer keeps its value.
	public static class Input
	{
		public static Vector3 acceleration;
		public static List<string> keysDown = new List<string> (), keysUp = new List<string> ();
		public static List<Touch> touches = new List<Touch> ();

		public static bool GetKeyDown (string key) => keysDown.Contains (key);
		public static bool GetKeyUp (string key) => keysUp.Contains (key);
		public static int touchCount => touches.Count;
		public static Touch GetTouch (int index) => touches[index];
	}

	public static class Application
	{
		public static string levelAsked;
		public static bool quitting;

		// The host loads the level after the frame.
		public static void LoadLevel (string name) { levelAsked = name; }
		public static void Quit () { quitting = true; }
	}

	// Saved to playerprefs.txt in the working directory, read back at the next start.
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		public static Dictionary<string, string> values = File.Exists (file)
			? File.ReadAllLines (file).Select (line => line.Split ('\t', 2)).ToDictionary (pair => pair[0], pair => pair[1])
			: new Dictionary<string, string> ();

		public static bool HasKey (string key) => values.ContainsKey (key);
		public static string GetString (string key) => values.GetValueOrDefault (key, "");
		public static int GetInt (string key) => int.Parse (values.GetValueOrDefault (key, "0"));
		public static void SetString (string key, string value) { values[key] = value; }
		public static void SetInt (string key, int value) { values[key] = value.ToString (); }
		public static void Save () { File.WriteAllLines (file, values.Select (pair => pair.Key + "\t" + pair.Value)); }
	}

	// The engine's part: the live objects and the messages it sends them by name.
	public static class Scene
	{
		public static List<GameObject> objects = new List<GameObject> ();

		static List<MonoBehaviour> Scripts () => objects.Where (o => o.active && !o.destroyed)
			.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		public static void Send (Component script, string message, params object[] args)
		{
			script.GetType ().GetMethod (message)?.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public static void SendAll (GameObject obj, string message, params object[] args)
		{
			foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour> ().ToList ())
				Send (script, message, args);
		}

		public static void Enter (GameObject obj)
		{
			objects.Add (obj);
			SendAll (obj, "Awake");
		}

		static void StartNew ()
		{
			foreach (MonoBehaviour script in Scripts ().Where (s => !s.started)) {
				script.started = true;
				Send (script, "Start");
			}
		}

		public static void Frame ()
		{
			StartNew ();
			foreach (MonoBehaviour script in Scripts ())
				Send (script, "Update");
			// Scripts made during Update start before OnGUI, as in Unity (a new probe's bar shows at once).
			StartNew ();
			// OnGUI comes twice, as in Unity: for the host's input event, then to draw the screen.
			for (int pass = 0; pass < 2; pass++) {
				GUI.drawn.Clear ();
				foreach (MonoBehaviour script in Scripts ())
					Send (script, "OnGUI");
				GUI.clicked.Clear ();
				GUI.typed = null;
			}
			objects.RemoveAll (o => o.destroyed);
			Time.time += Time.timeScale / 60;
			Time.realtimeSinceStartup += 1f / 60;
			Input.keysDown.Clear ();
			Input.keysUp.Clear ();
			Input.touches.Clear ();
		}
	}
}

// Stand-in for the Unity engine, which is not rebuilt here: the frame loop that the host (the example,
// the tests) drives, the levels it loads, and the device and player settings the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	// The host's side of the stand-in: the scene, the level builders, and frames at a fixed step.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<Action> levels = new List<Action> ();
		public static bool quit;
		internal static double now;
		internal static int frameCount;
		internal static readonly List<Tuple<GameObject, double>> destroys = new List<Tuple<GameObject, double>> ();

		public static void Run (float seconds, float step) {
			for (double end = now + seconds - 1e-6; now < end;)
				Frame (step);
		}

		public static void Frame (float step) {
			frameCount++;
			now += step;
			Time.deltaTime = step;
			foreach (var behaviour in Behaviours ())
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Begin ();
				}
			foreach (var behaviour in Behaviours ())
				behaviour.Send ("Update");
			foreach (var behaviour in Behaviours ())
				behaviour.Tick ();
			foreach (var due in destroys.FindAll (d => now >= d.Item2 - 1e-6)) {
				destroys.Remove (due);
				Unload (due.Item1);
			}
		}

		// Looked at one by one, so that what a script switches off or destroys is passed over.
		static IEnumerable<MonoBehaviour> Behaviours () {
			foreach (var o in objects.ToArray ())
				foreach (var behaviour in o.GetComponents<MonoBehaviour> ())
					if (o.activeInHierarchy && behaviour.enabled)
						yield return behaviour;
		}

		internal static void Unload (GameObject root) {
			var tree = new List<GameObject> (root.Tree ());
			foreach (var o in tree.FindAll (o => o.activeInHierarchy))
				o.Changed (false);
			foreach (var o in tree) {
				o.destroyed = true;
				objects.Remove (o);
			}
			root.transform.parent = null;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		// The device's state, which the host sets: offline, as this machine is, unless it says otherwise.
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		public static int loadedLevel { get; private set; }

		public static void OpenURL (string url) => Console.WriteLine ("Device opens " + url);

		public static void Quit () {
			Console.WriteLine ("Application quits");
			Engine.quit = true;
		}

		// Ends the scene and builds the level again through the builder the host registered.
		public static void LoadLevel (int index) {
			foreach (var o in Engine.objects.FindAll (o => o.transform.parent == null))
				Engine.Unload (o);
			Engine.destroys.Clear ();
			loadedLevel = index;
			Engine.levels[index] ();
		}
	}

	public static class QualitySettings {
		public static int antiAliasing;
	}

	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		// The host registers a prefab under its path; it leaves the scene until it is instantiated.
		public static void Add (string path, GameObject asset) {
			Engine.objects.Remove (asset);
			assets[path] = asset;
		}

		public static Object Load (string path) => assets.TryGetValue (path, out var asset) ? asset : null;
	}

	// Kept in memory, and in a small file once the host opens one, so they last from one run to the next.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		static string path;

		public static void Open (string file) {
			path = file;
			if (File.Exists (path))
				foreach (var fields in File.ReadAllLines (path).Select (line => line.Split ('\t')))
					prefs[fields[0]] = fields[1] == "int" ? int.Parse (fields[2]) : (object) float.Parse (fields[2], CultureInfo.InvariantCulture);
		}

		public static int GetInt (string key) => prefs.TryGetValue (key, out var value) && value is int i ? i : 0;

		public static float GetFloat (string key) => prefs.TryGetValue (key, out var value) && value is float f ? f : 0f;

		public static void SetInt (string key, int value) => Set (key, value);

		public static void SetFloat (string key, float value) => Set (key, value);

		public static void DeleteAll () {
			prefs.Clear ();
			Save ();
		}

		public static void Save () {
			if (path != null)
				File.WriteAllLines (path, prefs.Select (p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}

		static void Set (string key, object value) {
			prefs[key] = value;
			Save ();
		}
	}

	public static class Handheld {
		public static void Vibrate () => Console.WriteLine ("Device vibrates");
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs, the device offline, no way out to the internet, the
// console captured, and the example's scene registered as level 0.
public abstract class GameTest {
	protected readonly StringWriter console = new StringWriter ();

	protected GameTest () {
		PlayerPrefs.DeleteAll ();
		Online (false);
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:9");
		Advertisement.nextResult = null;
		QualitySettings.antiAliasing = 0;
		Engine.quit = false;
		Engine.levels.Clear ();
		Engine.levels.Add (Scene.Build);
		Console.SetOut (console);
	}

	protected static GameManager Game => GameObject.Find ("GameManager").GetComponent<GameManager> ();

	protected static void Online (bool online) => Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

	protected static void Load () => Application.LoadLevel (0);

	protected static void Wait (float seconds) => Engine.Run (seconds, 0.02f);

	// Loads the scene and runs its first second.
	protected static void Begin () {
		Load ();
		Wait (1f);
	}

	// An object by its path from an active root, active or not.
	protected static GameObject At (string path) {
		var names = path.Split ('/');
		var found = GameObject.Find (names[0]).transform;
		foreach (var name in names.Skip (1))
			found = found.FindChild (name);
		return found.gameObject;
	}

	protected int Count (string printed) => console.ToString ().Split ('\n').Count (line => line.Trim () == printed);
}

// Does the engine's part for the game: loads the scene, runs frames at a fixed step, passes each typed
// line to the scripts as a player's click would, and after the next frame prints what is on screen
// (there is no renderer).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const float Step = 0.02f;

	public static void Main (string[] args) {
		if (args.Contains ("online"))
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		PlayerPrefs.Open ("PlayerPrefs.txt");
		Play (Console.In);
	}

	public static void Play (TextReader input) {
		Engine.levels.Clear ();
		Engine.levels.Add (Scene.Build);
		Application.LoadLevel (0);
		Engine.Run (1f, Step);
		Print ();
		for (string line; !Engine.quit && (line = input.ReadLine ()) != null;) {
			Console.WriteLine ("> " + line);
			try {
				if (line.StartsWith ("wait "))
					Engine.Run (float.Parse (line.Substring (5), CultureInfo.InvariantCulture), Step);
				else {
					Send (line.Trim ());
					Engine.Frame (Step);
				}
			} catch (Exception e) {
				Console.WriteLine ("Can't do that: " + (e.InnerException ?? e).Message);
			}
			Print ();
		}
	}

	// "Object.Member [argument]": a method of the object (the first made of that name) or of one of
	// its components, or a field to set, such as a slider's value.
	static void Send (string line) {
		int dot = line.IndexOf ('.'), space = line.IndexOf (' ', dot + 1);
		string member = space < 0 ? line.Substring (dot + 1) : line.Substring (dot + 1, space - dot - 1);
		string argument = space < 0 ? null : line.Substring (space + 1);
		var target = Engine.objects.First (o => o.name == line.Substring (0, dot));
		foreach (var part in new UnityEngine.Object[] { target }.Concat (target.GetComponents<Component> ())) {
			var method = part.GetType ().GetMethods ().FirstOrDefault (m => m.Name == member && m.GetParameters ().Length == (argument == null ? 0 : 1));
			var field = part.GetType ().GetField (member);
			if (method != null)
				method.Invoke (part, argument == null ? null : new[] { Convert.ChangeType (argument, method.GetParameters ()[0].ParameterType, CultureInfo.InvariantCulture) });
			else if (field != null)
				field.SetValue (part, Convert.ChangeType (argument, field.FieldType, CultureInfo.InvariantCulture));
			else
				continue;
			return;
		}
		Console.WriteLine ("No " + member + " on " + target.name);
	}

	static void Print () {
		foreach (var root in Engine.objects.Where (o => o.transform.parent == null && o.activeSelf))
			Print (root.transform, "");
	}

	static void Print (Transform shown, string indent) {
		Console.WriteLine (indent + shown.name + string.Concat (shown.gameObject.GetComponents<Component> ().Select (Show).Where (s => s != null).Select (s => "  " + s)));
		foreach (Transform child in shown)
			if (child.gameObject.activeSelf)
				Print (child, indent + "  ");
	}

	static string Show (Component part) {
		switch (part) {
		case Text text: return "\"" + text.text + "\"";
		case Image image: return $"fill {image.fillAmount:F2} {image.color}";
		case Button button: return button.interactable ? "[clickable]" : "[not clickable]";
		case SpriteRenderer sprite: return "sprite " + sprite.color;
		case ParticleSystem particles: return "particles " + particles.startColor;
		case MeshRenderer mesh: return $"height {part.transform.localScale.y:F2} tint {mesh.material.GetColor ("_TintColor")}";
		case AudioSource audio: return audio.isPlaying ? "playing " + audio.clip?.name : null;
		case Animator animator: return $"speed {animator.speed:F2}";
		default: return null;
		}
	}
}

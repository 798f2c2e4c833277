// The game's scene, built in code in place of the engine's scene file: the objects the scripts look up
// by name and tag, with the scripts attached. Art is blank, and the built-in track is silent.
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
	public static void Build () {
		// 44100 samples at 44100 Hz on one channel is one second, and the data array starts at
		// zero, so the clip is silent; the camera and the spectrum share this one clip.
		var track = AudioClip.Create ("Built-in Track", 44100, 1, 44100, false);

		// Objects join the scene list in the order they are made, and GameObject.Find returns the
		// first active match, so repeated names such as "Stage 0" (a menu button and a stage) or
		// the two "ConnectOnlineText" labels resolve by creation order and by which one is active.
		var canvas = Make ("GUI Canvas");
		// Menu starts inactive, so the scripts later added to its children are attached while
		// inactive in hierarchy and get no Awake or OnEnable until the menu is switched on.
		var menu = Make ("Menu", canvas, false);
		var library = Make ("Music Library", menu);
		library.AddComponent<ScrollRect> ();
		var panel = Make ("Scroll Panel", Make ("Mask", library));
		foreach (var entry in new[] { "Offline", "Online Track 1", "Online Track 2" })
			Label (entry, panel, entry, false);
		Make ("Scrollbar", library);
		Label ("ConnectOnlineText", library, "Connect to the internet for more music", false);
		// Each stage button gets its inactive "Locked" child before its ModesLocked script is
		// added, so the child already exists whenever the script wakes.
		for (int i = 0; i < 18; i++) {
			var button = Make ("Stage " + i, menu);
			button.AddComponent<Button> ();
			Make ("Locked", button, false);
			button.AddComponent<ModesLocked> ();
		}
		Label ("Countdown", canvas, "Party time", false);
		var stageElements = Make ("Stages Elements", canvas);
		for (int i = 0; i < 18; i++)
			Make ("Stage " + i + " Elements", stageElements, false);
		Make ("Stage Zed Elements", stageElements, false);
		var partyOver = Make ("PartyOver Screen", canvas, false);
		Label ("ConnectOnlineText", partyOver, "Connect to the internet for more music", false);
		Bar ("Level Progress", partyOver);
		Bar ("XPBar", partyOver);
		Bar ("Level Points Progress", canvas);
		Label ("StartTutorial", canvas, "Pick a track, then a stage", false);

		var hue = Make ("Hue Slider", canvas);
		hue.AddComponent<Slider> ();
		hue.AddComponent<SliderHue> ();
		// The handle and the three parentless objects share the tag "Elements" and hold one colour
		// holder each: an Image, two ParticleSystems and a SpriteRenderer.
		Make ("Handle Hue", hue, true, "Elements").AddComponent<Image> ();
		Make ("Fire Hue", null, true, "Elements").AddComponent<ParticleSystem> ();
		Make ("SmokeHoldParticle", null, true, "Elements").AddComponent<ParticleSystem> ();
		Make ("Hue Sprite", null, true, "Elements").AddComponent<SpriteRenderer> ();
		var element = Make ("Drag Element");
		element.AddComponent<SpriteRenderer> ();
		element.AddComponent<Animator> ();
		// The element is made first so that it can be handed to the drag button's script straight
		// after that script is attached.
		Make ("Drag Button", canvas).AddComponent<OnDragButton> ().Element = element;

		Make ("GameManager").AddComponent<GameManager> ();
		var stuff = Make ("Stuff");
		stuff.AddComponent<Animator> ().enabled = false;
		// The stream object is inactive, so its AudioSource and MusicOnlineStream stay asleep
		// until something switches it on.
		var stream = Make ("Youtube Fucking Music", stuff, false);
		stream.AddComponent<AudioSource> ();
		stream.AddComponent<MusicOnlineStream> ();
		var stages = Make ("Stages");
		for (int i = 0; i < 18; i++)
			Make ("Stage " + i, stages, false);
		Make ("Zed Stage", stages, false);
		Make ("Stage Elements", stages);
		Make ("Main Camera").AddComponent<AudioSource> ().clip = track;

		// The cube is made in the scene and then registered with Resources, which takes it out of
		// the scene list, so it serves as the prefab; its "Cubes" tag is copied to every clone.
		var cube = Make ("Cube", null, true, "Cubes");
		cube.AddComponent<MeshRenderer> ();
		cube.AddComponent<PositionSpectrum> ();
		Resources.Add ("Cube", cube);
		var spectrum = Make ("Spectrum");
		spectrum.AddComponent<AudioSource> ().clip = track;
		// The spectrum's AudioSource plays the same silent clip as the camera until a clip with
		// sound replaces it.
		spectrum.AddComponent<Spectrum> ().prefab = cube;
		spectrum.AddComponent<PositionSpectrum> ();

		foreach (var name in new[] { "Flares all", "Flares" }) {
			var flares = Make (name);
			flares.AddComponent<Animator> ();
			flares.AddComponent<ResetTrigger> ();
		}
		// Prefabs "Fire 1" to "Fire 5" and "Smoke 1" to "Smoke 4"; the spawners below create
		// clones of them by name.
		for (int i = 1; i <= 5; i++)
			Effect ("Fire " + i);
		for (int i = 1; i <= 4; i++)
			Effect ("Smoke " + i);
		var fire = Make ("Fire Spawner");
		fire.transform.position = new Vector3 (-2, 0, 5);
		fire.AddComponent<InstatiateFireObject> ();
		var smoke = Make ("Smoke Spawner");
		smoke.transform.position = new Vector3 (2, 0, 5);
		smoke.AddComponent<InstatiateSmokeObject> ();
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var made = new GameObject (name) { tag = tag };
		made.SetActive (active);
		made.transform.parent = parent?.transform;
		return made;
	}

	static GameObject Label (string name, GameObject parent, string text, bool active) {
		var label = Make (name, parent, active);
		label.AddComponent<Text> ().text = text;
		return label;
	}

	static void Bar (string name, GameObject parent) {
		var bar = Make (name, parent);
		bar.AddComponent<Image> ();
		// AddComponent wakes LevelProgress before LevelNum is assigned, so on an active bar such
		// as "Level Points Progress" its Awake and OnEnable see no LevelNum yet; Start comes
		// later, at the first frame.
		bar.AddComponent<LevelProgress> ().LevelNum = Label ("LevelNum", bar, "", true);
	}

	// A prefab for Resources: a blank effect that destroys itself two seconds after it is spawned.
	static void Effect (string name) {
		var effect = Make (name);
		// Effect is not active under any parent, so destroyYield is woken at once; its two seconds
		// give the clones' lifetime that the spawner tests check.
		effect.AddComponent<destroyYield> ().DisableTime = 2f;
		Resources.Add (name, effect);
	}
}

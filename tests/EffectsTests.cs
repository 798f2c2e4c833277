/*
 * Tests of the effect scripts on the built scene. Each test starts the scene through the base
 * class's Load or Begin, then drives a script through its public members or the components it
 * reads, such as a slider value, an animator trigger or an audio clip. It advances game time with
 * Wait and checks what the scripts leave in the components: colours, scales, animator values, and
 * which objects exist.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest {
	[Fact]
	public void SpectrumCubesRingTheGroupAndRiseWithTheTonesBin () {
		Load ();
		Wait (0.1f);
		var spectrum = At ("Spectrum");
		var cubes = GameObject.FindGameObjectsWithTag ("Cubes");
		// The prefab cube left the scene list when it was registered, so only the twenty clones
		// are found by tag.
		Assert.Equal (20, cubes.Length);
		Assert.All (cubes, cube => Assert.Same (spectrum.transform, cube.transform.parent));
		Assert.Equal (5f, cubes[5].transform.position.z, 4);
		Assert.All (cubes, cube => Assert.Equal (0f, cube.transform.localScale.y));

		// A tone in the middle of bin 5 of the 2048-point analysis.
		var tone = AudioClip.Create ("Tone", 44100, 1, 44100, false);
		// Five whole cycles in every 2048 samples put the tone exactly on bin 5 when the spectrum
		// is read with 1024 bins (2048 samples windowed).
		tone.SetData (Enumerable.Range (0, 44100).Select (i => Mathf.Sin (2 * Mathf.PI * 5 * i / 2048f)).ToArray (), 0);
		var source = spectrum.GetComponent<AudioSource> ();
		source.clip = tone;
		source.Play ();
		Wait (0.2f);
		var heights = cubes.Select (cube => cube.transform.localScale.y).ToArray ();
		Assert.Equal (5, Array.IndexOf (heights, heights.Max ()));
		// The filter skips bins 4, 5 and 6, where the Hamming window spreads the tone. Every other
		// bin must stay under 5% of bin 5.
		Assert.All (heights.Where ((height, bin) => Math.Abs (bin - 5) > 1), height => Assert.True (height < heights[5] * 0.05f));
		Assert.Equal (new Vector3 (0, -3, 10), spectrum.transform.position);
		Assert.Equal (new Vector3 (1.5f, 3, 1), spectrum.transform.localScale);
	}

	// Each kind of target takes the colour of its band, and keeps it while the slider is in no band.
	[Theory]
	[InlineData ("Hue Sprite", 0.2f, 1f, 0.92f, 0.016f)]
	[InlineData ("Fire Hue", 0.7f, 0f, 0f, 1f)]
	[InlineData ("GUI Canvas/Hue Slider/Handle Hue", 0.8f, 1f, 0f, 1f)]
	[InlineData ("Spectrum/Cube(Clone)", 0.9f, 1f, 0f, 0f)]
	public void HueSliderColoursEachKindOfTargetByBand (string target, float value, float r, float g, float b) {
		Begin ();
		var slider = At ("GUI Canvas/Hue Slider").GetComponent<Slider> ();
		var shown = At (target);
		// The null-conditional chain reads whichever colour holder the target has, trying the
		// sprite, the particles and the image in turn, and falls through to the cube's tint.
		Func<Color> hue = () => shown.GetComponent<SpriteRenderer> ()?.color ?? shown.GetComponent<ParticleSystem> ()?.startColor ?? shown.GetComponent<Image> ()?.color ?? shown.GetComponent<MeshRenderer> ().material.GetColor ("_TintColor");
		slider.value = value;
		Wait (0.04f);
		Assert.Equal (new Color (r, g, b, 1), hue ());
		// 0.45 lies in no band, so the assert after this one checks that the colour set before is
		// kept.
		slider.value = 0.45f;
		Wait (0.04f);
		Assert.Equal (new Color (r, g, b, 1), hue ());
	}

	[Fact]
	public void DraggingTurnsTheElementBlueAndFasterUntilRelease () {
		Begin ();
		var button = At ("GUI Canvas/Drag Button").GetComponent<OnDragButton> ();
		var animator = At ("Drag Element").GetComponent<Animator> ();
		button.OnDrag ();
		button.OnDrag ();
		Assert.Equal (Color.blue, At ("Drag Element").GetComponent<SpriteRenderer> ().color);
		// Two drags are expected to give a speed of 1.08, and release to bring it back to exactly
		// 1 and the colour back to white.
		Assert.Equal (1.08f, animator.speed, 4);
		button.OnRelese ();
		Assert.Equal (Color.white, At ("Drag Element").GetComponent<SpriteRenderer> ().color);
		Assert.Equal (1f, animator.speed);
	}

	[Theory]
	[InlineData ("Fire Spawner", "Fire ", 5)]
	[InlineData ("Smoke Spawner", "Smoke ", 4)]
	public void SpawnedEffectsComeFromTheNamedPrefabsAndCleanThemselvesUp (string spawner, string prefab, int prefabs) {
		Begin ();
		var spawn = At (spawner);
		for (int i = 0; i < 200; i++)
			((dynamic) spawn.GetComponents<MonoBehaviour> ()[0]).InstatiateElement ();
		Func<GameObject, bool> isSpawned = o => o.name.StartsWith (prefab) && o.name.EndsWith ("(Clone)");
		var spawned = Engine.objects.FindAll (o => isSpawned (o));
		Assert.Equal (200, spawned.Count);
		// Two hundred random picks among five prefabs miss one with a chance of about 5 × 0.8^200,
		// so every name is expected to appear.
		Assert.Equal (Enumerable.Range (1, prefabs).Select (n => prefab + n + "(Clone)"), spawned.Select (o => o.name).Distinct ().OrderBy (name => name));
		Assert.All (spawned, o => Assert.Equal (spawn.transform.position, o.transform.position));
		// Clones are destroyed two seconds after they spawn: at 1.9 s all 200 remain, and by 2.1 s
		// the frame loop has unloaded them all.
		Wait (1.9f);
		Assert.Equal (200, Engine.objects.Count (isSpawned));
		Wait (0.2f);
		Assert.Equal (0, Engine.objects.Count (isSpawned));
	}

	[Fact]
	public void FastTriggerIsClearedButOnFlaresAllWhichSwitchesOffAtScreenOff () {
		Begin ();
		var flaresAll = At ("Flares all").GetComponent<Animator> ();
		var flares = At ("Flares").GetComponent<Animator> ();
		flaresAll.SetTrigger ("Fast");
		flares.SetTrigger ("Fast");
		Wait (0.04f);
		// A frame later Flares has its Fast trigger cleared while Flares all keeps it; entering
		// the ScreenOff state then switches Flares all off.
		Assert.False (flares.GetBool ("Fast"));
		Assert.True (flaresAll.GetBool ("Fast"));
		flaresAll.Play ("ScreenOff");
		Wait (0.04f);
		Assert.False (flaresAll.gameObject.activeSelf);
	}
}

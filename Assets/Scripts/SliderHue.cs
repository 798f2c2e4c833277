/*
 * Each frame, reads the Slider on this object and maps its value to one of seven fixed colours.
 * That colour goes to every object tagged "Elements" and, as a shader tint, to every object tagged
 * "Cubes". The scene is searched by tag on every frame, so objects that appear or get the tag
 * later are picked up without any registration.
 */
using UnityEngine;

public class SliderHue : MonoBehaviour {

	public float GoodSlider;

	void Update () {
		// The slider is split into bands, each giving one colour. Values between 0.43 and 0.54
		// (and small gaps like 0.14–0.15) match no band, so the colour stays as it was.
		GameObject[] areas = GameObject.FindGameObjectsWithTag("Elements");
		

		foreach(GameObject gos in areas) {

			// The value comes from this object's own Slider, so the script must sit on a Slider.
			// The value is read again on each pass but is the same for the whole frame.
			float ColorSlider = GetComponent<UnityEngine.UI.Slider> ().value;

			// The target component depends on the name: sprites by default, particle start colour
			// for the Fire and Smoke holders, and a UI Image for "Handle Hue".
			if (gos.name != "Handle Hue" && gos.name != "Fire Hue" && gos.name != "SmokeHoldParticle") {


				// The bands include both ends and don't overlap, so at most one branch sets the
				// colour. Example: a value of 0.6 falls only in 0.54–0.65 and gives cyan.
				if (ColorSlider >= 0 && ColorSlider <= 0.14f) {
					gos.GetComponent<SpriteRenderer> ().color = Color.white;
				}
				if (ColorSlider >= 0.15f && ColorSlider <= 0.28f) {
					gos.GetComponent<SpriteRenderer> ().color = Color.yellow;
				}
				if (ColorSlider >= 0.29f && ColorSlider <= 0.43f) {
					gos.GetComponent<SpriteRenderer> ().color = Color.green;
				}
				if (ColorSlider >= 0.54f && ColorSlider <= 0.65f) {
					gos.GetComponent<SpriteRenderer> ().color = Color.cyan;
				}
				if (ColorSlider >= 0.66f && ColorSlider <= 0.74f) {
					gos.GetComponent<SpriteRenderer> ().color = Color.blue;
				}
				if (ColorSlider >= 0.75f && ColorSlider <= 0.85f) {
					gos.GetComponent<SpriteRenderer> ().color = Color.magenta;
				}
				// Any slider value from 0.86 up to a full 1.0 counts as this band, so a full
				// slider gives red.
				if (ColorSlider >= 0.86f && ColorSlider <= 1.00) {
					gos.GetComponent<SpriteRenderer> ().color = Color.red;
				}


			}else if (gos.name == "Fire Hue" || gos.name == "SmokeHoldParticle" ){
				// startColor applies to particles emitted after the change, so particles already
				// alive keep their old colour.
				if (ColorSlider >= 0 && ColorSlider <= 0.14f) {
					gos.GetComponent<ParticleSystem> ().startColor = Color.white;
				}
				if (ColorSlider >= 0.15f && ColorSlider <= 0.28f) {
					gos.GetComponent<ParticleSystem> ().startColor = Color.yellow;
				}
				if (ColorSlider >= 0.29f && ColorSlider <= 0.43f) {
					gos.GetComponent<ParticleSystem> ().startColor = Color.green;
				}
				if (ColorSlider >= 0.54f && ColorSlider <= 0.65f) {
					gos.GetComponent<ParticleSystem> ().startColor = Color.cyan;
				}
				if (ColorSlider >= 0.66f && ColorSlider <= 0.74f) {
					gos.GetComponent<ParticleSystem> ().startColor = Color.blue;
				}
				if (ColorSlider >= 0.75f && ColorSlider <= 0.85f) {
					gos.GetComponent<ParticleSystem> ().startColor = Color.magenta;
				}
				if (ColorSlider >= 0.86f && ColorSlider <= 1.00) {
					gos.GetComponent<ParticleSystem> ().startColor = Color.red;
				}


			}
			else {
				// The earlier branches catch every other name, so only "Handle Hue" gets here, and
				// it must have a UI Image.
				if (ColorSlider >= 0 && ColorSlider <= 0.14f) {
					gos.GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				}
				if (ColorSlider >= 0.15f && ColorSlider <= 0.28f) {
					gos.GetComponent<UnityEngine.UI.Image> ().color = Color.yellow;
				}
				if (ColorSlider >= 0.29f && ColorSlider <= 0.43f) {
					gos.GetComponent<UnityEngine.UI.Image> ().color = Color.green;
				}
				if (ColorSlider >= 0.54f && ColorSlider <= 0.65f) {
					gos.GetComponent<UnityEngine.UI.Image> ().color = Color.cyan;
				}
				if (ColorSlider >= 0.66f && ColorSlider <= 0.74f) {
					gos.GetComponent<UnityEngine.UI.Image> ().color = Color.blue;
				}
				if (ColorSlider >= 0.75f && ColorSlider <= 0.85f) {
					gos.GetComponent<UnityEngine.UI.Image> ().color = Color.magenta;
				}
				if (ColorSlider >= 0.86f && ColorSlider <= 1.00) {
					gos.GetComponent<UnityEngine.UI.Image> ().color = Color.red;
				}
			}
		}
			
		//Cubes


		GameObject[] Cubes = GameObject.FindGameObjectsWithTag("Cubes");




		// Uses the same band table as the elements above. Example: a value of 0.3 sets each cube's
		// "_TintColor" to green.
		foreach (GameObject eles in Cubes) {
			float ColorSlider = GetComponent<UnityEngine.UI.Slider> ().value;

			if (ColorSlider >= 0 && ColorSlider <= 0.14f) {
				// Accessing .material gives each cube its own material instance, so tinting one
				// doesn't change the shared asset.
				eles.GetComponent<MeshRenderer> ().material.SetColor ("_TintColor", Color.white); 
			}
			if (ColorSlider >= 0.15f && ColorSlider <= 0.28f) {
				eles.GetComponent<MeshRenderer> ().material.SetColor ("_TintColor", Color.yellow);
			}
			if (ColorSlider >= 0.29f && ColorSlider <= 0.43f) {
				eles.GetComponent<MeshRenderer> ().material.SetColor ("_TintColor", Color.green);
			}
			if (ColorSlider >= 0.54f && ColorSlider <= 0.65f) {
				eles.GetComponent<MeshRenderer> ().material.SetColor ("_TintColor", Color.cyan);
			}
			if (ColorSlider >= 0.66f && ColorSlider <= 0.74f) {
				eles.GetComponent<MeshRenderer> ().material.SetColor ("_TintColor", Color.blue);
			}
			if (ColorSlider >= 0.75f && ColorSlider <= 0.85f) {
				eles.GetComponent<MeshRenderer> ().material.SetColor ("_TintColor", Color.magenta);
			}
			// A value in one of the gaps, such as 0.5, matches no branch, so the cubes keep the
			// tint from the last value that did match.
			if (ColorSlider >= 0.86f && ColorSlider <= 1.00) {
				eles.GetComponent<MeshRenderer> ().material.SetColor ("_TintColor", Color.red);
			}
		}




	}
}

/*
 * Reparents this object under the scene object named "Spectrum". On an object named "Spectrum", it
 * also places that object at (0, -3, 10) with scale (1.5, 3, 1) after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class PositionSpectrum : MonoBehaviour {


	// Use this for initialization
	void Start () {
		Transform parentTransform = GameObject.Find ("Spectrum").transform;

		gameObject.transform.parent = parentTransform;




		if (gameObject.name == "Spectrum") {
			StartCoroutine("PosAfter");
		}

		
	}

	IEnumerator PosAfter(){
		yield return new WaitForSeconds(0.2f);

		Vector3 sPos = new Vector3 (0, -3, 10);
		Vector3 sScale = new Vector3(1.5f, 3, 1);
		Transform Spectrum = GameObject.Find ("Spectrum").transform;
		Spectrum.transform.position = sPos;
		Spectrum.transform.localScale = sScale;
	}

}

/*
 * Clears the Animator's "Fast" trigger on any frame it is set, except on "Flares all", which
 * deactivates itself once layer 0 is in the "ScreenOff" state.
 */
using UnityEngine;

public class ResetTrigger : MonoBehaviour {
	
	// Update is called once per frame
	
	void Update () {
	

		if (GetComponent<Animator> ().GetBool ("Fast") && gameObject.name != "Flares all") {
			GetComponent<Animator> ().ResetTrigger ("Fast");
		}

		if (gameObject.name == "Flares all"){
			if (GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("ScreenOff")) {
				gameObject.SetActive (false);
			}
		}

	}
}

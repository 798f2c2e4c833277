/*
 * On each enable, reads the saved player level and, if this button's name matches one of the
 * listed stages, shows or hides its "Locked" child and sets whether the button can be clicked. A
 * button whose name matches none of the checks keeps its "Locked" child as it was and stays
 * clickable.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unlock rules keyed by button name. Stage names don't follow level order: Stage 0 needs level 2,
/// Stage 1 needs 3, Stage 9 needs 4, and so on up to Stage 17 at 15. Checked in OnEnable so a
/// level-up shows the next time the menu is opened.
/// </summary>
public class ModesLocked : MonoBehaviour {
	

	// Use this for initialization
	void OnEnable(){
		// A missing "Level" key reads as 0, which is below every threshold here, so all listed
		// stages show as locked until a level is saved.
		int PlyrLvl = PlayerPrefs.GetInt ("Level");
		// Clickable unless its stage is still locked below.
		GetComponent<Button> ().interactable = true;

		// Each check uses >=, so reaching the threshold exactly unlocks the stage. Example: at
		// level 2 this stage hides its lock and stays clickable, while "Stage 1" (needs 3) shows
		// its lock and is disabled.
		if(gameObject.name == "Stage 0"){
			if (PlyrLvl >= 2) {
				// FindChild returns null if the button has no "Locked" child, and SetActive on it
				// would then throw.
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				// Disabling the button, not just showing the overlay, stops a locked stage from
				// being picked.
				GetComponent<Button> ().interactable = false;
			}
		}
		if(gameObject.name == "Stage 1"){
			if (PlyrLvl >= 3) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		// Thresholds follow level order, not stage number: "Stage 9" and "Stage 10" unlock at
		// levels 4 and 5, before "Stage 3" at 6 and "Stage 2" at 7.
		if(gameObject.name == "Stage 9"){
			if (PlyrLvl >= 4) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 10"){
			if (PlyrLvl >= 5) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 3"){
			if (PlyrLvl >= 6) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 2"){
			if (PlyrLvl >= 7) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 4"){
			if (PlyrLvl >= 8) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 5"){
			if (PlyrLvl >= 9) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 6"){
			if (PlyrLvl >= 10) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		// From here on, each threshold goes up by one: "Stage 11" at 11, then "Stage 14" to "Stage
		// 17" at 12 to 15.
		if(gameObject.name == "Stage 11"){
			if (PlyrLvl >= 11) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 14"){
			if (PlyrLvl >= 12) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 15"){
			if (PlyrLvl >= 13) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 16"){
			if (PlyrLvl >= 14) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

		if(gameObject.name == "Stage 17"){
			if (PlyrLvl >= 15) {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("Locked").gameObject.SetActive (true);
				GetComponent<Button> ().interactable = false;
			}
		}

	}

}

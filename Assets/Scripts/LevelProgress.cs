/*
 * Animates an Image fill bar from the saved level progress and handles level-ups, with the
 * behaviour chosen by the GameObject's name. Bars other than "XPBar" ease toward
 * LevelProgressFloat and show the level in LevelNum. When they fill, they reset progress, add a
 * level and vibrate. "XPBar" just fills to 1 and stays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelProgress : MonoBehaviour {
	

	public GameObject LevelNum;
	bool LevelUp;
	bool lvlOnce;


	// Use this for initialization
	void Start () {
		// A missing key reads 0, so a first run starts at level 1.
		if(PlayerPrefs.GetInt("Level")== 0){
			PlayerPrefs.SetInt("Level", 1);
		}

		if(gameObject.name == "Level Progress" || gameObject.name == "XPBar"){
			GetComponent<Image>().fillAmount = 0;
		}else if (gameObject.name == "Level Points Progress"){
			GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("LevelProgressFloat");

		}
		
	}



	// Update is called once per frame
	void Update () {
		Image LvlInfo = GetComponent<Image>();

		float SavedProgress= PlayerPrefs.GetFloat("LevelProgressFloat");
		LvlInfo.color = Color.Lerp(Color.red, Color.green, LvlInfo.fillAmount);


		if (gameObject.name != "XPBar") {
            
			LevelNum.GetComponent<Text> ().text = "Level: " + PlayerPrefs.GetInt ("Level");
			 
			// At 0.45 per second, going from 0 to 0.6 takes about 1.3 seconds.
			LvlInfo.fillAmount = Mathf.MoveTowards (LvlInfo.fillAmount, SavedProgress, Time.deltaTime * 0.45f);

		} else {
			LvlInfo.fillAmount = Mathf.MoveTowards (LvlInfo.fillAmount, 1f, Time.deltaTime * 0.35f);
		}

		// Only a saved value of 1 or more can fill the bar: 0.8 plus 0.3 gives 1.1, the bar
		// reaches 1, and progress restarts at 0 without the extra 0.1.
		if (LvlInfo.fillAmount >= 1f && gameObject.name != "XPBar") {
			LvlInfo.fillAmount = 0;
			PlayerPrefs.SetFloat ("LevelProgressFloat", 0);
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level")+1);
			StartCoroutine ("LvlVibrate");

		}
	}	

	/// <summary>
	/// Vibrates 13 times, 0.05 seconds apart.
	/// </summary>
	IEnumerator LvlVibrate(){
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
		Handheld.Vibrate ();
		yield return new WaitForSeconds(0.05f);
	}

}

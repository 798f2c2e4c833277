/*
 * Drives the menu, stage switching, music session and ad flow of one scene, and reaches every UI
 * object by name through GameObject.Find and FindChild. Update refreshes a connectivity flag each
 * frame, and the menu setup, the session timer and the ad-restart path all branch on it. A music
 * session runs from StartMusicGame through the YieldTimer coroutine, which ends by showing a Unity
 * ad whose result feeds adFinishedReward and so the saved level progress. Restarts reload the
 * loaded scene, either directly or, when online, from the Chartboost interstitial callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using YoutubeExtractor;
using UnityEngine.Advertisements;



public class GameManager : MonoBehaviour {

	/// <summary>
	/// Written only by Update, so it stays false until the first frame has run.
	/// </summary>
	private bool isConnectedToInternet;



	void Awake(){
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

	}



	// Use this for initialization
	void Start () {
		// Menu is activated here before MusicLibrarySelection looks it up by name, since
		// GameObject.Find only returns active objects.
		GameObject.Find("GUI Canvas").transform.FindChild ("Menu").gameObject.SetActive(true);
		QualitySettings.antiAliasing = 2;

		StartCoroutine ("MusicLibrarySelection");
	}



	/// <summary>
	/// The half-second wait lets Update set the connectivity flag first; read straight from Start
	/// it would still be false.
	/// </summary>
	public IEnumerator MusicLibrarySelection(){
		yield return new WaitForSeconds (0.5f);

		if (isConnectedToInternet) {
			// Each child of the scroll panel is shown, and Offline is switched back off
			// afterwards, so only the online entries stay visible.
			foreach (Transform item in GameObject.Find("Menu").transform.FindChild("Music Library").transform.FindChild("Mask").transform.FindChild("Scroll Panel")) {
				item.gameObject.SetActive (true);
				GameObject.Find("Menu").transform.FindChild("Music Library").transform.FindChild("Mask").transform.FindChild("Scroll Panel").transform.FindChild("Offline").gameObject.SetActive (false);
			}
		}
		else
		{
			// Offline: show the Offline entry, hide the scrollbar, stop scrolling and show the
			// prompt to connect.
			GameObject.Find("Menu").transform.FindChild("Music Library").transform.FindChild("Mask").transform.FindChild("Scroll Panel").transform.FindChild("Offline").gameObject.SetActive (true);	
			GameObject.Find("Menu").transform.FindChild("Music Library").transform.FindChild("Scrollbar").gameObject.SetActive(false);
			GameObject.Find("Menu").transform.FindChild("Music Library").GetComponent<ScrollRect>().enabled = false;
			GameObject.Find("Menu").transform.FindChild("Music Library").transform.FindChild("ConnectOnlineText").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// MusicDuration is in seconds and passes through PlayerPrefs to YieldTimer, which reads it
	/// after its first one-second wait; the coroutine is started by its name string, so renaming it
	/// breaks this call.
	/// </summary>
	public void StartMusicGame(int MusicDuration){
		GameObject.Find("Stuff").transform.FindChild ("Youtube Fucking Music").gameObject.SetActive(true);
		GameObject.Find ("GUI Canvas").transform.FindChild ("Countdown").gameObject.SetActive (true);
		GameObject.Find ("Stuff").GetComponent<Animator> ().enabled = true;
		PlayerPrefs.SetInt ("MusicDuration",MusicDuration);
		StartCoroutine ("YieldTimer");
	}

	public void OpenApp(){
		Application.OpenURL("market://details?id=com.VisualMadness.Premium");
	}



	/// <summary>
	/// Shows the tutorial panel only once: an unset key reads 0, and writing 1 blocks later calls.
	/// </summary>
	public void StartTutorial(){
		if (PlayerPrefs.GetInt("StartTutorial") == 0) {
			GameObject.Find ("GUI Canvas").transform.FindChild ("StartTutorial").gameObject.SetActive (true);
			PlayerPrefs.SetInt ("StartTutorial", 1);
		}
	}


	void Update () {
			// Only carrier data or LAN counts as online; any other reachability clears the flag.
			if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
				isConnectedToInternet = true;
			} else
			{
				isConnectedToInternet = false;
			}

	}



	/// <summary>
	/// Hides every GUI stage panel and every scene stage except the child named "Stage Elements",
	/// then shows the pair for Lvl: 3 turns on "Stage 3 Elements" and "Stage 3", while 100 picks
	/// the Zed pair.
	/// </summary>
	public void LevelSelect(int Lvl){
		for (int i = 0; i < GameObject.Find("GUI Canvas").transform.FindChild ("Stages Elements").transform.childCount; i++) {
			Transform child = GameObject.Find("GUI Canvas").transform.FindChild ("Stages Elements").transform.GetChild (i);
			child.gameObject.SetActive(false);
		}



		for (int j = 0; j < GameObject.Find ("Stages").transform.childCount; j++) {
			Transform child2 = GameObject.Find ("Stages").transform.GetChild (j);
			if (child2.name != "Stage Elements") {
				child2.gameObject.SetActive (false);
			}
		}
		if (Lvl != 100) {
			string LevelTxt = Lvl.ToString ();
			GameObject.Find ("GUI Canvas").transform.FindChild ("Stages Elements").transform.FindChild ("Stage " + LevelTxt + " Elements").gameObject.SetActive (true);
			GameObject.Find ("Stages").transform.FindChild ("Stage " + LevelTxt).gameObject.SetActive (true);
		} else if (Lvl == 100) {
			GameObject.Find ("GUI Canvas").transform.FindChild ("Stages Elements").transform.FindChild ("Stage Zed Elements").gameObject.SetActive (true);
			GameObject.Find ("Stages").transform.FindChild ("Zed Stage").gameObject.SetActive (true);	
		}

	}



	public void ExitGame(){
		Application.Quit ();
	}

	public void RestartGame(){
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Online, the reload is left to the interstitial callbacks below, which reload on close,
	/// dismiss or load failure; offline it reloads at once.
	/// </summary>
	public void RestartAdGame(){
		if (isConnectedToInternet) {
			Chartboost.showInterstitial (CBLocation.HomeScreen);

		} else {
			Application.LoadLevel(Application.loadedLevel);

		}

	}



	void OnDisable(){
		// Unsubscribe from the events
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
	}

	/// <summary>
	/// Paired with OnDisable, so the handlers are removed when this object is disabled.
	/// </summary>
	void OnEnable() {
		// Subscribe for event basing
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
	}

	public void didCloseInterstitial(CBLocation location) {
		Application.LoadLevel(Application.loadedLevel);
	}

	public void didDismissInterstitial(CBLocation location) {
		Application.LoadLevel(Application.loadedLevel);
	}

	public void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
		Application.LoadLevel(Application.loadedLevel);
	}





	/// <summary>
	/// Finished and Skipped both grant the reward; Failed grants nothing.
	/// </summary>
	void HandleShowResult(ShowResult result) {
		if (result == ShowResult.Finished) {
			StartCoroutine ("adFinishedReward");
		} else if (result == ShowResult.Failed) {
		} else if (result == ShowResult.Skipped) {
			StartCoroutine ("adFinishedReward");
		}
	}

	/// <summary>
	/// Adds to the saved progress by level: 0.5 at level 1, 0.4 at other levels up to 5, 0.3 above
	/// 5. Level 4 with 0.3 saved becomes 0.7, which LevelProgress then animates toward.
	/// </summary>
	IEnumerator adFinishedReward(){
		yield return new WaitForSeconds(0.2f);



		if (PlayerPrefs.GetInt ("Level") == 1) {
			PlayerPrefs.SetFloat ("LevelProgressFloat", PlayerPrefs.GetFloat ("LevelProgressFloat") + 0.5f);
		} else if (PlayerPrefs.GetInt ("Level") <= 5 && PlayerPrefs.GetInt("Level") != 1) {
			PlayerPrefs.SetFloat ("LevelProgressFloat", PlayerPrefs.GetFloat ("LevelProgressFloat") + 0.4f);
		}else if (PlayerPrefs.GetInt ("Level") > 5) {
			PlayerPrefs.SetFloat ("LevelProgressFloat", PlayerPrefs.GetFloat ("LevelProgressFloat") + 0.3f);
		}
	}








	/// <summary>
	/// When offline, the camera's AudioSource plays after one second. The session then lasts
	/// MusicDuration seconds before the PartyOver screen, and one second later an ad is shown with
	/// HandleShowResult as its callback.
	/// </summary>
	IEnumerator YieldTimer(){
		yield return new WaitForSeconds (1f);
		if (!isConnectedToInternet) {
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Play ();
		}
		yield return new WaitForSeconds(PlayerPrefs.GetInt("MusicDuration"));
		 
		GameObject.Find ("GUI Canvas").transform.FindChild ("PartyOver Screen").gameObject.SetActive (true);
		if (!isConnectedToInternet) {
			GameObject.Find ("GUI Canvas").transform.FindChild ("PartyOver Screen").transform.FindChild ("ConnectOnlineText").gameObject.SetActive (true);
		}

		yield return new WaitForSeconds (1f);
		var options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show(null, options);
	}




}

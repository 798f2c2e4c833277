/*
 * Drives GameManager through its public actions on the scene that GameTest registers as level 0,
 * advancing simulated time with Wait in 0.02 s steps and asserting on scene objects, PlayerPrefs
 * and captured console lines. Most tests call Begin, which loads the scene and runs one second,
 * then invoke a Game action. Timing tests split their waits so a change is pinned between two
 * instants: absent after the first wait, present after the next. Online is set before loading, so
 * each reachability-dependent branch is exercised on a fresh scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameManagerTests : GameTest {
	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void SessionStartShowsTheMenuAndLaysTheLibraryOutForTheDevice (bool online) {
		Online (online);
		Load ();
		Wait (0.4f);
		Assert.True (At ("GUI Canvas/Menu").activeSelf);
		// GameTest resets anti-aliasing to 0 for every test, so the value 2 can only have come
		// from the loaded scene.
		Assert.Equal (2, QualitySettings.antiAliasing);
		var library = At ("GUI Canvas/Menu/Music Library");
		var panel = library.transform.FindChild ("Mask").FindChild ("Scroll Panel");
		// At 0.4 s neither library layout has been applied yet. After a further 0.2 s, exactly one
		// applies: the offline panel with its connect text, or the online tracks with the
		// scrollbar and scrolling enabled.
		Assert.False (panel.FindChild ("Offline").gameObject.activeSelf);
		Wait (0.2f);
		Assert.Equal (!online, panel.FindChild ("Offline").gameObject.activeSelf);
		Assert.Equal (online, panel.FindChild ("Online Track 1").gameObject.activeSelf);
		Assert.Equal (online, library.transform.FindChild ("Scrollbar").gameObject.activeSelf);
		Assert.Equal (online, library.GetComponent<ScrollRect> ().enabled);
		Assert.Equal (!online, library.transform.FindChild ("ConnectOnlineText").gameObject.activeSelf);
	}

	// Offline the built-in track plays and the PartyOver Screen asks to connect; online neither.
	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void MusicSessionEndsOnThePartyOverScreenAndItsAdAddsProgress (bool online) {
		Online (online);
		Begin ();
		Game.StartMusicGame (3);
		// The music object, countdown and animator are all expected immediately after the call,
		// with no wait in between.
		Assert.True (At ("Stuff/Youtube Fucking Music").activeSelf);
		Assert.True (At ("GUI Canvas/Countdown").activeSelf);
		Assert.True (At ("Stuff").GetComponent<Animator> ().enabled);
		Wait (1.1f);
		// By 1.1 s after the start, the camera's audio source plays only while offline.
		Assert.Equal (!online, At ("Main Camera").GetComponent<AudioSource> ().isPlaying);
		Wait (2.8f);
		var partyOver = At ("GUI Canvas/PartyOver Screen");
		// At 3.9 s after the start the screen is still hidden, and by 4.1 s it is shown.
		Assert.False (partyOver.activeSelf);
		Wait (0.2f);
		Assert.True (partyOver.activeSelf);
		Assert.Equal (!online, partyOver.transform.FindChild ("ConnectOnlineText").gameObject.activeSelf);
		// Progress is untouched when the screen opens. 1.3 s later, one finished ad has added 0.5
		// at level 1.
		Assert.Equal (0f, PlayerPrefs.GetFloat ("LevelProgressFloat"));
		Wait (1.3f);
		Assert.Equal (1, Count ("Ad shown (blank): Finished"));
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("LevelProgressFloat"));
	}

	/// <summary>
	/// The rows show the reward falling with the level: 0.5 at level 1, 0.4 at 5 and 0.3 at 6. A
	/// skipped ad pays like a finished one, and a failed ad pays nothing.
	/// </summary>
	[Theory]
	[InlineData (1, ShowResult.Finished, 0.5f)]
	[InlineData (5, ShowResult.Finished, 0.4f)]
	[InlineData (6, ShowResult.Finished, 0.3f)]
	[InlineData (1, ShowResult.Skipped, 0.5f)]
	[InlineData (1, ShowResult.Failed, 0f)]
	public void AdRewardFollowsTheResultAndShrinksWithTheLevel (int level, ShowResult result, float reward) {
		PlayerPrefs.SetInt ("Level", level);
		// This fixes the result the next shown ad reports; GameTest resets it to null before every
		// test.
		Advertisement.nextResult = result;
		Begin ();
		Game.StartMusicGame (1);
		Wait (3.5f);
		Assert.Equal (reward, PlayerPrefs.GetFloat ("LevelProgressFloat"));
	}

	[Fact]
	public void RestartBuildsTheSceneAgainAndKeepsPlayerPrefs () {
		Begin ();
		var first = At ("GameManager");
		PlayerPrefs.SetInt ("Level", 4);
		Game.RestartGame ();
		// NotSame shows the scene was rebuilt rather than reused. The menu reappears only after a
		// short wait, and the Level pref set before restarting survives.
		Assert.NotSame (first, At ("GameManager"));
		Assert.False (At ("GUI Canvas/Menu").activeSelf);
		Wait (0.1f);
		Assert.True (At ("GUI Canvas/Menu").activeSelf);
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void RestartAfterAnInterstitialReloadsOncePerClick (bool online) {
		Online (online);
		int builds = 0;
		// Wrapping the level 0 builder counts every scene build: Load makes the first, and each
		// click must add exactly one.
		Engine.levels[0] = () => {
			builds++;
			Scene.Build ();
		};
		Load ();
		for (int click = 1; click <= 3; click++) {
			Wait (0.1f);
			Game.RestartAdGame ();
			Assert.Equal (1 + click, builds);
		}
		// Offline, no such failure is logged; online, each of the three clicks logs one.
		Assert.Equal (online ? 3 : 0, Count ("Interstitial at Home Screen failed to load: NoAdFound"));
	}

	[Fact]
	public void ExitEndsTheProgram () {
		// ExitGame must stop Program.Play before the next command is read, so that line stays in
		// the reader.
		var input = new StringReader ("GameManager.ExitGame\nGameManager.StartMusicGame 1\n");
		Program.Play (input);
		Assert.Equal ("GameManager.StartMusicGame 1\n", input.ReadToEnd ());
	}

	[Fact]
	public void OpenAppOpensTheStorePage () {
		Begin ();
		Game.OpenApp ();
		// The store request is observed only through the console line it prints.
		Assert.Contains ("Device opens market://details?id=com.VisualMadness.Premium\n", console.ToString ());
	}

	[Fact]
	public void TutorialShowsOnTheFirstCallOnly () {
		Begin ();
		Game.StartTutorial ();
		Assert.True (At ("GUI Canvas/StartTutorial").activeSelf);
		Game.RestartGame ();
		Wait (0.1f);
		// After the restart rebuilds the scene, the second call leaves the tutorial hidden, so the
		// first call's effect outlives the rebuild.
		Game.StartTutorial ();
		Assert.False (At ("GUI Canvas/StartTutorial").activeSelf);
	}

	[Fact]
	public void LevelSelectShowsOnlyTheChosenStage () {
		Begin ();
		Game.LevelSelect (3);
		Assert.True (At ("GUI Canvas/Stages Elements/Stage 3 Elements").activeSelf);
		Assert.True (At ("Stages/Stage 3").activeSelf);
		// Index 100 hides stage 3 and shows the Zed stage, its GUI elements and the shared stage
		// elements instead.
		Game.LevelSelect (100);
		Assert.False (At ("GUI Canvas/Stages Elements/Stage 3 Elements").activeSelf);
		Assert.False (At ("Stages/Stage 3").activeSelf);
		Assert.True (At ("GUI Canvas/Stages Elements/Stage Zed Elements").activeSelf);
		Assert.True (At ("Stages/Zed Stage").activeSelf);
		Assert.True (At ("Stages/Stage Elements").activeSelf);
	}
}

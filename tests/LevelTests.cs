/*
 * Checks level progression from PlayerPrefs values set before the scene loads. Full progress turns
 * into a level-up, a fresh profile starts at level 1, and stage buttons lock below their level. A
 * level gained while the menu is open unlocks stages once the menu is re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {
	[Fact]
	public void FullProgressRaisesTheLevelWithAVibrationBurst () {
		// Progress 1 at level 1 becomes level 2 with progress reset to 0 within the first second,
		// and 13 vibrate lines are printed.
		PlayerPrefs.SetInt ("Level", 1);
		PlayerPrefs.SetFloat ("LevelProgressFloat", 1f);
		Begin ();
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (0f, PlayerPrefs.GetFloat ("LevelProgressFloat"));
		Assert.Equal ("Level: 2", At ("GUI Canvas/Level Points Progress/LevelNum").GetComponent<Text> ().text);
		Assert.Equal (13, Count ("Device vibrates"));
	}

	[Fact]
	public void FirstLaunchIsLevelOneAndTheXPBarFillsGreenWithoutALevelUp () {
		Load ();
		Wait (0.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (Color.red, At ("GUI Canvas/Level Points Progress").GetComponent<Image> ().color);
		// Activating the screen by hand lets its XP bar run. After 3 s it is full and green, yet
		// the level stays 1.
		At ("GUI Canvas/PartyOver Screen").SetActive (true);
		Wait (3f);
		var bar = At ("GUI Canvas/PartyOver Screen/XPBar").GetComponent<Image> ();
		Assert.Equal (1f, bar.fillAmount);
		Assert.Equal (Color.green, bar.color);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
	}

	/// <summary>
	/// Stage 0 is locked at level 1 and open at 2; Stage 17 is locked at 14 and open at 15.
	/// </summary>
	[Theory]
	[InlineData ("Stage 0", 1, true)]
	[InlineData ("Stage 0", 2, false)]
	[InlineData ("Stage 17", 14, true)]
	[InlineData ("Stage 17", 15, false)]
	public void StageIsLockedBelowItsLevel (string stage, int level, bool locked) {
		PlayerPrefs.SetInt ("Level", level);
		Begin ();
		var button = At ("GUI Canvas/Menu/" + stage);
		Assert.Equal (locked, button.transform.FindChild ("Locked").gameObject.activeSelf);
		Assert.Equal (!locked, button.GetComponent<Button> ().interactable);
	}

	[Fact]
	public void StageUnlockedByALevelUpCanBeChosenWhenTheMenuOpensAgain () {
		Begin ();
		var menu = At ("GUI Canvas/Menu");
		var button = menu.transform.FindChild ("Stage 0");
		Assert.False (button.GetComponent<Button> ().interactable);
		PlayerPrefs.SetFloat ("LevelProgressFloat", 1f);
		Wait (2.5f);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		// Turning the menu off and on is what lets the lock state be read again after the level-up
		// at 2.5 s.
		menu.SetActive (false);
		menu.SetActive (true);
		Assert.True (button.GetComponent<Button> ().interactable);
		Assert.False (button.FindChild ("Locked").gameObject.activeSelf);
	}
}

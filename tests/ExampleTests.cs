/*
 * Replays the recorded session.txt through Program.Play, then checks the captured console and
 * PlayerPrefs for the expected outcome.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ExampleTests : GameTest {
	[Fact]
	public void ReadmeSampleSessionPlaysToThePartyOverScreenAndALevelUp () {
		Program.Play (new StringReader (File.ReadAllText ("session.txt")));
		Assert.Contains ("  PartyOver Screen\n", console.ToString ());
		Assert.Equal (2, Count ("Ad shown (blank): Finished"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		// Only output after the last restart counts here, so Stage 0 must be clickable in the menu
		// rebuilt after the level-up.
		Assert.Contains ("    Stage 0  [clickable]\n", console.ToString ().Substring (console.ToString ().LastIndexOf ("> GameManager.RestartGame")));
	}
}

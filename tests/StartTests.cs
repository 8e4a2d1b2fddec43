/*
 * Checks that a first start shows the tutorial, and that solving it opens the win menu and hides
 * the tutorial.
 */
using UnityEngine;
using Xunit;

public class StartTests : Game
{
	[Fact]
	public void FirstStartPlaysTheTutorialToTheWin()
	{
		Start();
		Assert.True(Active("gameScreen/TutorialPanel"));
		Assert.Equal(statusGame.playTutorial, globalVar.stGame);
		Solve();
		Assert.True(Active("WinMenu"));
		// The saved tutorial level must read 0 once the tutorial is won.
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialLevel"));
		Assert.Contains("flurry: logEvent Finish Tutorial", Said());
		Assert.False(Active("gameScreen/TutorialPanel"));
		Assert.StartsWith("Time: ", Label("WinMenu/PopUp/Labels/Time"));
	}
}

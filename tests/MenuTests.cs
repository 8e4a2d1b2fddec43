/*
 * Drives the program through its menus with taps and Escape presses, then checks which screens are
 * active, which PlayerPrefs were written and which lines the phone services printed to the
 * captured console. PlayerPrefs are cleared only when each test is constructed, so a test that
 * calls Start or StartPlayed several times keeps whatever the earlier runs wrote, and the later
 * starts build on it. Purchases never go through a real store: Buy calls the billing success
 * callback directly, and every other billing call prints that nothing was paid.
 */
using UnityEngine;
using Xunit;

/// <summary>The menus, Back, the pop-ups and the phone services that answer through stand-ins.</summary>
public class MenuTests : Game
{
	/// <summary>
	/// Prefix of the lines printed for the ad banner; the tests search for it followed by show() or
	/// hide().
	/// </summary>
	const string Banner = "android: com.daltarix.admodule.AdModulePlugin.";

	/// <summary>
	/// Reads local transform values, so the numbers are relative to the parent, not to the screen.
	/// </summary>
	static float ScaleX(string path) { return Find(path).transform.localScale.x; }
	static float Y(string path) { return Find(path).transform.localPosition.y; }
	/// <summary>
	/// Calls the success callback directly, so the program reacts as if the product had just been
	/// paid.
	/// </summary>
	static void Buy(string product) { GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = product }); }

	[Fact]
	public void EachScreenSizeLoadsItsSceneAndScalesTheLayout()
	{
		// Setting this before the first start skips the tutorial; the later starts in this test
		// keep it, because prefs are not cleared between starts.
		PlayerPrefs.SetInt("TutorialLevel", 0);
		Start(720, 1280);	// long: the anchor follows the width, the screens grow
		Assert.True(Active("mainMenu"));
		Assert.Equal(globalVar.runningScene.big, globalVar.scene);
		// For a width of 720 the expected parent scale is 720 × 0.7529412, about 542.12.
		Assert.Equal(720 * 0.7529412f, Find("mainMenu").transform.parent.localScale.x, 2);
		Assert.Equal(1.1f, ScaleX("mainMenu"), 3);
		Assert.Equal(720 * 1.3f, ScaleX("gameScreen/background"), 2);
		Assert.Equal(740f, ScaleX("mainMenu/background"), 2);
		Start(480, 800);	// average: even number buttons rise, no difficulty label, a bigger win panel
		Assert.True(Active("mainMenu"));
		Assert.Equal(15f, Y("gameScreen/numButtons/numButton2"));
		Assert.Equal(0f, Y("gameScreen/numButtons/numButton3"));
		Assert.False(Find("gameScreen/Difficult").activeSelf);
		Assert.Equal(1.1f, ScaleX("WinMenu"), 3);
		Assert.Equal(1.15f, ScaleX("OptionMenu/Game/ARNotes"), 3);
		// 740 / 0.9375 is about 789.33, so the background is wider here than on the long screen.
		Assert.Equal(740f / 0.9375f, ScaleX("mainMenu/background"), 2);
		Start(768, 1024);	// wide: the anchor follows the height, the field grows
		Assert.True(Active("mainMenu"));
		Assert.Equal(512f, Find("mainMenu").transform.parent.localScale.x, 2);
		Assert.Equal(1.1f, ScaleX("gameScreen/field"), 3);
		// 740 / 0.75 is about 986.67.
		Assert.Equal(740f / 0.75f, ScaleX("mainMenu/background"), 2);
		// A 320 × 480 screen loads the small scene instead of the big one.
		Start(320, 480);
		Assert.True(Active("mainMenu"));
		Assert.Equal(globalVar.runningScene.small, globalVar.scene);
		Assert.Equal(740f / 0.84375f, ScaleX("mainMenu/background"), 2);
	}

	[Fact]
	public void LockedDifficultyOpensTheUnlockPopUpThatCloseAndBackClose()
	{
		StartPlayed();
		// On a fresh install with the tutorial done, Easy is still locked, so the tap opens the
		// unlock pop-up and no game.
		Tap("mainMenu/Easy", 1f);
		Assert.True(Active("UnlockedPopUp"));
		Assert.False(Active("gameScreen"));
		Tap("UnlockedPopUp/PopUp/Close", 1f);
		Assert.False(Active("UnlockedPopUp"));
		// Expert is locked too; the first Back only closes its pop-up, and only the second one,
		// from the main menu, asks to quit.
		Tap("mainMenu/Expert", 1f);
		Back();
		Assert.False(Active("UnlockedPopUp"));
		Back();
		Assert.True(Active("QuitPopUp"));
	}

	[Fact]
	public void BackLeadsEveryScreenToTheMainMenuAndThereAsksToQuit()
	{
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		// Back is ignored while a number flies, and works once it has landed
		Tap("gameScreen/Hint");
		Back(0f);
		Assert.True(Active("gameScreen"));
		// Five seconds lets the hinted number land, after which Back leaves the game.
		Engine.Run(5f);
		Back();
		Assert.True(Active("mainMenu"));
		Assert.False(Active("gameScreen") || Active("QuitPopUp"));
		// Leaving by Back keeps the game: HaveSave is 1, the level shows a bookmark, and tapping
		// the level asks to resume.
		Assert.Equal(1, PlayerPrefs.GetInt("HaveSave"));
		Assert.True(Sprite("mainMenu/Elementary/Bookmark").enabled);
		Tap("mainMenu/Elementary", 1f);
		Assert.True(Active("ResumePopUp"));
		Back();
		Assert.False(Active("ResumePopUp"));

		Tap("mainMenu/Settings", 1f);
		// Toggling the timer switch from its default and closing with Back stores ShowTimer as 1.
		Tap("OptionMenu/Game/ShowTimer/Slider_ShowTimer");
		Back();
		Assert.False(Active("OptionMenu"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowTimer"));
		foreach (string screen in new[] { "Stats", "Help" })
		{
			Tap("mainMenu/" + screen, 1f);
			Assert.False(Active("mainMenu"));
			Back();
			Assert.True(Active("mainMenu"));
		}
		Assert.False(Active("Statistics") || Active("Tutorial"));
		Assert.Contains("flurry: logEvent Option open", Said());
		Assert.Contains("flurry: logEvent Statistic open", Said());
		Assert.Contains("flurry: logEvent Tutorial open", Said());

		// No discards the kept game and deals a new one; after it is solved, Back leaves the win
		// panel for the main menu.
		Tap("mainMenu/Elementary", 1f);
		Tap("ResumePopUp/PopUp/No", 1f);
		Solve();
		Back();
		Assert.True(Active("mainMenu"));
		Assert.False(Active("WinMenu") || Active("gameScreen"));

		// On the main menu, Back toggles the quit pop-up: open, closed, open again, then Yes sets
		// the quit flag.
		Back();
		Assert.True(Active("QuitPopUp"));
		Back();
		Assert.False(Active("QuitPopUp"));
		Back();
		Tap("QuitPopUp/PopUp/Yes", 0.2f);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RateItPopUpOpensOnceEnoughGamesAreSolvedOnline()
	{
		// With four games solved no pop-up shows; with five it shows only when online.
		PlayerPrefs.SetInt("OverallSolved", 4);
		StartPlayed();
		Assert.False(Active("RateItPopUp"));
		PlayerPrefs.SetInt("OverallSolved", 5);
		StartPlayed(online: false);
		Assert.False(Active("RateItPopUp"));
		StartPlayed();
		Tap("RateItPopUp/PopUp/Later", 1f);
		Assert.False(Active("RateItPopUp"));
		// Later pushes the next showing to ten solved games, which the next start reaches.
		Assert.Equal(10, PlayerPrefs.GetInt("GameForShowRateIt"));
		PlayerPrefs.SetInt("OverallSolved", 10);
		StartPlayed();
		Tap("RateItPopUp/PopUp/RateIt", 1f);
		Assert.Contains("open url: market://details?id=", Said());
		// After RateIt the pop-up no longer shows, even at the threshold.
		StartPlayed();
		Assert.False(Active("RateItPopUp"));

		// Clearing the prefs resets the threshold, so the No answer is tested from the same first
		// showing at five.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("OverallSolved", 5);
		StartPlayed();
		Tap("RateItPopUp/PopUp/No", 1f);
		StartPlayed();
		Assert.False(Active("RateItPopUp"));
	}

	[Fact]
	public void PurchasesBuyNothingUnpaidAndASucceededOneTakesEffect()
	{
		StartPlayed();
		// Each way to buy, the ads button, the unlock pop-up and Restore, prints a purchase that
		// was not paid, and nothing is stored or unlocked.
		Tap("mainMenu/TurnOffAds");
		Tap("mainMenu/Easy", 1f);
		Tap("UnlockedPopUp/PopUp/Buy");
		Tap("UnlockedPopUp/PopUp/Close", 1f);
		Tap("mainMenu/Settings", 1f);
		Tap("OptionMenu/Restore", 0.1f);
		Assert.Contains("billing: purchaseProduct " + InAppBilling.AD_KEY + ": not paid", Said());
		Assert.Contains("billing: purchaseProduct " + InAppBilling.LEVEL_KEY + ": not paid", Said());
		Assert.Contains("billing: queryInventory", Said());
		Assert.False(PlayerPrefs.HasKey("AdBuy") || PlayerPrefs.HasKey("LvlBuy"));
		Assert.True(Find("mainMenu/TurnOffAds").activeSelf);
		Assert.True(Sprite("mainMenu/Easy/Lock").enabled);
		Back();

		// Buying levels removes all four locks at once and logs the purchase, and Expert then
		// opens a game.
		Buy(InAppBilling.LEVEL_KEY);
		foreach (string level in new[] { "Easy", "Medium", "Hard", "Expert" })
			Assert.False(Sprite("mainMenu/" + level + "/Lock").enabled, level);
		Assert.Contains("flurry: logEvent Buy levels", Said());
		Tap("mainMenu/Expert", 1f);
		Assert.True(Active("gameScreen"));
		Back();

		// (a game has run first: AdController must first wake with no AdBuy, for the other tests)
		float elementary = Y("mainMenu/Elementary"), expert = Y("mainMenu/Expert"), help = Y("mainMenu/Help");
		Buy(InAppBilling.AD_KEY);
		Assert.False(Find("mainMenu/TurnOffAds").activeSelf);
		Assert.Equal(elementary - 8f, Y("mainMenu/Elementary"));
		Assert.Equal(expert - 40f, Y("mainMenu/Expert"));
		Assert.Equal(help + 15f, Y("mainMenu/Help"));
	}

	[Fact]
	public void AdsShowInAGameAfterTheTutorialAndStopOnceBought()
	{
		// A first start opens the tutorial and shows no banner.
		Start();
		Assert.DoesNotContain(Banner + "show()", Said());
		PlayerPrefs.SetInt("OverallSolved", 2);
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		Assert.Contains(Banner + "show()", Said());
		Back();
		// Leaving the game hides the banner: the last hide comes after the last show.
		Assert.True(Said().LastIndexOf(Banner + "hide()") > Said().LastIndexOf(Banner + "show()"));
		Assert.DoesNotContain("chartboost: showInterstitial", Said());
		PlayerPrefs.SetInt("OverallSolved", 3);
		// At three solved games a start shows an interstitial.
		StartPlayed();
		Assert.Contains("chartboost: showInterstitial", Said());
		Tap("mainMenu/Elementary", 1f);
		Tap("ResumePopUp/PopUp/Yes", 1f);
		// Clearing the captured output makes the next checks see only what the solving printed.
		output.GetStringBuilder().Clear();
		Solve();
		Assert.Contains(Banner + "hide()", Said());
		Assert.Contains("chartboost: showInterstitial", Said());

		Buy(InAppBilling.AD_KEY);
		// Cleared again, so any ad line found later would come from the starts after the purchase.
		output.GetStringBuilder().Clear();
		StartPlayed();
		Assert.False(Find("mainMenu/TurnOffAds").activeSelf);
		Tap("mainMenu/Elementary", 1f);
		Back();
		Assert.DoesNotContain("android:", Said());
		Assert.DoesNotContain("chartboost:", Said());
	}

	[Fact]
	public void LeaderboardButtonSignsInShowsTheBoardsAndUploadsTheScores()
	{
		PlayerPrefs.SetInt("EasyBestScore", 900);
		PlayerPrefs.SetInt("OverallTotalScore", 2500);
		StartPlayed();
		// 1.2 s lets the sign-in answer; only stored best scores are uploaded, with the total
		// score.
		Tap("mainMenu/LeaderBord", 1.2f);
		Assert.Contains("play games: authenticate", Said());
		Assert.Contains("play games: showLeaderboards", Said());
		Assert.Contains("play games: submitScore LEADERBOARD_EASY_ID 900", Said());
		Assert.Contains("play games: submitScore LEADERBOARD_TOTALSCORE_ID 2500", Said());
		Assert.DoesNotContain("LEADERBOARD_HARD_ID", Said());	// never won: no score to upload
		Assert.Contains("flurry: logEvent Leaderboard open", Said());
		Assert.False(Active("NoConnectionPopUp") || Active("BlockedTouch"));

		// Offline, the no-connection pop-up appears between 0.9 and 1.1 s after the tap; Back
		// closes it without asking to quit.
		StartPlayed(online: false);
		Tap("mainMenu/LeaderBord", 0.9f);
		Assert.False(Active("NoConnectionPopUp"));
		Engine.Run(0.2f);
		Assert.True(Active("NoConnectionPopUp"));
		Back();
		Assert.False(Active("NoConnectionPopUp") || Active("QuitPopUp"));
	}

	[Fact]
	public void FlurryLogsGameStartsHintsAndEnds()
	{
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		Tap("gameScreen/Hint", 5f);	// the number flies and may spin a line: Back waits for it
		Back();
		Tap("mainMenu/Elementary", 1f);
		Tap("ResumePopUp/PopUp/Yes", 1f);	// a resumed game logs no second start
		Solve();
		string said = Said(), start = "flurry: logEvent Start Elementary";
		// IndexOf equal to LastIndexOf proves the start was logged exactly once.
		Assert.True(said.IndexOf(start) >= 0 && said.IndexOf(start) == said.LastIndexOf(start));
		Assert.Contains("flurry: logEvent Use Hint", said);
		Assert.Contains("flurry: logEvent Finish Elementary", said);
	}
}

/*
 * Checks what is kept in PlayerPrefs across starts: a game paused and resumed, the save button,
 * the records and unlocks written on a win, and the options. The tests reach each state through
 * taps, then restart with StartPlayed, which keeps the prefs written so far, and compare labels,
 * sprites and pref values with those seen before.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : Game
{
	static readonly string[] Levels = { "Elementary", "Easy", "Medium", "Hard", "Expert" };
	/// <summary>
	/// The prefs that hold a kept game, compared as a whole by KeptGame.
	/// </summary>
	static readonly string[] Kept = { "SaveCells", "SaveSolution", "SaveNotes", "SaveHints", "SaveScore", "SaveSeconds", "SaveRate", "SaveSupScore", "SaveErrors", "HaveSave" };

	/// <summary>
	/// Each key is read both as a string and as an int, so one joined string reflects every kept
	/// value whatever its type.
	/// </summary>
	static string KeptGame() { return string.Join("|", Kept.Select(k => PlayerPrefs.GetString(k) + PlayerPrefs.GetInt(k))); }

	/// <summary>A wrong digit for the cell whose button still shows, entered: one error.</summary>
	static void EnterWrong(int x, int y)
	{
		// Wrong picks a digit whose button is still active, so the tap has a button to hit and
		// costs exactly one error.
		Enter(x, y, Wrong(x, y));
	}

	[Fact]
	public void AKeptGameResumesIdenticallyAfterARestart()
	{
		// Easy is unlocked so that tapping it reaches the resume pop-up rather than the unlock
		// pop-up.
		PlayerPrefs.SetInt("EasyLock", 0);
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		// One right number, one hint, one error and one note give each part of the kept game a
		// value to restore.
		int[] c = Empty();
		Enter(c[0], c[1], Solution()[c[0]][c[1]]);
		Tap("gameScreen/Hint", 3f);
		EnterWrong(Empty()[0], Empty()[1]);
		int last = Enumerable.Range(0, 81).Last(k => Board()[k / 9][k % 9] == -1);
		int note = Enumerable.Range(1, 9).First(d => Active(Button(d)));
		Tap("gameScreen/Notes");
		Enter(last / 9, last % 9, note);
		Tap("gameScreen/Notes");
		string board = Scene.Board(), hints = Label("gameScreen/Hint/HintsLabel"), score = Label("gameScreen/Score"), clock = Label("gameScreen/Watch/Clock/Label");
		// The pause message stores the game without leaving the game screen.
		Engine.Broadcast("OnApplicationPause", true);
		string kept = KeptGame();
		Assert.Equal(1, PlayerPrefs.GetInt("HaveSave"));

		StartPlayed();
		// Only Elementary, the level played, shows a bookmark.
		for (int i = 0; i < 5; i++)
			Assert.Equal(i == 0, Sprite("mainMenu/" + Levels[i] + "/Bookmark").enabled);
		// Tapping another level still offers the kept game, and Yes resumes it as Elementary.
		Tap("mainMenu/Easy");
		Assert.True(Active("ResumePopUp"));
		Tap("ResumePopUp/PopUp/Yes", 1f);
		Assert.Equal("Elementary(GameMode)", Sprite("gameScreen/Difficult").spriteName);
		Assert.Equal(board, Scene.Board());
		Assert.True(Sprite(Cell(last / 9, last % 9) + "/Pencil/" + note).enabled);
		Assert.Equal("4", hints);
		Assert.Equal(hints, Label("gameScreen/Hint/HintsLabel"));
		Assert.Equal(score, Label("gameScreen/Score"));
		Assert.Equal(clock, Label("gameScreen/Watch/Clock/Label"));
		Back();
		// Leaving the resumed game stores exactly the same values again.
		Assert.Equal(kept, KeptGame());
		Assert.True(Active("mainMenu"));
	}

	[Fact]
	public void TheSaveButtonKeepsTheGameAndNoStartsANewOne()
	{
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		Tap("gameScreen/Hint", 3f);
		// Save stores the game with four hints left and returns to the main menu; No then deals a
		// different board with five hints.
		Tap("gameScreen/Save", 1f);
		Assert.True(Active("mainMenu"));
		Assert.True(Sprite("mainMenu/Elementary/Bookmark").enabled);
		Assert.Equal(4, PlayerPrefs.GetInt("SaveHints"));
		string kept = PlayerPrefs.GetString("SaveCells");
		Tap("mainMenu/Elementary");
		Tap("ResumePopUp/PopUp/No", 1f);
		Assert.True(Active("gameScreen"));
		Assert.NotEqual(kept, string.Concat(Board().SelectMany(r => r).Select(d => d == -1 ? "." : d.ToString())));
		Assert.Equal("5", Label("gameScreen/Hint/HintsLabel"));
	}

	[Fact]
	public void AWinKeepsTheRecordsOpensTheNextLevelAndUnlocksTheAchievement()
	{
		StartPlayed();
		// Signing in first makes the achievement unlock print on the win.
		Tap("mainMenu/LeaderBord", 1.5f);
		Tap("mainMenu/Elementary", 1f);
		// The top score is 170 per empty cell: 25 empty cells give 4250.
		int supScore = Board().Sum(r => r.Count(d => d == -1)) * 170;
		Solve();
		int score = Root<ScoreCount>().getScore(), seconds = PlayerPrefs.GetInt("ElementaryBestTime");
		string time = Root<time>().intToString(seconds);
		Assert.True(Active("WinMenu"));
		Assert.Equal("Time: " + time, Label("WinMenu/PopUp/Labels/Time"));
		Assert.Equal("Best Time: " + time, Label("WinMenu/PopUp/Labels/BestTime"));
		Assert.Equal("Level Score: " + score, Label("WinMenu/PopUp/Labels/LevelScore"));
		Assert.Equal("Best Score: " + score, Label("WinMenu/PopUp/Labels/BestScore"));
		Assert.Equal("Unlocked: Easy", Label("WinMenu/PopUp/Labels/Message"));
		// Integer division picks the rating: a score of 2000 out of 4250 gives 4 × 2000 / 4250 =
		// 1, so Rating2.
		Assert.Equal("Rating" + (1 + Math.Min(4, 4 * score / supScore)), Sprite("WinMenu/PopUp/Labels/ScaleRating/Rating").spriteName);
		Assert.Equal(score, PlayerPrefs.GetInt("ElementaryBestScore"));
		Assert.Equal(score, PlayerPrefs.GetInt("OverallTotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("OverallSolved"));
		// The win opens Easy; the higher levels keep their lock values.
		Assert.Equal(new[] { 0, 0, 1, 2, 2 }, Levels.Select(l => PlayerPrefs.GetInt(l + "Lock")));
		Assert.False(Sprite("mainMenu/Easy/Lock").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("HaveSave"));
		Assert.Contains("play games: unlockAchievement ACHIEVEMENT_ELEMENTARY_ID", Said());
		// This sprite shows when the win unlocked a level; PlayAgain then starts that next level.
		Assert.Equal("TryIt(Win)", Sprite("WinMenu/PopUp/PlayAgain").spriteName);
		Tap("WinMenu/PopUp/PlayAgain", 1f);
		Assert.Equal("Easy(GameMode)", Sprite("gameScreen/Difficult").spriteName);
		Assert.False(Active("WinMenu"));
	}

	[Fact]
	public void AnExpertWinWithAnErrorKeepsBetterRecordsAndOffersToPlayAgain()
	{
		// All levels unlocked and records set out of reach, so the win keeps the stored best time
		// and score and only adds to the total.
		foreach (string level in Levels)
			PlayerPrefs.SetInt(level + "Lock", 0);
		PlayerPrefs.SetInt("ExpertBestTime", 1);
		PlayerPrefs.SetInt("ExpertBestScore", 99999);
		PlayerPrefs.SetInt("OverallTotalScore", 100);
		StartPlayed();
		Tap("mainMenu/Expert", 1f);
		int supScore = Board().Sum(r => r.Count(d => d == -1)) * 170;
		EnterWrong(Empty()[0], Empty()[1]);
		Solve();
		int score = Root<ScoreCount>().getScore();
		Assert.Equal("Best Time: 00:01", Label("WinMenu/PopUp/Labels/BestTime"));
		Assert.Equal("Best Score: 99999", Label("WinMenu/PopUp/Labels/BestScore"));
		// Nothing is left to unlock, so the message is empty.
		Assert.Equal("", Label("WinMenu/PopUp/Labels/Message"));
		Assert.Equal("Rating" + Math.Max(1, Math.Min(4, 4 * score / supScore)), Sprite("WinMenu/PopUp/Labels/ScaleRating/Rating").spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("ExpertBestTime"));
		Assert.Equal(99999, PlayerPrefs.GetInt("ExpertBestScore"));
		Assert.Equal(100 + score, PlayerPrefs.GetInt("OverallTotalScore"));
		Assert.Equal("PlayAgain(Win)", Sprite("WinMenu/PopUp/PlayAgain").spriteName);
		Tap("WinMenu/PopUp/PlayAgain", 1f);
		Assert.Equal("Expert(GameMode)", Sprite("gameScreen/Difficult").spriteName);
	}

	[Fact]
	public void OptionsAreKeptBetweenStartsAndApplied()
	{
		// Each switch is tapped once; after the restart only ShowTimer is on, so it starts off and
		// the other three start on.
		string[] switches = { "ARNotes", "HNotes", "ShowTimer", "UASelect" };
		StartPlayed();
		Tap("mainMenu/Settings", 1f);
		foreach (string s in switches)
			Tap("OptionMenu/Game/" + s + "/Slider_" + s);
		// Slider values set directly are stored on Back and applied to the audio volumes at the
		// next start.
		Find("OptionMenu/Sounds/Melody/Slider_Melody").GetComponent<UISlider>().sliderValue = 0.3f;
		Find("OptionMenu/Sounds/Effect/Slider_Effects").GetComponent<UISlider>().sliderValue = 0.6f;
		Back();

		StartPlayed();
		Assert.Equal(0.3f, Root<optionVar>().audioMusic.volume);
		Assert.Equal(0.6f, Root<optionVar>().audioEffect.volume);
		foreach (string s in switches)
			Assert.Equal(s == "ShowTimer" ? "SliderOn(Option)" : "SliderOff(Option)", Sprite("OptionMenu/Game/" + s + "/Slider_" + s).spriteName);
		Tap("mainMenu/Elementary", 1f);
		Assert.True(Find("gameScreen/Watch/Clock/Label").GetComponent<UILabel>().enabled);
	}
}

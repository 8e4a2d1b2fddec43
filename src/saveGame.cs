using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the game in progress, the records and the opened levels in PlayerPrefs.
/// </summary>
public class saveGame : MonoBehaviour {
	private string[] arrayDifficult = { "Elementary", "Easy", "Medium", "Hard", "Expert" };
	private List<string> opened = new List<string>();	// Levels that the last win opened

	void Start() {
		showBookmark();									// A kept game keeps its bookmark between starts
	}

	/// <summary>Keeps the game; HaveSave gets the difficulty's number, 1 to 5</summary>
	public void save(int[][] current, int[][] solution, List<int>[][] notes, string difficulty, int hints, int score, int seconds, int rate, int supScore, int errors) {
		string cells = string.Empty, answer = string.Empty, pencil = string.Empty;
		for(int k = 0; k < 81; k++) {
			cells += current[k / 9][k % 9] == -1 ? "." : current[k / 9][k % 9].ToString();
			answer += solution[k / 9][k % 9].ToString();
			foreach(int n in notes[k / 9][k % 9]) {
				pencil += n.ToString();
			}
			pencil += ".";								// Each cell's notes end with a dot, as writesNotes reads them
		}
		PlayerPrefs.SetString("SaveCells", cells);
		PlayerPrefs.SetString("SaveSolution", answer);
		PlayerPrefs.SetString("SaveNotes", pencil);
		PlayerPrefs.SetInt("SaveHints", hints);
		PlayerPrefs.SetInt("SaveScore", score);
		PlayerPrefs.SetInt("SaveSeconds", seconds);
		PlayerPrefs.SetInt("SaveRate", rate);
		PlayerPrefs.SetInt("SaveSupScore", supScore);
		PlayerPrefs.SetInt("SaveErrors", errors);
		PlayerPrefs.SetInt("HaveSave", System.Array.IndexOf(arrayDifficult, difficulty) + 1);
		PlayerPrefs.Save();
	}

	/// <summary>Puts the kept game back; sudoku.runGame then shows its cells</summary>
	public void load(DifficultTypes difficulty, string name) {
		FieldSudoku field = GetComponent<FieldSudoku>();
		field.currentCells = readCells(PlayerPrefs.GetString("SaveCells"));
		field.solutionCells = readCells(PlayerPrefs.GetString("SaveSolution"));
		sudoku game = GetComponent<sudoku>();
		game.writesNotes(PlayerPrefs.GetString("SaveNotes"));
		game.setCountHints(PlayerPrefs.GetInt("SaveHints"));
		game.setCountError(PlayerPrefs.GetInt("SaveErrors"));
		game.setSupScore(PlayerPrefs.GetInt("SaveSupScore"));
		int seconds = PlayerPrefs.GetInt("SaveSeconds");
		ScoreCount scoring = GetComponent<ScoreCount>();
		scoring.Initialization(difficulty);				// Counts the digits of the kept board, which is in place now
		scoring.setScore(PlayerPrefs.GetInt("SaveScore"), PlayerPrefs.GetInt("SaveRate"), seconds);
		GetComponent<time>().init(seconds);
	}

	/// <summary>81 characters, a digit or '.' for an empty cell</summary>
	private int[][] readCells(string str) {
		int[][] cells = new int[9][];
		for(int k = 0; k < 81; k++) {
			if(k % 9 == 0) cells[k / 9] = new int[9];
			cells[k / 9][k % 9] = str[k] == '.' ? -1 : str[k] - '0';
		}
		return cells;
	}

	/// <summary>Counts the games started at this difficulty</summary>
	public void gameStarted(string name) {
		PlayerPrefs.SetInt(name + "Started", PlayerPrefs.GetInt(name + "Started") + 1);
	}

	public void showBookmark() {
		setBookmark(PlayerPrefs.GetInt("HaveSave"));
	}

	public void clearBookmark() {
		setBookmark(0);
	}

	/// <summary>Shows the Bookmark of the button number save (1 to 5) and hides the others</summary>
	private void setBookmark(int save) {
		for(int i = 0; i < 5; i++) {
			menuButton(i).FindChild("Bookmark").GetComponent<UISprite>().enabled = i + 1 == save;
		}
	}

	private Transform menuButton(int i) {
		return GetComponent<sudoku>().mainMenu.transform.FindChild(arrayDifficult[i]);
	}

	/// <summary>-1 where there is no record</summary>
	public int getBestTime(string name) {
		return getRecord(name + "BestTime");
	}

	public int getBestScore(string name) {
		return getRecord(name + "BestScore");
	}

	private int getRecord(string key) {
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : -1;
	}

	/// <summary>Keeps the records, opens levels and ends the tutorial</summary>
	public void gameIsWin(string name, int score, int seconds) {
		int bestTime = getBestTime(name);
		if(bestTime == -1 || seconds < bestTime) PlayerPrefs.SetInt(name + "BestTime", seconds);
		if(score > getBestScore(name)) PlayerPrefs.SetInt(name + "BestScore", score);
		PlayerPrefs.SetInt("OverallTotalScore", PlayerPrefs.GetInt("OverallTotalScore") + score);
		PlayerPrefs.SetInt("OverallSolved", PlayerPrefs.GetInt("OverallSolved") + 1);
		PlayerPrefs.SetInt("Unlock" + name, 1);
		Achievement.UnlockAchievement(name);
		// Each win brings every locked level one step nearer to 0, which opens it.
		opened.Clear();
		foreach(string level in arrayDifficult) {
			int lockLevel = PlayerPrefs.GetInt(level + "Lock");
			if(lockLevel > 0) {
				PlayerPrefs.SetInt(level + "Lock", lockLevel - 1);
				if(lockLevel == 1) opened.Add(level);
			}
		}
		updateUnlockLevel();
		if(!PlayerPrefs.HasKey("TutorialLevel") || PlayerPrefs.GetInt("TutorialLevel") != 0) {
			PlayerPrefs.SetInt("TutorialLevel", 0);
			Flurry.EventEndTutorial();
			NGUITools.SetActive(GetComponent<FieldSudoku>().TutorialPanel, false);
		}
		PlayerPrefs.Save();
	}

	/// <summary>Names the levels that the last win opened; offers the next level where it is open</summary>
	public void updateMessage(UILabel message, UISprite playAgain, string name) {
		message.text = opened.Count == 0 ? string.Empty : "Unlocked: " + string.Join(", ", opened.ToArray());
		int i = System.Array.IndexOf(arrayDifficult, name);
		// A lock not kept yet is seeded locked by runButtonControl.Awake (the menu sleeps during the tutorial).
		bool nextOpen = i < 4 && PlayerPrefs.HasKey(arrayDifficult[i + 1] + "Lock") && PlayerPrefs.GetInt(arrayDifficult[i + 1] + "Lock") == 0;
		playAgain.spriteName = nextOpen ? "TryIt(Win)" : "PlayAgain(Win)";
	}

	/// <summary>Rating1 to Rating5: 1 + 4 * score / supScore (at most 5), one less with any error</summary>
	public void updateRating(UISprite rating, int score, int supScore, int errors) {
		int stars = 1 + Mathf.Min(4, 4 * score / supScore) - (errors > 0 ? 1 : 0);
		rating.spriteName = "Rating" + Mathf.Max(1, stars).ToString();
	}

	/// <summary>Shows each difficulty button's Lock from its kept lock, as runButtonControl.Awake does</summary>
	public void updateUnlockLevel() {
		for(int i = 0; i < 5; i++) {
			menuButton(i).FindChild("Lock").GetComponent<UISprite>().enabled = PlayerPrefs.GetInt(arrayDifficult[i] + "Lock") != 0;
		}
	}
}

using UnityEngine;

/// <summary>
/// Counts the score. A filled cell brings the current rate, and each row, column and square that it
/// completes brings the rate once more; an error takes the rate off; the rate drops with time.
/// </summary>
public class ScoreCount : MonoBehaviour {
	public UILabel scoreLabel;				// Score label of the game screen, set in the scene
	private int score;
	private int rate;						// Points for one filled cell
	private int decreaseTime;				// Seconds after which the rate drops by one
	private int ticks;						// Seconds since the last drop
	private int[] symbolCount = new int[9];	// How many of each digit stand on the board, digit d at [d - 1]

	/// <summary>Starts at 0 with the difficulty's rate and counts the digits on the board</summary>
	public void Initialization(DifficultTypes difficulty) {
		score = 0;
		ticks = 0;
		rate = difficulty.GetScoreRate();
		decreaseTime = difficulty.GetDecreaseScoreRateTime();
		symbolCount = new int[9];
		int[][] cells = GetComponent<FieldSudoku>().currentCells;
		for(int k = 0; k < 81; k++) {
			if(cells[k / 9][k % 9] > 0) symbolCount[cells[k / 9][k % 9] - 1]++;
		}
	}

	/// <summary>Restores a kept score and rate; the seconds played keep the time to the next drop</summary>
	public void setScore(int savedScore, int savedRate, int seconds) {
		score = savedScore;
		rate = savedRate;
		ticks = seconds % decreaseTime;
	}

	/// <summary>A digit was put into the cell [x][y]</summary>
	public void numberInputEvent(int x, int y) {
		symbolCount[GetComponent<FieldSudoku>().currentCells[x][y] - 1]++;
	}

	/// <summary>The rate for the filled cell, and once more for each row, column and square it completed</summary>
	public void CheckField(int x, int y) {
		CheckFilled check = GetComponent<CheckFilled>();
		score += rate;
		if(check.rowIsFilled(x, y)) score += rate;
		if(check.columnIsFilled(x, y)) score += rate;
		if(check.squareIsFilled(x, y)) score += rate;
		UpdateLable();
	}

	/// <summary>An error takes the rate off the score, not below 0</summary>
	public void UpdateFromField(string type) {
		if(type == "Error") score = Mathf.Max(0, score - rate);
		UpdateLable();
	}

	/// <summary>Called each second by time: the rate drops by 1 every decreaseTime seconds, not below 1</summary>
	public void UpdateFromTime() {
		if(++ticks < decreaseTime) return;
		ticks = 0;
		rate = Mathf.Max(1, rate - 1);
	}

	/// <summary>Each hint left brings the rate</summary>
	public void UpdateFromEndGame(int hints) {
		score += rate * hints;
		UpdateLable();
	}

	public int getScore() { return score; }
	public int getRate() { return rate; }
	public int[] getSymbolCount() { return symbolCount; }

	public void UpdateLable() {
		scoreLabel.text = score.ToString();
	}
}

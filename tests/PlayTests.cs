using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Playing a board: selection, numbers, notes, hints, the timer and the score rules. Cells are counted 0 … 80, row by row.</summary>
public class PlayTests : Game
{
	static int At(int k) { return Board()[k / 9][k % 9]; }
	static int Right(int k) { return Solution()[k / 9][k % 9]; }
	static string Place(int k) { return Cell(k / 9, k % 9); }
	static string Score() { return Label("gameScreen/Score"); }
	static int[] Cells(Func<int, bool> match) { return Enumerable.Range(0, 81).Where(match).ToArray(); }
	static int First(Func<int, bool> match) { return Cells(match).First(); }
	static int[] Framed() { return Cells(k => Sprite(Place(k) + "/Emphasis").enabled); }
	static int[] Crossed() { return Cells(k => Sprite(Place(k) + "/Background").spriteName.StartsWith("Red")); }
	static bool Row(int a, int b) { return a / 9 == b / 9; }
	static bool Column(int a, int b) { return a % 9 == b % 9; }
	static bool Square(int a, int b) { return a / 27 == b / 27 && a % 9 / 3 == b % 9 / 3; }
	/// <summary>An empty cell whose row, column and square hold other empty cells: filling it completes nothing.</summary>
	static int Plain()
	{
		return First(k => At(k) == -1 && new Func<int, int, bool>[] { Row, Column, Square }.All(unit => Cells(j => j != k && At(j) == -1 && unit(j, k)).Any()));
	}
	static void Enter(int k, int digit) { Enter(k / 9, k % 9, digit); }
	/// <summary>Notes a digit in an empty cell, fills that digit in the same row and tells whether the note stayed
	/// (not the ninth of its digit, whose notes all go).</summary>
	static bool NoteKept()
	{
		int c = First(k => At(k) == -1 && Cells(j => At(j) == Right(k)).Count() < 8 && Cells(j => j != k && At(j) == -1 && Row(j, k)).Any()), r = First(j => j != c && At(j) == -1 && Row(j, c));
		Tap("gameScreen/Notes", 0.5f);
		Tap(Place(r));
		Tap(Button(Right(c)));
		Tap("gameScreen/Notes", 0.5f);
		Enter(c, Right(c));
		return Sprite(Place(r) + "/Pencil/" + Right(c)).enabled;
	}

	[Fact]
	public void DifficultyButtonStartsABoardOfItsDifficulty()
	{
		PlayerPrefs.SetInt("ExpertLock", 0);
		StartPlayed();
		// the locked ones show their lock (MenuTests opens the unlock pop-up)
		Assert.Equal(new[] { false, true, true, true, false }, new[] { "Elementary", "Easy", "Medium", "Hard", "Expert" }.Select(level => Sprite("mainMenu/" + level + "/Lock").enabled));
		Tap("mainMenu/Expert", 1f);
		Assert.True(Active("gameScreen"));
		Assert.Equal("Expert(GameMode)", Sprite("gameScreen/Difficult").spriteName);
		Assert.InRange(Cells(k => At(k) == -1).Count(), 51, 54);
		Assert.Equal(string.Concat(Cells(k => true).Select(k => At(k) == -1 ? '.' : (char)('0' + Right(k)))), Scene.Board().Replace("\n", ""));
	}

	[Fact]
	public void SelectedCellIsFramedWithItsNumberAndCrossingLines()
	{
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		int f = First(k => At(k) != -1 && Cells(j => At(j) == At(k)).Count() > 1), e = First(k => At(k) == -1 && !Row(k, f) && !Column(k, f));
		Tap(Place(f));
		Assert.Equal("GreenEmphasis(GameMode)", Sprite(Place(f) + "/Emphasis").spriteName);
		Assert.Equal(Cells(k => At(k) == At(f)), Framed());
		Assert.Equal(Cells(k => Row(k, f) || Column(k, f)), Crossed());
		Assert.Equal("RedNumberButtom(GameMode)", Sprite(Place(f) + "/Background").spriteName);
		// another cell of the same number keeps the highlight and takes the lines
		f = First(k => k != f && At(k) == At(f));
		Tap(Place(f));
		Assert.Equal(Cells(k => At(k) == At(f)), Framed());
		Assert.Equal(Cells(k => Row(k, f) || Column(k, f)), Crossed());
		Tap(Place(e));
		Assert.Equal("RedEmphasis(GameMode)", Sprite(Place(e) + "/Emphasis").spriteName);
		Assert.Equal(new[] { e }, Framed());
		Assert.Equal(Cells(k => Row(k, e) || Column(k, e)), Crossed());
		Assert.Equal("RedCell(GameMode)", Sprite(Place(e) + "/Background").spriteName);
		Tap(Place(e));
		Assert.Empty(Framed());
		Assert.Empty(Crossed());
	}

	[Fact]
	public void OptionsOffLeaveOutTheLinesTheSameNumbersAndTheNoteRemoval()
	{
		PlayerPrefs.SetInt("HighlightLines", 0);
		PlayerPrefs.SetInt("AutoRemoveNotes", 0);
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		int f = First(k => At(k) != -1);
		Tap(Place(f));
		Assert.Equal(Cells(k => At(k) == At(f)), Framed());
		Assert.Empty(Crossed());
		Assert.True(NoteKept());
		PlayerPrefs.SetInt("HighlightLines", 1);
		PlayerPrefs.SetInt("AutoSelect", 0);
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		f = First(k => At(k) != -1 && Active(Button(At(k))));
		Tap(Place(f));
		Tap(Button(At(f)));
		Assert.Equal(new[] { f }, Framed());
		Assert.Equal(Cells(k => Row(k, f) || Column(k, f)), Crossed());
		Assert.True(NoteKept());
	}

	[Fact]
	public void RightNumberFillsAndScoresWrongOneShakesBackAndCosts()
	{
		// on a 3:2 screen the layout keeps about its scale, and the flight's end, set in the parent's space, is the cell's place
		PlayerPrefs.SetInt("TutorialLevel", 0);
		Start(640, 960);
		Tap("mainMenu/Elementary", 1f);
		int c = Plain(), d = Right(c);
		Transform button = Find(Button(d)).transform;
		Vector3 home = button.localPosition;
		Tap(Place(c));
		Tap(Button(d));
		Vector3 end = button.parent.position + button.GetComponent<TweenPosition>().to - Find(Place(c)).transform.position;
		Assert.True(Math.Abs(end.x) + Math.Abs(end.y) < 5f, "the flight ends on the cell");
		while (At(c) == -1)
			Engine.Frame();
		Assert.Equal(d, At(c));
		Assert.Equal(d + "Pen(GameMode)", Sprite(Place(c) + "/Pen").spriteName);
		Assert.True(Sprite(Place(c) + "/Pen").enabled);
		Assert.Equal("25", Score());
		Assert.Equal(home.ToString(), button.localPosition.ToString());
		Engine.Run(1.5f);	// the ninth of a digit spins its cells for a second
		c = Plain();
		int wrong = Wrong(c / 9, c % 9);
		button = Find(Button(wrong)).transform;
		home = button.localPosition;
		Tap(Place(c));
		Tap(Button(wrong));
		float tilt = 0f;
		for (int i = 0; i < 30; i++, Engine.Frame())
			tilt = Math.Max(tilt, Math.Abs(button.localRotation.z));
		Assert.True(tilt > 0.05f, "it shakes");
		Engine.Run(2f);
		Assert.Equal(-1, At(c));
		Assert.False(Sprite(Place(c) + "/Pen").enabled);
		Assert.Equal("0", Score());
		Assert.True(Math.Abs(button.localRotation.z) < 0.01f);
		Assert.Equal(home.ToString(), button.localPosition.ToString());
		Back();
		Assert.Equal(1, PlayerPrefs.GetInt("SaveErrors"));
	}

	[Fact]
	public void NotesToggleAndAFilledCellRemovesItsDigitFromItsRowColumnAndSquare()
	{
		PlayerPrefs.SetInt("ExpertLock", 0);
		StartPlayed();
		Tap("mainMenu/Expert", 1f);
		// elsewhere, the row only, the column only, the square only
		Func<int, int, bool>[] kinds = { (a, b) => !Row(a, b) && !Column(a, b) && !Square(a, b), (a, b) => Row(a, b) && !Square(a, b),
			(a, b) => Column(a, b) && !Square(a, b), (a, b) => Square(a, b) && !Row(a, b) && !Column(a, b) };
		int c = First(k => At(k) == -1 && kinds.All(kind => Cells(j => At(j) == -1 && kind(k, j)).Any()));
		int[] others = kinds.Select(kind => First(j => At(j) == -1 && kind(c, j))).ToArray();
		int d = Right(c);
		Tap("gameScreen/Notes", 0.5f);
		Assert.Equal("Pencil(GameMode)", Sprite("gameScreen/Notes").spriteName);
		Tap(Place(c));
		Tap(Button(d));
		Assert.True(Sprite(Place(c) + "/Pencil/" + d).enabled);
		Tap(Button(d));
		Assert.False(Sprite(Place(c) + "/Pencil/" + d).enabled);
		Assert.Equal(-1, At(c));
		foreach (int k in others)
		{
			Tap(Place(k));
			Tap(Button(d));
		}
		Assert.All(others, k => Assert.True(Sprite(Place(k) + "/Pencil/" + d).enabled));
		Tap("gameScreen/Notes", 0.5f);
		Assert.Equal("Pen(GameMode)", Sprite("gameScreen/Notes").spriteName);
		Enter(c, d);
		Assert.Equal(d, At(c));
		Assert.Equal(new[] { true, false, false, false }, others.Select(k => Sprite(Place(k) + "/Pencil/" + d).enabled));
		// the note left holds the selected cell's number: it is framed
		Assert.True(Sprite(Place(others[0]) + "/Emphasis").enabled);
		Assert.Equal("RedEmphasis(GameMode)", Sprite(Place(others[0]) + "/Emphasis").spriteName);
	}

	[Fact]
	public void NumberButtonWithNoEmptyCellSelectedHighlightsItsDigit()
	{
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		int d = At(First(k => At(k) != -1 && Active(Button(At(k))))), e = At(First(k => At(k) != -1 && At(k) != d && Active(Button(At(k)))));
		Tap(Button(d));
		Assert.Equal(Cells(k => At(k) == d), Framed());
		Assert.Empty(Crossed());
		Tap(Button(e));
		Assert.Equal(Cells(k => At(k) == e), Framed());
	}

	[Fact]
	public void HintsFillFiveCellsCountDownAndFlashAfterAWhile()
	{
		StartPlayed();
		Tap("mainMenu/Elementary");
		UILabel label = Find("gameScreen/Hint/HintsLabel").GetComponent<UILabel>();
		Assert.Equal("5", label.text);
		// still for 20 s without input, then it flashes
		for (int i = 0; i < 596; i++)
		{
			Engine.Frame();
			Assert.Equal(1f, label.alpha);
		}
		Engine.Run(0.3f);
		Assert.Equal(0f, label.alpha);
		// the first one from pencil mode, which goes back to the pen
		Tap("gameScreen/Notes", 0.5f);
		for (int used = 1; used <= 5; used++)
		{
			string before = Scene.Board();
			Tap("gameScreen/Hint", 3f);
			int k = First(j => Scene.Board().Replace("\n", "")[j] != before.Replace("\n", "")[j]);
			Assert.Equal(Right(k), At(k));
			Assert.Equal(Right(k) + "Pen(GameMode)", Sprite(Place(k) + "/Pen").spriteName);
			Assert.Equal(25 - used, Cells(j => At(j) == -1).Count());
			Assert.Equal(used == 5 ? "" : (5 - used).ToString(), label.text);
			Assert.Equal(1f, label.alpha);
		}
		Assert.Equal("Pen(GameMode)", Sprite("gameScreen/Notes").spriteName);
		Tap("gameScreen/Hint", 3f);
		Assert.Equal(20, Cells(j => At(j) == -1).Count());
		// with none left it does not flash
		Engine.Run(20.2f);
		Assert.Equal(1f, label.alpha);
	}

	[Fact]
	public void TimerTicksWhereTheOptionShowsItAndTheRateDrops()
	{
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		Assert.False(Find("gameScreen/Watch/Clock/Label").GetComponent<UILabel>().enabled);
		PlayerPrefs.SetInt("ShowTimer", 1);
		StartPlayed();
		Tap("mainMenu/Elementary");
		UILabel watch = Find("gameScreen/Watch/Clock/Label").GetComponent<UILabel>();
		Assert.True(watch.enabled);
		Assert.Equal("00:00", watch.text);
		// the first tick after 2 s, then one a second; the rate (25 at 25 empty cells) loses 1 each 10 ticks
		Engine.Run(12.5f);
		Assert.Equal("00:11", watch.text);
		Enter(Plain(), Right(Plain()));
		Assert.Equal("24", Score());
	}

	[Fact]
	public void LastCellSpinsItsUnitsTakesItsDigitsButtonAndScoresThemWithTheHintsLeft()
	{
		StartPlayed();
		Tap("mainMenu/Elementary", 1f);
		Assert.Equal(Enumerable.Range(1, 9).Select(n => Cells(k => At(k) == n).Count() < 9), Enumerable.Range(1, 9).Select(n => Active(Button(n))));
		int c = Plain();
		// an error at 0 leaves 0; a hint brings nothing
		Enter(c, Wrong(c / 9, c % 9));
		Tap(Place(c));
		Assert.Equal("0", Score());
		Tap("gameScreen/Hint", 3f);
		Assert.Equal("0", Score());
		// the rate drops once every 10 s on Elementary, not below 1
		for (int i = 0; i < 300; i++)
			Root<ScoreCount>().UpdateFromTime();
		Assert.Equal(1, Root<ScoreCount>().getRate());
		while (Cells(k => At(k) == -1).Count() > 1)
			Enter(First(k => At(k) == -1), Right(First(k => At(k) == -1)));
		int score = int.Parse(Score()), last = First(k => At(k) == -1);
		Assert.Equal(Enumerable.Range(1, 9).Select(n => n == Right(last)), Enumerable.Range(1, 9).Select(n => Active(Button(n))));
		Tap(Place(last));
		Tap(Button(Right(last)));
		while (At(last) == -1)
			Engine.Frame();
		Engine.Run(0.2f);
		// with the other cells of its digit
		Assert.All(Cells(k => Row(k, last) || Column(k, last) || Square(k, last) || Right(k) == Right(last)), k => Assert.True(Find(Place(k)).transform.localRotation.z > 0.1f));
		Assert.False(Active(Button(Right(last))));
		// the cell, its row, column and square, and four hints left, each at the rate of 1
		Assert.Equal((score + 4 + 4).ToString(), Score());
		Engine.Run(1f);
		Assert.All(Cells(k => true), k => Assert.Equal(Quaternion.identity, Find(Place(k)).transform.localRotation));
	}
}

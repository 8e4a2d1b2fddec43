using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One engine a process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew through the example's scene, with no PlayerPrefs (a new install) unless it sets
/// some first, and reads what the stand-ins print.
/// </summary>
public abstract class Game : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected Game()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>Starts the program and lets the first second run (the tutorial opens on a first start).</summary>
	protected void Start(int width = 720, int height = 1280, bool online = true)
	{
		Scene.Start(width, height, online);
		Engine.Run(1f);
	}

	/// <summary>A start after the tutorial was played: the main menu shows.</summary>
	protected void StartPlayed(bool online = true)
	{
		PlayerPrefs.SetInt("TutorialLevel", 0);
		Start(online: online);
	}

	protected static T Root<T>() where T : Component { return globalVar.mySudoku.GetComponent<T>(); }
	protected static GameObject Find(string path) { return Scene.Find(path); }
	protected static bool Active(string path) { return Scene.Find(path).activeInHierarchy; }
	protected static UISprite Sprite(string path) { return Scene.Find(path).GetComponent<UISprite>(); }
	protected static int[][] Board() { return Root<FieldSudoku>().currentCells; }
	protected static int[][] Solution() { return Root<FieldSudoku>().solutionCells; }
	protected static string Cell(int x, int y) { return "gameScreen/field/" + (x / 3 * 3 + y / 3) + "/" + (x % 3 * 3 + y % 3); }
	protected static string Button(int digit) { return "gameScreen/numButtons/numButton" + digit; }
	protected static string Label(string path) { return Find(path).GetComponent<UILabel>().text; }
	/// <summary>A wrong digit for the cell whose button still shows.</summary>
	protected static int Wrong(int x, int y) { return Enumerable.Range(1, 9).First(d => d != Solution()[x][y] && Active(Button(d))); }

	protected static void Tap(string path, float wait = 0f)
	{
		Assert.True(Scene.Tap(path), "tap " + path);
		Engine.Run(wait);
	}

	protected static void Back(float wait = 1f)
	{
		Input.Press(KeyCode.Escape);
		Engine.Frame();
		Engine.Run(wait);
	}

	/// <summary>Selects the cell and taps the number, then waits out the flight and any spins.</summary>
	protected static void Enter(int x, int y, int digit)
	{
		Tap(Cell(x, y));
		Tap(Button(digit));
		for (int i = 0; i < 150 && Root<sudoku>().getStatusAnimation(); i++)
			Engine.Frame();
	}

	/// <summary>The first empty cell, row by row.</summary>
	protected static int[] Empty()
	{
		for (int k = 0; k < 81; k++)
			if (Board()[k / 9][k % 9] == -1)
				return new[] { k / 9, k % 9 };
		return null;
	}

	/// <summary>Fills every empty cell with its right number, through taps, until the win panel has shown.</summary>
	protected static void Solve()
	{
		for (int[] c = Empty(); c != null; c = Empty())
			Enter(c[0], c[1], Solution()[c[0]][c[1]]);
		Engine.Run(2f);
	}

	protected string Said() { return output.ToString(); }
}

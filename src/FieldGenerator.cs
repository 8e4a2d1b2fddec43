/*
 * Builds a 9x9 sudoku board from a gzipped puzzle resource. The static puzzle and solution tables
 * load on first construction, then the constructor picks a line by difficulty and parses the board
 * (-1 for empty) and its solution. For Elementary it also reveals extra solution digits one at a
 * time, skipping cells that cellNotFit rejects. Callers read both grids through the getters.
 */
using System;
using UnityEngine;
public class FieldGenerator
{
    private const int three = 3;
    /// <summary>
    /// solution digits 1..9 for every cell, parsed from the answer part of the chosen line
    /// </summary>
    private int[][] GameFieldWithKeys;
    private int[][] GameField;
    private static System.Collections.Generic.Dictionary<string, int> ak;
	private static string[] Database;
	private static string[] Answer;
	/// <summary>
	/// count of each digit on the board at index digit-1, filled only for Elementary
	/// </summary>
	private int[] counterNumbers;

	
	public  FieldGenerator(string Diff)
	{
		// the tables are static, so only the first instance reads the resource
		if (Database == null)
			loadPuzzles();
		int countFilesForDifficult = 0;
		switch(Diff)
		{
		case "Elementary":
			break;
		case "Easy":
			break;
		case "Medium":
			countFilesForDifficult+=500;
			break;
		case "Hard":
			countFilesForDifficult+=1000;
			break;
		case "Expert":
			countFilesForDifficult+=1500;
			break;
		}
		GameField = new int[9][];
		for (int i = 0; i < 9; i++) {
			GameField[i] = new int[9];
		}
		GameFieldWithKeys = new int[9][];
		for (int i = 0; i < 9; i++) {
			GameFieldWithKeys[i] = new int[9];
		}
		// Range's upper bound is exclusive, so each band uses indices offset..offset+498; Easy and
		// any unrecognized name share the 0..498 band with Elementary
		int file = Diff == "Tutorial" ? 0 : UnityEngine.Random.Range(countFilesForDifficult, countFilesForDifficult + 499);
		int countFilledCell = 0;
		for (int i = 0; i < 9; i++) {
			for (int j = 0; j < 9; j++) {
				if (Database[file][i * 9 + j] != '.') {
					countFilledCell++;
					GameField[i][j] = (Database[file][i * 9 + j] - '0');
				} else {
					GameField[i][j] = -1;
				}
			}
		}
		for (int i = 0; i < 9; i++) {
			for (int j = 0; j < 9; j++) {
				GameFieldWithKeys[i][j] = (Answer[file][i * 9 + j] - '0');
			}
		}
		if (Diff == "Elementary") {
			int counterHelp = 0;
			calculateCounterNumbers();
			// reveal until fewer than 26 cells are empty; the attempt cap ends the loop once no
			// remaining empty cell fits
			while (81 - countFilledCell >= 26 && counterHelp < 10000) {
				counterHelp++;
				int num = UnityEngine.Random.Range(0, 81 - countFilledCell);
				int row = 0;
				int column = -1;
				// walks cells in row order, counting down on empty ones, so num=2 lands on the
				// third empty cell; if that cell doesn't fit, num returns to 0 and the next empty
				// cell is tried, stopping after (8,8)
				while (num != -1 && (row != 8 || column != 8)) {
					column++;
					if (column == 9) {
						column = 0;
						row++;
					}
					if (GameField[row][column] == -1)
						num--;
					if (num == -1 && cellNotFit(row, column)) {
						num++;
					}
				}
				if (num == -1) {
					countFilledCell++;
					counterNumbers[GameFieldWithKeys[row][column] - 1]++;
					GameField[row][column] = GameFieldWithKeys[row][column];
				}
			}
		}
	}

	// the tutorial board: always puzzle 0 as stored
	public FieldGenerator(bool tutorial) : this("Tutorial") {
	}

	// each line of the gzipped text: the board ('.' empty), a space, its solution
	private static void loadPuzzles() {
		TextAsset asset = (TextAsset)Resources.Load("puzzles");
		string[] lines = new System.IO.StreamReader(new System.IO.Compression.GZipStream(new System.IO.MemoryStream(asset.bytes), System.IO.Compression.CompressionMode.Decompress)).ReadToEnd().Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		Database = new string[lines.Length];
		Answer = new string[lines.Length];
		for (int i = 0; i < lines.Length; i++) {
			Database[i] = lines[i].Substring(0, 81);
			// index 81 is the separator between board and solution
			Answer[i] = lines[i].Substring(82);
		}
	}

	public int[][] GetGameField() {
		return GameField;
	}

	public int[][] GetSolution() {
		return GameFieldWithKeys;
	}

	private void calculateCounterNumbers() {
		counterNumbers = new int[9];
		for (int i = 0; i < 9; i++) {
			counterNumbers[i] = 0;
		}
		for (int i = 0; i < 9; i++) {
			for (int j = 0; j < 9; j++) {
				int number = GameField[i][j];
				if (number != -1)
					counterNumbers[number - 1]++;
			}
		}
	}

	/// <summary>
	/// true when the cell's digit already appears 8 times, or the cell is the last empty one in its
	/// row, column or 3x3 box, so hints never complete a digit or a unit
	/// </summary>
	private bool cellNotFit(int i, int j) {
		if (counterNumbers[GameFieldWithKeys[i][j] - 1] == 8)
			return true;

		bool onlyPlaceLeft = true;
		for (int k = 0; k < 9 && onlyPlaceLeft; k++)
			if (GameField[i][k] == -1 && k != j)
				onlyPlaceLeft = false;
		if (onlyPlaceLeft)
			return true;
		onlyPlaceLeft = true;
		for (int k = 0; k < 9 && onlyPlaceLeft; k++)
			if (GameField[k][j] == -1 && k != i)
				onlyPlaceLeft = false;
		if (onlyPlaceLeft)
			return true;
		onlyPlaceLeft = true;
		// top-left corner of the cell's box; k walks it as three rows of three
		int A = i / 3 * 3;
		int B = j / 3 * 3;
		for (int k = 0; k < 9 && onlyPlaceLeft; k++) {
			int a = A + k / 3;
			int b = B + k % 3;
			if (GameField[a][b] == -1 && (a != i || b != j))
				onlyPlaceLeft = false;
		}
		if (onlyPlaceLeft)
			return true;
		return false;
	}
}

/*
 * Checks the board generator on its own, without the scene: 200 boards for each difficulty must
 * have their range of empty cells, give only digits of their solution, and have a solution whose
 * rows, columns and squares each hold 1 to 9. It also checks that the tutorial board matches the
 * first line of the packed puzzle file.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

public class PuzzleTests : Game
{
	[Fact]
	public void NewBoardsHaveTheirEmptyCellsAndAgreeWithTheirSolutions()
	{
		string[] levels = { "Elementary", "Easy", "Medium", "Hard", "Expert" };
		// Pairs by index with levels; Elementary always has exactly 25 empty cells.
		int[] least = { 25, 31, 37, 43, 51 }, most = { 25, 35, 41, 48, 54 };
		for (int i = 0; i < 5; i++)
			for (int n = 0; n < 200; n++)
			{
				FieldGenerator field = new FieldGenerator(levels[i]);
				int[][] board = field.GetGameField(), solution = field.GetSolution();
				Assert.InRange(board.Sum(row => row.Count(v => v == -1)), least[i], most[i]);
				// Each cell is either -1, empty, or the solution's digit.
				Assert.All(Enumerable.Range(0, 81), k => Assert.Contains(board[k / 9][k % 9], new[] { -1, solution[k / 9][k % 9] }));
				// each row, column and square of the solution holds 1 to 9
				for (int u = 0; u < 9; u++)
				{
					Assert.Equal(Enumerable.Range(1, 9), solution[u].OrderBy(v => v));
					Assert.Equal(Enumerable.Range(1, 9), Enumerable.Range(0, 9).Select(j => solution[j][u]).OrderBy(v => v));
					// Square u starts at row u / 3 × 3 and column u % 3 × 3; for u = 5 that is
					// rows 3 to 5, columns 6 to 8.
					Assert.Equal(Enumerable.Range(1, 9), Enumerable.Range(0, 9).Select(j => solution[u / 3 * 3 + j / 3][u % 3 * 3 + j % 3]).OrderBy(v => v));
				}
			}
	}

	[Fact]
	public void TheTutorialBoardIsPuzzleZero()
	{
		Start();
		// The first line holds 81 board characters, one separator, then the 81 solution digits
		// read from index 82.
		string line = new StreamReader(new GZipStream(File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Resources", "puzzles.bytes")), CompressionMode.Decompress)).ReadLine();
		Assert.Equal(line.Substring(0, 81), Scene.Board().Replace("\n", ""));
		Assert.Equal(line.Substring(82), string.Concat(Solution().SelectMany(row => row)));
	}
}

/*
 * Holds the current and solved 9x9 Sudoku grids and fills both from a FieldGenerator. The stored
 * TutorialLevel value decides between a puzzle of the given difficulty and the tutorial puzzle.
 */
using UnityEngine;

public class FieldSudoku : MonoBehaviour {
	public GameObject TutorialPanel;
	public int[][] currentCells = new int[9][];
	public int[][] solutionCells = new int[9][];
	/// <summary>
	/// Allocates every row so the grids can be indexed before generationGameField replaces them.
	/// </summary>
	void Awake() {
		for (int i = 0; i < 9; i++) {
			currentCells [i] = new int[9];
			solutionCells [i] = new int[9];
		}
	}

	public void generationGameField(string Diff)
	{
		FieldGenerator field;
		// Only a stored TutorialLevel of 0 gives a difficulty puzzle. Any other value, or a
		// missing key, starts the tutorial.
		if (PlayerPrefs.HasKey ("TutorialLevel") == true) {
			if (PlayerPrefs.GetInt ("TutorialLevel") == 0) {
				field = new FieldGenerator(Diff);
			} else {
				field = new FieldGenerator(true);
				//запустить туториал (если играется первый раз)
				//начать туториал
				globalVar.stGame = statusGame.playTutorial;
				Flurry.EventBeginTutorial();
				NGUITools.SetActive(TutorialPanel, true);
			}
				

		} else {
			field = new FieldGenerator(true);
			//запустить туториал (если играется первый раз) 
			//начать туториал
			globalVar.stGame = statusGame.playTutorial;
			Flurry.EventBeginTutorial();
			NGUITools.SetActive(TutorialPanel, true);
		}
			
		currentCells = field.GetGameField ();
		solutionCells = field.GetSolution ();
	}
}

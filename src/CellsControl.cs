using UnityEngine;


public class CellsControl : MonoBehaviour {
	/// <summary>
	/// the link to the sudoku button. It need for putting
	/// </summary>
    public Transform mysudoku;
    public void selectCells()
    {
        // Passes this cell's object to sudoku; does nothing if that component is missing.
        sudoku game = mysudoku.GetComponent<sudoku>();
        if(game)
        	game.selectedCell(gameObject,true);
   
    }
}

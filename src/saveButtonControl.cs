/*
 * Returns to the main menu, then shows the save bookmark.
 */
using UnityEngine;

public class saveButtonControl : MonoBehaviour {
	public GameObject mySudoku;
	
	public void save(){
		mySudoku.GetComponent<sudoku>().goToMainMenu();
		mySudoku.GetComponent<saveGame>().showBookmark();
	}
}

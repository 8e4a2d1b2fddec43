/*
 * Starts a game from the resume popup. pressYes resumes the saved difficulty; pressNo starts the
 * chosen one. Both start the timer, close the resume panel if it was marked open, and move from
 * the main menu to the game screen. Callers set one-shot flags beforehand: noCrossingNext makes
 * the next pressNo swap screens instantly, and turnAgainMode makes it skip all screen changes.
 */
using UnityEngine;

public class resumeControl : MonoBehaviour {
	public Transform mysudoku;
	public GameObject gameScreen;
	bool inResumePanel;
	bool crossingNext = true;
	bool forAgainGame;
	string difficult;
	string resumeDifficult;

	void Awake(){
		inResumePanel = false;
		forAgainGame = false;
	}

	public void pressYes(){		
		mysudoku.GetComponent<sudoku>().runGame(resumeDifficult,true);
		mysudoku.GetComponent<time>().start();
		if(inResumePanel){
			inResumePanel = false;
			mysudoku.GetComponent<CrossingsScreens>().crossingOut(this.gameObject,2);
		}
		
		mysudoku.GetComponent<CrossingsScreens>().crossing(mysudoku.GetComponent<sudoku>().mainMenu,gameScreen);
	}

	public void pressNo(){
		mysudoku.GetComponent<sudoku>().runGame(difficult,false);
		mysudoku.GetComponent<time>().start();
	
		// In again mode only the game and timer restart, and the current screens stay as they are.
		if(!forAgainGame){
			if(inResumePanel){
				inResumePanel = false;
				mysudoku.GetComponent<CrossingsScreens>().crossingOut(this.gameObject,2);
			}
			if(crossingNext){
				mysudoku.GetComponent<CrossingsScreens>().crossing(mysudoku.GetComponent<sudoku>().mainMenu,gameScreen);
			}
			else{
				// Reset so that only one pressNo skips the crossing animation.
				crossingNext = true;
				NGUITools.SetActive(mysudoku.GetComponent<sudoku>().mainMenu,false);
				NGUITools.SetActive(gameScreen,true);
			}
		}

		// Cleared on every call, so again mode lasts for one pressNo only.
		forAgainGame = false;
	}

	public void setDifficult(string strDifficult){
		difficult = strDifficult;
	}

	public void setResumeDifficult(string strDifficult){
		resumeDifficult = strDifficult;
	}

	public void crossingResumeScreen(bool isCrossing){
		inResumePanel = isCrossing;
	}

	public void noCrossingNext(){
		crossingNext = false;
	}

	public void turnAgainMode(){
		forAgainGame = true;
	}
}

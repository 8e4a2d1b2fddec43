/*
 * Restarts play from the win menu. It finds the current difficulty's index and puts the resume
 * screen into again mode with the same or the next difficulty. It then presses the resume screen's
 * No button and reverses the tweens on the win menu's children.
 */
using UnityEngine;

public class playAgainControl : MonoBehaviour 
{
	public GameObject mySudoku;
	public GameObject resumeScreen;
	
	private string[] arrayDifficult = 
	{
		"Elementary",
		"Easy",
		"Medium", 
		"Hard", 
		"Expert"
	};
	
	public void pressAgain()
	{
		string curentDifficult = mySudoku.GetComponent<sudoku>().getCurentDifficult();
		
		int indexDifficult = 0;
		// A linear search; for example, Medium gives index 2. The sprite name then picks the
		// level: PlayAgain(Win) keeps Medium, and TryIt(Win) moves to Hard at index 3.
		for(indexDifficult = 0; indexDifficult < 5; indexDifficult++)
		{
			if(arrayDifficult[indexDifficult] == curentDifficult)
			{
				break;
			}
		}
		
		resumeScreen.GetComponent<resumeControl>().turnAgainMode();
		
		if(transform.parent.FindChild("PlayAgain").GetComponent<UISprite>().spriteName == "PlayAgain(Win)")
		{
			resumeScreen.GetComponent<resumeControl>().setDifficult(arrayDifficult[indexDifficult]);
		}
		else if(transform.parent.FindChild("PlayAgain").GetComponent<UISprite>().spriteName == "TryIt(Win)")
		{
			resumeScreen.GetComponent<resumeControl>().setDifficult(arrayDifficult[indexDifficult + 1]);
		}
		else 
		{
			Debug.LogError("play again button not available");
		}
		resumeScreen.GetComponent<resumeControl>().pressNo();
		
		
		Transform parentTransform = transform;
		// Walks up from this button to the ancestor named WinMenu; only that object's direct
		// children get the inverted alpha and scale tweens.
		while(parentTransform != null && parentTransform.name != "WinMenu")
		{
			parentTransform = parentTransform.parent;
		}
		if(parentTransform == null)
		{
			Debug.LogError("PopUp WinMenu not found");
		}
		
		for(int i = 0; i < parentTransform.childCount; i++)
		{
			Transform child = parentTransform.GetChild(i);
			resetTweenAlpha tmp = child.GetComponent<resetTweenAlpha>();
			if(tmp != null)
			{
				tmp.playInvertedTween();
			}
			resetTweenScale tmp1 = child.GetComponent<resetTweenScale> ();
			if(tmp1 != null)
			{
				tmp1.playInvertedTween();
			}
		}
	}
}

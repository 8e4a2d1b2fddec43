/*
 * Holds game-wide static state that other components read and write, chiefly the current status
 * stGame and the isCrossing flag, plus font size constants and inspector-set font references.
 * Awake resets these statics, so each load of this component starts in status other with both
 * flags cleared.
 */
using UnityEngine;

public class globalVar : MonoBehaviour 
{
	public const float bigSizeFonts   = 70f;
	public const float smallSizeFonts = 22f;
	public const int notesStringLength = 11;
	
	public enum runningScene 
	{
		small, 
		big
	};
	
	public static runningScene scene = runningScene.big;
	public static statusGame stGame;
	
//	==================================================================SHRIFTS==================================================================
	
	public UIFont bigBold;
	public UIFont bigRegular;
	public UIFont bigBoldForPart2;
	public UIFont bigRegularForPart2;
	public UIFont smallBold;
	public UIFont smallRegular;
	
	public static GameObject mySudoku;
	public static bool isCrossing;
	public static bool hintsCountIsEmpty;
	
	public static float multForFlyingNumbers = 1f;
	
	void Awake () 
	{
		stGame    = statusGame.other;
	
		mySudoku = gameObject;
		isCrossing = false;
		hintsCountIsEmpty = false;
	}
}

/*
 * Sets the shared status to other when clicked.
 */
using UnityEngine;

public class nativeGoToMainMenu : MonoBehaviour {
	
	void OnClick ()
	{
		globalVar.stGame = statusGame.other;
	}	
}

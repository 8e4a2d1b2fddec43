/*
 * Loads the small or main scene by screen height and records which in globalVar.scene.
 */
using UnityEngine;

public class switchScenes : MonoBehaviour {
	// Use this for initialization
	void Awake(){
		if(Screen.height<=480){
			Application.LoadLevel("smallScreen");
			globalVar.scene = globalVar.runningScene.small;
		}else{
			Application.LoadLevel("mainScreen");
			globalVar.scene = globalVar.runningScene.big;
		}
	}
}

/*
 * Handles a difficulty button, named after its difficulty. Its lock state lives in PlayerPrefs
 * under the object name plus "Lock", and zero means unlocked. On the first run it seeds that
 * value. On press it shows the unlock popup, the resume popup when a save exists, or starts a new
 * game directly.
 */
using UnityEngine;

public class runButtonControl : MonoBehaviour {
	public GameObject resumeScreen;
	public GameObject unlockedPopUp;
	bool isLock;
	
	void Awake(){
		isLock = true;
		// A stored value, once present, wins over the defaults below.
		if(PlayerPrefs.HasKey(this.gameObject.name+"Lock")){
			if(PlayerPrefs.GetInt(this.gameObject.name+"Lock") == 0){
				isLock = false;
			}
			else{
				isLock = true;
			}
		}
		else{
			// First-run defaults: Elementary 0, Easy 1, Medium 2, Hard and Expert 3.
			int lockLevel = 0;
			if(this.gameObject.name == "Elementary"){
				isLock = false;
			}
			else if(this.gameObject.name == "Easy"){
				lockLevel = 1;
			}
			else if(this.gameObject.name == "Medium"){
				lockLevel = 2;
			}
			else if(this.gameObject.name == "Hard" || this.gameObject.name == "Expert"){
				lockLevel = 3;
			}
			PlayerPrefs.SetInt(this.gameObject.name+"Lock",lockLevel);
		}
		transform.FindChild("Lock").GetComponent<UISprite>().enabled = isLock;
	}
	
	public void pressOnStart(){
		// The value is reread here, so unlocks written after Awake take effect.
		isLock = PlayerPrefs.GetInt(this.gameObject.name+"Lock") != 0;
		if(isLock){
			if(unlockedPopUp){
				globalVar.stGame = statusGame.inUnlockedPopUp;
				NGUITools.SetActive(unlockedPopUp,true);
			}
			return;
		}
	
		resumeScreen.GetComponent<resumeControl>().setDifficult(this.gameObject.name);
		int haveSave = PlayerPrefs.GetInt("HaveSave");
		// HaveSave from 1 to 5 selects the saved difficulty, for example 3 gives "Medium". Other
		// values skip the popup.
		if(haveSave >=1 && haveSave <=5){
			if(resumeScreen){
				string resumeDifficult;
				if(haveSave == 1){
					resumeDifficult = "Elementary";
				}else if(haveSave == 2){
					resumeDifficult = "Easy";
				}else if(haveSave == 3){
					resumeDifficult = "Medium";
				}else if(haveSave == 4){
					resumeDifficult = "Hard";
				}else{
					resumeDifficult = "Expert";
				}
				resumeScreen.GetComponent<resumeControl>().setResumeDifficult(resumeDifficult);
				NGUITools.SetActive(resumeScreen,true);
				globalVar.stGame = statusGame.inResumePopUp;
				resumeScreen.GetComponent<resumeControl>().crossingResumeScreen(true);
				return;
			}else{
				Debug.LogError("not choose resumeScreen");
			}	
		}
		// There is no resumable save, so a new game starts at this button's difficulty.
		resumeScreen.GetComponent<resumeControl>().pressNo();
	
	}
}

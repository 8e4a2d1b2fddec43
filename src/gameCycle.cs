/*
 * Handles the back key (Escape) once per frame. It reads the shared status in globalVar.stGame and
 * closes whatever screen or popup that status names, by reversing its crossing or its tweens. It
 * then plays the back sound and usually sets the status to other. When the status is already
 * other, it opens the quit popup instead. CrossingsScreens supplies the screen objects and the
 * crossings, while sudoku and optionVar handle leaving the game and the options.
 */
using UnityEngine;

public class gameCycle : MonoBehaviour {
	
	/// <summary>
	/// Holds the status taken at the start of the current back press; only Update reads it.
	/// </summary>
	statusGame status;
	public GameObject mainMenu;
	
	public AudioSource audioSrc;
	public AudioClip  backVoice;
	
	void Update()
	{
		// Back presses are dropped while globalVar.isCrossing is true.
		if (Input.GetKeyDown(KeyCode.Escape) == true && !globalVar.isCrossing)
		{
			if (Input.touchCount != 0)//проверка наличия касаний при использованиии сенсорного монитора(если есть касания, то кнопка назад не работает)
				return;		
			
			// One snapshot means every branch below compares against the status from before this
			// press, even after a branch changes globalVar.stGame.
			status = globalVar.stGame;
			
			if(status == statusGame.inGameMode)
			{
				// Back is ignored while a sudoku animation plays, so the game stays in game mode;
				// goToMainMenu sets other on the way to the main menu.
				if(GetComponent<sudoku>().getStatusAnimation ())
					return;
				
				GetComponent<sudoku>().goToMainMenu();
				audioSrc.PlayOneShot(backVoice);
			}
			else if(status == statusGame.inOption)
			{
				// The status becomes other before the options are saved and the screen crosses
				// back, so a back press on a later frame takes the other branch.
				globalVar.stGame = statusGame.other;
				GetComponent<optionVar>().saveOption ();
				
				var mainScreen = GetComponent<CrossingsScreens>().mainScreen;
				var optionsScreen = GetComponent<CrossingsScreens>().optionScreen;
				GetComponent<CrossingsScreens>().inverseCrossing (optionsScreen, mainScreen);
				
				audioSrc.PlayOneShot(backVoice);
			}
			else if(status == statusGame.inStatistics)
			{
				globalVar.stGame = statusGame.other;
				
				var mainScreen = GetComponent<CrossingsScreens>().mainScreen;
				var statScreen = GetComponent<CrossingsScreens>().statisticsScreen;
				GetComponent<CrossingsScreens>().inverseCrossing(statScreen, mainScreen);
				
				audioSrc.PlayOneShot(backVoice);
			}
			else if(status == statusGame.inWinPanel)
			{
				globalVar.stGame = statusGame.other;
				
				var mainScreen = GetComponent<CrossingsScreens>().mainScreen;
				var winScreen = GetComponent<CrossingsScreens>().winScreen;
				var gameScreen = GetComponent<CrossingsScreens>().gameScreen;
				
				// From the win panel, the game screen crosses back to the main menu, not the win
				// screen, and the win screen is crossed out separately.
				GetComponent<CrossingsScreens>().inverseCrossing(gameScreen, mainScreen);
				GetComponent<CrossingsScreens>().inverseCrossingOut(winScreen);
				
				audioSrc.PlayOneShot(backVoice);
				
			}
			else if(status == statusGame.inTutorial)
			{
				globalVar.stGame = statusGame.other;
				
				var mainScreen = GetComponent<CrossingsScreens>().mainScreen;
				var tutorialScreen = GetComponent<CrossingsScreens>().tutorialScreen;
				
				GetComponent<CrossingsScreens>().inverseCrossing(tutorialScreen, mainScreen);
				
				audioSrc.PlayOneShot(backVoice);	
			}
			else if(status == statusGame.playTutorial)
			{
			}
			else if(status == statusGame.inResumePopUp)
			{
				globalVar.stGame = statusGame.other;
				Transform tmp = GetComponent<CrossingsScreens>().resumeScreen.transform;
				Transform[] allChildren = tmp.GetComponentsInChildren<Transform>();
				// Each child, the popup root included, gets playInvertedTween by message, and
				// DontRequireReceiver lets children without that method pass silently. Clearing
				// the reset flags keeps the tweens from being reset the next time they are
				// enabled.
				foreach (Transform child in allChildren) 
				{
					child.gameObject.SendMessage ("playInvertedTween", SendMessageOptions.DontRequireReceiver);
					resetTweenAlpha tmpRTA = child.GetComponent<resetTweenAlpha> ();
					if(tmpRTA != null)
					{
						tmpRTA.resetOnNextEnable(false);
					}
					resetTweenScale tmpRTS = child.GetComponent<resetTweenScale> ();
					if(tmpRTS != null)
					{
						tmpRTS.resetOnNextEnable(false);
					}
				}
				
				audioSrc.PlayOneShot(backVoice);
			}
			else if(status == statusGame.inUnlockedPopUp)
			{
				globalVar.stGame = statusGame.other;
				Transform tmp = GetComponent<CrossingsScreens>().unlockedScreen.transform;
				Transform[] allChildren = tmp.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren) 
				{
					child.gameObject.SendMessage ("playInvertedTween", SendMessageOptions.DontRequireReceiver);
				}
				
				audioSrc.PlayOneShot(backVoice);
			}
			else if(status == statusGame.inNoConnectionPopUp)
			{
				globalVar.stGame = statusGame.other;
				Transform tmp = GetComponent<CrossingsScreens>().noConnectionPopUp.transform;
				Transform[] allChildren = tmp.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren) 
				{
					child.gameObject.SendMessage ("playInvertedTween", SendMessageOptions.DontRequireReceiver);
				}
				
				audioSrc.PlayOneShot(backVoice);	
			}
			else if(status == statusGame.inQuitPopUp)
			{
				// Here the status is set after closing, to playTutorial, whose branch does
				// nothing, so later back presses are ignored until other code changes the status.
				Transform tmp = GetComponent<CrossingsScreens>().quitPopUp.transform;
				Transform[] allChildren = tmp.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren) 
				{
					child.gameObject.SendMessage ("playInvertedTween", SendMessageOptions.DontRequireReceiver);
				}
				
				audioSrc.PlayOneShot(backVoice);
				globalVar.stGame = statusGame.playTutorial;
			}
			else if(status == statusGame.other)
			{
				GameObject tmp = GetComponent<CrossingsScreens>().quitPopUp;
				// The quit popup opens only if it is not already active; switching it off and then
				// on through NGUITools activates it.
				if(!NGUITools.GetActive(tmp))
				{
					NGUITools.SetActive(tmp, false);
					NGUITools.SetActive(tmp, true);								
				
					audioSrc.PlayOneShot(backVoice);	
				}
			}
			else if(status == statusGame.inRateItPopUp)
			{
			}
		}
	}
}

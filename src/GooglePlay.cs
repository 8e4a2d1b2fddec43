/*
 * Drives the leaderboard button and score submission. A click blocks the screen, starts Google
 * sign-in and requests the leaderboards. One second later it unblocks the screen and shows the
 * no-connection pop-up if the device has no network. SubmitScore routes a difficulty name, or
 * "OverallTotalScore", to the method holding that leaderboard's ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class GooglePlay : MonoBehaviour {

	public GameObject PopUp;
	public GameObject disableScreen;

	private static Dictionary<string, int> leaderboards;

	private string APPIDELEMENTARY = "LEADERBOARD_ELEMENTARY_ID";
	private string APPIDEASY = "LEADERBOARD_EASY_ID";
	private string APPIDMEDIUM = "LEADERBOARD_MEDIUM_ID";
	private string APPIDHARD="LEADERBOARD_HARD_ID";
	private string APPIDEXPERT="LEADERBOARD_EXPERT_ID";
	private string APPIDTOTALSCORE="LEADERBOARD_TOTALSCORE_ID";


	private void OnClick(){

		// This is the component's own enabled flag, so a disabled GooglePlay ignores clicks.
		if (enabled) {
				disableScreen.SetActive(true);
				GPGSEventListener.runLeaderboards ();
				GPGSAuthenticate.GoogleAuthenticate ();
				GPGSAuthenticate.ShowAllLeaderboards ();
		
				// Invoke finds PopUpConnection by its name string, so renaming the method breaks
				// this one-second delay without a compile error.
				Invoke ("PopUpConnection",1);
		}
	}

	private void PopUpConnection(){
		disableScreen.SetActive(false);
		if (!GPGSAuthenticate.isOnline ()) {
						globalVar.stGame = statusGame.inNoConnectionPopUp;
						NGUITools.SetActive (PopUp, true);
		}
	}
	public void SubmitScore(string difficult, int score)
	{
				// A signed-out player or an unknown name submits nothing, and the score is not
				// kept for later.
				if (GPGSAuthenticate.IsSignedIn()) {
						switch (difficult) {
						case "Elementary":
								SubmitScoreElementary (score);
								break; 
						case "Easy":
								SubmitScoreEasy (score);
								break;
						case "Medium":
								SubmitScoreMedium (score);
								break;
						case "Hard":
								SubmitScoreHard (score);
								break;
						case "Expert":
								SubmitScoreExpert (score);
								break;
						case "OverallTotalScore":
								SubmitScoreTotal (score);
								break;
			
						}
				}
		}

		private void SubmitScoreElementary(int score)
		{
				PlayGameServices.submitScore(APPIDELEMENTARY, score);
		}
		
		
		private void SubmitScoreEasy(int score)
		{
				PlayGameServices.submitScore(APPIDEASY, score);
		}
		
		private void SubmitScoreMedium(int score)
		{
				PlayGameServices.submitScore(APPIDMEDIUM, score);
		}
		
		private void SubmitScoreHard(int score)
		{
				PlayGameServices.submitScore(APPIDHARD, score);
		}
		
		private void SubmitScoreExpert(int score)
		{
				PlayGameServices.submitScore(APPIDEXPERT, score);
		}

		private void SubmitScoreTotal(int score)
		{
				PlayGameServices.submitScore(APPIDTOTALSCORE, score);
		}
}

/*
 * Submits locally saved scores to the GooglePlay component on playServies once Google Play Games
 * authentication succeeds. It also shows all leaderboards if runLeaderboards set the static flag
 * beforehand; that flag is shared by all instances and cleared in OnApplicationPause.
 */
using UnityEngine;

public class GPGSEventListener : MonoBehaviour 
{

	private static bool isButtonRun = false;

	public GameObject playServies;
		
	// Associate those delegates with the GPGManager's events.
	void OnEnable()
	{
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
	}

	// Remove the Service's delegates from the GPGManager's events when they are destroyed or disabled.
	void OnDisable()
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}

	private void UpdateScore()
	{
		string[] scoreMode = {"Elementary", "Easy", "Medium", "Hard", "Expert", "OverallTotalScore"};
		int prefsValue;
		int i;
		for (i = 0; i < 5; i++)
		{
			// A default of -1 marks a key that was never saved, so that mode is skipped.
			prefsValue = PlayerPrefs.GetInt(scoreMode[i] + "BestScore", -1);
			if (prefsValue != -1)
				{
					playServies.GetComponent<GooglePlay>().SubmitScore(scoreMode[i], prefsValue);
				}
		}

			// After the loop i is 5, so this reads the OverallTotalScore key itself, without the
			// BestScore suffix.
			prefsValue = PlayerPrefs.GetInt(scoreMode[i], -1);
			if (prefsValue != -1)
				{
					playServies.GetComponent<GooglePlay>().SubmitScore(scoreMode[i], prefsValue);
				}
	}

	private void authenticationSucceededEvent(string param)
	{
		if (isButtonRun)
		GPGSAuthenticate.ShowAllLeaderboards();

		UpdateScore();
	}

	private void playerAuthenticated()
	{
		
	}

	public static void runLeaderboards()
	{
		isButtonRun = true;
	}

	private void OnApplicationPause()
	{
		isButtonRun = false;
	}

}

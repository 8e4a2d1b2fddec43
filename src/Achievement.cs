/*
 * Reports difficulty achievements to Play Game Services. Start replays unlocks already recorded in
 * PlayerPrefs. UnlockAchievement maps a difficulty name to one of five methods, and each passes
 * its stored ID to PlayGameServices.unlockAchievement.
 */
using UnityEngine;

using System.Collections.Generic;

public class Achievement : MonoBehaviour {

	static Dictionary<string, int> achievements = null;

	/// <summary>
	/// The order matches the five cases in UnlockAchievement. Start builds PlayerPrefs keys from
	/// these names, such as "UnlockEasy" and "EasyUnlockOnStart".
	/// </summary>
	private string[] arrayDifficult = { "Elementary", "Easy", "Medium", "Hard", "Expert" };


	private static string ELEMENTARY="ACHIEVEMENT_ELEMENTARY_ID";
	private static string EASY="ACHIEVEMENT_EASY_ID";
	private static string MEDIUM="ACHIEVEMENT_MEDIUM_ID";
	private static string HARD="ACHIEVEMENT_HARD_ID";
	private static string EXPERT="ACHIEVEMENT_EXPERT_ID";



	void Start()
	{
		for (int i = 0; i < 5; i++) {
			// The UnlockOnStart marker is written before the sign-in check in UnlockAchievement.
			// Each difficulty is therefore passed on at most once across starts, whether the
			// player is signed in or not.
			if (PlayerPrefs.HasKey ("Unlock" + arrayDifficult [i]) && !PlayerPrefs.HasKey (arrayDifficult [i] + "UnlockOnStart")) {
				PlayerPrefs.SetString (arrayDifficult [i] + "UnlockOnStart", arrayDifficult [i] + "UnlockOnStart");
				UnlockAchievement (arrayDifficult [i]);
			}
		}
	}

	public static void UnlockAchievement(string difficult)
	{
		// Nothing happens when the player is signed out, and a name outside the five cases is
		// ignored.
		if (GPGSAuthenticate.IsSignedIn ()) {
						switch (difficult) {
						case "Elementary":
								AchievUnlockElementary ();
								break;
						case "Easy":
								AchievUnlockEasy ();
								break;
						case "Medium":
								AchievUnlockMedium ();
								break;
						case "Hard":
								AchievUnlockHard ();
								break;
						case "Expert":
								AchievUnlockExpert ();
								break;
						}
				}
	}
	
	
	public static void AchievUnlockElementary()
	{
			PlayGameServices.unlockAchievement(ELEMENTARY, true);
			
	}
	public static void AchievUnlockEasy()
	{
			PlayGameServices.unlockAchievement(EASY, true);
			
	}
	public static void AchievUnlockMedium()
	{
			PlayGameServices.unlockAchievement(MEDIUM, true);
			
	}
	public static void AchievUnlockHard()
	{
			PlayGameServices.unlockAchievement(HARD, true);
			
	}
	public static void AchievUnlockExpert()
	{
			PlayGameServices.unlockAchievement(EXPERT, true);
			
	}

}

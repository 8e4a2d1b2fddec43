/*
 * When a menu button is clicked, sets the shared status to the screen that button leads to, chosen
 * per button in the field to. The leaderboard target leaves the status unchanged, and any target
 * not tested in OnClick does nothing.
 */
using UnityEngine;

public class menuNavigateContoll : MonoBehaviour {
		
	public statusGame to = statusGame.other;
	
	void OnClick()
	{
		if(to == statusGame.inOption)
		{
			goInOption();
		}	
		else if(to == statusGame.inStatistics)
		{
			goInStatistics();		
		}
		else if(to == statusGame.inLeaderboard)
		{
			goInLeaderboard();
		}
		else if(to == statusGame.inTutorial)
		{
			goInTutorial();
		}
		else if(to == statusGame.other)
		{
			goInMainMenu();
		}
	}
	
	void goInOption()
	{
		globalVar.stGame = statusGame.inOption;
		Flurry.EventOpenOption();
	}	
	
	void goInStatistics()
	{
		globalVar.stGame = statusGame.inStatistics;
		Flurry.EventOpenStatistic();
	}
	
	void goInLeaderboard()
	{
		Flurry.EventOpenLeaderboard();
	}
	
	void goInTutorial()
	{
		globalVar.stGame = statusGame.inTutorial;
		Flurry.EventOpenTutorial();
	}
	
	void goInMainMenu()
	{
		globalVar.stGame = statusGame.other;
	}
}

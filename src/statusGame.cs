 /// <summary>
 /// Lists the screens and pop-ups the game can currently be showing.
 /// </summary>
 public enum statusGame : int{
	inOption = 0,
	inGameMode,
	inStatistics,
	inWinPanel,
	inLeaderboard,	
	inTutorial,
	playTutorial,
	other,
	inResumePopUp,
	inUnlockedPopUp,
	inNoConnectionPopUp,
	inQuitPopUp,
	inRateItPopUp
};

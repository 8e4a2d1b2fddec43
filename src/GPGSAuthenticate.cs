using UnityEngine;

public class GPGSAuthenticate
{
    public static bool  isOnline()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;

    }




	#region Authenticate

	public static bool IsSignedIn()
	{
		return PlayGameServices.isSignedIn();
	}
	
	
	
	public static void GoogleAuthenticate()
	{
			#if UNITY_ANDROID
				if (!IsSignedIn())
				{
						PlayGameServices.setAchievementToastSettings(GPGToastPlacement.Top,50);
						PlayGameServices.authenticate();
				}
			#endif
		}
		
		
	#endregion
	
	#region LeaderBoard
	
	public static void ShowAllLeaderboards()
	{
			#if UNITY_ANDROID
				if (IsSignedIn())
				{
						PlayGameServices.showLeaderboards();
				}
			#endif
		}
		
		#endregion
		
}

using UnityEngine;

public class ChartBoostManager : MonoBehaviour {
	private const string APPIDCHARTBOOST = "YOUR_CHARTBOOST_APP_ID";
	private const string APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";
	// Use this for initialization
	public void Start () {

		
		if (!PlayerPrefs.HasKey ("AdBuy")) {
				
#if UNITY_ANDROID
				ChartBoostAndroid.init(APPIDCHARTBOOST, APPSIGNATURE);
				ChartBoostAndroid.onStart();
#endif
				
				ShowChartBoost();
		}
	}
	
	public void ShowChartBoost()
	{
		if (!PlayerPrefs.HasKey ("AdBuy") && PlayerPrefs.HasKey("TutorialLevel") && PlayerPrefs.GetInt ("OverallSolved") > 2) {
			
#if UNITY_ANDROID
				ChartBoostAndroid.showInterstitial();
#endif
				
		}
	}
}

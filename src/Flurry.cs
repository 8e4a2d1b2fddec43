/*
 * Wraps Flurry analytics on Android. Awake opens a session with the stored API key. Each static
 * method logs one fixed event name for the tutorial, the start or finish of a difficulty, a
 * purchase, the opening of a screen, or hint use.
 */
using UnityEngine;

public class Flurry : MonoBehaviour {

	private const string APIKEYFLURRY = "YOUR_FLURRY_API_KEY";


	/// <summary>
	/// Unity runs Awake before any Start in the same scene load, so events logged from Start
	/// methods come after the session opens.
	/// </summary>
	public void Awake() {

		FlurryAndroid.onStartSession(APIKEYFLURRY);
	}


	/// <summary>
	/// FieldSudoku.generationGameField calls this each time it chooses the tutorial puzzle.
	/// </summary>
	public static void EventBeginTutorial()
	{
				FlurryAndroid.logEvent("Start Tutorial");

		}
	
	public static void EventEndTutorial()
	{
		FlurryAndroid.logEvent("Finish Tutorial");
		
	}

	public static void EventBeginElementary()
	{
		FlurryAndroid.logEvent("Start Elementary");
		
	}
	
	public static void EventEndElementary()
	{
		FlurryAndroid.logEvent("Finish Elementary");
		
	}

	public static void EventBeginEasy()
	{
		FlurryAndroid.logEvent("Start Easy");
		
	}
	
	public static void EventEndEasy()
	{
		FlurryAndroid.logEvent("Finish Easy");
		
	}
	
	public static void EventBeginMedium()
	{
		FlurryAndroid.logEvent("Start Medium");
		
	}
	
	public static void EventEndMedium()
	{
		FlurryAndroid.logEvent("Finish Medium");
		
	}
	
	public static void EventBeginHard()
	{
		FlurryAndroid.logEvent("Start Hard");
		
	}
	
	public static void EventEndHard()
	{
		FlurryAndroid.logEvent("Finish Hard");
		
	}
	
	public static void EventBeginExpert()
	{
		FlurryAndroid.logEvent("Start Expert");
		
	}
	
	public static void EventEndExpert()
	{
		FlurryAndroid.logEvent("Finish Expert");
		
	}

	/// <summary>
	/// GoogleIABEventListener.Check calls this after a successful purchase, guarded by its own
	/// PlayerPrefs marker so it is logged at most once per device.
	/// </summary>
	public static void EventBuyLevels()
	{
		FlurryAndroid.logEvent("Buy levels");
		
	}
	
	public static void EventBuyAd()
	{
		FlurryAndroid.logEvent("Buy ad");
		
	}

	public static void EventOpenOption()
	{
		FlurryAndroid.logEvent("Option open");
		
	}
	
	public static void EventOpenTutorial()
	{
		FlurryAndroid.logEvent("Tutorial open");
		
	}
	
	public static void EventOpenStatistic()
	{
		FlurryAndroid.logEvent("Statistic open");
		
	}
	
	public static void EventOpenLeaderboard()
	{
		FlurryAndroid.logEvent("Leaderboard open");
		
	}

	public static void EventUseHint()
	{
		FlurryAndroid.logEvent("Use Hint");
		
	}
}

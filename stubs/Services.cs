// Stand-ins for the phone plug-ins: Prime31's Play Games and Google billing, Chartboost ads and Flurry analytics.
// No account, store, ad network or analytics server is reached: each call prints one line. Sign-in succeeds while
// the network is reachable; the store answers unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GPGToastPlacement { Top }

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	internal static void authenticationSucceeded(string playerId) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(playerId); }
}

public static class PlayGameServices
{
	internal static bool signedIn;

	public static bool isSignedIn() { return signedIn; }
	public static void setAchievementToastSettings(GPGToastPlacement placement, int offset) { Debug.Log("play games: achievement toasts at " + placement); }
	public static void showLeaderboards() { Debug.Log("play games: showLeaderboards"); }
	public static void submitScore(string leaderboardId, long score) { Debug.Log("play games: submitScore " + leaderboardId + " " + score); }
	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Debug.Log("play games: unlockAchievement " + achievementId); }

	// Signs in on the next frame, as the service answers later, while the network is reachable.
	public static void authenticate()
	{
		Debug.Log("play games: authenticate");
		if (Application.internetReachability != NetworkReachability.NotReachable)
			Engine.Post(() => {
				signedIn = true;
				GPGManager.authenticationSucceeded("player");
			});
	}
}

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public override string ToString() { return productId; }
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

	// What the store calls once a purchase is paid: here no purchase is ever paid, so only a test calls it.
	public static void purchaseSucceeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
	internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus); }
}

public static class GoogleIAB
{
	public static void init(string publicKey) { Debug.Log("billing: init"); }
	public static void purchaseProduct(string sku) { Debug.Log("billing: purchaseProduct " + sku + ": not paid"); }

	// Answers on the next frame: the products are known, none is bought.
	public static void queryInventory(string[] skus)
	{
		Debug.Log("billing: queryInventory " + string.Join(", ", skus));
		Engine.Post(() => GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(), skus.Select(s => new GoogleSkuInfo { productId = s }).ToList()));
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log("prime31: [" + string.Join(", ", ((IEnumerable)obj).Cast<object>()) + "]"); }
	}
}

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature) { Debug.Log("chartboost: init"); }
	public static void onStart() { Debug.Log("chartboost: onStart"); }
	public static void showInterstitial() { Debug.Log("chartboost: showInterstitial"); }
}

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey) { Debug.Log("flurry: onStartSession"); }
	public static void logEvent(string eventName) { Debug.Log("flurry: logEvent " + eventName); }
}

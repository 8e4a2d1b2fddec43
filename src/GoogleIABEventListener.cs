/*
 * Turns Google Play billing results into stored unlocks. Awake initialises billing, and while the
 * component is enabled it listens for purchase-success and inventory-query events. Both paths feed
 * purchases to CheckPurchases. The ad product sets AdBuy, hides the ad button and shifts the menu
 * panels. The level product clears the lock keys and refreshes the unlocked levels.
 */
using System.Collections.Generic;
using UnityEngine;


public class GoogleIABEventListener : MonoBehaviour
{
	public GameObject turnOfAdsButton, mySudoku;
	private const string ADID = InAppBilling.AD_KEY;
	private const string LVLID = InAppBilling.LEVEL_KEY;

	
	
	void Awake()
	{
		// sets our shared public key and inits the billing system
		InAppBilling.InitializeIAB();
	}
	

	/// <summary>
	/// Wraps a single purchase in a one-element list so that both events share CheckPurchases.
	/// </summary>
	private void CheckPurchase(GooglePurchase purchase)
	{
		var purchases = new System.Collections.Generic.List<GooglePurchase>( 1 );
		purchases.Add( purchase );
		CheckPurchases( purchases );
	}
	
	private void CheckPurchases(System.Collections.Generic.List<GooglePurchase> purchases){
		foreach (var item in purchases) {
				if(item.productId == ADID ){
					
					PlayerPrefs.SetString("AdBuy", ADID);

					NGUITools.SetActive(turnOfAdsButton, false);
					gameObject.GetComponent<HideTurnOffAds>().ShiftPanels();
				}

				// ForUnlockLvl makes this branch run only once, so repeated inventory queries do
				// not redo the unlock. The ad branch has no such guard, but ShiftPanels ignores
				// repeat calls.
				if (item.productId == LVLID && !PlayerPrefs.HasKey("ForUnlockLvl")) {
					PlayerPrefs.SetInt("TutorialLevel", 0);
					PlayerPrefs.SetInt ("ForUnlockLvl", 0);
						PlayerPrefs.SetString ("LvlBuy", LVLID);
						PlayerPrefs.SetInt ("EasyLock", 0);
						PlayerPrefs.SetInt ("MediumLock", 0);
						PlayerPrefs.SetInt ("HardLock", 0);
						PlayerPrefs.SetInt ("ExpertLock", 0);
					mySudoku.GetComponent<saveGame>().updateUnlockLevel();

				}
			}
		PlayerPrefs.Save ();
	}
	#region event listeners
	
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the static events from reaching a
	/// disabled listener.
	/// </summary>
	void OnEnable()
	{

		// listen to all the purchases events
				GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
				GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;


	}
	
	
	void OnDisable()
	{

		// remove all the purchases event handlers
				GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
				GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;

	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		// An empty inventory changes nothing and skips the save.
		if(purchases.Count != 0)
			CheckPurchases (purchases);
	}

	/// <summary>
	/// Each event is logged at most once per device, keyed by its own marker. Both events are
	/// logged on the first successful purchase of either product.
	/// </summary>
	private void Check(){
		if(!PlayerPrefs.HasKey("LvlBuyForflurry")){
			PlayerPrefs.SetString("LvlBuyForflurry", "LvlBuyForflurry");
			Flurry.EventBuyLevels();
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey("AdBuyForflurry")){
			PlayerPrefs.SetString("AdBuyForflurry", "AdBuyForflurry");
			Flurry.EventBuyAd ();
			PlayerPrefs.Save();
		}
	}

	void purchaseSucceededEvent( GooglePurchase purchase ){
		
		CheckPurchase(purchase);
			Check ();
		}
	
	#endregion
}

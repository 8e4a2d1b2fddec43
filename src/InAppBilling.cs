/*
 * Button handler that starts a Google Play purchase for the product chosen by the Buy field. A
 * purchase starts only while the component is enabled and the matching PlayerPrefs flag is absent.
 * The static methods initialize billing and query the inventory of both products.
 */
using UnityEngine;

public class InAppBilling : MonoBehaviour
{
    public enum Purchase
    {
        Ad,
        Level
    }

    private const string IAB_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    public const string LEVEL_KEY = "com.garnedor.sudoku.unlocklvls";
    public const string AD_KEY = "com.garnedor.sudoku.removeads";
    /// <summary>
    /// QueryInventory asks for both product ids in one call.
    /// </summary>
    private static string[] SKUS = { AD_KEY, LEVEL_KEY };

    public Purchase Buy;

    private void OnClick()
    {
        if (enabled)
        {
            if (!PlayerPrefs.HasKey("AdBuy") && Buy == Purchase.Ad)
            {
                BuyCloseAd();
            }
            if (!PlayerPrefs.HasKey("LvlBuy") && Buy == Purchase.Level)
            {
                BuyOpenDifficult();
            }
        }
    }

    public static void QueryInventory()
    {
        GoogleIAB.queryInventory(SKUS);
    }

    public static void InitializeIAB()
    {
        GoogleIAB.init(IAB_KEY);
    }

    private void BuyCloseAd()
    {
        GoogleIAB.purchaseProduct(AD_KEY);
    }

    private void BuyOpenDifficult()
    {
        GoogleIAB.purchaseProduct(LEVEL_KEY);
    }
}

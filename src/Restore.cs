/*
 * Restore button that, while enabled, re-queries the inventory of both products.
 */
using UnityEngine;

public class Restore : MonoBehaviour
{
	private void OnClick()
	{
		if (enabled) {
            InAppBilling.QueryInventory();
		}
	}
}

/*
 * Connects store billing once subscribed. A successful removeads purchase sets ShowAdd to 1 and
 * hides the banner.
 */
using UnityEngine;

public class InAppPurchase
{
	public static void init()
	{
		// Removing before adding keeps a repeated init from running the handler twice.
		AndroidInAppPurchaseManager.Instance.ActionProductPurchased -= OnProductPurchased;
		AndroidInAppPurchaseManager.Instance.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.Instance.Connect();
	}

	public static void purchase(string productId)
	{
		AndroidInAppPurchaseManager.Instance.Purchase(productId);
	}

	static void OnProductPurchased(BillingResult result)
	{
		if (result.IsSuccess && result.ProductId == "removeads")
		{
			PlayerPrefs.SetInt("ShowAdd", 1);
			AdManager.instance.HideBanner();
		}
	}
}

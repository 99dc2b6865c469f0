// Stand-in for the store's billing service (Google Play billing through the mobile plug-in): no store here.
// A purchase is refused (unpaid) unless a test's own call sets TestPurchasesPay; nothing else sets it.
using System;
using UnityEngine;

public class BillingResult
{
    public BillingResult(string productId, bool isSuccess)
    {
        ProductId = productId;
        IsSuccess = isSuccess;
    }

    public string ProductId { get; }
    public bool IsSuccess { get; }
}

public class AndroidInAppPurchaseManager : SA.Common.Pattern.Singleton<AndroidInAppPurchaseManager>
{
    bool isConnected;

    public bool TestPurchasesPay { get; set; }

    public event Action<BillingResult> ActionProductPurchased = delegate { };

    public void Connect()
    {
        isConnected = true;
        Debug.Log("[billing] connected");
    }

    public void Purchase(string productId)
    {
        bool paid = isConnected && TestPurchasesPay;
        Debug.Log("[billing] purchase " + productId + (paid ? ": paid" : ": refused, unpaid"));
        ActionProductPurchased(new BillingResult(productId, paid));
    }
}

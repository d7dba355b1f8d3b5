// Stand-in for the in-app billing plug-ins (Google Play's RRInappBillingPluginKit and Amazon's AmazonIAP): there is
// no store here, so every purchase answers unpaid by raising the plug-in's failure event.
using UnityEngine;

/// <summary>
/// Purchases raise the failure event synchronously, inside BuyProduct or initiatePurchaseRequest,
/// and only when something has subscribed; the success, cancel, item-data, user-id and SDK events
/// are declared but never raised here.
/// </summary>
public static class RRInappBillingPluginKit
{
    public static void InitInAppBillingSupport() { PlayerLoop.Log("billing: no store on this machine"); }

    public static void BuyProduct(string productIdentifier)
    {
        PlayerLoop.Log("billing: BuyProduct " + productIdentifier + " unpaid");
        RRInappBillingCallback.Fail("no store on this machine: " + productIdentifier + " not paid");
    }
}

public static class RRInappBillingCallback
{
    public delegate void ProductPurchasedEventHandler(string productIdentifier);
    public delegate void StoreKitErrorEventHandler(string error);

    public static event ProductPurchasedEventHandler purchaseSuccessful;
    public static event StoreKitErrorEventHandler purchaseFailed;
    public static event StoreKitErrorEventHandler purchaseCancelled;

    internal static void Fail(string error)
    {
        if (purchaseFailed != null)
            purchaseFailed(error);
    }
}

public sealed class AmazonReceipt
{
    public string sku;
}

public static class AmazonIAP
{
    public static void initiateItemDataRequest(string[] items, bool paidVersion) { PlayerLoop.Log("Amazon item data request"); }

    public static void initiatePurchaseRequest(string sku)
    {
        PlayerLoop.Log("billing: Amazon purchase " + sku + " unpaid");
        AmazonIAPManager.Fail("no store on this machine: " + sku + " not paid");
    }
}

public static class AmazonIAPManager
{
    public static event System.Action itemDataRequestFailedEvent;
    public static event System.Action<string> onGetUserIdResponseEvent;
    public static event System.Action<bool> onSdkAvailableEvent;
    public static event System.Action<string> purchaseFailedEvent;
    public static event System.Action<AmazonReceipt> purchaseSuccessfulEvent;
    public static event System.Action purchaseUpdatesRequestFailedEvent;

    internal static void Fail(string reason)
    {
        if (purchaseFailedEvent != null)
            purchaseFailedEvent(reason);
    }
}

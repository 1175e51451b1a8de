// Stand-in for the Google Play billing plug-in's result events.
using System;
using System.Collections.Generic;

/// <summary>
/// Both events are raised at once, inside the GoogleIAB call that causes them.
/// </summary>
public static class GoogleIABManager
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;

    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

    internal static void OnPurchaseSucceeded(GooglePurchase purchase)
    {
        if (purchaseSucceededEvent != null)
            purchaseSucceededEvent(purchase);
    }

    internal static void OnQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        if (queryInventorySucceededEvent != null)
            queryInventorySucceededEvent(purchases, skus);
    }
}

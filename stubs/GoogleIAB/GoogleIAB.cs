// Stand-in for the Google Play billing plug-in: nothing is ever paid, unless a test sets it paid.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
    static bool s_PaidForTest;

    // Purchases made while paid for a test and not consumed yet.
    static readonly List<GooglePurchase> s_Owned = new List<GooglePurchase>();

    /// <summary>
    /// Stand-in only, for tests: when true, a purchase succeeds (purchaseSucceededEvent) and stays
    /// owned until consumed. When false (the default) every purchase is cancelled.
    /// </summary>
    public static void SetPaidForTest(bool paid)
    {
        s_PaidForTest = paid;
        if (!paid)
            s_Owned.Clear();
    }

    public static void init(string publicKey)
    {
        Debug.Log("GoogleIAB.init");
    }

    /// <summary>
    /// Reports the purchases still owned (none unless a test set it paid) and no product details.
    /// </summary>
    public static void queryInventory(string[] skus)
    {
        GoogleIABManager.OnQueryInventorySucceeded(new List<GooglePurchase>(s_Owned), new List<GoogleSkuInfo>());
    }

    public static void purchaseProduct(string sku)
    {
        if (!s_PaidForTest)
        {
            Debug.Log("GoogleIAB.purchaseProduct(" + sku + "): cancelled, not paid");
            return;
        }
        GooglePurchase purchase = new GooglePurchase();
        purchase.productId = sku;
        purchase.purchaseState = GooglePurchase.GooglePurchaseState.Purchased;
        purchase.originalJson = "{\"productId\":\"" + sku + "\",\"purchaseState\":0}";
        purchase.signature = string.Empty;
        s_Owned.Add(purchase);
        GoogleIABManager.OnPurchaseSucceeded(purchase);
    }

    public static void consumeProduct(string sku)
    {
        s_Owned.RemoveAll(p => p.productId == sku);
    }
}

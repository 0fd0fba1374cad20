// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo, Prime31.Utils): no store is reached, so every answer is unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GooglePurchase
{
    public string productId;
    public override string ToString() => productId;
}

public class GoogleSkuInfo
{
    public string productId;
    public override string ToString() => productId;
}

public static class GoogleIAB
{
    // Products that a test's own call marks as bought; nothing else adds to it.
    internal static HashSet<string> bought = new HashSet<string>();

    public static void init(string publicKey) { }

    // The store answers after the call returns, as the plug-in's messages do.
    public static void queryInventory(string[] skus) => UnityEngine.Engine.Later(() =>
        GoogleIABManager.InventoryAnswered(new List<GooglePurchase>(), skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList()));

    public static void purchaseProduct(string sku, string developerPayload) => UnityEngine.Engine.Later(() => GoogleIABManager.PurchaseAnswered(sku, bought.Contains(sku)));
}

public static class GoogleIABManager
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;

    // A fresh start: nothing is subscribed.
    internal static void Forget()
    {
        purchaseSucceededEvent = null;
        purchaseFailedEvent = null;
        queryInventorySucceededEvent = null;
        queryInventoryFailedEvent = null;
        GoogleIAB.bought.Clear();
    }

    internal static void InventoryAnswered(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);

    internal static void PurchaseAnswered(string sku, bool paid)
    {
        if (paid) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
        else purchaseFailedEvent?.Invoke("not paid: " + sku, 1);
    }
}

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj) => UnityEngine.Debug.Log(obj is IEnumerable items ? "[" + string.Join(", ", items.Cast<object>()) + "]" : obj);
    }
}

// Stand-in for the Google Play in-app billing plug-in and the game's product list: no store is
// reached. It answers, a frame later as the store would, for an account that has paid for
// nothing: a purchase fails and the inventory holds no purchase. Only the tests can mark a
// product paid (paid is internal, visible to the test assembly alone).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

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

public class IntegerInApps
{
    public static readonly IntegerInApps Instance = new IntegerInApps();
    public string[] allSkus = new string[0];
}

public static class GoogleIAB
{
    internal static readonly List<string> paid = new List<string>();

    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;

    class Answer : MonoBehaviour
    {
        public Action send;

        void Update()
        {
            Destroy(gameObject);
            send();
        }
    }

    static void Later(Action send) { new GameObject("GoogleIAB").AddComponent<Answer>().send = send; }

    public static void queryInventory(string[] skus)
    {
        Later(() => queryInventorySucceededEvent?.Invoke(
            skus.Where(paid.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
            skus.Select(s => new GoogleSkuInfo { productId = s }).ToList()));
    }

    public static void purchaseProduct(string sku)
    {
        Debug.Log("GoogleIAB: purchase " + sku);
        if (paid.Contains(sku))
            Later(() => purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku }));
        else
            Later(() => purchaseFailedEvent?.Invoke("The purchase of " + sku + " was not paid."));
    }
}

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            IEnumerable items = obj as IEnumerable;
            Debug.Log(items == null ? obj : string.Join(", ", items.Cast<object>()));
        }
    }
}

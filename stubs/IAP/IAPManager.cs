// Stand-in for the billing plug-in (not rebuilt): no store here, so the item list is empty and
// every purchase answers On_Fail a frame later: unpaid. Nothing here raises On_Success.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
}

#pragma warning disable 67 // On_Success: only a paid store would raise it
public class IAPManager : MonoBehaviour
{
    static IAPManager manager;

    public static event Action<GooglePurchase> On_Success;
    public static event Action<string, int> On_Fail;

    public Dictionary<string, string> listItem = new Dictionary<string, string>();

    public static IAPManager instance
    {
        get
        {
            if (manager == null)
            {
                manager = new GameObject("IAPManager").AddComponent<IAPManager>();
                DontDestroyOnLoad(manager.gameObject);
            }
            return manager;
        }
    }

    public void PurchaseProduct(string productId) { StartCoroutine(Refuse(productId)); }

    IEnumerator Refuse(string productId)
    {
        yield return null;
        Debug.Log("billing: no store here, " + productId + " is not paid");
        if (On_Fail != null) On_Fail("unpaid: " + productId, 0);
    }
}

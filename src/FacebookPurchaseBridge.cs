/*
 * Routes purchases through Facebook. Purchase hands the sku to UnityBridge with this bridge as the
 * object whose OnPurchaseResponse receives the JSON reply. A reply whose status is not "completed"
 * is reported to the manager as a User_Cancelled failure carrying the reply's error text. Any
 * other reply becomes a NativePurchase that is passed to Consume.
 */
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
using pririto.storage;
using UnityEngine;

/// <summary>
/// Facebook specific purchases bridge
/// </summary>
public class FacebookPurchaseBridge : PurchasesBridge
{
    public FacebookPurchaseBridge(InAppPurchasesManager manager)
        : base(manager)
    {
        Log("FacebookPurchaseBridge");
        // The manager is marked initialized right in the constructor, with no separate setup step.
        manager.Initialized = true;
    }

    public override void Purchase(string sku)
    {
        Log("FacebookPurchaseBridge PURCHASE " + sku);
        UnityBridge.Purchase(sku, this);
    }

    public void OnPurchaseResponse(string result)
    {
        JsonDictionary resultDict = new JsonDictionary(MiniJSON.Json.Deserialize(result) as IDictionary);

        if (resultDict.getString("status", string.Empty) != "completed")
        {
            // hard failure case where it doesn't hit the CONSUME check
            PurchaseFail(resultDict.getString("error", string.Empty));
            return;
        }

        NativePurchase p = new NativePurchase();
        p.Sku = resultDict.getString("package_tag", string.Empty);
        p.Signature = resultDict.getString("signed_request", string.Empty);
        // The whole raw response is kept next to the extracted sku and signed request.
        p.OriginalJson = result;

        Log("FacebookPurchaseBridge CONSUME " + p.Sku);

        Consume(p);
    }

    void PurchaseFail(string errorMessage)
    {
        manager.notify(false, new NativePurchase(NativePurchaseErrorCode.User_Cancelled, errorMessage));
    }
}

/*
 * Sends install and purchase data to the AppsFlyer SDK. Init on the singleton configures the SDK
 * and requests conversion data. The two PurchaseEvent overloads turn either a Unity IAP Product or
 * a server product list into af_purchase rich events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// https://www.appsflyer.com/sdk/unity3d/
/// </summary>
public class AppsFlyer_Manager : Singleton<AppsFlyer_Manager>
{
    public AppsFlyer_Manager()
    {
    }

    public override void Init()
    {
        base.Init();

        Active_AppsFlyer();
    }

    public void Active_AppsFlyer()
    {
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");

        // The string names the object that receives the SDK's conversion data callbacks, so an
        // object with that name must exist to get them.
        AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks");
    }

    public void PurchaseEvent(Product product)
    {
        Dictionary<String, String> eventValues = new Dictionary<String, String>();
        // The revenue value comes from the store's localized price, and the currency comes from
        // the store metadata for the same product.
        eventValues.Add("af_revenue", product.metadata.localizedPrice.ToString());

        eventValues.Add("af_content_type", product.definition.type.ToString());
        eventValues.Add("af_content_id", product.definition.id);
        eventValues.Add("af_currency", product.metadata.isoCurrencyCode);

        AppsFlyer.trackRichEvent("af_purchase", eventValues);
    }

    public void PurchaseEvent(List<IapResponse.Product> products)
    {
        // Each product in the list sends its own af_purchase event with the currency fixed to KRW.
        // An empty list sends nothing.
        foreach (IapResponse.Product p in products)
        {
            Dictionary<String, String> eventValues = new Dictionary<String, String>();
            eventValues.Add("af_revenue", p.price.ToString());

            eventValues.Add("af_content_type", p.type);
            eventValues.Add("af_content_id", p.id);
            eventValues.Add("af_currency", "KRW");

            AppsFlyer.trackRichEvent("af_purchase", eventValues);
        }
    }
}

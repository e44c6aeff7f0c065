// Stand-in for the analytics and crash-report services (the game's DevToDev wrapper Dev2DevScript and
// ExceptionsHandler): each event is recorded in AnalyticsHost.Events and logged.
using System.Collections.Generic;
using UnityEngine;

public static class AnalyticsHost
{
    public static readonly List<string> Events = new List<string>();

    internal static void Record(string name, params object[] values)
    {
        string line = name + "(" + string.Join(", ", values) + ")";
        Events.Add(line);
        Debug.Log("Analytics: " + line);
    }
}

public static class Dev2DevScript
{
    public static void InformAddToCart(decimal price, string currencyCode, string title, string lotType, string productId)
    {
        AnalyticsHost.Record("AddToCart", price, currencyCode, title, lotType, productId);
    }

    public static void InformStartCheckout(decimal price, string currencyCode)
    {
        AnalyticsHost.Record("StartCheckout", price, currencyCode);
    }

    public static void SavePurchase(decimal price, string currencyCode, string title, string productId, string transactionId)
    {
        AnalyticsHost.Record("Purchase", price, currencyCode, title, productId, transactionId);
    }

    public static void SendUTMCompaing()
    {
        AnalyticsHost.Record("UTMCampaign");
    }

    public static void SetAccountCode(string installerPackageName)
    {
        AnalyticsHost.Record("AccountCode", installerPackageName);
    }
}

public static class ExceptionsHandler
{
    public static void SendUnityIapPurchaseFailure(string reason)
    {
        AnalyticsHost.Record("IapPurchaseFailure", reason);
    }
}

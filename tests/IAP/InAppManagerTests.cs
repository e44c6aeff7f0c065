/*
 * Tests InAppManager against a stub store (StoreHost) and an analytics recorder (AnalyticsHost).
 * The constructor clears the manager's static store fields by reflection so purchasing starts
 * uninitialised, and installs a fresh BankModule as the singleton. It also registers three lots
 * priced in different currencies and text formats. Buy returns the third space-separated word of
 * the latest bank payment entry, which the tests use as the transaction id.
 */
using System;
using System.Linq;
using System.Reflection;
using IAP;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.UserData;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class InAppManagerTests : SceneTest
{
    private readonly BankModule _bank = new BankModule();

    public InAppManagerTests()
    {
        foreach (string name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(InAppManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        typeof(BankModule).GetProperty("instance").SetValue(null, _bank);
        StoreHost.Clear();
        AnalyticsHost.Events.Clear();
        LoadingScreen.WaitingForCheckVersion = false;
        UserData.NameModule.MyProfileId = null;
        Lot("gems", ProductType.Consumable, 4.99m, "USD", "$4.99");
        Lot("vip", ProductType.Subscription, 149.5m, "EUR", "149,50 €");
        Lot("pack", ProductType.NonConsumable, 99.999m, "RUB", "99,999 ₽");
    }

    private void Lot(string sku, ProductType type, decimal price, string currency, string priceText)
    {
        _bank.lots.Add(new BankLotData { SKU = sku, ProductType = type });
        StoreHost.SetPrice(sku, price, currency, priceText);
    }

    private static InAppManager Iap => InAppManager.instance;

    private string Buy(string sku)
    {
        Iap.BuyProductID(sku, "lot_" + sku, "offer");
        return _bank.payments.Last().Split(' ')[2];
    }

    [Fact]
    public void TheStartRegistersEachLotOnceUnderItsSkuWithThePlatformPrefix()
    {
        string log = CaptureLog(() =>
        {
            // The first frame initialises purchasing, so the explicit call afterwards only logs
            // "already inited".
            EngineHost.Frame();
            Iap.InitializePurchasing();
        });
        // The store-specific id is the SKU with the Android prefix in front.
        Assert.Contains("definition id gems, definition storeSpecificId " + InAppManager.AndroidPrefix + "gems, definition type Consumable", log);
        Assert.Contains("m_StoreController.products 3", log);
        Assert.Contains("Server: prices gems 4.99 USD, vip 149.5 EUR, pack 99.999 RUB", log);
        Assert.Contains("already inited", log);
    }

    [Fact]
    public void NothingIsRegisteredWhileTheLoadingScreenForbidsPayments()
    {
        LoadingScreen.WaitingForCheckVersion = true;
        Assert.Contains("can't init payment now", CaptureLog(() => EngineHost.Frame()));
        // While the loading screen forbids payments, the price is -1 and no subscription can be
        // bought.
        Assert.Equal(-1f, Iap.GetProductPrice("gems"));
        Assert.False(Iap.CanBuySubscription("vip"));
    }

    [Fact]
    public void EveryFailedBuyEndsTheBuyFlowAndOnlyADeclineIsReported()
    {
        // This buy comes before the store is initialised and still leaves a failed completion.
        Buy("gems");
        EngineHost.Frame();
        AnalyticsHost.Events.Clear();
        Buy("unknown");
        Buy("gems");
        StoreHost.Cancel("gems");
        Buy("gems");

        // Four failed attempts each leave "complete False " with an empty third word, so Buy
        // returns "" for them.
        Assert.Equal(Enumerable.Repeat("complete False ", 4), _bank.payments);
        // The unknown SKU raises no analytics events. The gems attempt logs cart and checkout, and
        // only its cancel reports a failure.
        Assert.Equal(new[] { "AddToCart(4.99, USD, gems, offer, gems)", "StartCheckout(4.99, USD)", "IapPurchaseFailure(PaymentDeclined)" },
            AnalyticsHost.Events.Take(3));
        Assert.Single(AnalyticsHost.Events, e => e.StartsWith("IapPurchaseFailure"));
    }

    [Fact]
    public void PricesAreShownByTemplateStoreTextOrRoundedAndUnknownOnesFallBack()
    {
        EngineHost.Frame();
        // The store's own text wins even with a multiplier of 2.
        Assert.Equal("$4.99", Iap.GetProductCurrencyString("gems", 2f));
        // 149.5 rounds to 150 and halving gives 74.75. For the pack, 99.999 becomes "100.00 RUB"
        // in two-decimal form with the currency code.
        Assert.Equal("150 €", Iap.GetProductCurrencyString("vip"));
        Assert.Equal("74.75 €", Iap.GetProductCurrencyString("vip", 0.5f));
        Assert.Equal("100.00 RUB", Iap.GetProductCurrencyString("pack"));
        Assert.Equal("", Iap.GetProductCurrencyString("unknown"));
        Assert.Equal("RUB", Iap.GetProductCurrency("pack"));
        // Unknown SKUs fall back to "", USD and -1.
        Assert.Equal("USD", Iap.GetProductCurrency("unknown"));
        Assert.Equal(4.99f, Iap.GetProductPrice("gems"));
        Assert.Equal(-1f, Iap.GetProductPrice("unknown"));
    }

    [Fact]
    public void ARestoreWaitsForTheStoreAndRunsOnlyOnApplePlatforms()
    {
        Iap.RestorePurchases();
        // The restore call comes before the store is initialised and only runs once time passes,
        // which on Android just logs that the platform is unsupported.
        string log = CaptureLog(() => EngineHost.Run(0.1f));
        Assert.Contains("Not supported on this platform. Current = Android", log);
        Assert.False(Iap.CanBuySubscription("vip"));

        EngineHost.Platform = RuntimePlatform.OSXPlayer;
        Iap.RestorePurchases();
        // On an Apple platform a restore makes the subscription purchasable.
        Assert.True(Iap.CanBuySubscription("vip"));
    }

    [Fact]
    public void WhileTheTimeConstrainFlagIsSetAnOldPurchaseIsConfirmedByTheServerToo()
    {
        EngineHost.Frame();
        StoreHost.Approve("gems", DateTime.UtcNow.AddDays(-3));
        string old = Buy("gems");
        // With the flag set, a three-day-old purchase stays pending until the next frame, when it
        // is confirmed and logged as a Purchase event carrying its id.
        Assert.True(StoreHost.IsPending(old));
        EngineHost.Frame();
        Assert.False(StoreHost.IsPending(old));
        Assert.Contains("Purchase(4.99, USD, gems, gems, " + old + ")", AnalyticsHost.Events);

        Constants.UseTimeConstrainForAutoRestore = false;
        try
        {
            StoreHost.Approve("gems", DateTime.UtcNow.AddDays(-3));
            string outside = Buy("gems");
            // With the flag off, the old purchase completes at once and logs no analytics event.
            Assert.False(StoreHost.IsPending(outside));
            Assert.DoesNotContain(AnalyticsHost.Events, e => e.EndsWith(outside + ")"));
        }
        finally
        {
            // The flag is static, so it is set back even when an assertion fails.
            Constants.UseTimeConstrainForAutoRestore = true;
        }
    }

    [Fact]
    public void AnIosRestoreOnAnotherProfileIsCheckedInTurnRecordedAndThenTurnedAway()
    {
        EngineHost.Platform = RuntimePlatform.IPhonePlayer;
        EngineHost.Frame();
        UserData.NameModule.MyProfileId = "p1";
        StoreHost.Approve("pack");
        string pack = Buy("pack");
        EngineHost.Frame();
        Assert.False(StoreHost.IsPending(pack));

        UserData.NameModule.MyProfileId = "p2";
        _bank.isStartRestoreItem = true;
        string log = CaptureLog(() =>
        {
            Iap.RestorePurchases();
            EngineHost.Run(0.1f);
        });
        Assert.Contains("RestoreCoroutine end", log);
        // Under a different profile the iOS restore records the transaction as processed but
        // leaves it pending.
        Assert.True(_bank.CheckTransactionProcessed(pack));
        Assert.True(StoreHost.IsPending(pack));

        Iap.RestorePurchases();
        // A second restore reports it unverified and finishes the pending transaction.
        Assert.Equal("verified False " + pack, _bank.payments.Last());
        Assert.False(StoreHost.IsPending(pack));
    }
}

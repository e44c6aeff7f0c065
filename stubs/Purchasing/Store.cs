// Stand-in for the store behind Unity IAP (UnityPurchasing and the store it starts), a billing stand-in
// that answers unpaid. It lists a product only once a test's own call has set its price
// (StoreHost.SetPrice); initialization fails when it lists none. A purchase is declined (PaymentDeclined)
// unless a test's own call has approved it (StoreHost.Approve), or the player cancels it
// (StoreHost.Cancel). An approved purchase gets a new transaction and a receipt that only this store
// issues, goes to the listener's ProcessPurchase and stays pending until it is confirmed.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine.Purchasing
{
    public static class StoreHost
    {
        private static int _transactions;
        private static readonly Dictionary<string, ProductMetadata> Prices = new Dictionary<string, ProductMetadata>();
        private static readonly Dictionary<string, DateTime?> Approved = new Dictionary<string, DateTime?>();
        private static readonly HashSet<string> Cancelled = new HashSet<string>();
        private static readonly HashSet<string> Pending = new HashSet<string>();
        internal static readonly List<Purchase> Purchases = new List<Purchase>();

        /// <summary>
        /// The store of this platform: the App Store on Apple's, Google Play elsewhere.
        /// </summary>
        internal static string StoreName
        {
            get
            {
                RuntimePlatform platform = Application.platform;
                return platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.OSXPlayer ? AppleAppStore.Name : GooglePlay.Name;
            }
        }

        /// <summary>
        /// Lists the product (by its catalogue id) at the price, in the currency, with the store's price text.
        /// </summary>
        public static void SetPrice(string productId, decimal price, string isoCurrencyCode, string priceString)
        {
            Prices[productId] = new ProductMetadata(price, isoCurrencyCode, priceString, productId);
        }

        /// <summary>
        /// The next purchase of the product is paid, dated now or at the date given.
        /// </summary>
        public static void Approve(string productId, DateTime? purchaseDate = null)
        {
            Approved[productId] = purchaseDate;
        }

        /// <summary>
        /// The player cancels the next purchase of the product.
        /// </summary>
        public static void Cancel(string productId)
        {
            Cancelled.Add(productId);
        }

        public static bool IsPending(string transactionId)
        {
            return Pending.Contains(transactionId);
        }

        /// <summary>
        /// A store with nothing listed, approved or bought.
        /// </summary>
        public static void Clear()
        {
            Prices.Clear();
            Approved.Clear();
            Cancelled.Clear();
            Pending.Clear();
            Purchases.Clear();
        }

        /// <summary>
        /// The purchase this store issued the receipt for, or null.
        /// </summary>
        internal static Purchase Issued(string receipt)
        {
            return Purchases.FirstOrDefault(p => p.receipt == receipt);
        }

        internal static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Product[] products = builder.products.Select(d => new Product(d, Prices.TryGetValue(d.id, out ProductMetadata m) ? m : null)).ToArray();
            if (!products.Any(p => p.availableToPurchase))
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var controller = new StoreController(listener, new ProductCollection(products));
            listener.OnInitialized(controller, controller);
        }

        private sealed class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener _listener;

            internal StoreController(IStoreListener listener, ProductCollection products)
            {
                _listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; private set; }

            public void InitiatePurchase(Product product, string payload)
            {
                string id = product.definition.id;
                if (Cancelled.Remove(id))
                {
                    _listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
                    return;
                }
                if (!Approved.TryGetValue(id, out DateTime? date))
                {
                    _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                Approved.Remove(id);
                string transaction = "T" + ++_transactions;
                var purchase = new Purchase(product.definition, transaction, date ?? DateTime.UtcNow, StoreName,
                    JsonConvert.SerializeObject(new { Store = StoreName, TransactionID = transaction, Payload = payload }));
                Purchases.Add(purchase);
                Deliver(purchase);
            }

            private void Deliver(Purchase purchase)
            {
                Product product = products.WithID(purchase.definition.id);
                product.transactionID = purchase.transactionID;
                product.receipt = purchase.receipt;
                Pending.Add(purchase.transactionID);
                if (_listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete)
                    Pending.Remove(purchase.transactionID);
            }

            public void ConfirmPendingPurchase(Product product)
            {
                Pending.Remove(product.transactionID);
            }

            public T GetExtension<T>()
            {
                return (T)(object)this;
            }

            /// <summary>
            /// Delivers again each bought product that stays bought (all but consumables), then reports success.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback)
            {
                foreach (Purchase purchase in Purchases.Where(p => p.definition.type != ProductType.Consumable && products.WithID(p.definition.id) != null).ToList())
                    Deliver(purchase);
                callback(true);
            }
        }
    }

    internal sealed class Purchase
    {
        internal Purchase(ProductDefinition definition, string transactionID, DateTime date, string store, string receipt)
        {
            this.definition = definition;
            this.transactionID = transactionID;
            this.date = date;
            this.store = store;
            this.receipt = receipt;
        }

        internal readonly ProductDefinition definition;
        internal readonly string transactionID;
        internal readonly DateTime date;
        internal readonly string store;
        internal readonly string receipt;
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreHost.Initialize(listener, builder);
        }
    }
}

// Stand-in for Unity IAP (UnityEngine.Purchasing): the catalogue the game builds, the products the store
// answers with and the listener, controller and extension interfaces. The store is in Store.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        /// <summary>
        /// This stub has only these two failure reasons, unlike Unity IAP, whose enum also has
        /// others such as PurchasingUnavailable and Unknown.
        /// </summary>
        UserCancelled,
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        /// <summary>
        /// Unity IAP also reports PurchasingUnavailable and AppNotKnown; this stub has only this
        /// reason.
        /// </summary>
        NoProductsAvailable
    }

    public interface IPurchasingModule
    {
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product, string payload);

        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    /// <summary>
    /// A product's store-specific ids, by store name.
    /// </summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> _ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
                _ids[store] = id;
        }

        internal string For(string store)
        {
            return _ids.TryGetValue(store, out string id) ? id : null;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _ids.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            // This stub ignores the module argument, unlike Unity IAP, which sets the builder up
            // from the module.
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// Adds the product under its id for this platform's store (the product's own id where it has none).
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new ProductDefinition(id, storeIDs.For(StoreHost.StoreName) ?? id, type));
            return this;
        }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public string id { get; private set; }

        public string storeSpecificId { get; private set; }

        public ProductType type { get; private set; }
    }

    public class ProductMetadata
    {
        internal ProductMetadata(decimal price, string currency, string priceString, string title)
        {
            localizedPrice = price;
            isoCurrencyCode = currency;
            localizedPriceString = priceString;
            localizedTitle = title;
            // The description is always empty in this stub; in Unity IAP it comes from the store's
            // answer.
            localizedDescription = string.Empty;
        }

        public decimal localizedPrice { get; private set; }

        public string isoCurrencyCode { get; private set; }

        public string localizedPriceString { get; private set; }

        public string localizedTitle { get; private set; }

        public string localizedDescription { get; private set; }
    }

    /// <summary>
    /// A product of the catalogue; the store lists (makes available) only those it has a price for.
    /// </summary>
    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            availableToPurchase = metadata != null;
            this.metadata = metadata ?? new ProductMetadata(0m, string.Empty, string.Empty, string.Empty);
        }

        public ProductDefinition definition { get; private set; }

        public ProductMetadata metadata { get; private set; }

        public bool availableToPurchase { get; private set; }

        public bool hasReceipt
        {
            get { return receipt != null; }
        }

        public string receipt { get; internal set; }

        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] products)
        {
            all = products;
        }

        public Product[] all { get; private set; }

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }
}

// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security). A receipt validates only
// when the stand-in store issued it: on Apple's store the app receipt lists every purchase made there,
// on Google Play it holds its one purchase. Any other receipt, or one whose store's key (its tangle,
// which names the store) the validator was not given, throws IAPSecurityException.
using System;
using System.Linq;
using System.Text;

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }

        DateTime purchaseDate { get; }

        string transactionID { get; }
    }

    public abstract class PurchaseReceipt : IPurchaseReceipt
    {
        internal PurchaseReceipt(Purchase purchase)
        {
            productID = purchase.definition.storeSpecificId;
            purchaseDate = purchase.date;
            transactionID = purchase.transactionID;
        }

        public string productID { get; private set; }

        public DateTime purchaseDate { get; private set; }

        public string transactionID { get; private set; }
    }

    public class GooglePlayReceipt : PurchaseReceipt
    {
        internal GooglePlayReceipt(Purchase purchase) : base(purchase)
        {
        }
    }

    /// <summary>
    /// A purchase in Apple's app receipt; a subscription runs for a month from its purchase.
    /// </summary>
    public class AppleInAppPurchaseReceipt : PurchaseReceipt
    {
        internal AppleInAppPurchaseReceipt(Purchase purchase) : base(purchase)
        {
            originalTransactionIdentifier = purchase.transactionID;
            originalPurchaseDate = purchase.date;
            if (purchase.definition.type == ProductType.Subscription)
                subscriptionExpirationDate = purchase.date.AddMonths(1);
        }

        public string originalTransactionIdentifier { get; private set; }

        public DateTime cancellationDate { get; private set; }

        public DateTime subscriptionExpirationDate { get; private set; }

        public DateTime originalPurchaseDate { get; private set; }
    }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public static class GooglePlayTangle
    {
        public static byte[] Data()
        {
            return Encoding.UTF8.GetBytes(GooglePlay.Name);
        }
    }

    public static class AppleTangle
    {
        public static byte[] Data()
        {
            return Encoding.UTF8.GetBytes(AppleAppStore.Name);
        }
    }

    public class CrossPlatformValidator
    {
        private readonly byte[] _googlePublicKey;
        private readonly byte[] _appleRootCert;

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
            _googlePublicKey = googlePublicKey;
            _appleRootCert = appleRootCert;
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            Purchase purchase = StoreHost.Issued(unityIAPReceipt);
            if (purchase == null)
                throw new IAPSecurityException("The receipt was not issued by the store");
            byte[] key = purchase.store == GooglePlay.Name ? _googlePublicKey : _appleRootCert;
            if (key == null || Encoding.UTF8.GetString(key) != purchase.store)
                throw new IAPSecurityException("No key for the receipt's store " + purchase.store);
            if (purchase.store == GooglePlay.Name)
                return new IPurchaseReceipt[] { new GooglePlayReceipt(purchase) };
            return StoreHost.Purchases.Where(p => p.store == AppleAppStore.Name).Select(p => new AppleInAppPurchaseReceipt(p)).ToArray<IPurchaseReceipt>();
        }
    }
}

/*
 * Wraps Unity IAP as the store listener for the bank. InitializePurchasing registers each bank lot
 * under its store-specific IDs, and OnInitialized keeps the controller and extension provider that
 * every other method checks through IsInitialized. BuyProductID starts a purchase, and the store
 * answers through ProcessPurchase. ProcessPurchase validates the receipt locally and decides
 * whether the transaction is recent enough to handle. It then either completes the transaction at
 * once or leaves it Pending until a server check through PaymentsHandler calls
 * ProcessPendingPurchase. During an iOS restore, purchases are queued and checked one at a time by
 * the StartRestore coroutine, while subscription state accumulates in _canBuySubscription and
 * _activeSubscriptions for CanBuySubscription to read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NortetiaClient;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.UserData;
using NewAssets.Scripts.Payments;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

using UtilScripts.Common;

using LogUtility;

namespace IAP
{
    public class InAppManager : MonoBehaviour, IStoreListener
    {
        private static InAppManager _instance = null;
        /// <summary>
        /// Finds the scene object named "InAppManager" on first access and caches its component, so
        /// later reads skip the scene search.
        /// </summary>
        public static InAppManager instance
        {
            get
            {
                if (_instance == null)
                {
                    var iapManager = GameObject.Find("InAppManager");
                    _instance = iapManager.GetComponent<InAppManager>();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Stays null until an Apple restore callback reports success and sets it to true, so
        /// CanBuySubscription returns false before that on every platform.
        /// </summary>
        private bool? _canBuySubscription = null;

        /// <summary>
        /// Product IDs of subscriptions treated as already owned. ProcessPurchase adds IDs from
        /// unexpired receipts, and CheckSubscription adds IDs confirmed by the server or held by
        /// another profile.
        /// </summary>
        private List<string> _activeSubscriptions = new List<string>();

        /// <summary>
        /// Maps a subscription transaction ID to the local time it was last handled during a
        /// restore, so repeats of the same transaction within 10 seconds are completed without
        /// further work.
        /// </summary>
        private Dictionary<string, DateTime> subscriptionRetriesTimer = new Dictionary<string, DateTime>();

        /// <summary>
        /// Holds purchases waiting for a sequential server check during an iOS restore;
        /// ProcessPurchase fills it and StartRestore drains it.
        /// </summary>
        private Queue<PurchaseEventArgs> PurchasesQueue = new Queue<PurchaseEventArgs>();

        /// <summary>
        /// True only when the store is initialized, a restore has enabled subscriptions, and the
        /// product is not in the active list. For example, with "sub_month" active, "sub_month"
        /// gives false while any other ID gives true.
        /// </summary>
        public bool CanBuySubscription(string productID)
        {
            if (IsInitialized())
            {
                return _canBuySubscription.HasValue
                    && _canBuySubscription.Value
                    && !_activeSubscriptions.Contains(productID);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Prepended to each lot SKU to form the Apple and Google Play product IDs, while the bare
        /// SKU remains the product ID used by lookups here.
        /// </summary>
        public const string IosPrefix = "com.dorrevik.forgeofgodsblitz.";
        public const string AndroidPrefix = "com.dorrevik.mightyparty.";


        /// <summary>
        /// Static and set only in OnInitialized; IsInitialized requires both references, so a null
        /// in either counts as not initialized.
        /// </summary>
        private static IStoreController m_StoreController;
        private static IExtensionProvider m_StoreExtensionProvider;

        /// <summary>
        /// Non-null while StartRestore runs, which lets ProcessPurchase start at most one restore
        /// coroutine at a time.
        /// </summary>
        private Coroutine RestoreCoroutine;

        /// <summary>
        /// Returns without retrying when already initialized or when LoadingScreen disallows it, so
        /// a caller must call again later; the result arrives asynchronously in OnInitialized or
        /// OnInitializeFailed.
        /// </summary>
        public void InitializePurchasing()
        {
            if (IsInitialized())
            {
                CustomLogger.LogError("Try init payment: already inited");
                return;
            }
            if (!LoadingScreen.canInitPayment())
            {
                CustomLogger.LogError("Try init payment: can't init payment now");
                return;
            }

            CustomLogger.LogError("Try init payment: payment init started");

            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Each lot's SKU becomes the product ID that BuyProductID and ProcessPurchase later
            // look up through WithID.
            List<BankLotData> productsToBuy = BankModule.instance.getCaBuynLotsList();

            foreach (var bankLotData in productsToBuy)
            {
                builder.AddProduct(bankLotData.SKU, bankLotData.ProductType, new IDs
                {
                    {IosPrefix + bankLotData.SKU, AppleAppStore.Name},
                    {
                        AndroidPrefix + bankLotData.SKU, GooglePlay.Name
                    }
                });
            }

            UnityPurchasing.Initialize(this, builder);
        }

        private bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        /// <summary>
        /// productId is the SKU registered at init, and lotStringId travels as a JSON payload with
        /// the purchase. Failure paths report OnPaymentComplete(false) with an empty transaction
        /// ID, and success arrives later through ProcessPurchase.
        /// </summary>
        public void BuyProductID(string productId, string lotStringId, string lotType)
        {

            try
            {
                if (IsInitialized())
                {
                    Product product = m_StoreController.products.WithID(productId);
                    // The add-to-cart and checkout events are skipped while the bank is restoring
                    // items.
                    if (!BankModule.instance.isStartRestoreItem)
                    {
                        Dev2DevScript.InformAddToCart(product.metadata.localizedPrice, product.metadata.isoCurrencyCode, product.metadata.localizedTitle, lotType, product.definition.id);
                        Dev2DevScript.InformStartCheckout(product.metadata.localizedPrice, product.metadata.isoCurrencyCode);
                    }

                    var customInfo = new Dictionary<string, string> { { "lot_string_id", lotStringId } };
                    if (product != null && product.availableToPurchase)
                    {
                        CustomLogger.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                        m_StoreController.InitiatePurchase(product, MyUtil.ToJson(customInfo));

                        // On iPhone, the started transaction is also registered with
                        // PaymentsHandler under the lot string ID.
                        if (Application.platform == RuntimePlatform.IPhonePlayer)
                        {
                            PaymentsHandler.instance.InitAppleTransaction(product.definition.id, lotStringId);
                        }
                    }
                    else
                    {
                        // ... report the product look-up failure situation  
                        CustomLogger.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase" + productId);
                        BankModule.instance.OnPaymentComplete(false, new TransactionIdentifier(string.Empty));
                    }
                }
                else
                {
                    CustomLogger.Log("BuyProductID FAIL. Not initialized.");
                    BankModule.instance.OnPaymentComplete(false, new TransactionIdentifier(string.Empty));
                }
            }
            catch (Exception e)
            {
                // Any exception thrown while starting the purchase ends the same way as a lookup
                // failure: BankModule receives a failed payment.
                CustomLogger.Log("BuyProductID: FAIL. Exception during purchase. " + e + " " + productId);
                BankModule.instance.OnPaymentComplete(false, new TransactionIdentifier(string.Empty));
            }
        }

        /// <summary>
        /// When true, ProcessPurchase completes transactions that fall outside the recency window
        /// without granting them; each RestorePurchases call sets it from its onlyNew argument.
        /// </summary>
        private bool _restoreOnlyNewTransactions = true;

        public void RestorePurchases(bool onlyNew = true)
        {
            if (!IsInitialized())
            {
                CustomLogger.Log("RestorePurchases FAIL. Not initialized.");
                // Defers the whole call until IsInitialized becomes true and then reruns it with
                // the same onlyNew value.
                Initializer.WaitForCondition(IsInitialized, () =>
                {
                    RestorePurchases(onlyNew);
                });
                return;
            }
            _restoreOnlyNewTransactions = onlyNew;
            // Fetch the Apple store-specific subsystem.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                CustomLogger.Log("RestorePurchases started ...");
                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // The callback only signals the end of the restore; the restored purchases
                // themselves arrive one by one in ProcessPurchase. A successful result enables
                // subscription buying only if the flag was never set.
                apple.RestoreTransactions((result) =>
                {
                    CustomLogger.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                    PaymentsHandler.instance.PurchaseList();

                    if (result && !_canBuySubscription.HasValue)
                    {
                        _canBuySubscription = true;
                        Debug.LogError("_canBuySubscription = true");
                    }
                });
            }
            else
            {
                CustomLogger.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }

        // --- IStoreListener

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Purchasing has succeeded initializing. Collect our Purchasing references.
            CustomLogger.Log("Init payment completed");

            // Overall Purchasing system, configured with products for this application.
            m_StoreController = controller;
            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;

            // Logs every product's definition, metadata and receipt for diagnostics; nothing here
            // changes state.
            Product[] all = m_StoreController.products.all;
            CustomLogger.Log("m_StoreController.products " + all.Length);

            foreach (var item in all)
            {
                CustomLogger.Log(
                     "product: " +
                     "definition id " + item.definition.id + ", " +
                     "definition storeSpecificId " + item.definition.storeSpecificId + ", " +

                     "definition type " + item.definition.type + ", " +
                     "product availableToPurchase " + item.availableToPurchase + ", " +
                     "product hasReceipt " + item.hasReceipt + ", " +

                     "isoCurrencyCode " + item.metadata.isoCurrencyCode + ", " +
                     "localizedDescription " + item.metadata.localizedDescription + ", " +
                     "localizedPrice " + item.metadata.localizedPrice + ", " +
                     "localizedPriceString " + item.metadata.localizedPriceString + ", " +
                     "localizedTitle " + item.metadata.localizedTitle);

                if (item.hasReceipt)
                {
                    CustomLogger.Log(item.definition.id + " receipt " + item.receipt);
                }
            }
            try
            {
                // Prices are sent only on mobile, and an exception is only logged, so the
                // references stored above stay set and initialization still counts as done.
                if (Application.isMobilePlatform)
                {
                    PaymentsHandler.instance.SendPrices(controller.products.all.ToList());
                }
            }
            catch (Exception e)
            {
                CustomLogger.LogError("SendPrices error:\n" + e.Message);
            }
        }

        /// <summary>
        /// Returns an empty string when the store is not initialized or the product or its metadata
        /// is missing. Prices under 100 keep two decimals and larger ones are rounded to whole
        /// units, so 4.99 stays 4.99 and 149.4 becomes 149.
        /// </summary>
        public string GetProductCurrencyString(string productId, float? prevPriceCoeff = null)
        {
            if (!IsInitialized())
            {
                CustomLogger.Log("GetProductCurrencyString FAIL. Not initialized.");
                return string.Empty;
            }
            string result = string.Empty;
            try
            {
                if (m_StoreController != null && m_StoreController.products != null)
                {
                    Product product = m_StoreController.products.WithID(productId);
                    if (product != null && product.metadata != null)
                    {
                        decimal productPrice = product.metadata.localizedPrice;
                        decimal roundedProductPrice = Math.Round(productPrice, productPrice < 100 ? 2 : 0);
                        if (prevPriceCoeff != null)
                        {
                            // The coefficient scales the original localized price and replaces the
                            // rounded value above. The 100 threshold is tested on the scaled
                            // price, so 79.99 with coefficient 2 gives 159.98, which rounds to
                            // 160.
                            decimal productPriceWithoutDiscount = product.metadata.localizedPrice * (decimal) prevPriceCoeff.Value;
                            roundedProductPrice = Math.Round(productPriceWithoutDiscount, productPriceWithoutDiscount < 100 ? 2 : 0);
                        }
                        
                        // A localization key per currency code, such as "#bank_lot_price_EUR",
                        // supplies a template whose %price% is replaced by the rounded number.
                        string currencyKey = "#bank_lot_price_" + product.metadata.isoCurrencyCode;
                        bool hasPriceTextKey = Localization.instance.HasKey(currencyKey);
                        if (hasPriceTextKey)
                        {
                            result = Localization.Localize(currencyKey).Replace("%price%", roundedProductPrice.ToString());
                        }
                        else
                        {
                            
                            // Without a template, USD uses the store's own formatted string, while
                            // other currencies use the number plus the code, for example "4.99
                            // EUR".
                            if (product.metadata.isoCurrencyCode == "USD")
                            {
                                result = product.metadata.localizedPriceString;
                            }
                            else
                            {
                                result = roundedProductPrice + " " + product.metadata.isoCurrencyCode;
                            }
                        }
                        
                    }
                }
            }
            catch (Exception e)
            {
                CustomLogger.LogError(string.Format("GetProductCurrencyString exception productId:{1} \n{0}", e.Message, productId));
                return result;
            }
            return result;
        }    
        
        public string GetProductCurrency(string productId)
        {
            // Falls back to "USD" whenever GetProduct returns null, which includes the case where
            // the store is not initialized.
            string result = "USD";
            try
            {
                Product product = GetProduct(productId);
                if (product != null && product.metadata != null)
                {
                    result = product.metadata.isoCurrencyCode;
                }
            }
            catch (Exception e)
            {
                CustomLogger.LogError(string.Format("GetProductCurrency exception productId:{1} \n{0}", e.Message, productId));
                return result;
            }
            return result;
        }
        
        public float GetProductPrice(string productId)
        {
            // -1 is returned when the product or its metadata is unavailable, or when the lookup
            // throws.
            float result = -1;
            try
            {
                Product product = GetProduct(productId);
                if (product != null)
                {
                    CustomLogger.LogError("product != null");
                    if (product.metadata != null)
                    {
                        result = (float)product.metadata.localizedPrice;
                    }
                }
            }
            catch (Exception e)
            {
                CustomLogger.LogError(string.Format("GetProductPrice exception productId:{1} \n{0}", e.Message, productId));
                return result;
            }
            return result;
        }

        /// <summary>
        /// Returns null when the store is not initialized, the product ID is unknown, or the lookup
        /// throws.
        /// </summary>
        private Product GetProduct(string productId)
        {
            Product result = null;
            if (!IsInitialized())
            {
                CustomLogger.Log("GetProduct FAIL. Not initialized.");
                return result;
            }
            try
            {
                if (m_StoreController != null && m_StoreController.products != null)
                {
                    CustomLogger.LogError("m_StoreController.products != null");
                    result = m_StoreController.products.WithID(productId);
                }
            }
            catch (Exception e)
            {
                CustomLogger.LogError(string.Format("GetProductCurrency exception productId:{1} \n{0}", e.Message, productId));
                return result;
            }
            return result;
        }

        /// <summary>
        /// Only logs, so the references stay null and IsInitialized remains false, which lets
        /// InitializePurchasing be attempted again.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            CustomLogger.Log("***OnInitializeFailed InitializationFailureReason:" + error);
        }

        CrossPlatformValidator _validator;
        /// <summary>
        /// Returning Complete finishes the store transaction without any server check. Returning
        /// Pending keeps it open until ProcessPendingPurchase calls ConfirmPendingPurchase.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            CustomLogger.LogError(string.Format("ProcessPurchase: PASS. Product: '{0}' tr_id: '{1}'", args.purchasedProduct.definition.id, args.purchasedProduct.transactionID));
            // Outside a restore, BankModule is told the payment succeeded before the receipt is
            // validated or checked on the server.
            if (!BankModule.instance.isStartRestoreItem)
            {
                CustomLogger.Log("!BankModule.instance.isStartRestoreItem");
                BankModule.instance.OnPaymentComplete(true, new TransactionIdentifier(args.purchasedProduct.transactionID));
            }

            bool validPurchase = true;

            // The validator is built once from the tangle data and the bundle identifier, then
            // reused for every later purchase.
            if (_validator == null)
            {
                _validator = new CrossPlatformValidator(
                    GooglePlayTangle.Data(),
                    AppleTangle.Data(),
                    Application.bundleIdentifier);
            }

            bool skipProduct = false;
            bool isTransactionRecent = false;

            try
            {
                // On Google Play, result has a single product ID.
                // On Apple stores, receipts contain multiple products.
                IPurchaseReceipt[] result = _validator.Validate(args.purchasedProduct.receipt);
                StringBuilder stringBuilder = new StringBuilder();

                // For informational purposes, we list the receipt(s)
                stringBuilder.AppendLine("##########################################");
                stringBuilder.AppendLine("Receipt is valid");

                if (!args.purchasedProduct.availableToPurchase)
                {
                    stringBuilder.AppendLine("!!!!! This product is not available to purchase now!!!!!");
                }
                stringBuilder.AppendLine("Transaction id:" + args.purchasedProduct.transactionID);

                stringBuilder.AppendLine("Type:" + args.purchasedProduct.definition.type);
                stringBuilder.AppendLine("Contents:");

                // For subscriptions, receipts are grouped by product ID, and only each group's
                // receipt with the latest expiration date is examined.
                if (args.purchasedProduct.definition.type == UnityEngine.Purchasing.ProductType.Subscription)
                {
                    var receiptGrops = new Dictionary<string, List<AppleInAppPurchaseReceipt>>();
                    foreach (AppleInAppPurchaseReceipt productReceipt in result.Cast<AppleInAppPurchaseReceipt>().Where(a => a != null))
                    {
                        if (receiptGrops.ContainsKey(productReceipt.productID))
                        {
                            receiptGrops[productReceipt.productID].Add(productReceipt);
                        }
                        else
                        {
                            receiptGrops.Add(productReceipt.productID, new List<AppleInAppPurchaseReceipt> { productReceipt });
                        }
                    }

                    foreach (var receiptGrop in receiptGrops)
                    {
                        var sortedReceipts = receiptGrop.Value.OrderByDescending(a => a.subscriptionExpirationDate);
                        var lastReceipt = sortedReceipts.FirstOrDefault();
                        // isTransactionRecent stays true once any group sets it. A group counts as
                        // recent when its purchase is within Constants.PurchaseAutoRestoreTime
                        // seconds of server time, or whenever UseTimeConstrainForAutoRestore is
                        // set. For example, a 3600-second window with a purchase 1200 seconds old
                        // counts as recent.
                        isTransactionRecent = isTransactionRecent || (DateTimeModule.ServerNow - lastReceipt.purchaseDate).TotalSeconds <= Constants.PurchaseAutoRestoreTime || Constants.UseTimeConstrainForAutoRestore;
                        PrintReceipt(lastReceipt, stringBuilder);
                        // An unexpired newest receipt marks that product as active, which blocks
                        // CanBuySubscription for it.
                        if (lastReceipt != null && lastReceipt.subscriptionExpirationDate > DateTimeModule.ServerNow)
                        {
                            _activeSubscriptions.Add(lastReceipt.productID);
                            Debug.LogError(string.Format("_canBuySubscription={0} found not expired subscription ({1})", _activeSubscriptions, args.purchasedProduct.transactionID));
                        }
                        else
                        {
                            // During a restore, an expired product whose newest receipt is not
                            // this transaction marks this delivery to be skipped.
                            if (BankModule.instance.isStartRestoreItem && lastReceipt != null && args.purchasedProduct.transactionID != lastReceipt.transactionID)
                            {
                                stringBuilder.AppendLine("SKIP RESTORE OLD SUBSCRIPTION");
                                skipProduct = true;
                            }
                        }
                    }

                }
                else
                {


                    // For other product types, recency is judged only on the receipt whose
                    // transaction ID matches this purchase. The flag chooses whether every receipt
                    // or just that one is printed.
                    if (Constants.PrintFullReceiptHistory)
                    {
                        foreach (IPurchaseReceipt productReceipt in result)
                        {
                            stringBuilder.AppendLine("------ITEM------");
                            PrintReceipt(productReceipt, stringBuilder);
                            if (productReceipt.transactionID == args.purchasedProduct.transactionID)
                            {
                                if ((DateTimeModule.ServerNow - productReceipt.purchaseDate).TotalSeconds <= Constants.PurchaseAutoRestoreTime || Constants.UseTimeConstrainForAutoRestore)
                                {
                                    isTransactionRecent = true;
                                }
                            }

                        }
                    }
                    else
                    {
                        IPurchaseReceipt productReceipt = result.FirstOrDefault(a => a.transactionID == args.purchasedProduct.transactionID);
                        if (productReceipt != null)
                        {
                            if ((DateTimeModule.ServerNow - productReceipt.purchaseDate).TotalSeconds <= Constants.PurchaseAutoRestoreTime || Constants.UseTimeConstrainForAutoRestore)
                            {
                                isTransactionRecent = true;
                            }
                        }
                        if (productReceipt != null)
                        {
                            PrintReceipt(productReceipt, stringBuilder);
                        }
                    }
                }

                CustomLogger.Log(stringBuilder.ToString());
            }
            catch (IAPSecurityException)
            {
                CustomLogger.Log("Invalid receipt, not unlocking content");
                validPurchase = false;
            }

            // A skipped product, or one outside the recency window while only new transactions are
            // wanted, is completed here without metrics or server checks. An invalid receipt
            // leaves isTransactionRecent false, so it also ends here in that mode.
            if (skipProduct || (!isTransactionRecent && _restoreOnlyNewTransactions))
            {
                return PurchaseProcessingResult.Complete;
            }

            // Apply metric
            if (validPurchase)
            {
                Dev2DevScript.SavePurchase(args.purchasedProduct.metadata.localizedPrice, args.purchasedProduct.metadata.isoCurrencyCode, args.purchasedProduct.metadata.localizedTitle,
                    args.purchasedProduct.definition.id, args.purchasedProduct.transactionID);
            }

            // During a restore, a subscription transaction delivered again within 10 seconds of
            // the stored local time is completed; otherwise its timestamp is refreshed and
            // processing continues.
            if (args.purchasedProduct.definition.type == UnityEngine.Purchasing.ProductType.Subscription && BankModule.instance.isStartRestoreItem)
            {
                if (!subscriptionRetriesTimer.ContainsKey(args.purchasedProduct.transactionID) ||
                    (DateTime.Now - subscriptionRetriesTimer[args.purchasedProduct.transactionID]).TotalSeconds > 10f)
                {
                    subscriptionRetriesTimer[args.purchasedProduct.transactionID] = DateTime.Now;
                }
                else
                {
                    return PurchaseProcessingResult.Complete;
                }
            }

            CustomLogger.LogWarning(string.Format("Prepare to validate transaction {0}", args.purchasedProduct.transactionID));
            if (validPurchase)
            {

                // A transaction BankModule already recorded is only short-circuited during a
                // restore, where it is reported as unverified and completed. Outside a restore it
                // still goes to the server check.
                if (Constants.CheckProcessedTransactions && BankModule.instance.CheckTransactionProcessed(args.purchasedProduct.transactionID))
                {
                    if (BankModule.instance.isStartRestoreItem)
                    {
                        CustomLogger.LogWarning(string.Format("Transaction {0} already processed", args.purchasedProduct.transactionID));
                        var tr = new TransactionIdentifier(args.purchasedProduct.transactionID);
                        BankModule.instance.OnPaymentVerified(false, tr, null);

                        return PurchaseProcessingResult.Complete;
                    }
                }

                // During a restore on iOS the purchases are checked one after another by StartRestore.
                if (BankModule.instance.isStartRestoreItem && Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    PurchasesQueue.Enqueue(args);
                    // New items enqueued while the coroutine runs are picked up, because
                    // StartRestore re-reads the queue count on every loop.
                    RestoreCoroutine = RestoreCoroutine ?? StartCoroutine(StartRestore());
                    return PurchaseProcessingResult.Pending;
                }
                CustomLogger.Log(string.Format("Validate purchase on server {0}", args.purchasedProduct.transactionID));
                // The server result arrives in the callback and decides between confirming and
                // rejecting the pending purchase.
                PaymentsHandler.instance.gpPurchaseCheck(args.purchasedProduct.receipt, args.purchasedProduct.transactionID,
                    args.purchasedProduct.metadata.isoCurrencyCode,
                    a => ProcessPendingPurchase(a, args.purchasedProduct));
            }
            else
            {
                CustomLogger.LogWarning("purchase is not valid!");

                // Reached only for an invalid receipt that was not completed earlier; the
                // transaction is returned Pending and is not confirmed here.
                BankModule.instance.OnPaymentVerified(validPurchase, new TransactionIdentifier(args.purchasedProduct.transactionID), null);
            }

            return PurchaseProcessingResult.Pending;
        }

        /// <summary>
        /// Marks the product as owned when the transaction belongs to a different profile, whatever
        /// the result, or when the server check succeeded for this profile. Contains checks keep
        /// each ID once.
        /// </summary>
        private void CheckSubscription(bool success, string profileId, string transactionID, string productID)
        {
            if (profileId != UserData.NameModule.MyProfileId)
            {
                if (!_activeSubscriptions.Contains(productID))
                {
                    _activeSubscriptions.Add(productID);
                }
                Debug.LogError(string.Format("_canBuySubscription={0} wrong account, transaction {1} is on {2}", _activeSubscriptions, transactionID, profileId));
            }
            else if (success)
            {
                if (!_activeSubscriptions.Contains(productID))
                {
                    _activeSubscriptions.Add(productID);
                }
                Debug.LogError(string.Format("_canBuySubscription={0} active subscription {1}", _activeSubscriptions, transactionID));
            }
        }

        /// <summary>
        /// Apple-specific fields are appended only when the receipt is an Apple receipt; the
        /// product ID, date and transaction ID are appended for every receipt.
        /// </summary>
        private static void PrintReceipt(IPurchaseReceipt productReceipt, StringBuilder stringBuilder)
        {
            AppleInAppPurchaseReceipt apple = productReceipt as AppleInAppPurchaseReceipt;

            if (apple != null)
            {
                stringBuilder.AppendLine("apple reciept:");
                stringBuilder.AppendLine("originalTransactionIdentifier:" + apple.originalTransactionIdentifier);
                stringBuilder.AppendLine("cancellationDate:" + apple.cancellationDate);
                stringBuilder.AppendLine("subscriptionExpirationDate:" + apple.subscriptionExpirationDate);
                stringBuilder.AppendLine("originalPurchaseDate:" + apple.originalPurchaseDate);
            }
            stringBuilder.AppendLine("prod_id:" + productReceipt.productID);
            stringBuilder.AppendLine("date:" + productReceipt.purchaseDate);
            stringBuilder.AppendLine("transaction_id:" + productReceipt.transactionID);
        }

        /// <summary>
        /// Checks queued purchases strictly one at a time, waiting for each server callback before
        /// moving on. After every Constants.AppleReciepsPortionSize checks it pauses for the
        /// cooldown; with a size of 5, it pauses after the 5th, 10th and so on. At the end it
        /// clears RestoreCoroutine so a later restore can start a new one.
        /// </summary>
        public IEnumerator StartRestore()
        {
            Debug.LogError("RestoreCoroutine start");
            int counter = 0;
            bool completed = false;
            while (PurchasesQueue.Count > 0)
            {
                var item = PurchasesQueue.Dequeue();
                PaymentsHandler.instance.iosPurchaseCheck(item.purchasedProduct.receipt, item.purchasedProduct.transactionID,
                    item.purchasedProduct.metadata.isoCurrencyCode, (res, profileId) =>
                    {
                        // The subscription ownership check runs only for subscription products
                        // that are currently available to purchase.
                        if (item.purchasedProduct.definition.type == UnityEngine.Purchasing.ProductType.Subscription && item.purchasedProduct.availableToPurchase)
                        {
                            CheckSubscription(res, profileId, item.purchasedProduct.transactionID, item.purchasedProduct.definition.id);
                        }
                        ProcessPendingPurchase(res, item.purchasedProduct);
                        completed = true;
                    });
                counter++;

                yield return new WaitUntil(() => completed);

                if (counter >= Constants.AppleReciepsPortionSize)
                {
                    yield return new WaitForSeconds(Constants.AppleReciepsPortionCooldown);
                    counter = 0;
                }

                // completed is shared with each callback through closure, so it is reset here
                // before the next item's WaitUntil.
                completed = false;
            }
            Debug.LogError("RestoreCoroutine end");
            RestoreCoroutine = null;

        }

        /// <summary>
        /// On success, confirming the pending purchase finishes the store transaction. On failure,
        /// the transaction is only recorded as processed, so a later restore delivery of it takes
        /// the already-processed path in ProcessPurchase.
        /// </summary>
        public void ProcessPendingPurchase(bool success, Product product)
        {
            if (success)
            {
                CustomLogger.LogWarning(string.Format("Confirm pending purchase {0}", product.transactionID));
                m_StoreController.ConfirmPendingPurchase(product);
            }
            else
            {
                CustomLogger.LogWarning(string.Format("Reject pending purchase {0}", product.transactionID));
                BankModule.instance.AddProcessedTransaction(product.transactionID);
            }
        }

        /// <summary>
        /// BankModule is informed first. A user cancellation is not reported to ExceptionsHandler,
        /// while every other failure reason is.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            BankModule.instance.OnPaymentComplete(false, new TransactionIdentifier(string.Empty));
            CustomLogger.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
            if (failureReason != PurchaseFailureReason.UserCancelled)
            {
                ExceptionsHandler.SendUnityIapPurchaseFailure(failureReason.ToString());
            }
        }
    }
}

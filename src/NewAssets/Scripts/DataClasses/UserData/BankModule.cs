using System.Collections.Generic;
using LogUtility;
using NewAssets.Scripts.Payments;

namespace NewAssets.Scripts.DataClasses.UserData
{
    /// <summary>
    /// The player's bank, held in memory: the lots on sale for money, the ends of the buy flows and
    /// their verifications, and the transactions already dealt with.
    /// </summary>
    public class BankModule
    {
        public static BankModule instance { get; private set; } = new BankModule();

        private readonly HashSet<string> _processedTransactions = new HashSet<string>();

        public readonly List<BankLotData> lots = new List<BankLotData>();

        /// <summary>
        /// Each end of a buy flow ("complete") and each verification ("verified"), with its result and
        /// transaction, in order.
        /// </summary>
        public readonly List<string> payments = new List<string>();

        /// <summary>
        /// True while a restore of bought items runs.
        /// </summary>
        public bool isStartRestoreItem { get; set; }

        public List<BankLotData> getCaBuynLotsList()
        {
            return lots;
        }

        public void OnPaymentComplete(bool success, TransactionIdentifier transaction)
        {
            Record("complete", success, transaction);
        }

        public void OnPaymentVerified(bool success, TransactionIdentifier transaction, object data)
        {
            Record("verified", success, transaction);
        }

        public bool CheckTransactionProcessed(string transactionId)
        {
            return _processedTransactions.Contains(transactionId);
        }

        public void AddProcessedTransaction(string transactionId)
        {
            _processedTransactions.Add(transactionId);
        }

        private void Record(string step, bool success, TransactionIdentifier transaction)
        {
            string entry = step + " " + success + " " + transaction;
            payments.Add(entry);
            CustomLogger.Log("Bank: payment " + entry);
        }
    }
}

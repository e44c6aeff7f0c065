// Stand-in for the game's server client (namespace NortetiaClient): the payments handler, and the
// connection that hands the answers back. The server answers on a later frame, computed from the request and the state it keeps. Its purchase
// checks answer unpaid unless the store issued the receipt for that transaction (so only a purchase a
// test's own call approved passes), and the transaction is the asking profile's.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

namespace NortetiaClient
{
    public class PaymentsHandler
    {
        public static readonly PaymentsHandler instance = new PaymentsHandler();

        /// <summary>
        /// The profile each checked transaction belongs to: the first that had it checked.
        /// </summary>
        private readonly Dictionary<string, string> _owners = new Dictionary<string, string>();

        public void InitAppleTransaction(string productId, string lotStringId)
        {
            Debug.Log("Server: Apple transaction begun for " + productId + " (" + lotStringId + ")");
        }

        public void PurchaseList()
        {
            string profile = UserData.NameModule.MyProfileId;
            ServerConnection.Answer(() => Debug.Log("Server: purchases of " + profile + ": "
                + string.Join(", ", _owners.Where(o => o.Value == profile).Select(o => o.Key))));
        }

        public void SendPrices(List<Product> products)
        {
            Debug.Log("Server: prices " + string.Join(", ", products.Select(p => p.definition.id + " " + p.metadata.localizedPrice + " " + p.metadata.isoCurrencyCode)));
        }

        public void gpPurchaseCheck(string receipt, string transactionId, string currencyCode, Action<bool> onResult)
        {
            iosPurchaseCheck(receipt, transactionId, currencyCode, (paid, owner) => onResult(paid));
        }

        /// <summary>
        /// Answers whether the purchase is paid for the asking profile, and the profile it belongs to.
        /// </summary>
        public void iosPurchaseCheck(string receipt, string transactionId, string currencyCode, Action<bool, string> onResult)
        {
            string profile = UserData.NameModule.MyProfileId;
            ServerConnection.Answer(() =>
            {
                Purchase purchase = StoreHost.Issued(receipt);
                bool issued = purchase != null && purchase.transactionID == transactionId;
                if (issued && !_owners.ContainsKey(transactionId))
                    _owners[transactionId] = profile;
                _owners.TryGetValue(transactionId, out string owner);
                onResult(issued && owner == profile, owner);
            });
        }
    }

    /// <summary>
    /// The connection's hidden object on the player loop: it hands each answer back on the next frame.
    /// </summary>
    internal class ServerConnection : MonoBehaviour
    {
        private static ServerConnection _instance;
        private readonly Queue<Action> _answers = new Queue<Action>();

        internal static void Answer(Action answer)
        {
            if (_instance == null)
                _instance = new GameObject("[Server]").AddComponent<ServerConnection>();
            _instance._answers.Enqueue(answer);
        }

        private void Update()
        {
            for (int n = _answers.Count; n > 0; n--)
                _answers.Dequeue()();
        }
    }
}

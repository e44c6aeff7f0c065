namespace NewAssets.Scripts.Payments
{
    /// <summary>
    /// A store transaction; an empty id stands for none (a purchase that failed).
    /// </summary>
    public class TransactionIdentifier
    {
        public TransactionIdentifier(string transactionId)
        {
            this.transactionId = transactionId;
        }

        public readonly string transactionId;

        public override string ToString()
        {
            return transactionId;
        }
    }
}

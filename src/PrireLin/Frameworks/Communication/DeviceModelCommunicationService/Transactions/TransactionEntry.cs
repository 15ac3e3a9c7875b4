using System.Collections;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions
{
    /// <summary>
    /// One queued use of a configured Transaction, which DMCommMasterServer.TransactionEntries2DeviceTransactions turns into device transactions.
    /// </summary>
    public class TransactionEntry
    {
        public enum TransactionDirection
        {
            Read,
            Write
        }

        private readonly Transaction _transaction;
        private readonly IDictionary _transactionContext;

        /// <param name="context">the communication context of the requested parameters (e.g. the FF block's index offset)</param>
        public TransactionEntry(Transaction transaction, IDictionary context)
        {
            _transaction = transaction;
            _transactionContext = context ?? new Hashtable();
        }

        public Transaction Transaction
        {
            get { return _transaction; }
        }

        public IDictionary TransactionContext
        {
            get { return _transactionContext; }
        }

        public TransactionDirection Direction
        {
            get { return _transaction.direction; }
        }
    }
}

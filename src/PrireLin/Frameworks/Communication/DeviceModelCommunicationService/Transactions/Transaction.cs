using System.Collections.Specialized;
using CoDIA.DeviceCommunication.Contract;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions
{
    /// <summary>
    /// A device transaction of the application's device communication configuration (the read or write of a device parameter), given its carrying types by DMCommMasterServer.PrepareTransactionTypes.
    /// </summary>
    public class Transaction
    {
        /// <summary>
        /// The transaction's name in the configuration.
        /// </summary>
        public string id;

        /// <summary>
        /// Whether the transaction reads or writes its parameters.
        /// </summary>
        public TransactionEntry.TransactionDirection direction;

        /// <summary>
        /// The protocol commands (name/value) that address the data, applied in order.
        /// </summary>
        public Command[] Command = new Command[0];

        /// <summary>
        /// The device parameters the transaction carries, in the order of their data.
        /// </summary>
        public TransactionParameter[] Parameters = new TransactionParameter[0];

        /// <summary>
        /// The types that carry the transaction out, by key (set by the master server).
        /// </summary>
        public HybridDictionary _types;

        public bool IsRead
        {
            get { return direction == TransactionEntry.TransactionDirection.Read; }
        }

        public bool IsWrite
        {
            get { return direction == TransactionEntry.TransactionDirection.Write; }
        }
    }
}

using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions
{
    /// <summary>
    /// The protocol form of a TransactionEntry that a device model communication server sends down and evaluates the answer of (DMCommMasterServer.ProcessTransactionResponse).
    /// </summary>
    public class DeviceTransactionBase
    {
        private TransactionEntry _commRequest;
        private TransactionRequestBase _transactionRequest;

        protected DeviceTransactionBase()
        {
        }

        /// <param name="t">the queued entry</param>
        /// <param name="request">the protocol request that carries it</param>
        public DeviceTransactionBase(TransactionEntry t, TransactionRequestBase request)
        {
            _commRequest = t;
            _transactionRequest = request;
        }

        /// <summary>
        /// Sets the entry and the protocol request of a device transaction made without them.
        /// </summary>
        protected void Initialize(TransactionEntry t, TransactionRequestBase request)
        {
            _commRequest = t;
            _transactionRequest = request;
        }

        /// <summary>
        /// The queued entry this device transaction carries out.
        /// </summary>
        public TransactionEntry CommRequest
        {
            get { return _commRequest; }
        }

        /// <summary>
        /// The protocol request sent down for it.
        /// </summary>
        public TransactionRequestBase TransactionRequest
        {
            get { return _transactionRequest; }
        }
    }
}

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService
{
    /// <summary>
    /// The communication DTM's side of an FDT channel: the FDT documents a child DTM sends through
    /// the channel (connect, disconnect, transactions) are carried out as the protocol's requests to
    /// the next transaction server (the DTM's own communication), and the answers go back to the one
    /// client (the FDT host) as FDT documents. The derived proxy does the protocol's translation;
    /// an abort of the protocol's connection reaches the client as the derived proxy converts it.
    /// </summary>
    public abstract class FdtToProtocolTransactionProxy : ITransactionManagementServer
    {
        protected readonly string _sequenceDomain;
        protected readonly FdtCommDocumentManager _docMgr;
        protected ITransactionManagementClient _oneAndOnlyClient;
        protected ITransactionManagementServer _server;
        private readonly TransactionManagementClient _nextClient = new TransactionManagementClient();

        protected FdtToProtocolTransactionProxy(string sequenceDomain, FdtCommDocumentManager docManager)
        {
            DbC.RequireParameterNotNull(this, docManager);
            _sequenceDomain = sequenceDomain;
            _docMgr = docManager;
            _nextClient.ConnectionAborted += NextClient_ConnectionAborted;
        }

        /// <summary>
        /// The client the proxy answers; the proxy serves one client only.
        /// </summary>
        public IAbstractServer AddClient(ITransactionManagementClient client)
        {
            DbC.RequireParameterNotNull(this, client);
            DbC.Require(this, _oneAndOnlyClient == null, "Only one client is served");
            _oneAndOnlyClient = client;
            return this;
        }

        /// <summary>
        /// The client the next transaction server answers the proxy's requests on.
        /// </summary>
        public IAbstractClient GetTransactionManagementClient()
        {
            return _nextClient;
        }

        public void SetNextTransactionServer(ITransactionManagementServer server)
        {
            DbC.RequireParameterNotNull(this, server);
            _server = server;
        }

        /// <summary>
        /// The parameters the client is told when the next server aborts the connection.
        /// </summary>
        protected abstract AbortResponseParameters ConvertCommunicationAbortedNotification(AbortResponseParameters parameters, ConnectionHandle handle);

        private void NextClient_ConnectionAborted(ConnectionHandle handle, AbortResponseParameters parameters)
        {
            if (_oneAndOnlyClient != null)
                _oneAndOnlyClient.ConnectionAbortedNotification(handle, ConvertCommunicationAbortedNotification(parameters, handle));
        }

        public abstract void OpenConnectionRequest(int requestId, int clientRef, string name, OpenRequestParameters parameters);

        public abstract void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters);

        public abstract void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions);

        /// <summary>
        /// An FDT channel's connection is given up at once; the connection below goes when the
        /// child DTM's disconnect closes it.
        /// </summary>
        public virtual void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
        {
            _oneAndOnlyClient.AbortConnectionResponse(requestId, CoDIAException.Success, _docMgr.FailOnErrorCreateAbortResponseParameters());
        }

        /// <summary>
        /// FDT channels carry one transaction at a time; a lock holds nothing more.
        /// </summary>
        public virtual void LockConnectionRequest(int requestId, ConnectionHandle handle)
        {
            _oneAndOnlyClient.LockConnectionResponse(requestId, CoDIAException.Success, handle, string.Empty);
        }

        public virtual void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
        {
            _oneAndOnlyClient.UnlockConnectionResponse(requestId, CoDIAException.Success, handle);
        }
    }
}

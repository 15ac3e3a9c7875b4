using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.TransactionManagementService;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService
{
    /// <summary>
    /// The communication DTM's side of an FDT channel: the FDT documents a child DTM sends through
    /// the channel (connect, disconnect, transactions) are carried out as the protocol's requests to
    /// the next transaction server (the DTM's own communication), and the answers go back to the one
    /// client (the FDT host) as FDT documents. The document manager translates between the FDT
    /// documents and the protocol's requests and answers (a derived proxy may translate itself, as
    /// the FF one does); each connection keeps the communication reference its FDT documents name.
    /// The child's documents are read through the document manager (as the protocol's documents,
    /// checked against its schemas), whatever form the channel hands them in.
    /// </summary>
    public class FdtToProtocolTransactionProxy : ITransactionManagementServer
    {
        protected readonly string _sequenceDomain;
        protected readonly FdtCommDocumentManager _docMgr;
        protected ITransactionManagementClient _oneAndOnlyClient;
        protected ITransactionManagementServer _server;
        private readonly TransactionManagementClient _nextClient = new TransactionManagementClient();

        private readonly Dictionary<ConnectionHandle, Guid> _commReferences = new Dictionary<ConnectionHandle, Guid>();

        public FdtToProtocolTransactionProxy(string sequenceDomain, FdtCommDocumentManager docManager)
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
        protected virtual AbortResponseParameters ConvertCommunicationAbortedNotification(AbortResponseParameters parameters, ConnectionHandle handle)
        {
            Guid commReference;
            _commReferences.TryGetValue(handle, out commReference);
            return _docMgr.ConvertAbortedNotification(handle, commReference.ToString().ToUpper());
        }

        private void NextClient_ConnectionAborted(ConnectionHandle handle, AbortResponseParameters parameters)
        {
            if (_oneAndOnlyClient != null)
                _oneAndOnlyClient.ConnectionAbortedNotification(handle, ConvertCommunicationAbortedNotification(parameters, handle));
        }

        /// <summary>
        /// A ConnectRequest document is opened as the protocol's connection; the answer is the
        /// ConnectResponse document of a new communication reference, with the connection's handle.
        /// </summary>
        public virtual void OpenConnectionRequest(int requestId, int clientRef, string name, OpenRequestParameters parameters)
        {
            TranslatedOpenRequestParameters translated = (TranslatedOpenRequestParameters)parameters;
            // the child's document as the protocol's (the channel reads it as it comes)
            CoDIAException checkResult;
            XmlDocument request = _docMgr.CheckConnectRequestDocument(translated.XmlDocument.OuterXml, out checkResult);
            if (request == null)
            {
                _oneAndOnlyClient.OpenConnectionResponse(requestId, checkResult, null, null);
                return;
            }
            OpenRequestParameters open = _docMgr.ConvertOpenRequestParameters(translated.DtmChannel, request);
            SequenceContext context = new SequenceContext(_sequenceDomain);
            CoRoutine.ExecuteSequenceFunction(context, Sequence_OpenConnectionRequest(context, requestId, clientRef, name, open));
        }

        [SequenceFunction("OpenConnectionRequest")]
        private IEnumerable Sequence_OpenConnectionRequest(SequenceContext context, int requestId, int clientRef, string name, OpenRequestParameters open)
        {
            _server.OpenConnectionRequest(context.RequestIdentifier, clientRef, name, open);
            yield return context.WaitForResponse();
            CommunicationManagementClientData.OpenConnectionResponse response = (CommunicationManagementClientData.OpenConnectionResponse)context.ExecutionResult.Result;
            if (!response.ResponseCode.IsSuccess())
            {
                // the ConnectResponse without a communication reference carries the failure (e.g. the device's exception code)
                _oneAndOnlyClient.OpenConnectionResponse(requestId, response.ResponseCode, null, new FdtCommOpenResponseParameters(Guid.Empty, XmlDocumentFormatter.Format(_docMgr.CreateDocument(response.ResponseCode, response.ResponseData, string.Empty, open))));
                yield break;
            }
            Guid commReference = Guid.NewGuid();
            _commReferences[response.Handle] = commReference;
            XmlDocument document = _docMgr.CreateDocument(response.ResponseCode, response.ResponseData, commReference.ToString().ToUpper(), open);
            _oneAndOnlyClient.OpenConnectionResponse(requestId, CoDIAException.Success, response.Handle, new FdtCommOpenResponseParameters(commReference, XmlDocumentFormatter.Format(document)));
        }

        /// <summary>
        /// A DisconnectRequest document closes the protocol's connection; the answer is the
        /// DisconnectResponse document.
        /// </summary>
        public virtual void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            string commReference;
            CloseRequestParameters close = _docMgr.ConvertCloseRequestParameters(_docMgr.ValidateDocument(((TranslatedCloseRequestParameters)parameters).XmlDocument.OuterXml), out commReference);
            SequenceContext context = new SequenceContext(_sequenceDomain);
            CoRoutine.ExecuteSequenceFunction(context, Sequence_CloseConnectionRequest(context, requestId, handle, close, commReference));
        }

        [SequenceFunction("CloseConnectionRequest")]
        private IEnumerable Sequence_CloseConnectionRequest(SequenceContext context, int requestId, ConnectionHandle handle, CloseRequestParameters close, string commReference)
        {
            _server.CloseConnectionRequest(context.RequestIdentifier, handle, close);
            yield return context.WaitForResponse();
            CommunicationManagementClientData.CloseConnectionResponse response = (CommunicationManagementClientData.CloseConnectionResponse)context.ExecutionResult.Result;
            _commReferences.Remove(handle);
            XmlDocument document = _docMgr.CreateDocument(response.Parameters, commReference, close);
            _oneAndOnlyClient.CloseConnectionResponse(requestId, response.ResponseCode, new FdtCommCloseResponseParameters(new Guid(commReference), XmlDocumentFormatter.Format(document)));
        }

        /// <summary>
        /// A TransactionRequest document is carried out as the protocol's transactions; the answer
        /// is their TransactionResponse document.
        /// </summary>
        public virtual void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
        {
            string commReference;
            TransactionRequestBase[] requests = _docMgr.ConvertTransactionRequests(_docMgr.ValidateDocument(((TranslatedTransactionRequestBase)transactions[0]).XmlDocument.OuterXml), out commReference);
            SequenceContext context = new SequenceContext(_sequenceDomain);
            CoRoutine.ExecuteSequenceFunction(context, Sequence_ExecuteTransactionsRequest(context, requestId, handle, lockKey, requests, commReference));
        }

        [SequenceFunction("ExecuteTransactionsRequest")]
        private IEnumerable Sequence_ExecuteTransactionsRequest(SequenceContext context, int requestId, ConnectionHandle handle, string lockKey, TransactionRequestBase[] requests, string commReference)
        {
            _server.ExecuteTransactionsRequest(context.RequestIdentifier, handle, lockKey, requests);
            yield return context.WaitForResponse();
            TransactionManagementClientData.ExecuteTransactionsResponse response = (TransactionManagementClientData.ExecuteTransactionsResponse)context.ExecutionResult.Result;
            if (response.TransactionResponses == null || response.TransactionResponses.Length == 0)
            {
                _oneAndOnlyClient.ExecuteTransactionsResponse(requestId, response.ResponseCode, handle, new TransactionResponseBase[0]);
                yield break;
            }
            string transactionIdentifier;
            XmlDocument document = _docMgr.CreateDocument(response.TransactionResponses, commReference, out transactionIdentifier);
            _oneAndOnlyClient.ExecuteTransactionsResponse(requestId, response.ResponseCode, handle,
                new TransactionResponseBase[] { new FdtCommTransactionResponseParameters(transactionIdentifier, new Guid(commReference), XmlDocumentFormatter.Format(document)) });
        }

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

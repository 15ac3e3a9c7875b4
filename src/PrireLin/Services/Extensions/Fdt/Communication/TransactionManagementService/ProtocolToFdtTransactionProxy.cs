/*
 * Sits between a DTM's protocol-level communication client and its parent's FDT channel. Open,
 * close and transaction requests are turned into FDT XML documents by the document manager, sent
 * to the next transaction server, and the returned documents are converted back before the single
 * client is answered. Each of these runs as a two-position sequence: position 0 sends and yields,
 * and position 1 reads ExecutionResult and answers. A handle-to-reference table links them: a
 * successful open records the reference from the parent's ConnectResponse, close and transactions
 * read it, and close, abort and aborted notifications remove it. Abort, lock and unlock are
 * answered at once without the parent's channel.
 */
using System;
using System.Collections;
using System.Xml;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Application.Communication.FdtCommunicationTranslationService;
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
    /// A DTM's side of its parent's FDT channel: the protocol's requests of the DTM's communication
    /// (its one client) go as FDT documents (made by the document manager) to the next transaction
    /// server (the FDT host's channel of the parent), and the parent's answer documents come back
    /// as the protocol's answers. Each connection keeps the communication reference the parent's
    /// ConnectResponse gave it. Where abortOnFailure is set, a transaction answer that gives the
    /// connection up ends it: the client is told the connection was aborted.
    /// </summary>
    public class ProtocolToFdtTransactionProxy : ITransactionManagementServer
    {
        /// <summary>
        /// Domain of every SequenceContext this proxy creates through CreateSequenceContext.
        /// </summary>
        protected readonly string _sequenceDomain;
        protected readonly FdtCommDocumentManager _docMgr;
        /// <summary>
        /// When true, a transaction answer for which the manager reports abortConnection ends the
        /// connection locally, as if the parent's channel had aborted it.
        /// </summary>
        protected readonly bool _abortOnFailure;
        /// <summary>
        /// Set once through AddClient; every answer and notification of the proxy goes to this
        /// client.
        /// </summary>
        protected ITransactionManagementClient _oneAndOnlyClient;
        /// <summary>
        /// The parent's FDT channel; it stays null until SetNextTransactionServer is called, and
        /// AcceptOpenConnectionRequest refuses opens while it is null.
        /// </summary>
        protected ITransactionManagementServer _server;

        /// <summary>
        /// The communication reference (string) of each open connection by its handle.
        /// </summary>
        protected readonly Hashtable _handleToCommunicationReference = new Hashtable();

        /// <summary>
        /// Handed out by GetTransactionManagementClient as the client on which the next server
        /// answers; the constructor subscribes to its ConnectionAborted event.
        /// </summary>
        private readonly TransactionManagementClient _nextClient = new TransactionManagementClient();

        public ProtocolToFdtTransactionProxy(string sequenceDomain, FdtCommDocumentManager docManager, bool abortOnFailure)
        {
            DbC.RequireParameterNotNull(this, docManager);
            _sequenceDomain = sequenceDomain;
            _docMgr = docManager;
            _abortOnFailure = abortOnFailure;
            // Subscribed for the proxy's whole lifetime, so aborts reported by the parent's
            // channel reach NextClient_ConnectionAborted, which also clears the table entry.
            _nextClient.ConnectionAborted += NextClient_ConnectionAborted;
        }

        public IAbstractServer AddClient(ITransactionManagementClient client)
        {
            DbC.RequireParameterNotNull(this, client);
            // A second AddClient fails this requirement, because the proxy has only one slot to
            // send answers to.
            DbC.Require(this, _oneAndOnlyClient == null, "Only one client is served");
            _oneAndOnlyClient = client;
            return this;
        }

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
        /// Every sequence of this proxy runs in the domain given to the constructor.
        /// </summary>
        protected SequenceContext CreateSequenceContext()
        {
            return new SequenceContext(_sequenceDomain);
        }

        private void NextClient_ConnectionAborted(ConnectionHandle handle, AbortResponseParameters parameters)
        {
            // Read before the removal so the notification can still name the connection's
            // reference; for a handle not in the table, Hashtable's indexer gives null and the
            // manager receives a null reference.
            string commReference = _handleToCommunicationReference[handle] as string;
            _handleToCommunicationReference.Remove(handle);
            // The entry is removed even when no client is attached yet.
            if (_oneAndOnlyClient != null)
                _oneAndOnlyClient.ConnectionAbortedNotification(handle, _docMgr.ConvertAbortedNotification(handle, commReference));
        }

        /// <summary>
        /// An open goes on when the parent's channel is there; else it is answered at once with the
        /// failure (exception, response).
        /// </summary>
        protected virtual bool AcceptOpenConnectionRequest(out CoDIAException exception, out OpenResponseParameters response, int requestId, int clientRef, string name, OpenRequestParameters parameters)
        {
            response = null;
            // Only the presence of the parent's channel is checked; response stays null, so a
            // refused open is answered without response parameters.
            exception = _server == null ? new CannotOpenConnectionException("No FDT channel of the parent") : CoDIAException.Success;
            return _server != null;
        }

        /// <summary>
        /// A close goes on for an open connection; else it is answered at once with the failure.
        /// </summary>
        protected virtual bool AcceptCloseConnectionRequest(out CoDIAException exception, out CloseResponseParameters response, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            response = null;
            // The null check comes first because Hashtable.ContainsKey throws on a null key; a
            // handle never opened, or already closed or aborted, is refused as not open.
            bool open = handle != null && _handleToCommunicationReference.ContainsKey(handle);
            exception = open ? CoDIAException.Success : new CoDIAException("Connection not open");
            return open;
        }

        public virtual void OpenConnectionRequest(int requestId, int clientRef, string name, OpenRequestParameters parameters)
        {
            CoDIAException exception;
            OpenResponseParameters response;
            // A refused open is answered synchronously and no sequence is started.
            if (!AcceptOpenConnectionRequest(out exception, out response, requestId, clientRef, name, parameters))
            {
                _oneAndOnlyClient.OpenConnectionResponse(requestId, exception, null, response);
                return;
            }
            SequenceContext context = CreateSequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_OpenConnectionRequest_Proxy;
            // The argument order must match the indexes read in
            // Sequence_OpenConnectionRequest_Proxy: requestId 0, clientRef 1, name 2, parameters
            // 3.
            CoRoutine.ExecuteSequence(context, requestId, clientRef, name, parameters);
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_OpenConnectionRequest_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Step_OpenConnectionRequest(context, (int)parameters[0], (int)parameters[1], (string)parameters[2], (OpenRequestParameters)parameters[3]);
        }

        /// <summary>
        /// The open in step form: the ConnectRequest document goes to the parent's channel (position
        /// 0); its ConnectResponse document is the protocol's answer (position 1).
        /// </summary>
        protected void Step_OpenConnectionRequest(SequenceContext context, int requestId, int clientRef, string name, OpenRequestParameters parameters)
        {
            // Only positions 0 and 1 are valid; anything else throws, so the client is never
            // answered a second time.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0)
            {
                // The context's request identifier, not the client's requestId, goes to the
                // parent's channel so that its answer returns to this context; the request carries
                // the manager's ConnectRequest document and protocol id.
                _server.OpenConnectionRequest(context.RequestIdentifier, clientRef, name, new TranslatedOpenRequestParameters(_docMgr.ProtocolId, _docMgr.CreateDocument(parameters), null));
                context.Yield();
                // When WaitForResponse(1) returns true the step returns here and the answer is
                // handled when the sequence runs again at position 1; otherwise BreakAfterYield is
                // set and the code falls through to read the answer within this call.
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            CommunicationManagementClientData.OpenConnectionResponse answer = (CommunicationManagementClientData.OpenConnectionResponse)context.ExecutionResult.Result;
            // Response data of any other type counts as no ConnectResponse document.
            FdtCommOpenResponseParameters opened = answer.ResponseData as FdtCommOpenResponseParameters;
            CoDIAException result = answer.ResponseCode;
            OpenResponseParameters response = null;
            string commReference = null;
            if (opened != null)
            {
                // The check overwrites result with the document's own verdict and yields a
                // reference; if the document is valid, ConvertOpenResponseParameters sets
                // commReference again from it and builds the response, otherwise response stays
                // null.
                XmlDocument document = _docMgr.CheckConnectResponseDocument(opened.XmlDocument, out result, out commReference);
                if (document != null)
                    response = _docMgr.ConvertOpenResponseParameters(document, out commReference, parameters);
            }
            else if (result.IsSuccess())
            {
                // A success code without a ConnectResponse document becomes a failure, because no
                // communication reference would be known for the connection.
                result = new CannotOpenConnectionException("The parent's channel gave no connect response");
            }
            // (the parent's ConnectResponse tells why it did not connect; a connect that failed stays failed)
            if (result.IsSuccess() && !answer.ResponseCode.IsSuccess())
                result = answer.ResponseCode;
            // Only a successful open records the reference. For example, a channel failure code
            // whose document still checked as valid is restored to that failure just above, so no
            // entry is made here.
            if (result.IsSuccess())
                _handleToCommunicationReference[answer.Handle] = commReference;
            // The handle is passed only on success, so the client never holds a handle that the
            // table does not know.
            _oneAndOnlyClient.OpenConnectionResponse(requestId, result, result.IsSuccess() ? answer.Handle : null, response);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        public virtual void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            CoDIAException exception;
            CloseResponseParameters response;
            // A refused close is answered synchronously, and the table is left as it was.
            if (!AcceptCloseConnectionRequest(out exception, out response, requestId, handle, parameters))
            {
                _oneAndOnlyClient.CloseConnectionResponse(requestId, exception, response);
                return;
            }
            SequenceContext context = CreateSequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_CloseConnectionRequest_Proxy;
            // The argument order must match Sequence_CloseConnectionRequest_Proxy: requestId 0,
            // handle 1, parameters 2.
            CoRoutine.ExecuteSequence(context, requestId, handle, parameters);
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_CloseConnectionRequest_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Step_CloseConnectionRequest(context, (int)parameters[0], (ConnectionHandle)parameters[1], (CloseRequestParameters)parameters[2]);
        }

        /// <summary>
        /// The close in step form: the DisconnectRequest document of the connection's reference goes
        /// to the parent's channel (position 0); its DisconnectResponse is the answer (position 1).
        /// </summary>
        protected void Step_CloseConnectionRequest(SequenceContext context, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            // Same two-position guard and resume logic as the open step.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // The entry is still present until the answer is handled, so the DisconnectRequest
            // names the reference the open recorded.
            string commReference = _handleToCommunicationReference[handle] as string;
            if (context.ExecutionPosition == 0)
            {
                _server.CloseConnectionRequest(context.RequestIdentifier, handle, new TranslatedCloseRequestParameters(_docMgr.CreateDocument(parameters, commReference)));
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            CommunicationManagementClientData.CloseConnectionResponse answer = (CommunicationManagementClientData.CloseConnectionResponse)context.ExecutionResult.Result;
            FdtCommCloseResponseParameters closed = answer.Parameters as FdtCommCloseResponseParameters;
            // A missing FdtCommCloseResponseParameters, or a document that fails the schemas,
            // gives null close parameters, but the channel's response code is still passed on.
            XmlDocument document = closed == null ? null : _docMgr.ValidateDocument(closed.XmlDocument);
            // Removed whatever the outcome, so after a failed close this proxy treats the
            // connection as closed, and a further close is refused by
            // AcceptCloseConnectionRequest.
            _handleToCommunicationReference.Remove(handle);
            _oneAndOnlyClient.CloseConnectionResponse(requestId, answer.ResponseCode, document == null ? null : _docMgr.ConvertCloseResponseParameters(document, parameters));
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// The protocol's transactions as the FDT transaction documents for the parent's channel;
        /// rememberMe keeps what the answer is matched with (the requests).
        /// </summary>
        protected virtual TransactionRequestBase[] ConvertTransactionsRequest(TransactionRequestBase[] transactionRequests, ConnectionHandle handle, ref object rememberMe)
        {
            // The original protocol requests travel into the sequence as parameter 4, where
            // ConvertTransactionResponses matches the answer against them.
            rememberMe = transactionRequests;
            string transactionIdentifier;
            // The reference comes from the table; for a handle that is not in it, the manager
            // receives null.
            XmlDocument document = _docMgr.CreateDocument(transactionRequests, _handleToCommunicationReference[handle] as string, out transactionIdentifier);
            // All the protocol's transactions go out as one FDT document, so the parent's channel
            // sees a single transaction request per call.
            return new TransactionRequestBase[] { new FdtTransactionRequestParameters(transactionIdentifier, XmlDocumentFormatter.Format(document)) };
        }

        public virtual void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
        {
            object rememberMe = null;
            // Conversion happens before the sequence starts, so an exception from the document
            // manager propagates out of this call rather than being answered to the client.
            TransactionRequestBase[] fdtTransactions = ConvertTransactionsRequest(transactions, handle, ref rememberMe);
            SequenceContext context = CreateSequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_ExecuteTransactionsRequest_Proxy;
            // The argument order must match the indexes read below: requestId 0, handle 1, lockKey
            // 2, FDT transactions 3, original requests 4.
            CoRoutine.ExecuteSequence(context, requestId, handle, lockKey, fdtTransactions, rememberMe);
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ExecuteTransactionsRequest_Proxy(SequenceContext context)
        {
            // Same two-position guard as the open and close steps, written inline here.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            object[] parameters = context.SequenceParameters;
            int requestId = (int)parameters[0];
            ConnectionHandle handle = (ConnectionHandle)parameters[1];
            if (context.ExecutionPosition == 0)
            {
                // Sends the single FDT document and the caller's lock key under the context's
                // request identifier.
                _server.ExecuteTransactionsRequest(context.RequestIdentifier, handle, (string)parameters[2], (TransactionRequestBase[])parameters[3]);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            TransactionManagementClientData.ExecuteTransactionsResponse answer = (TransactionManagementClientData.ExecuteTransactionsResponse)context.ExecutionResult.Result;
            // Only the first response is looked at, since one document was sent; an empty, missing
            // or differently typed answer leaves no document.
            FdtCommTransactionResponseParameters fdtAnswer = answer.TransactionResponses != null && answer.TransactionResponses.Length > 0
                ? answer.TransactionResponses[0] as FdtCommTransactionResponseParameters : null;
            CoDIAException result = answer.ResponseCode;
            XmlDocument document = fdtAnswer == null ? null : _docMgr.ValidateDocument(fdtAnswer.XmlDocument);
            // A channel success without a valid document becomes InvalidTranslationDataException;
            // a channel failure keeps its own code.
            if (document == null && result.IsSuccess())
                result = new InvalidTranslationDataException("The parent's transaction response does not conform to the protocol's schemas", null);
            bool abortConnection;
            // Called even when document is null; the manager gets result by ref, may change it,
            // and decides abortConnection.
            TransactionResponseBase[] responses = _docMgr.ConvertTransactionResponses(document, (TransactionRequestBase[])parameters[4], ref result, out abortConnection);
            // The hook sees the converted responses before the client does.
            OnTransactionsResponse(handle, responses);
            _oneAndOnlyClient.ExecuteTransactionsResponse(requestId, result, handle, responses);
            // The client gets the transaction answer first and the abort notification second;
            // NextClient_ConnectionAborted removes the table entry, and the parent's channel is
            // not asked to close.
            if (abortConnection && _abortOnFailure)
                NextClient_ConnectionAborted(handle, null);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// The protocol's answers of a connection's transactions, before the client has them (e.g.
        /// for what a derived proxy keeps of the connection).
        /// </summary>
        protected virtual void OnTransactionsResponse(ConnectionHandle handle, TransactionResponseBase[] responses)
        {
        }

        public virtual void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
        {
            // The entry is dropped and the abort is answered at once with the manager's
            // parameters; nothing is sent to the parent's channel.
            _handleToCommunicationReference.Remove(handle);
            _oneAndOnlyClient.AbortConnectionResponse(requestId, CoDIAException.Success, _docMgr.FailOnErrorCreateAbortResponseParameters());
        }

        /// <summary>
        /// The parent's channel carries one transaction at a time; a lock holds nothing more.
        /// </summary>
        public virtual void LockConnectionRequest(int requestId, ConnectionHandle handle)
        {
            // Always succeeds, with an empty lock reference.
            _oneAndOnlyClient.LockConnectionResponse(requestId, CoDIAException.Success, handle, string.Empty);
        }

        public virtual void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
        {
            // Always succeeds without checking the lock reference.
            _oneAndOnlyClient.UnlockConnectionResponse(requestId, CoDIAException.Success, handle);
        }
    }
}

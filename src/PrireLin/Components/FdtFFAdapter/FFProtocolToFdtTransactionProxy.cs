/*
 * Adapts FF communication requests to FDT transactions. Open and close requests are first screened
 * by the base class's Accept methods. A rejected request gets its response from _oneAndOnlyClient
 * straight away. An accepted one runs as a sequence in a fresh SequenceContext: the Sequence_
 * method stores a proxy delegate in the context and hands the arguments to
 * CoRoutine.ExecuteSequence, and the proxy later unpacks them by position into the _Impl_ method.
 * ConvertTransactionsRequest wraps one FF request in an XML document built by the FF document
 * manager. It addresses that document with a communication reference looked up per connection
 * handle.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.TransactionManagementService;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Components.FdtFFAdapter.ProtocolSpecific;

namespace PrireLin.Components.FdtFFAdapter
{
	public partial class FFProtocolToFdtTransactionProxy : ProtocolToFdtTransactionProxy
	{
		/// <summary>
		/// Per-handle communication references that are read as strings by
		/// ConvertTransactionsRequest for every request except identify and initiate. A missing
		/// handle yields null.
		/// </summary>
		private readonly HybridDictionary	_handleToFmsCommReference = new HybridDictionary();

		/// <summary>
		/// Passes the base class the sequence domain, an FF-specific document manager (used later
		/// as _docMgr) and a true flag.
		/// </summary>
		public FFProtocolToFdtTransactionProxy(string sequenceDomain)
			: base(sequenceDomain, new FdtFFCommDocumentManager(), true)
		{
		}
		#region Sequences

		public override void OpenConnectionRequest(int requestId, int clientRef, string name,
											OpenRequestParameters parameters)
		{
			BrinoLin.Infrastructure.Exceptions.CoDIAException	exception;
			OpenResponseParameters					response;
			// On rejection, the response goes out synchronously with the exception and response
			// that AcceptOpenConnectionRequest produced, and a null third argument. No sequence is
			// started.
			if (!AcceptOpenConnectionRequest(out exception, out response, requestId, clientRef, name, parameters))
				_oneAndOnlyClient.OpenConnectionResponse(requestId, exception, null, response);
			else
				Sequence_OpenConnectionRequest(CreateSequenceContext(),requestId, clientRef, name, parameters);
		}
		public override void CloseConnectionRequest(int requestId, ConnectionHandle handle,
											CloseRequestParameters parameters)
		{
			BrinoLin.Infrastructure.Exceptions.CoDIAException	exception;
			CloseResponseParameters					response;
			// Same accept-or-respond pattern as OpenConnectionRequest, applied to closing a
			// handle.
			if (!AcceptCloseConnectionRequest(out exception, out response, requestId, handle, parameters))
				_oneAndOnlyClient.CloseConnectionResponse(requestId, exception, response);
			else
				Sequence_CloseConnectionRequest(CreateSequenceContext(),requestId, handle, parameters);
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
		private void Sequence_OpenConnectionRequest_Proxy_4E8A6909(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			// The indexes must match the order of arguments given to ExecuteSequence in
			// Sequence_OpenConnectionRequest (requestId, clientRef, name, parameters). A mismatch
			// makes these casts throw InvalidCastException.
			Sequence_OpenConnectionRequest_Impl_4E8A6909(context
								,((int)(parameters[0]))
								,((int)(parameters[1]))
								,((string)(parameters[2]))
								,((BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters)(parameters[3])));
		}

		private void Sequence_OpenConnectionRequest(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context
									, int requesterRequestId
									, int clientRef
									, string name
									, BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters parameters)
		{
			// A null context starts a fresh sequence. A disposed one is rejected, because its
			// sequence has already ended.
			if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_OpenConnectionRequest_Proxy_4E8A6909);
			// The coroutine runner calls this delegate, which unpacks SequenceParameters into the
			// _Impl_ method.
			context.ContextInformation.SequenceFunction=sequenceFunction;
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, requesterRequestId, clientRef, name, parameters);
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
		private void Sequence_CloseConnectionRequest_Proxy_306AD298(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			// Index order mirrors the ExecuteSequence call below: requestId, handle, parameters.
			Sequence_CloseConnectionRequest_Impl_306AD298(context
								,((int)(parameters[0]))
								,((BrinoLin.Services.Application.Communication.ConnectionHandle)(parameters[1]))
								,((BrinoLin.Services.Application.Communication.CommunicationManagementService.CloseRequestParameters)(parameters[2])));
		}

		private void Sequence_CloseConnectionRequest(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context
									, int requesterRequestId
									, BrinoLin.Services.Application.Communication.ConnectionHandle handle
									, BrinoLin.Services.Application.Communication.CommunicationManagementService.CloseRequestParameters parameters)
		{
			if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_CloseConnectionRequest_Proxy_306AD298);
			context.ContextInformation.SequenceFunction=sequenceFunction;
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, requesterRequestId, handle, parameters);
		}
		#endregion

		protected override TransactionRequestBase[] ConvertTransactionsRequest(TransactionRequestBase[] transactionRequests, ConnectionHandle handle, ref object rememberMe)
		{
			LogTrace.Method.Enter(this, "ConvertTransactionsRequest", transactionRequests, handle);
			// Only single-request batches are accepted. An empty array or one with two or more
			// requests fails this contract check.
			DbC.Require(this, transactionRequests.Length==1, "transactionRequests contains no transactions");

			// The original request array is handed back through rememberMe, so the matching
			// response can later be associated with it.
			rememberMe = transactionRequests;

			string	uniqueCRId;
			// Identify and initiate requests use the reference stored in the base class's
			// _handleToCommunicationReference, while all other FF requests use
			// _handleToFmsCommReference. The "as string" cast yields null when the handle is
			// absent or maps to a non-string value.
			if ((transactionRequests[0] is FFSmIdentifyRequest)
				|| (transactionRequests[0] is FFFmsInitiateRequest))
				uniqueCRId = _handleToCommunicationReference[handle] as string;
			else
				uniqueCRId = _handleToFmsCommReference[handle] as string;
			string uniqueId;
			// The document manager builds the XML for the request and also returns the unique id
			// under which the FDT transaction is issued.
			XmlDocument	doc = _docMgr.CreateDocument(transactionRequests, uniqueCRId, out uniqueId);
			// Exactly one FDT request is produced, pairing that unique id with the formatted XML
			// text.
			FdtTransactionRequestParameters[] fdtTransactionRequests = new FdtTransactionRequestParameters[]
				{
					new FdtTransactionRequestParameters(uniqueId, XmlDocumentFormatter.Format(doc) )
				};
			LogTrace.Method.TerminateNormally(this, "ConvertTransactionsRequest", new object[] { fdtTransactionRequests, rememberMe });
			return fdtTransactionRequests;
		}
	}
}

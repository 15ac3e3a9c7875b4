/*
 * Adapts FDT communication requests, which arrive as XML documents, to FF protocol calls, and
 * turns the FF results back into FDT XML responses. Opening a connection only records per-handle
 * parameters in a hashtable and answers at once. Those parameters are a fresh communication
 * reference and the DTM channel. The FF connection itself is opened later by an FmsInitiateRequest
 * transaction, and its result supplies the parent FF handle that read and write transactions then
 * use. Close and transaction requests run as resumable sequences: each makes at most one call to
 * the FF server, saves its locals on the sequence context, and resumes after the response to build
 * and send the FDT reply. Entries leave the table on disconnect, on a failed initiate, and on an
 * abort notification from the FF side.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.TransactionManagementService;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService;
using PrireLin.Services.Extensions.Fdt.Helper;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Components.FdtFFAdapter
{
	/// <summary>
	/// Sits between the FDT client (_oneAndOnlyClient) and the FF server (_server). Requests from
	/// the client are answered through OpenConnectionResponse, CloseConnectionResponse or
	/// ExecuteTransactionsResponse on that client. _commHandleToConnectionParameters maps each
	/// FDT-side handle to its ConnectionParameters. An indexer write replaces any earlier entry for
	/// an equal key.
	/// </summary>
	public class FdtToFFTransactionProxy : FdtToProtocolTransactionProxy
	{
		/// <summary>
		/// Turns LocalizedString error descriptions from FF responses into the text placed in
		/// additionalDescription; it is dereferenced without a null check whenever an error
		/// response is built.
		/// </summary>
		private readonly IResourceManager _resourceManager;

		//Updated for multiple FDT communication channels
		private readonly Hashtable _commHandleToConnectionParameters = new Hashtable();

		#region Construction

		/// <summary>
		/// The resource manager is kept for error texts; the sequence domain and document manager
		/// are handed to the base class.
		/// </summary>
		public FdtToFFTransactionProxy(string sequenceDomain, FdtCommDocumentManager docManager, IResourceManager resourceManager)
			: base(sequenceDomain, docManager)
		{
			// No null check here, so a null resource manager only fails later, when the first FF
			// error description is converted.
			_resourceManager = resourceManager;
		}
		#endregion Construction

		#region Implementation of ICommunicationManagementServer

		/// <summary>
		/// Completes synchronously and never contacts the FF server. It only registers a new handle
		/// with fresh connection parameters and answers with a ConnectResponse carrying that
		/// connection's communication reference.
		/// </summary>
		public override void OpenConnectionRequest(int requestId, int clientRef, string name, OpenRequestParameters parameters)
		{
			// Precondition: parameters must be TranslatedOpenRequestParameters holding an
			// FdtFFXmlDocument, otherwise an as-cast yields null and the next dereference throws
			// NullReferenceException.
			var translatedOpenRequestParameters = parameters as TranslatedOpenRequestParameters;
			var doc = translatedOpenRequestParameters.XmlDocument as FdtFFXmlDocument;
			// Check that we can parse the request
			if (doc.SelectSingleNode("default:FDT/default:ConnectRequest") != null)
			{
				//Updated for multiple FDT communication channels
				var connectionParams = new ConnectionParameters();
				// This handle is both the table key and what the client receives; later close and
				// transaction requests must pass it back so their lookups find these parameters.
				var handle = new FdtToFFTransactionProxyHandle(name, clientRef);
				connectionParams.Channel = translatedOpenRequestParameters.DtmChannel;
				// A new ConnectionParameters generates its Guid on construction, so every
				// successful open gets a distinct communication reference even when name and
				// clientRef repeat.
				_commHandleToConnectionParameters[handle] = connectionParams;
				var respDoc = FdtFFSupport.CreateBaseDocument();
				XmlElement connectElement = FdtFFSupport.CreateBaseXmlElement(respDoc, "ConnectResponse");
				// Guid.ToString() gives the 36-character hyphenated form; ToUpper makes every
				// letter in it uppercase, and the same form is used in every response that carries
				// this reference.
				connectElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", connectionParams.CommReference.ToString().ToUpper());
				respDoc.DocumentElement.AppendChild(connectElement);
				string respDocStr = XmlDocumentFormatter.Format(respDoc);

				ValidateDocument(respDocStr);

				// The response parameters carry the same Guid as the XML attribute, so the typed
				// value and the document agree.
				var response = new FdtCommOpenResponseParameters(connectionParams.CommReference, respDocStr);
				// Success is reported in the same call that received the request; the FF
				// connection is opened only later, by FmsInitiateRequest.
				_oneAndOnlyClient.OpenConnectionResponse(requestId, CoDIAException.Success, handle, response);
			} else {
				// The not successful open will complete synchronously
				_oneAndOnlyClient.OpenConnectionResponse(requestId,
				                                         new CannotOpenConnectionException("Cannot parse open request document: " + doc.OuterXml),
				                                         null, null);
			}
		}

		/// <summary>
		/// Each close request starts its own sequence context in this proxy's sequence domain, so
		/// concurrent closes keep separate saved state.
		/// </summary>
		public override void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			Sequence_CloseConnectionRequest(new SequenceContext(_sequenceDomain), requestId, handle, parameters);
		}

		/// <summary>
		/// Resumable body of the close sequence. A first run at position 0 parses the request and,
		/// for a known handle, asks the FF server to close the parent connection. A run at position
		/// 1 continues after that FF response and builds the DisconnectResponse.
		/// </summary>
		void Sequence_CloseConnectionRequest_Impl_9A57C7AF(SequenceContext context, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			// All locals are declared up front and set to default so the same set can be pushed
			// before a yield and popped on resume, whatever path was taken.
			var transactionParameters = default(TranslatedCloseRequestParameters);
			var doc = default(FdtFFXmlDocument);
			var baseElement = default(XmlElement);
			var connectionParameters = default(ConnectionParameters);
			var ffCloseParameters = default(FFCloseRequestParameters);
			var commRef = default(string);
			var respDoc = default(XmlDocument);
			var respElement = default(XmlElement);
			var respDocStr = default(string);

			// A negative position means the context was never started by
			// CoRoutine.ExecuteSequence.
			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

			// On resume the locals come back in exact reverse of the push order below, so
			// transactionParameters, pushed first, is popped last; adding a local means changing
			// both lists in mirror order.
			if (context.ExecutionPosition != 0) {
				respDocStr = (string) context.PopObject();
				respElement = (XmlElement) context.PopObject();
				respDoc = (XmlDocument) context.PopObject();
				commRef = (string) context.PopObject();
				ffCloseParameters = (FFCloseRequestParameters) context.PopObject();
				connectionParameters = (ConnectionParameters) context.PopObject();
				baseElement = (XmlElement) context.PopObject();
				doc = (FdtFFXmlDocument) context.PopObject();
				transactionParameters = (TranslatedCloseRequestParameters) context.PopObject();
			}

			// Position 1 is the resume point after the FF close, so the parsing block is skipped
			// and execution goes straight to the cleanup and reply code.
			if (context.ExecutionPosition != 1) {
				// Only positions 0 and 1 exist here; anything beyond means the sequence already
				// ran to its end.
				if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

				// Start of sequence:
				transactionParameters = parameters as TranslatedCloseRequestParameters;
				// Same precondition as on open: the parameters must be
				// TranslatedCloseRequestParameters with an FdtFFXmlDocument.
				doc = transactionParameters.XmlDocument as FdtFFXmlDocument;

				// Per channel handling for multiple DTMs:
				// check if this is a disconnect request and generate synchronous response if it's not
				baseElement = doc.SelectSingleNode("default:FDT/default:DisconnectRequest") as XmlElement;
				// Anything other than a DisconnectRequest is rejected at once with an error and no
				// handle, and the sequence ends without touching the table.
				if (baseElement == null) {
					_oneAndOnlyClient.CloseConnectionResponse(requestId,
					                                          new CannotCloseConnectionException("Unable to parse close request document: " + doc.OuterXml),
					                                          null);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}

				// A handle with no entry (never opened, or already removed) skips the FF close
				// entirely but still gets a normal DisconnectResponse below.
				connectionParameters = _commHandleToConnectionParameters[handle] as ConnectionParameters;
				if (connectionParameters != null) {
					// Call FF Comm Protocol Manager for the disconnect request
					ffCloseParameters = new FFCloseRequestParameters(0, "");
					// The FF close uses the stored parent FF handle, not the FDT handle, and is
					// tagged with the sequence's request identifier so its response can be routed
					// back.
					_server.CloseConnectionRequest(context.RequestIdentifier, connectionParameters.ParentConnectionHandle, ffCloseParameters);
					context.Yield();
					// The argument 1 is the resume position checked above. A true result means the
					// response is pending: the state is saved and the method returns. A false
					// result sets BreakAfterYield and falls through to the reply code in this same
					// run.
					if (context.WaitForResponse(1)) {
						// All arguments except first and sequence position are stored on stack.
						context.PushObject(transactionParameters);
						context.PushObject(doc);
						context.PushObject(baseElement);
						context.PushObject(connectionParameters);
						context.PushObject(ffCloseParameters);
						context.PushObject(commRef);
						context.PushObject(respDoc);
						context.PushObject(respElement);
						context.PushObject(respDocStr);

						// All return parameters are stored in SequenceParameters
						context.SequenceParameters[0] = requestId;
						context.SequenceParameters[1] = handle;
						context.SequenceParameters[2] = parameters;
						return;
					}
					context.BreakAfterYield = true;
				}
			}

			// After a resume the restored connectionParameters is non-null, so the entry is
			// removed here; the FF close result itself is not inspected.
			if (connectionParameters != null) {
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

				// Per channel: remove the connection parameters for this session
				_commHandleToConnectionParameters.Remove(handle);
			}

			// The reply echoes the communicationReference from the request rather than the stored
			// one, so it works even for handles missing from the table.
			commRef = baseElement.GetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml");
			respDoc = FdtFFSupport.CreateBaseDocument();

			respElement = FdtFFSupport.CreateBaseXmlElement(respDoc, "DisconnectResponse");
			respElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", commRef);

			respDoc.DocumentElement.AppendChild(respElement);
			respDocStr = XmlDocumentFormatter.Format(respDoc);

			ValidateDocument(respDocStr);

			// commRef must be a Guid string, or the Guid constructor throws FormatException before
			// any response is sent.
			var closeResponse = new FdtCommCloseResponseParameters(new Guid(commRef), respDocStr);
			// The disconnect is always reported as Success once this point is reached.
			_oneAndOnlyClient.CloseConnectionResponse(requestId, CoDIAException.Success, closeResponse);

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Entry point bound as the sequence function; it unpacks the three arguments stored in
		/// SequenceParameters in the order Sequence_CloseConnectionRequest packed them.
		/// </summary>
		[SequenceImplementationFound]
		void Sequence_CloseConnectionRequest_Proxy_9A57C7AF(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_CloseConnectionRequest_Impl_9A57C7AF(context, (int) sequenceParameters[0], (ConnectionHandle) sequenceParameters[1], (CloseRequestParameters) sequenceParameters[2]);
		}

		/// <summary>
		/// Starts the close sequence. A null context is replaced by a fresh one, and a disposed
		/// context is refused. The argument array order (requestId, handle, parameters) must match
		/// the indices the proxy casts.
		/// </summary>
		void Sequence_CloseConnectionRequest(SequenceContext context, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			var sequenceFunction = new SequenceFunction(Sequence_CloseConnectionRequest_Proxy_9A57C7AF);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, handle, parameters });
		}
		#endregion

		#region Implementation of ITransactionManagementServer

		/// <summary>
		/// DbC.Require rejects any batch whose length is not exactly 1; the single request must be
		/// a TranslatedTransactionRequestBase, otherwise the as-cast passes null and the sequence
		/// fails on it.
		/// </summary>
		public override void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
		{
			DbC.Require(this, transactions.Length == 1, "FDT only supports one transaction at a time");
			
			Sequence_ExecuteTransactionsRequest(new SequenceContext(_sequenceDomain), requestId, handle, transactions[0] as TranslatedTransactionRequestBase);
		}

		/// <summary>
		/// Resumable body of the transaction sequence. Position 0 parses the FDT request and issues
		/// one FF call. Positions 1 to 4 resume after the FF response for initiate, read, write and
		/// identify respectively, and send the FDT reply.
		/// </summary>
		void Sequence_ExecuteTransactionsRequest_Impl_D96D2A09(SequenceContext context, int requestId, ConnectionHandle handle, TranslatedTransactionRequestBase transaction)
		{
			// Every local of every branch is declared here so one fixed list can be saved and
			// restored across the yield, even though each run uses only one branch's locals.
			var doc = default(FdtFFXmlDocument);
			var baseElement = default(XmlElement);
			var connectionParameters = default(ConnectionParameters);
			var addressElement = default(XmlElement);
			var openParameters = default(FFOpenRequestParameters);
			var initializeResult = default(CommunicationManagementClientData.OpenConnectionResponse);
			var rootNode = default(XmlDocument);
			var respElement = default(XmlElement);
			var description = default(LocalizedString);
			var respDocStr = default(string);
			var indexElement = default(XmlElement);
			var subIndexElement = default(XmlElement);
			var readParams = default(FFFmsReadRequest);
			var readResult = default(TransactionManagementClientData.ExecuteTransactionsResponse);
			var responseDoc = default(XmlDocument);
			var resp = default(FFFmsReadResponse);
			var readRespElement = default(XmlElement);
			var respStr = default(string);
			var indexEl = default(XmlElement);
			var subIndexEl = default(XmlElement);
			var data = default(byte[]);
			var writeParams = default(FFFmsWriteRequest);
			var writeResult = default(TransactionManagementClientData.ExecuteTransactionsResponse);
			var writeDoc = default(XmlDocument);
			var writeRespElement = default(XmlElement);
			var writeStr = default(string);
			var identifyElement = default(XmlElement);
			var identifyRequest = default(FFSmIdentifyRequest);
			var identifyResult = default(TransactionManagementClientData.ExecuteTransactionsResponse);
			var identifyDoc = default(XmlDocument);
			var identifyResp = default(FFSmIdentifyResponse);
			var identifyRespElement = default(XmlElement);
			var smIdentifyResponseEntry = default(XmlElement);
			var identifyRespStr = default(string);
			var transactionType = default(string);
			var initiateCommRef = default(Guid);
			var initiateResponses = default(TransactionResponseBase[]);
			var readRequests = default(TransactionRequestBase[]);
			var readCommRef = default(Guid);
			var readResponses = default(TransactionResponseBase[]);
			var writeRequests = default(TransactionRequestBase[]);
			var writeCommRef = default(Guid);
			var writeResponses = default(TransactionResponseBase[]);
			var identifyRequests = default(TransactionRequestBase[]);
			var identifyCommRef = default(Guid);
			var identifyResponses = default(TransactionResponseBase[]);

			if (context.ExecutionPosition < 0) { throw new ExecutionNotStartedException(); }
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

			// The pops mirror the pushes after the yield in reverse; identifyResponses, pushed
			// last, comes back first.
			if (context.ExecutionPosition != 0) {
				identifyResponses = (TransactionResponseBase[]) context.PopObject();
				identifyCommRef = (Guid) context.PopObject();
				identifyRequests = (TransactionRequestBase[]) context.PopObject();
				writeResponses = (TransactionResponseBase[]) context.PopObject();
				writeCommRef = (Guid) context.PopObject();
				writeRequests = (TransactionRequestBase[]) context.PopObject();
				readResponses = (TransactionResponseBase[]) context.PopObject();
				readCommRef = (Guid) context.PopObject();
				readRequests = (TransactionRequestBase[]) context.PopObject();
				initiateResponses = (TransactionResponseBase[]) context.PopObject();
				initiateCommRef = (Guid) context.PopObject();
				transactionType = (string) context.PopObject();
				identifyRespStr = (string) context.PopObject();
				smIdentifyResponseEntry = (XmlElement) context.PopObject();
				identifyRespElement = (XmlElement) context.PopObject();
				identifyResp = (FFSmIdentifyResponse) context.PopObject();
				identifyDoc = (XmlDocument) context.PopObject();
				identifyResult = (TransactionManagementClientData.ExecuteTransactionsResponse) context.PopObject();
				identifyRequest = (FFSmIdentifyRequest) context.PopObject();
				identifyElement = (XmlElement) context.PopObject();
				writeStr = (string) context.PopObject();
				writeRespElement = (XmlElement) context.PopObject();
				writeDoc = (XmlDocument) context.PopObject();
				writeResult = (TransactionManagementClientData.ExecuteTransactionsResponse) context.PopObject();
				writeParams = (FFFmsWriteRequest) context.PopObject();
				data = (byte[]) context.PopObject();
				subIndexEl = (XmlElement) context.PopObject();
				indexEl = (XmlElement) context.PopObject();
				respStr = (string) context.PopObject();
				readRespElement = (XmlElement) context.PopObject();
				resp = (FFFmsReadResponse) context.PopObject();
				responseDoc = (XmlDocument) context.PopObject();
				readResult = (TransactionManagementClientData.ExecuteTransactionsResponse) context.PopObject();
				readParams = (FFFmsReadRequest) context.PopObject();
				subIndexElement = (XmlElement) context.PopObject();
				indexElement = (XmlElement) context.PopObject();
				respDocStr = (string) context.PopObject();
				description = (LocalizedString) context.PopObject();
				respElement = (XmlElement) context.PopObject();
				rootNode = (XmlDocument) context.PopObject();
				initializeResult = (CommunicationManagementClientData.OpenConnectionResponse) context.PopObject();
				openParameters = (FFOpenRequestParameters) context.PopObject();
				addressElement = (XmlElement) context.PopObject();
				connectionParameters = (ConnectionParameters) context.PopObject();
				baseElement = (XmlElement) context.PopObject();
				doc = (FdtFFXmlDocument) context.PopObject();
			}

			// The saved position doubles as the branch selector on resume: 1 initiate, 2 read, 3
			// write, 4 identify.
			int step = context.ExecutionPosition;
			if (step > 4) { throw new ExecutionFinishedException(); }

			if (step == 0) {
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

				// Start of sequence:
				doc = transaction.XmlDocument as FdtFFXmlDocument;
				// The first child element of FDT is the request, and its local name picks the
				// branch below, e.g. "FmsReadRequest" leads to step 2.
				baseElement = doc.SelectSingleNode("default:FDT/*") as XmlElement;

				// per channel parameters
				connectionParameters = _commHandleToConnectionParameters[handle] as ConnectionParameters;
				transactionType = baseElement.LocalName;

				switch (transactionType) {
				#region Initialization
				case "FmsInitiateRequest":
					addressElement = doc.SelectSingleNode("default:FDT/fms:FmsInitiateRequest/fftypes:DataLinkAddress") as XmlElement;

					// Attributes are parsed as decimal text; nodeId and selector must fit a byte
					// (0 to 255) and linkId a ushort, so a nodeId of "300" throws
					// OverflowException.
					openParameters = new FFOpenRequestParameters(string.Empty,
					                                             Convert.ToByte(addressElement.GetAttribute("nodeId")),
					                                             baseElement.GetAttribute("tag", "x-schema:FDTDataTypesSchema.xml"),
					                                             Convert.ToUInt16(addressElement.GetAttribute("linkId")),
					                                             Convert.ToByte(addressElement.GetAttribute("selector")));
				
					// The FF connection is opened with the FDT handle's own client reference and
					// connection name; its resulting handle is stored at step 1.
					_server.OpenConnectionRequest(context.RequestIdentifier, handle.ClientReference, handle.ConnectionName, openParameters);
					// Each branch sets step to its own resume position before the common yield
					// below.
					step = 1;
					break;
				#endregion Initialization
				#region Fms Read
				case "FmsReadRequest":
					indexElement = doc.SelectSingleNode("default:FDT/fms:FmsReadRequest/fms:AccessSpecificationVar/fftypes:Index") as XmlElement;
					subIndexElement = doc.SelectSingleNode("default:FDT/fms:FmsReadRequest/fftypes:SubIndex") as XmlElement;
					// The index attribute is read in the FDT data types namespace, while subIndex
					// is read without a namespace; index must fit a ushort and subIndex a byte.
					readParams = new FFFmsReadRequest(0, true, Convert.ToUInt16(indexElement.GetAttribute("index", "x-schema:FDTDataTypesSchema.xml")), Convert.ToByte(subIndexElement.GetAttribute("subIndex")));

					readRequests = new TransactionRequestBase[] { readParams };
					// Sent on the parent FF handle saved by a successful FmsInitiateRequest, so
					// read (and write) must follow a successful initiate on the same FDT handle.
					_server.ExecuteTransactionsRequest(context.RequestIdentifier, connectionParameters.ParentConnectionHandle, string.Empty, readRequests);
					step = 2;
					break;
				#endregion Fms Read
				#region Fms Write
				case "FmsWriteRequest":
					indexEl = doc.SelectSingleNode("default:FDT/fms:FmsWriteRequest/fms:AccessSpecificationVar/fftypes:Index") as XmlElement;
					subIndexEl = doc.SelectSingleNode("default:FDT/fms:FmsWriteRequest/fftypes:SubIndex") as XmlElement;
					// The bytes to write are taken from the request element through the document's
					// own GetCommunicationData.
					data = doc.GetCommunicationData(baseElement);
					writeParams = new FFFmsWriteRequest(0, true, Convert.ToUInt16(indexEl.GetAttribute("index", "x-schema:FDTDataTypesSchema.xml")), Convert.ToByte(subIndexEl.GetAttribute("subIndex")), data);

					writeRequests = new TransactionRequestBase[] { writeParams };
					_server.ExecuteTransactionsRequest(context.RequestIdentifier, connectionParameters.ParentConnectionHandle, string.Empty, writeRequests);
					step = 3;
					break;
				#endregion Fms Write
				#region Smart Device Identification
				case "SmIdentifyRequest":
					// Unlike the FMS requests, the identify request sits under the default prefix,
					// and its node and link ids are both parsed as ushort.
					identifyElement = doc.SelectSingleNode("default:FDT/default:SmIdentifyRequest/fftypes:DataLinkAddress") as XmlElement;

					identifyRequest = new FFSmIdentifyRequest(0, true, Convert.ToUInt16(identifyElement.GetAttribute("nodeId")), Convert.ToUInt16(identifyElement.GetAttribute("linkId")), Convert.ToByte(identifyElement.GetAttribute("selector")));

					identifyRequests = new TransactionRequestBase[] { identifyRequest };
					// No connection handle is passed for identification, so it does not depend on
					// a successful initiate; its reply still uses this handle's communication
					// reference.
					_server.ExecuteTransactionsRequest(context.RequestIdentifier, null /* broadcast */, string.Empty, identifyRequests);
					step = 4;
					break;
				#endregion Smart Device Identification

				// For an unrecognised request nothing is sent through _oneAndOnlyClient here; the
				// sequence is just marked finished.
				default: 
					DbC.Fail(this, "Unknown transaction type: " + baseElement.LocalName);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}

				context.Yield();
				// The same step value is handed to WaitForResponse, so a pending response resumes
				// at the matching case of the switch below; when it is already available,
				// execution falls through with step unchanged.
				if (context.WaitForResponse(step)) {
					// All arguments except first and sequence position are stored on stack.
					context.PushObject(doc);
					context.PushObject(baseElement);
					context.PushObject(connectionParameters);
					context.PushObject(addressElement);
					context.PushObject(openParameters);
					context.PushObject(initializeResult);
					context.PushObject(rootNode);
					context.PushObject(respElement);
					context.PushObject(description);
					context.PushObject(respDocStr);
					context.PushObject(indexElement);
					context.PushObject(subIndexElement);
					context.PushObject(readParams);
					context.PushObject(readResult);
					context.PushObject(responseDoc);
					context.PushObject(resp);
					context.PushObject(readRespElement);
					context.PushObject(respStr);
					context.PushObject(indexEl);
					context.PushObject(subIndexEl);
					context.PushObject(data);
					context.PushObject(writeParams);
					context.PushObject(writeResult);
					context.PushObject(writeDoc);
					context.PushObject(writeRespElement);
					context.PushObject(writeStr);
					context.PushObject(identifyElement);
					context.PushObject(identifyRequest);
					context.PushObject(identifyResult);
					context.PushObject(identifyDoc);
					context.PushObject(identifyResp);
					context.PushObject(identifyRespElement);
					context.PushObject(smIdentifyResponseEntry);
					context.PushObject(identifyRespStr);
					context.PushObject(transactionType);
					context.PushObject(initiateCommRef);
					context.PushObject(initiateResponses);
					context.PushObject(readRequests);
					context.PushObject(readCommRef);
					context.PushObject(readResponses);
					context.PushObject(writeRequests);
					context.PushObject(writeCommRef);
					context.PushObject(writeResponses);
					context.PushObject(identifyRequests);
					context.PushObject(identifyCommRef);
					context.PushObject(identifyResponses);

					// All return parameters are stored in SequenceParameters
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = handle;
					context.SequenceParameters[2] = transaction;
					return;
				}
				context.BreakAfterYield = true;
			}

			// Code after RPC 
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

			// Reached either on resume or by fall-through; ExecutionResult now holds the FF
			// response to the single call made at step 0.
			switch (step) {
			case 1: // Fms Initiate
				// The as-cast can give null; the success branch below dereferences it to take the
				// new handle, and the error branches test it first.
				initializeResult = context.ExecutionResult.Result as CommunicationManagementClientData.OpenConnectionResponse;
				rootNode = FdtFFSupport.CreateBaseDocument();
				if (context.ExecutionResult.Result.IsSuccessful()) {
					// If success, keep the FF parent handle in the local store connection data and respond with the 
					// valid response from FF
					connectionParameters.ParentConnectionHandle = initializeResult.Handle;
					respElement = rootNode.CreateElement("fms", "FmsInitiateResponse", "x-schema:FdtFFFmsSchema.xml");
					initiateCommRef = connectionParameters.CommReference;
					respElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", initiateCommRef.ToString().ToUpper());
					rootNode.DocumentElement.AppendChild(respElement);
				} else if (initializeResult != null  && initializeResult.ResponseData is FFOpenResponseParameters) {
					description = ((FFOpenResponseParameters) initializeResult.ResponseData).ErrorDescription;
					// The error element uses the fixed class and code values 8 and 0 and this
					// connection's communication reference.
					CreateErrorResponse("FmsInitiateError", 8, 0, rootNode, connectionParameters.CommReference, _resourceManager.GetString(description));
				} else {
					CreateErrorResponse("FmsInitiateError", 8, 0, rootNode, connectionParameters.CommReference, ((Exception)context.ExecutionResult.Result.ResponseCode).Message);
				}
			
				respDocStr = XmlDocumentFormatter.Format(rootNode);

				ValidateDocument(respDocStr);
				initiateResponses = new TransactionResponseBase[] { new FdtCommTransactionResponseParameters(string.Empty,
				                                                                                             connectionParameters.CommReference,
				                                                                                             respDocStr)
				                                                  };
				// The FF response code is forwarded unchanged, so the client sees the FF success
				// or failure alongside the XML body.
				_oneAndOnlyClient.ExecuteTransactionsResponse(requestId, context.ExecutionResult.Result.ResponseCode, handle, initiateResponses);
				
				// On failure the entry is dropped after replying, so a further request on this
				// handle finds no parameters.
				if (!context.ExecutionResult.Result.IsSuccessful()) {
					// Remove connection that failed to open
					_commHandleToConnectionParameters.Remove(handle);
				}
				break;

			case 2: // Fms Read
				readResult = context.ExecutionResult.Result as TransactionManagementClientData.ExecuteTransactionsResponse;

				responseDoc = FdtFFSupport.CreateBaseDocument();
			
				// Only the first response is examined because exactly one read request was sent;
				// an FFErrorResponse there counts as failure even when the call itself succeeded.
				if (context.ExecutionResult.IsSuccessful() && !(readResult.TransactionResponses[0] is FFErrorResponse)) {
					resp = readResult.TransactionResponses[0] as FFFmsReadResponse;

					readRespElement = responseDoc.CreateElement("fms", "FmsReadResponse", "x-schema:FdtFFFmsSchema.xml");
					readCommRef = connectionParameters.CommReference;
					readRespElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", readCommRef.ToString().ToUpper());
					responseDoc.DocumentElement.AppendChild(readRespElement);

					// The read bytes go into the FmsReadResponse element through
					// CreateCommunicationData, the counterpart of GetCommunicationData used for
					// writes.
					responseDoc.CreateCommunicationData(readRespElement, resp.Data);
				} else {
					// The first response, taken as an FFErrorResponse, supplies class, code and
					// localized description for an FmsServiceError element.
					CreateFmsServiceErrorResponse(readResult.TransactionResponses[0] as FFErrorResponse, responseDoc, connectionParameters.CommReference);
				}
			
				respStr = XmlDocumentFormatter.Format(responseDoc);
				ValidateDocument(respStr);
				readResponses = new TransactionResponseBase[] { new FdtCommTransactionResponseParameters(string.Empty, connectionParameters.CommReference, respStr) };
				// As in every branch, the FF response code is forwarded with the XML reply.
				_oneAndOnlyClient.ExecuteTransactionsResponse(requestId, context.ExecutionResult.Result.ResponseCode, handle, readResponses);
				break;
			
			case 3: // Fms Write
				writeResult = context.ExecutionResult.Result as TransactionManagementClientData.ExecuteTransactionsResponse;
				writeDoc = FdtFFSupport.CreateBaseDocument();
			
				if (context.ExecutionResult.IsSuccessful() && !(writeResult.TransactionResponses[0] is FFErrorResponse)) {
					// A write success has no data, so the reply is an FmsStandardResponse marked
					// with responseType FmsWrite.
					writeRespElement = writeDoc.CreateElement("fms", "FmsStandardResponse", "x-schema:FdtFFFmsSchema.xml");
					writeCommRef = connectionParameters.CommReference;
					writeRespElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", writeCommRef.ToString().ToUpper());
					writeRespElement.SetAttribute("responseType", "FmsWrite");
					writeDoc.DocumentElement.AppendChild(writeRespElement);
				} else {
					// Write failures use the same FmsServiceError layout as read failures.
					CreateFmsServiceErrorResponse(writeResult.TransactionResponses[0] as FFErrorResponse, writeDoc, connectionParameters.CommReference);
				}
			
				writeStr = XmlDocumentFormatter.Format(writeDoc);
				ValidateDocument(writeStr);
				writeResponses = new TransactionResponseBase[] { new FdtCommTransactionResponseParameters(string.Empty, connectionParameters.CommReference, writeStr) };
				// Forwards the FF response code together with the write reply.
				_oneAndOnlyClient.ExecuteTransactionsResponse(requestId, context.ExecutionResult.Result.ResponseCode, handle, writeResponses);
				break;
			
			case 4: // SmIdentify
				identifyResult = context.ExecutionResult.Result as TransactionManagementClientData.ExecuteTransactionsResponse;
				identifyDoc = FdtFFSupport.CreateBaseDocument();
			
				// Same rule as read and write: call success alone is not enough; the first
				// response must not be an FFErrorResponse.
				if (context.ExecutionResult.IsSuccessful() && !(identifyResult.TransactionResponses[0] is FFErrorResponse)) {
					identifyResp = identifyResult.TransactionResponses[0] as FFSmIdentifyResponse;

					// This element goes in the H1 communication schema namespace with no prefix,
					// unlike the FMS replies that use "fms".
					identifyRespElement = identifyDoc.CreateElement("SmIdentifyResponse", "x-schema:FdtFFH1CommunicationSchema.xml");
					identifyCommRef = connectionParameters.CommReference;
					identifyRespElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", identifyCommRef.ToString().ToUpper());
					identifyDoc.DocumentElement.AppendChild(identifyRespElement);

					smIdentifyResponseEntry = identifyDoc.CreateElement("SmIdentifyResponseEntry", "x-schema:FdtFFH1CommunicationSchema.xml");
					// One entry is written, carrying the tag and device id from the single
					// identify response.
					smIdentifyResponseEntry.SetAttribute("tag", "x-schema:FDTDataTypesSchema.xml", identifyResp.Tag);
					smIdentifyResponseEntry.SetAttribute("devID", "x-schema:FdtFFDataTypesSchema.xml", identifyResp.DeviceId);
					identifyRespElement.AppendChild(smIdentifyResponseEntry);
				} else {
					// Identify failures are reported as FmsServiceError like the FMS services.
					CreateFmsServiceErrorResponse(identifyResult.TransactionResponses[0] as FFErrorResponse, identifyDoc, connectionParameters.CommReference);
				}

				identifyRespStr = XmlDocumentFormatter.Format(identifyDoc);
				ValidateDocument(identifyRespStr);

				identifyResponses = new TransactionResponseBase[] { new FdtCommTransactionResponseParameters(string.Empty, connectionParameters.CommReference, identifyRespStr) };
				// Forwards the FF response code with the identify reply.
				_oneAndOnlyClient.ExecuteTransactionsResponse(requestId, context.ExecutionResult.Result.ResponseCode, handle, identifyResponses);
				break;
			}

			// Marked finished only after the reply has been sent.
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Unpacks the three saved arguments in the order the starter packed them.
		/// </summary>
		[SequenceImplementationFound]
		void Sequence_ExecuteTransactionsRequest_Proxy_D96D2A09(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_ExecuteTransactionsRequest_Impl_D96D2A09(context, (int) sequenceParameters[0], (ConnectionHandle) sequenceParameters[1], (TranslatedTransactionRequestBase) sequenceParameters[2]);
		}

		/// <summary>
		/// Starts the transaction sequence with the same null and disposed checks as the close
		/// starter; the array order must match the proxy's indices.
		/// </summary>
		void Sequence_ExecuteTransactionsRequest(SequenceContext context, int requestId, ConnectionHandle handle, TranslatedTransactionRequestBase transaction)
		{
			var sequenceFunction = new SequenceFunction(Sequence_ExecuteTransactionsRequest_Proxy_D96D2A09);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, handle, transaction });
		}
		#endregion Implementation of ITransactionManagementServer

		#region Helpers
		/// <summary>
		/// Maps an FF error response to an FmsServiceError element; fferror must be non-null since
		/// its fields are read directly.
		/// </summary>
		void CreateFmsServiceErrorResponse(FFErrorResponse fferror, XmlDocument doc, Guid commRef)
		{
			CreateErrorResponse("FmsServiceError", fferror.ErrorClass, fferror.ErrorCode, doc, commRef, _resourceManager.GetString(fferror.ErrorDescription));
		}
		/// <summary>
		/// Appends fms:&lt;name&gt;, containing CommonErrorType and then ErrorInfo, to the document
		/// element. The signed class and code are written as invariant-culture decimals, so
		/// errorClass 8 and errorCode -1 become "8" and "-1" regardless of the current culture.
		/// </summary>
		void CreateErrorResponse(string name, sbyte errorClass, sbyte errorCode, XmlDocument doc, Guid commRef, string description)
		{
			var respElement = doc.CreateElement("fms", name, "x-schema:FdtFFFmsSchema.xml");
			respElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", commRef.ToString().ToUpper());
			doc.DocumentElement.AppendChild(respElement);

			var errorType = doc.CreateElement("fms", "CommonErrorType", "x-schema:FdtFFFmsSchema.xml");
			respElement.AppendChild(errorType);

			var errorInfo = doc.CreateElement("fms", "ErrorInfo", "x-schema:FdtFFFmsSchema.xml");
			errorInfo.SetAttribute("errorClass", errorClass.ToString(CultureInfo.InvariantCulture));
			errorInfo.SetAttribute("errorCode", errorCode.ToString(CultureInfo.InvariantCulture));
			errorInfo.SetAttribute("additionalDescription", description);
			errorType.AppendChild(errorInfo);
		}

		/// <summary>
		/// Called when an FF connection aborts: finds the FDT entry whose parent FF handle equals
		/// the aborted handle, removes it, and returns abort parameters carrying that entry's
		/// channel and communication reference.
		/// </summary>
		protected override AbortResponseParameters ConvertCommunicationAbortedNotification(AbortResponseParameters parameters, ConnectionHandle handle)
		{
			// Per channel handling: find the right channel based on the parent FF DTM connection handler
			// We assume only one outstanding parent connection without the need to do transaction management
			ConnectionParameters connectionParams = null;
			ConnectionHandle fdtConnectionHandle = null;
			// Linear scan by value, since the table is keyed by FDT handle; the first entry whose
			// parent handle matches wins.
			foreach (DictionaryEntry entry in _commHandleToConnectionParameters) {
				ConnectionParameters candidateParams = entry.Value as ConnectionParameters;
				if (handle.Equals(candidateParams.ParentConnectionHandle)) {
					connectionParams = candidateParams;
					fdtConnectionHandle = entry.Key as ConnectionHandle;
					break;
				}
			}
			// The connection parameters could be missing if the FF connection aborted while FDT previously returned failure on the OpenConnectionRequest
			DbC.Assert(this, connectionParams != null, "Connection not found for handle: " + handle);
			var response = new FdtCommAbortResponseParameters(connectionParams.Channel, connectionParams.CommReference);
			// Removal happens after the loop because changing a Hashtable while enumerating it
			// throws InvalidOperationException.
			_commHandleToConnectionParameters.Remove(fdtConnectionHandle);
			return response;
		}

		/// <summary>
		/// Per-FDT-connection state kept in the table: a communication reference fixed at
		/// construction, the DTM channel from the open request, and the FF parent handle once an
		/// initiate succeeds.
		/// </summary>
		class ConnectionParameters
		{
			public const byte Address = 0;
			public const string PDTag = "";
			/// <summary>
			/// Generated once per instance and never changed, so every reply for one FDT connection
			/// carries the same reference.
			/// </summary>
			public readonly Guid CommReference = Guid.NewGuid();
			/// <summary>
			/// Null until a successful FmsInitiateRequest stores the FF handle; read, write, close
			/// and abort matching all go through this value.
			/// </summary>
			public ConnectionHandle ParentConnectionHandle;

			//Updated for multiple FDT communication channels
			public DtmChannel Channel;
		}

		/// <summary>
		/// Handle type handed out by OpenConnectionRequest; it adds nothing to ConnectionHandle
		/// beyond passing name and client reference to the base.
		/// </summary>
		class FdtToFFTransactionProxyHandle : ConnectionHandle
		{
			public FdtToFFTransactionProxyHandle(string connectionName, int clientReference)
				: base(connectionName, clientReference)
			{ }
		}
		#endregion Helpers

		void ValidateDocument(string doc)
		{
		}
	}
}

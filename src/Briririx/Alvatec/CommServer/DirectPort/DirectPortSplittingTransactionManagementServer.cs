/*
 * Routes connection and transaction requests either to a direct-port transaction server or to the
 * next server in a chain, and passes each response back to the real client. Open requests are
 * routed by their parameters: Modbus parameters whose COM port name starts with "USB" go to the
 * direct-port server. Close and execute requests are routed by the type of their connection
 * handle. Each routed call runs as a coroutine sequence: it sends the request to the chosen
 * server, waits for the matching response, then replies to _realClient with the caller's original
 * request id. The direct-port server is created on first use. Connection-abort events from the
 * coroutine client reach the real client only after a timer synchronization.
 */
using System;
using System.Diagnostics;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using static Briririx.Services.DmaConst;
using PrireLin.Infrastructure.Threading;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Alvatec.CommServer.DirectPort
{
	/// <summary>
	/// Takes requests on the ITransactionManagementServer interfaces and splits them between two
	/// targets, so callers see one server.
	/// </summary>
	public class DirectPortSplittingTransactionManagementServer : ServiceBase, ITransactionManagementServer, IModuleWorkerThread
	{
		/// <summary>
		/// Every SequenceContext created here is given this domain, and so are the direct-port
		/// server and its user interaction object.
		/// </summary>
		private readonly string _sequenceDomain;
		/// <summary>
		/// The default target for requests that are not direct-port. It stays null until
		/// SetNextServer is called and is set back to null in Dispose; a non-direct-port request
		/// made while it is null fails the server null check in the sequence.
		/// </summary>
		private ITransactionManagementServer _nextServer;

		/// <summary>
		/// The caller-facing client. Every sequence ends by calling it, using the original request
		/// id rather than the sequence's request identifier.
		/// </summary>
		private readonly ITransactionManagementClient _realClient;
		/// <summary>
		/// The client handed to the direct-port server and exposed through Client; its
		/// ConnectionAborted event is handled by this class.
		/// </summary>
		private readonly TransactionManagementClient _coRoutineClient;

		/// <summary>
		/// Returns the internal coroutine client, not _realClient. Anything wired to this value
		/// sends its abort events into ConnectionAbortedHandler rather than straight to the real
		/// client.
		/// </summary>
		public ITransactionManagementClient Client
		{
			get { return _coRoutineClient; }
		}
		
		private readonly IModuleTimerServer _timerServer;
		
		private readonly string _sharedDataPath;
		private readonly string _registryPath;

		private readonly EProduct _product;
		
		private readonly DirectPortUserInteraction _directPortUi;

		/// <summary>
		/// Lazily creates the direct-port server the first time a direct-port request arrives, then
		/// wires it to the shared timer server and to the coroutine client. Later reads return the
		/// same instance.
		/// </summary>
		private DirectPortTransactionServer DirectPortTransactionServer
		{
			get
			{
				if(null == _directPortTransactionServer)
				{
					// The flag is true only when the product is VariosSplitter; for any other
					// product the server is created with false.
					bool isUpgrading = EProduct.VariosSplitter == _product;
					_directPortTransactionServer = new DirectPortTransactionServer(_sequenceDomain, _dummyParentServer, _directPortUi, isUpgrading, _sharedDataPath, _registryPath);
					_directPortTransactionServer.SetTimerServer(_timerServer);
					_directPortTransactionServer.SetClient(_coRoutineClient);
				}
				return _directPortTransactionServer;
			}
		}

		/// <summary>
		/// Backing field that stays null until the first direct-port request. AbortWorkerThread
		/// reads this field directly, so it never creates a server just to abort it.
		/// </summary>
		private DirectPortTransactionServer _directPortTransactionServer;
		
		/// <summary>
		/// Used only as the parent given to the direct-port server; requests never go to it from
		/// this class.
		/// </summary>
		private readonly ITransactionManagementServer _dummyParentServer;
		
		/// <summary>
		/// Only realClient and timerServer are checked for null; the other arguments are stored or
		/// passed on as given.
		/// </summary>
		public DirectPortSplittingTransactionManagementServer(
			string sequenceDomain, 
			IModuleTimerServer timerServer,
			ITransactionManagementServer dummyParentServer,
			ITransactionManagementClient realClient,
			IResourceManager resourceManager,
			EProduct product,
			string sharedDataPath,
			string registryPath
			)
		{
			DbC.RequireParameterNotNull(this, realClient);
			DbC.RequireParameterNotNull(this, timerServer);

			_sequenceDomain = sequenceDomain;
			_timerServer = timerServer;
			_dummyParentServer = dummyParentServer;
			_realClient = realClient;
			_product = product;
			_sharedDataPath = sharedDataPath;
			_registryPath = registryPath;

			// The abort handler is attached here, so abort events raised through Client are
			// handled from construction onward.
			_coRoutineClient = new TransactionManagementClient();
			_coRoutineClient.ConnectionAborted += ConnectionAbortedHandler;
			
			// The user interaction object shares the sequence domain and the timer server, and it
			// is passed to the direct-port server when that server is created.
			_directPortUi = new DirectPortUserInteraction(sequenceDomain, resourceManager, product);
			_directPortUi.SetTimerServer(_timerServer);
		}

		/// <summary>
		/// Must be called before the first request that is not direct-port; a null argument fails
		/// the DbC check.
		/// </summary>
		public void SetNextServer(ITransactionManagementServer nextServer)
		{
			DbC.RequireParameterNotNull(this,nextServer);
			_nextServer = nextServer;
		}
		
		/// <summary>
		/// Forwards the messaging server only to the direct-port user interaction object.
		/// </summary>
		public void SetMessagingServer(IMessagingServer server)
		{
			DbC.RequireParameterNotNull(this,server);
			_directPortUi.SetMessagingServer(server);
		}

		/// <summary>
		/// Only Modbus open parameters with a non-null port name can match. For example,
		/// ComPortName "USB3" gives true, "COM1" gives false, and parameters of any other type give
		/// false.
		/// </summary>
		private bool IsDirectPortConnection(OpenRequestParameters parameters)
		{
			ModbusOpenRequestParameters modbusParameters = parameters as ModbusOpenRequestParameters;
			if (null != modbusParameters && null != modbusParameters.ComPortName 
				&& modbusParameters.ComPortName.StartsWith("USB"))
				return true;

			return false;
		}

		/// <summary>
		/// Because this is an "is" check, a handle whose runtime type is DPConnectionHandle or
		/// derives from it is treated as direct-port. Any other handle, and a null handle, goes to
		/// the next server.
		/// </summary>
		private bool IsDirectPortConnection(ConnectionHandle handle)
		{
			if (handle is DirectPortTransactionServerBase.DPConnectionHandle)
				return true;
			return false;
		}

		/// <summary>
		/// Wraps the event in a new sequence with a fresh context, so the notification can wait on
		/// the timer server before it is passed on.
		/// </summary>
		private void ConnectionAbortedHandler(ConnectionHandle handle, AbortResponseParameters parameters)
		{
			Sequence_ConnectionAbortedHandler(new SequenceContext(_sequenceDomain), handle, parameters);
		}

		#region Services
		
		/// <summary>
		/// Picks the target from the open parameters, because no handle exists yet; the chosen
		/// server is then passed into the sequence as an argument.
		/// </summary>
		void ICommunicationManagementServer.OpenConnectionRequest(int requestId, int clientReference,
		                                                          string connectionName, OpenRequestParameters parameters)
		{
			ITransactionManagementServer usedServer = _nextServer;
			if (IsDirectPortConnection(parameters))
			{
				usedServer = DirectPortTransactionServer;
			}
			// Each request gets its own SequenceContext, so several routed requests can wait at
			// the same time without sharing state.
			Sequence_OpenConnectionRequest(new SequenceContext(_sequenceDomain), usedServer, requestId, clientReference, connectionName, parameters);
		}

		void ICommunicationManagementServer.CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			ITransactionManagementServer usedServer = _nextServer;
			if (IsDirectPortConnection(handle))
			{
				usedServer = DirectPortTransactionServer;
			}
			Sequence_CloseConnectionRequest(new SequenceContext(_sequenceDomain), usedServer, requestId, handle, parameters);
		}

		void ITransactionManagementServer.ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
		{
			ITransactionManagementServer usedServer = _nextServer;
			if (IsDirectPortConnection(handle))
			{
				usedServer = DirectPortTransactionServer;
			}
			Sequence_ExecuteTransactionsRequest(new SequenceContext(_sequenceDomain), usedServer, requestId, handle, lockReference, transactions);
		}

		#endregion
		
		#region Coroutines

		/// <summary>
		/// Runs as a resumable state machine keyed on context.ExecutionPosition: position 0 sends
		/// the request to the server, and position 1 handles the response that arrived.
		/// </summary>
		[SynchronousExecutionAllowed]
		private void Sequence_OpenConnectionRequest_Impl_F1300F73(SequenceContext context, ITransactionManagementServer server, int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
		{
			CommunicationManagementClientData.OpenConnectionResponse openConnectionResponse = null;
			// execution of this sequence starts (or continues) here
			#region Generated sequence control initialization
			
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			// When resumed, the response object saved at sequence_location_1 is restored before
			// the switch runs.
			if (context.ExecutionPosition != 0)
			{
				// we are continuing after returning from a nested call
				openConnectionResponse = (CommunicationManagementClientData.OpenConnectionResponse)context.PopObject();
			}
			
			#endregion
			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// protect servers that might have been disposed in the meantime
					DbC.RequireParameterNotNull(this, server);
					// start a new sequence
					server.OpenConnectionRequest(context.RequestIdentifier, clientReference, connectionName, parameters);
					// The request was sent with context.RequestIdentifier rather than requestId,
					// so the response can be matched to this context; requestId is kept for the
					// reply to the real client.
					context.Yield();
					// If WaitForResponse returns true, control jumps to sequence_location_1, which
					// saves the state and returns; otherwise execution falls straight into case 1.
					if (context.WaitForResponse(1))
						goto sequence_location_1; // synchronous call was successful; skip the "break" and proceed
					// we are continuing after yielding, so we must return back to event dispatching mode
					else
						context.BreakAfterYield = true;
					// otherwise we're continuing in the next "case"
					goto case 1;
				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// Checks that the result delivered to the context is an OpenConnectionResponse
					// before it is cast.
					DbC.AssertResponseType(this, context, typeof(CommunicationManagementClientData.OpenConnectionResponse));
					// assign the result variable
					openConnectionResponse = (context.ExecutionResult.Result as CommunicationManagementClientData.OpenConnectionResponse);
					DbC.Assert(this, openConnectionResponse != null, "Invalid response type");
					// The response code, the new handle and the response data come from the routed
					// server; only the request id is replaced with the caller's original one.
					_realClient.OpenConnectionResponse(requestId, openConnectionResponse.ResponseCode, openConnectionResponse.Handle, openConnectionResponse.ResponseData);
					// Once marked Finished, a later entry with a position other than 0 or 1 throws
					// ExecutionFinishedException.
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					break;
				default:
					throw new ExecutionFinishedException();
			}
			
			return;

			#region Generated sequence control code
			// The parameter slots written here must match, index for index, the casts in the proxy
			// method (0 server, 1 requestId, 2 clientReference, 3 connectionName, 4 parameters),
			// or a resumed sequence would cast the wrong values.
			sequence_location_1:
			// we are returning back, so store the current state first
			context.PushObject(openConnectionResponse);
			// store all local variables and parameters in the context, so that we could restore them
			context.SequenceParameters[0] = server;
			context.SequenceParameters[1] = requestId;
			context.SequenceParameters[2] = clientReference;
			context.SequenceParameters[3] = connectionName;
			context.SequenceParameters[4] = parameters;
			
			#endregion
		}
		
		/// <summary>
		/// The entry point registered with the coroutine runtime. It rebuilds the typed arguments
		/// from SequenceParameters and calls the implementation.
		/// </summary>
		[SynchronousExecutionAllowed]
		[SequenceImplementationFound]
		private void Sequence_OpenConnectionRequest_Proxy_F1300F73(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_OpenConnectionRequest_Impl_F1300F73(context, (ITransactionManagementServer)sequenceParameters[0], (int)sequenceParameters[1], (int)sequenceParameters[2], (string)sequenceParameters[3], (OpenRequestParameters)sequenceParameters[4]);
		}
		
		/// <summary>
		/// A null context is replaced by a new one, and a disposed context throws; the proxy is
		/// stored as the sequence function before execution starts.
		/// </summary>
		private void Sequence_OpenConnectionRequest(SequenceContext context, ITransactionManagementServer server, int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
		{
			SequenceFunction func = new SequenceFunction(Sequence_OpenConnectionRequest_Proxy_F1300F73);
			if(context == null)
				context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = func;
			CoRoutine.ExecuteSequence(context, server, requestId, clientReference, connectionName, parameters);
		}
		
		/// <summary>
		/// Same two-step sequence as the open request, but for closing a connection through the
		/// chosen server.
		/// </summary>
		[SynchronousExecutionAllowed]
		private void Sequence_CloseConnectionRequest_Impl_F946DA48(SequenceContext context, ITransactionManagementServer server, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			CommunicationManagementClientData.CloseConnectionResponse closeConnectionResponse = null;
			// execution of this sequence starts (or continues) here
			#region Generated sequence control initialization
			
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition != 0)
			{
				// we are continuing after returning from a nested call
				closeConnectionResponse = (CommunicationManagementClientData.CloseConnectionResponse)context.PopObject();
			}
			
			#endregion
			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// protect servers that might have been disposed in the meantime
					DbC.RequireParameterNotNull(this, server);
					// start a new sequence
					server.CloseConnectionRequest(context.RequestIdentifier, handle, parameters);
					context.Yield();
					if (context.WaitForResponse(1))
						goto sequence_location_1; // synchronous call was successful; skip the "break" and proceed
					// we are continuing after yielding, so we must return back to event dispatching mode
					else
						context.BreakAfterYield = true;
					// otherwise we're continuing in the next "case"
					goto case 1;
				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.AssertResponseType(this, context, typeof(CommunicationManagementClientData.CloseConnectionResponse));
					// assign the result variable
					closeConnectionResponse = (context.ExecutionResult.Result as CommunicationManagementClientData.CloseConnectionResponse);
					DbC.Assert(this, closeConnectionResponse != null, "Invalid response type");
					// A close response carries no handle; only the code and the parameters go back
					// to the real client.
					_realClient.CloseConnectionResponse(requestId, closeConnectionResponse.ResponseCode, closeConnectionResponse.Parameters);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					break;
				default:
					throw new ExecutionFinishedException();
			}
			
			return;

			#region Generated sequence control code
			// Slot order (server, requestId, handle, parameters) must match the casts in the close
			// proxy.
			sequence_location_1:
			// we are returning back, so store the current state first
			context.PushObject(closeConnectionResponse);
			// store all local variables and parameters in the context, so that we could restore them
			context.SequenceParameters[0] = server;
			context.SequenceParameters[1] = requestId;
			context.SequenceParameters[2] = handle;
			context.SequenceParameters[3] = parameters;
			
			#endregion
		}
		
		[SynchronousExecutionAllowed]
		[SequenceImplementationFound]
		private void Sequence_CloseConnectionRequest_Proxy_F946DA48(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_CloseConnectionRequest_Impl_F946DA48(context, (ITransactionManagementServer)sequenceParameters[0], (int)sequenceParameters[1], (ConnectionHandle)sequenceParameters[2], (CloseRequestParameters)sequenceParameters[3]);
		}
		
		/// <summary>
		/// Same start-up rules as the open entry point: a null context is created, and a disposed
		/// context throws ObjectDisposedException.
		/// </summary>
		private void Sequence_CloseConnectionRequest(SequenceContext context, ITransactionManagementServer server, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			SequenceFunction func = new SequenceFunction(Sequence_CloseConnectionRequest_Proxy_F946DA48);
			if(context == null)
				context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = func;
			CoRoutine.ExecuteSequence(context, server, requestId, handle, parameters);
		}
		
		/// <summary>
		/// Same two-step sequence, used to run a batch of transactions on the chosen server under
		/// the given lock reference.
		/// </summary>
		[SynchronousExecutionAllowed]
		private void Sequence_ExecuteTransactionsRequest_Impl_B978D38B(SequenceContext context, ITransactionManagementServer server, int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
		{
			TransactionManagementClientData.ExecuteTransactionsResponse executeTransactionsResponse = null;
			// execution of this sequence starts (or continues) here
			#region Generated sequence control initialization
			
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition != 0)
			{
				// we are continuing after returning from a nested call
				executeTransactionsResponse = (TransactionManagementClientData.ExecuteTransactionsResponse)context.PopObject();
			}
			
			#endregion
			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// protect servers that might have been disposed in the meantime
					DbC.RequireParameterNotNull(this, server);
					// start a new sequence
					server.ExecuteTransactionsRequest(context.RequestIdentifier, handle, lockReference, transactions);
					context.Yield();
					if (context.WaitForResponse(1))
						goto sequence_location_1; // synchronous call was successful; skip the "break" and proceed
					// we are continuing after yielding, so we must return back to event dispatching mode
					else
						context.BreakAfterYield = true;
					// otherwise we're continuing in the next "case"
					goto case 1;
				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.AssertResponseType(this, context, typeof(TransactionManagementClientData.ExecuteTransactionsResponse));
					// assign the result variable
					executeTransactionsResponse = (context.ExecutionResult.Result as TransactionManagementClientData.ExecuteTransactionsResponse);
					DbC.Assert(this, executeTransactionsResponse != null, "Invalid response type");
					// Passes back the handle and the per-transaction responses exactly as the
					// routed server returned them.
					_realClient.ExecuteTransactionsResponse(requestId, executeTransactionsResponse.ResponseCode, executeTransactionsResponse.Handle, executeTransactionsResponse.TransactionResponses);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					break;
				default:
					throw new ExecutionFinishedException();
			}
			
			return;

			#region Generated sequence control code
			// Five slots are saved here (server, requestId, handle, lockReference, transactions),
			// in the order the execute proxy casts them.
			sequence_location_1:
			// we are returning back, so store the current state first
			context.PushObject(executeTransactionsResponse);
			// store all local variables and parameters in the context, so that we could restore them
			context.SequenceParameters[0] = server;
			context.SequenceParameters[1] = requestId;
			context.SequenceParameters[2] = handle;
			context.SequenceParameters[3] = lockReference;
			context.SequenceParameters[4] = transactions;
			
			#endregion
		}
		
		[SynchronousExecutionAllowed]
		[SequenceImplementationFound]
		private void Sequence_ExecuteTransactionsRequest_Proxy_B978D38B(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_ExecuteTransactionsRequest_Impl_B978D38B(context, (ITransactionManagementServer)sequenceParameters[0], (int)sequenceParameters[1], (ConnectionHandle)sequenceParameters[2], (string)sequenceParameters[3], (TransactionRequestBase[])sequenceParameters[4]);
		}
		
		/// <summary>
		/// Starts the execute sequence; the transactions array is handed to the coroutine runtime
		/// together with the other arguments.
		/// </summary>
		private void Sequence_ExecuteTransactionsRequest(SequenceContext context, ITransactionManagementServer server, int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
		{
			SequenceFunction func = new SequenceFunction(Sequence_ExecuteTransactionsRequest_Proxy_B978D38B);
			if(context == null)
				context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = func;
			CoRoutine.ExecuteSequence(context, server, requestId, handle, lockReference, transactions);
		}

		#endregion

		void ITransactionManagementServer.LockConnectionRequest(int requestId, ConnectionHandle handle)
		{
			DbC.Fail(this, "Not implemented");
		}

		void ITransactionManagementServer.UnlockConnectionRequest(int requestId, ConnectionHandle handle,
		                                                          string lockReference)
		{
			DbC.Fail(this, "Not implemented");
		}

		void ICommunicationManagementServer.AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			DbC.Fail(this, "Not implemented");
		}

		/// <summary>
		/// Has no response variable, so nothing is pushed or popped. Position 0 asks the timer
		/// server to synchronize, and the real client is told about the abort only in position 1,
		/// after that step completes.
		/// </summary>
		private void Sequence_ConnectionAbortedHandler_Impl_BDEDE39F(SequenceContext context, ConnectionHandle handle, AbortResponseParameters parameters)
		{
			// execution of this sequence starts (or continues) here
			#region Generated sequence control initialization
			
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			
			#endregion
			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// protect servers that might have been disposed in the meantime
					DbC.RequireMemberNotNull(this, _timerServer);
					// _timerServer was required to be non-null in the constructor, so the member
					// check here only fails if that rule is broken.
					_timerServer.SynchronizeRequest(context.RequestIdentifier);
					context.Yield();
					if (context.WaitForResponse(1))
						goto sequence_location_1; // synchronous call was successful; skip the "break" and proceed
					// we are continuing after yielding, so we must return back to event dispatching mode
					else
						context.BreakAfterYield = true;
					// otherwise we're continuing in the next "case"
					goto case 1;
				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// The handle and the abort parameters are passed on unchanged from the
					// coroutine client's event.
					_realClient.ConnectionAbortedNotification(handle, parameters);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					break;
				default:
					throw new ExecutionFinishedException();
			}
			
			return;

			#region Generated sequence control code
			// Only two slots are saved, matching the two casts in the abort proxy.
			sequence_location_1:
			// store all local variables and parameters in the context, so that we could restore them
			context.SequenceParameters[0] = handle;
			context.SequenceParameters[1] = parameters;
			
			#endregion
		}
		
		[SequenceImplementationFound(SequenceSynchronizationType.SynchronizeSimulatedException)]
		private void Sequence_ConnectionAbortedHandler_Proxy_BDEDE39F(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_ConnectionAbortedHandler_Impl_BDEDE39F(context, (ConnectionHandle)sequenceParameters[0], (AbortResponseParameters)sequenceParameters[1]);
		}
		
		/// <summary>
		/// Called from ConnectionAbortedHandler with a fresh context each time, so repeated abort
		/// events each run their own sequence.
		/// </summary>
		private void Sequence_ConnectionAbortedHandler(SequenceContext context, ConnectionHandle handle, AbortResponseParameters parameters)
		{
			SequenceFunction func = new SequenceFunction(Sequence_ConnectionAbortedHandler_Proxy_BDEDE39F);
			if(context == null)
				context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = func;
			CoRoutine.ExecuteSequence(context, handle, parameters);
		}

		#region IDisposable Members

		/// <summary>
		/// Only the next server is disposed here, and only if it implements IDisposable. The field
		/// is cleared first, so a later non-direct-port request meets a null server.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				IDisposable disposable = (_nextServer as IDisposable);
				_nextServer = null;
				if(null != disposable)
					disposable.Dispose();
			}
			
			base.Dispose(disposing);
		}
		#endregion
		
		#region IModuleWorkerThread implementation
		/// <summary>
		/// Forwards the abort only if the direct-port server was ever created; otherwise nothing
		/// happens.
		/// </summary>
		public void AbortWorkerThread()
		{
			if (null != _directPortTransactionServer)
				_directPortTransactionServer.AbortWorkerThread();
		}
		#endregion

	}
}

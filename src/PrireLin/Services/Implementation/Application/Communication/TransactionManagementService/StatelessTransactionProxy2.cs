/*
 * Sits as one stage in a chain of transaction-management servers. It takes open, close, abort and
 * execute-transactions requests from a single attached client, converts them through abstract
 * hooks, forwards them to the next server, and converts each answer back before replying to the
 * client. Every forwarded request runs as a resumable sequence on its own SequenceContext. The
 * Impl method runs up to the call to the next server and then either suspends, saving its locals
 * and arguments into the context, or, if the response is already there, carries straight on. On
 * resume, the Proxy method rebuilds the arguments from SequenceParameters and re-enters Impl at
 * the stored ExecutionPosition. AddClient and SetNextTransactionServer must each be called once
 * before the first request, because every path reads _oneAndOnlyClient and _server directly.
 */
#region Using directives
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication;
using TransactionManagementClientData = BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService.TransactionManagementClientData;
using CommunicationClientData = BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData;
using TransactionRequestBase = PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase;
using TransactionResponseBase = PrireLin.Services.Application.Communication.TransactionManagementService.TransactionResponseBase;
using BrinoLin.Services.Implementation;
#endregion

namespace PrireLin.Services.Implementation.Application.Communication.TransactionManagementService
{
	/// <summary>
	/// <PFElementName>StatelessTransactionProxy2</PFElementName>
	/// </summary>
	public abstract class StatelessTransactionProxy2 : ServiceBase, ITransactionManagementServer
	{
		/// <summary>
		/// The next stage. Requests forwarded to it carry the sequence context's RequestIdentifier
		/// instead of the client's request id; the client's id is kept in the sequence and used
		/// when the answer goes back.
		/// </summary>
		protected ITransactionManagementServer _server;
		/// <summary>
		/// Receives every response and notification this proxy produces. It is null until AddClient
		/// runs, so it must be attached before the first request or forwarded event arrives.
		/// </summary>
		protected ITransactionManagementClient _oneAndOnlyClient = null;
		
		/// <summary>
		/// Returned unchanged by InstanceName. No code in this class assigns it, so it stays null
		/// unless a subclass sets it.
		/// </summary>
		protected string _instanceName;
		/// <summary>
		/// Handed to every SequenceContext built by CreateSequenceContext.
		/// </summary>
		protected string _sequenceDomain;
		/// <summary>
		/// When false, an execute request may carry at most one transaction. It can only be turned
		/// on through the two-argument constructor.
		/// </summary>
		private readonly bool _supportTransactionArrays = false;
		
		/// <summary>
		/// Request converters return what is sent to the next server and report failure through
		/// result; any non-success result ends the sequence with an error response instead of
		/// forwarding. Whatever the converter stores in rememberMe is handed unchanged to the
		/// matching response converter.
		/// </summary>
		protected abstract OpenRequestParameters ConvertOpenRequestParameters(OpenRequestParameters parameters, ref object rememberMe, out CoDIAException result);
		/// <summary>
		/// Response converters get the caller's original request, the next server's payload and
		/// handle, and the rememberMe from the request step. They receive the server's result code
		/// by ref and may replace it before it reaches the client.
		/// </summary>
		protected abstract OpenResponseParameters ConvertOpenResponseParameters(OpenRequestParameters relatedOpenRequest, OpenResponseParameters parameters, ConnectionHandle handle, object rememberMe, ref CoDIAException result);
		protected abstract CloseRequestParameters ConvertCloseRequestParameters(CloseRequestParameters parameters, ConnectionHandle handle, ref object rememberMe, out CoDIAException result);
		protected abstract CloseResponseParameters ConvertCloseResponseParameters(CloseRequestParameters relatedCloseRequest, CloseResponseParameters parameters, ConnectionHandle handle, object rememberMe, ref CoDIAException result);
		/// <summary>
		/// Abort conversion has no rememberMe, which is why the abort sequence saves one value
		/// fewer across a suspension.
		/// </summary>
		protected abstract AbortRequestParameters ConvertAbortRequestParameters(AbortRequestParameters parameters, ConnectionHandle handle, out CoDIAException result);
		protected abstract AbortResponseParameters ConvertAbortResponseParameters(AbortRequestParameters relatedAbortRequest, AbortResponseParameters parameters, ConnectionHandle handle, ref CoDIAException result);
		/// <summary>
		/// The input array may hold several transactions only when _supportTransactionArrays is
		/// true; the sequence rejects null or empty input before this is called.
		/// </summary>
		protected abstract TransactionRequestBase[] ConvertTransactionRequests(TransactionRequestBase[] transactionRequests, ConnectionHandle handle, ref object rememberMe, out CoDIAException result);
		/// <summary>
		/// Setting abortConnection to true makes the execute sequence notify the client that the
		/// connection is aborted and then ask the next server to close it.
		/// </summary>
		protected abstract TransactionResponseBase[] ConvertTransactionResponses(TransactionRequestBase[] relatedTransactionRequests, TransactionResponseBase[] transactionResponses, ConnectionHandle handle, object rememberMe, ref CoDIAException result, out bool abortConnection);
		/// <summary>
		/// Used only by ConnectionAbortedNotification, for abort events coming up from the next
		/// stage outside any sequence.
		/// </summary>
		protected abstract AbortResponseParameters ConvertCommunicationAbortedNotification(AbortResponseParameters parameters, ConnectionHandle handle);
		
		/// <summary>
		/// The error-response builders serve two paths: a rejection by an Accept gate and a failed
		/// request conversion. In both cases they receive the unconverted request.
		/// </summary>
		protected abstract TransactionResponseBase[] CreateErrorResponseForTransactionRequestError(CoDIAException requestError, TransactionRequestBase[] transactions, ConnectionHandle handle, string lockKey);
		protected abstract OpenResponseParameters CreateErrorResponseForOpenConnectionRequestError(CoDIAException requestError, OpenRequestParameters openParams);
		protected abstract CloseResponseParameters CreateErrorResponseForCloseConnectionRequestError(CoDIAException requestError, CloseRequestParameters closeParams, ConnectionHandle handle);
		protected abstract AbortResponseParameters CreateErrorResponseForAbortConnectionRequestError(CoDIAException requestError, AbortRequestParameters abortParams, ConnectionHandle handle);
		/// <summary>
		/// Returning null skips the server-side close after a transaction-triggered abort.
		/// </summary>
		protected abstract CloseRequestParameters CreateServerCloseRequestParametersForGenericConnectionError(ConnectionHandle handle);
		/// <summary>
		/// Builds the abort payload sent to the client when a transaction response sets
		/// abortConnection.
		/// </summary>
		protected abstract AbortResponseParameters CreateClientAbortResponseForGenericConnectionError(ConnectionHandle handle);

		/// <summary>
		/// Leaves transaction arrays unsupported; _server and _oneAndOnlyClient still have to be
		/// wired afterwards.
		/// </summary>
		protected StatelessTransactionProxy2(string sequenceDomain)
		{
			_sequenceDomain = sequenceDomain;
		}

		/// <summary>
		/// Runs the one-argument constructor first; the readonly flag can only be set here.
		/// </summary>
		protected StatelessTransactionProxy2(string sequenceDomain, bool supportTransactionArrays)
			: this(sequenceDomain)
		{
			_supportTransactionArrays = supportTransactionArrays;
		}

		public ITransactionManagementServer AddClient(ITransactionManagementClient client)
		{
			// Only one client can be attached, because every response goes to _oneAndOnlyClient
			// and requests carry no client routing.
			DbC.Assert(this, _oneAndOnlyClient == null, "since this service is stateless, only one client is allowed!");

			_oneAndOnlyClient = client;

			// Returns this proxy as the server the attached client sends its requests to.
			return this;
		}

		/// <summary>
		/// Builds a new client object on each call. Every object built here relays its events into
		/// this proxy, so a second call adds a second event source rather than replacing the first.
		/// </summary>
		public ITransactionManagementClient GetTransactionManagementClient()
		{
			TransactionManagementClient ret = new TransactionManagementClient();
			// The returned client object forwards lock-state and connection-aborted events from
			// the next stage back into this proxy, which passes them on to its own client.
			ret.LockStateChanged += new TransactionManagementClient.LockStateChangedEventHandler(LockStateChangedNotification);
			ret.ConnectionAborted += new BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClient.ConnectionAbortedEventHandler(ConnectionAbortedNotification);
			
			return ret;
		}
		
		public void SetNextTransactionServer(ITransactionManagementServer server)
		{
			// The next server can be set once only. Every sequence calls _server directly, so it
			// must be set before any request arrives.
			DbC.Assert(this, _server == null, "_server already set!");
			
			_server = server;
		}
		
		/// <summary>
		/// Guards against use before SetNextTransactionServer. The sequences in this class read
		/// _server directly and do not pass through this check.
		/// </summary>
		protected ITransactionManagementServer GetTransactionManagementServer()
		{
			DbC.Assert(this, _server != null, "_server not set!");
			
			return _server;
		}

		/// <summary>
		/// Every request gets a new context, so concurrent requests do not share suspended state.
		/// </summary>
		protected virtual SequenceContext CreateSequenceContext()
		{
			// Overriders can return a differently set up context, but each call must still yield a
			// new one.
			return new SequenceContext(_sequenceDomain);
		}

		/// <summary>
		/// Resumable execute sequence with three entry positions. Position 0 validates, converts
		/// and forwards, then waits at position 1. Position 1 converts the server's answer and
		/// replies to the client; if the converter asks for an abort, it notifies the client and
		/// may forward a close, waiting at position 2. Example: a suspended run at 0 pushes nine
		/// values and four parameters and returns; a later call at position 1 pops them and
		/// continues in the !suspended block.
		/// </summary>
		private void Sequence_ExecuteTransactionRequest_Impl(SequenceContext context, int requesterRequestId, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
		{
			// Every local that must survive a suspension is declared up front with a default. The
			// pop block can then overwrite them on resume, and the push block can save them
			// whichever path was taken.
			object conversionData = null;
			CoDIAException ex = default(CoDIAException);
			TransactionRequestBase[] convertedRequests = null;
			TransactionResponseBase[] responses = null;
			TransactionManagementClientData.ExecuteTransactionsResponse transactionResponse = null;
			bool abortConnection = false;
			TransactionResponseBase[] convertedResponses = null;
			System.Text.StringBuilder logString = null;
			CloseRequestParameters closeParameters = null;
			// Marks the path that must save state and return instead of finishing the sequence.
			bool suspended = false;

			// A negative position is refused with ExecutionNotStartedException before any state is
			// touched.
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}

			// The state is set before popping. Each exit then either marks Finished or returns
			// through the suspended branch.
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// On resume, locals come back in the reverse of the order they are pushed when the
			// sequence suspends. Pop order here must stay the exact mirror of the PushObject list
			// further down, or the casts fail or values land in the wrong variables.
			if (context.ExecutionPosition != 0)
			{
				closeParameters = (CloseRequestParameters)context.PopObject();
				logString = (System.Text.StringBuilder)context.PopObject();
				convertedResponses = (TransactionResponseBase[])context.PopObject();
				abortConnection = (bool)context.PopObject();
				transactionResponse = (TransactionManagementClientData.ExecuteTransactionsResponse)context.PopObject();
				responses = (TransactionResponseBase[])context.PopObject();
				convertedRequests = (TransactionRequestBase[])context.PopObject();
				ex = (CoDIAException)context.PopObject();
				conversionData = context.PopObject();
			}

			// Position 1 resumes after the forwarded transaction request and position 2 after the
			// server-side close. Anything higher means the sequence already ran to completion.
			if (context.ExecutionPosition > 2)
			{
				throw new ExecutionFinishedException();
			}

			// After the close response (position 2) nothing is left to do; the close result is not
			// inspected and the sequence just finishes below.
			if (context.ExecutionPosition == 2)
			{
				// The diagnostic break hook is checked at each point where execution can resume,
				// so a debugger can stop at every stage.
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}
			}
			else
			{
				if (context.ExecutionPosition == 0)
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					{
						System.Diagnostics.Debugger.Break();
					}

					// Trace entry for the fresh start only. A resumed run logs its own Enter under
					// the Yield_1 name.
					LogTrace.Method.Enter(this, "Sequence_ExecuteTransaction", context, requesterRequestId, handle, lockKey);
					
					// fast shortcut if no transactions are present
					DbC.Require(this, (transactions == null) || (transactions.Length <= 1) || _supportTransactionArrays, "Transaction arrays are not supported");
					// A null or empty request list is answered at once with Success and an empty
					// response array; the next server is never called.
					if ((transactions == null) || (transactions.Length == 0))
					{
						// Example: with transactions null, the contract check above passes,
						// because null is allowed, and the client gets Success with a zero-length
						// array. The same happens with an empty array.
						LogTrace.Method.Call(this, "_oneAndOnlyClient.ExecuteTransactionsResponse", requesterRequestId, CoDIAException.Success, handle);
						_oneAndOnlyClient.ExecuteTransactionsResponse(requesterRequestId, CoDIAException.Success, handle, new TransactionResponseBase[0]);
						
						LogTrace.Method.TerminateNormally(this, "Sequence_ExecuteTransaction");
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
					}

					// The converter may store state in conversionData, and the same object is
					// handed back to ConvertTransactionResponses. That is why it is carried across
					// the suspension.
					conversionData = null;
					
					// The original transactions stay in the parameter list and are saved in
					// SequenceParameters. They are what the response converter and the abort log
					// later read, not convertedRequests.
					convertedRequests = ConvertTransactionRequests(transactions, handle, ref conversionData, out ex);
					// On a conversion error the client gets error responses built from the
					// unconverted requests. Nothing is forwarded and the sequence ends here.
					if (!ex.IsSuccess())
					{
						Log.Error(this, "Sequence_ExecuteTransactionRequest: Conversion of request(s) failed", ex);
						
						// The error responses are built from the unconverted transactions and the
						// lockKey, which is the same builder the Accept gate uses on rejection.
						responses = CreateErrorResponseForTransactionRequestError(ex, transactions, handle, lockKey);
						
						LogTrace.Method.Call(this, "_oneAndOnlyClient.ExecuteTransactionsResponse", requesterRequestId, ex, handle, responses);
						_oneAndOnlyClient.ExecuteTransactionsResponse(requesterRequestId, ex, handle, responses);
						
						LogTrace.Method.TerminateAbnormal(this, "Sequence_ExecuteTransaction", "Conversion of request(s) failed", ex);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
					}

					LogTrace.Method.Call(this, "_server.ExecuteTransactionsRequest", context.RequestIdentifier, handle, lockKey, convertedRequests);
					// The forwarded call carries context.RequestIdentifier, not
					// requesterRequestId. The client's id is only used when replying.
					_server.ExecuteTransactionsRequest(context.RequestIdentifier, handle, lockKey, convertedRequests);
					// Yield comes first; WaitForResponse then decides whether this call returns or
					// goes on.
					context.Yield();

					// The argument is the resume position. When the response is still pending,
					// locals are saved and the method returns; otherwise the response is already
					// there and execution falls through into the position 1 block in this same
					// call.
					if (context.WaitForResponse(1))
					{
						// Makes the !suspended block below be skipped, so control goes straight to
						// the save block.
						suspended = true;
					}
					else
					{
						// Set on the path where the response came back within the same call, just
						// before execution continues into the response handling.
						context.BreakAfterYield = true;
					}
				}

				// On a resumed run at position 1, suspended starts false, so this block is entered
				// directly. At position 0 it is entered only when the response arrived
				// synchronously.
				if (!suspended)
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					{
						System.Diagnostics.Debugger.Break();
					}

					LogTrace.Method.Enter(this, "Sequence_ExecuteTransaction-Yield_1", context, requesterRequestId, handle, lockKey);
					
					// Checks the result type before the as-cast below, so transactionResponse is
					// non-null when its members are read.
					DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService.TransactionManagementClientData.ExecuteTransactionsResponse));
					
					transactionResponse = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService.TransactionManagementClientData.ExecuteTransactionsResponse;
					// Starts from the next server's code; the converter may keep or replace it.
					ex = transactionResponse.ResponseCode;
					// The response converter gets the original requests, not the converted ones,
					// plus the server's response code by ref. It may replace the code and decides
					// through abortConnection whether the connection has to be torn down.
					convertedResponses = ConvertTransactionResponses(transactions, transactionResponse.TransactionResponses, handle, conversionData, ref ex, out abortConnection);
					
					// The reply to the client uses the handle from the server's response, not the
					// handle argument.
					LogTrace.Method.Call(this, "_oneAndOnlyClient.ExecuteTransactionsResponse", requesterRequestId, ex, transactionResponse.Handle, convertedResponses);
					// The client always gets its response before any abort or close. When
					// abortConnection is set, it first sees the transaction result and then the
					// abort notification.
					_oneAndOnlyClient.ExecuteTransactionsResponse(requesterRequestId, ex, transactionResponse.Handle, convertedResponses);
					
					// Terminate Connection in case of transaction errors that are not explicitly allowed to fail:
					if (abortConnection) 
					{
						// The log text is built only on the abort path. It is one of the saved
						// locals because a suspension at position 2 can follow.
						logString = new System.Text.StringBuilder();
						logString.AppendLine("Detected failed transaction that does not have MayFail=true in context - closing connection. Handle: " + transactionResponse.Handle + ";");
						logString.AppendLine("Requests: ");
						// The request list is never empty here, because empty input returned at
						// position 0.
						foreach (TransactionRequestBase transRq in transactions)
						{
							logString.AppendLine(transRq.ToString());
						}
						logString.AppendLine("Converted transaction responses: ");
						foreach (TransactionResponseBase transRsp in convertedResponses)
						{
							logString.AppendLine(transRsp.ToString());
						}
						logString.AppendLine("Unconverted transaction responses: ");
						foreach (TransactionResponseBase rawTransRsp in transactionResponse.TransactionResponses)
						{
							logString.AppendLine(rawTransRsp.ToString());
						}
						// The warning carries the final response code, which may already have been
						// changed by the response converter.
						Log.Warn(this, logString.ToString(), ex);
						
						// Notify client:
						LogTrace.Method.Call(this, "_oneAndOnlyClient.ConnectionAbortedNotification", transactionResponse.Handle, convertedResponses);
						// The client is told the connection is aborted before the server is asked
						// to close it, and this does not wait for the close to complete.
						_oneAndOnlyClient.ConnectionAbortedNotification(transactionResponse.Handle, CreateClientAbortResponseForGenericConnectionError(transactionResponse.Handle));
						
						// Terminate connection on server side:
						LogTrace.Method.Call(this, "_server.CloseConnectionRequest", context.RequestIdentifier, handle);
						// A null result from the subclass skips the server-side close. The
						// sequence then finishes right after notifying the client.
						closeParameters = CreateServerCloseRequestParametersForGenericConnectionError(handle);
						if (closeParameters != null)
						{
							// The close reuses the same RequestIdentifier, and its answer resumes
							// this sequence at position 2.
							_server.CloseConnectionRequest(context.RequestIdentifier, handle, closeParameters);
							context.Yield();
							
							// Resume position 2 is the close response. Its contents are ignored
							// when the sequence resumes.
							if (context.WaitForResponse(2))
							{
								// Suspending here saves closeParameters and the abort log along
								// with the other locals.
								suspended = true;
							}
							else
							{
								// The close answer came back within the same call. The position 2
								// block is not run; the method simply reaches the normal finish
								// below.
								context.BreakAfterYield = true;
								
								if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
								{
									System.Diagnostics.Debugger.Break();
								}
							}
						}
					}
				}
			}

			if (suspended)
			{
				// This push order must stay the reverse of the pops at the start of the method.
				// Adding a local that lives across a yield means adding it in both places, in
				// mirrored positions.
				context.PushObject(conversionData);
				context.PushObject(ex);
				context.PushObject(convertedRequests);
				context.PushObject(responses);
				context.PushObject(transactionResponse);
				context.PushObject(abortConnection);
				context.PushObject(convertedResponses);
				context.PushObject(logString);
				context.PushObject(closeParameters);
				// The proxy rebuilds the call from SequenceParameters by index (0 request id, 1
				// handle, 2 lock key, 3 transactions), so these slots must match the casts in
				// Sequence_ExecuteTransactionRequest_Proxy.
				context.SequenceParameters[0] = requesterRequestId;
				context.SequenceParameters[1] = handle;
				context.SequenceParameters[2] = lockKey;
				context.SequenceParameters[3] = transactions;
				// Returns without marking Finished; only the end of the method and the early exits
				// do that.
				return;
			}

			// Reached when no abort was requested, when closeParameters was null, after a
			// synchronous close, or on resume at position 2.
			LogTrace.Method.TerminateNormally(this, "Sequence_ExecuteTransaction");
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		/// <summary>
		/// The proxy is the function stored in the context. It receives only the context and gets
		/// every argument back from SequenceParameters.
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_ExecuteTransactionRequest_Proxy(SequenceContext context)
		{
			object[] returnValues = context.SequenceParameters;
			// Indexes and casts must match what the Impl method stores into SequenceParameters
			// before it suspends.
			Sequence_ExecuteTransactionRequest_Impl(context, (int)returnValues[0], (ConnectionHandle)returnValues[1], (string)returnValues[2], (TransactionRequestBase[])returnValues[3]);
		}
		
		/// <summary>
		/// Starts the execute sequence. It registers the proxy on the context and hands the
		/// arguments to the coroutine runtime.
		/// </summary>
		private void Sequence_ExecuteTransactionRequest(SequenceContext context, int requesterRequestId, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
		{
			SequenceFunction function = new SequenceFunction(Sequence_ExecuteTransactionRequest_Proxy);
			// A null context starts a fresh sequence. A disposed one cannot be reused because its
			// state is gone.
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			// Registers the proxy as the function the coroutine runtime runs for this context.
			context.ContextInformation.SequenceFunction = function;
			
			// The arguments follow the same order as the SequenceParameters slots that the proxy
			// casts.
			CoRoutine.ExecuteSequence(context, requesterRequestId, handle, lockKey, transactions);
		}
		
		/// <summary>
		/// Open sequence with a single wait point at position 1. It saves six values and four
		/// parameters when it suspends, and answers the client with the handle returned by the next
		/// server.
		/// </summary>
		private void Sequence_OpenConnectionRequest_Impl(SequenceContext context, int requesterRequestId, int clientRef, string name, OpenRequestParameters parameters)
		{
			// Every local that must survive a suspension is declared here, so the pop block can
			// overwrite it and the push block can save it.
			object conversionData = null;
			CoDIAException ex = default(CoDIAException);
			OpenRequestParameters convertedRequests = null;
			OpenResponseParameters convertedResponses = null;
			CommunicationClientData.OpenConnectionResponse openResponse = null;
			OpenResponseParameters rawResponses = null;

			// A negative position is refused before any state is touched.
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// Pops mirror the pushes made before suspending, taken in reverse order.
			if (context.ExecutionPosition != 0)
			{
				rawResponses = (OpenResponseParameters)context.PopObject();
				openResponse = (CommunicationClientData.OpenConnectionResponse)context.PopObject();
				convertedResponses = (OpenResponseParameters)context.PopObject();
				convertedRequests = (OpenRequestParameters)context.PopObject();
				ex = (CoDIAException)context.PopObject();
				conversionData = context.PopObject();
			}

			// Only positions 0 and 1 exist for this sequence; anything higher is treated as
			// already finished.
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}

				LogTrace.Method.Enter(this, "Sequence_OpenConnectionRequest", context, requesterRequestId, clientRef, name, parameters);
				
				{
					// The string is formatted only when debug logging is on.
					if (Log.IsEnabledFor.Debug(this))
					{
						Log.Debug(this, string.Format("OpenConnectionRequest enter: clientRef={0}; name={1}; parameters={2}", clientRef, name, parameters));
					}
				}
				
				conversionData = null;
				
				// conversionData set here is passed on to ConvertOpenResponseParameters after the
				// server answers.
				convertedRequests = ConvertOpenRequestParameters(parameters, ref conversionData, out ex);
				// On a conversion error, nothing is forwarded and the sequence finishes with an
				// error response.
				if (!ex.IsSuccess())
				{
					Log.Error(this, "Sequence_OpenConnectionRequest: Conversion of request failed", ex);
					
					convertedResponses = CreateErrorResponseForOpenConnectionRequestError(ex, parameters);
					
					LogTrace.Method.Call(this, "_oneAndOnlyClient.OpenConnectionResponse", requesterRequestId, ex, convertedResponses);
					// A failed conversion reports a null handle, since no connection was opened.
					_oneAndOnlyClient.OpenConnectionResponse(requesterRequestId, ex, null, convertedResponses);
					
					LogTrace.Method.TerminateAbnormal(this, "Sequence_OpenConnectionRequest", "Conversion of request(s) failed", ex);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}

				LogTrace.Method.Call(this, "_server.OpenConnectionRequest", context.RequestIdentifier, clientRef, name, convertedRequests);
				// clientRef and name pass through unconverted; only the parameters go through the
				// hook.
				_server.OpenConnectionRequest(context.RequestIdentifier, clientRef, name, convertedRequests);
				context.Yield();

				if (context.WaitForResponse(1))
				{
					// Push order is the reverse of the pops above, and the SequenceParameters
					// slots must match the casts in the proxy.
					context.PushObject(conversionData);
					context.PushObject(ex);
					context.PushObject(convertedRequests);
					context.PushObject(convertedResponses);
					context.PushObject(openResponse);
					context.PushObject(rawResponses);
					context.SequenceParameters[0] = requesterRequestId;
					context.SequenceParameters[1] = clientRef;
					context.SequenceParameters[2] = name;
					context.SequenceParameters[3] = parameters;
					return;
				}
				// The response arrived within the same call, so execution goes on below without
				// saving state.
				context.BreakAfterYield = true;
			}

			// Reached both on a resumed run at position 1 and after a synchronous response at
			// position 0.
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
			{
				System.Diagnostics.Debugger.Break();
			}

			LogTrace.Method.Enter(this, "Sequence_OpenConnectionRequest-Yield_1", context, requesterRequestId, clientRef, name, parameters);
			
			// Checks the result type, so the as-cast below yields a usable OpenConnectionResponse.
			DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.OpenConnectionResponse));
			
			openResponse = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.OpenConnectionResponse;
			// Starts from the server's code, which the converter may replace by ref.
			ex = openResponse.ResponseCode;
			// The response converter gets the caller's original parameters and may overwrite the
			// response code.
			rawResponses = ConvertOpenResponseParameters(parameters, openResponse.ResponseData, openResponse.Handle, conversionData, ref ex);
			
			if (Log.IsEnabledFor.Debug(this))
			{
				Log.Debug(this, string.Format("OpenConnectionRequest leave: handle={0}; parameters={1}", openResponse.Handle, rawResponses));
			}
			
			// The client receives the handle chosen by the next server, together with a result
			// code the converter may have changed.
			_oneAndOnlyClient.OpenConnectionResponse(requesterRequestId, ex, openResponse.Handle, rawResponses);
			
			LogTrace.Method.TerminateNormally(this, "Sequence_OpenConnectionRequest");
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		[SequenceImplementationFound]
		private void Sequence_OpenConnectionRequest_Proxy(SequenceContext context)
		{
			object[] returnValues = context.SequenceParameters;
			Sequence_OpenConnectionRequest_Impl(context, (int)returnValues[0], (int)returnValues[1], (string)returnValues[2], (OpenRequestParameters)returnValues[3]);
		}
		
		private void Sequence_OpenConnectionRequest(SequenceContext context, int requesterRequestId, int clientRef, string name, OpenRequestParameters parameters)
		{
			SequenceFunction function = new SequenceFunction(Sequence_OpenConnectionRequest_Proxy);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = function;
			
			CoRoutine.ExecuteSequence(context, requesterRequestId, clientRef, name, parameters);
		}
		
		/// <summary>
		/// Close sequence with the same shape as the open sequence: convert, forward, wait at
		/// position 1, then convert the answer and reply.
		/// </summary>
		private void Sequence_CloseConnectionRequest_Impl(SequenceContext context, int requesterRequestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			// Every local that must survive a suspension is declared here with a default.
			object conversionData = null;
			CoDIAException ex = default(CoDIAException);
			CloseRequestParameters convertedRequests = null;
			CloseResponseParameters convertedResponses = null;
			CommunicationClientData.CloseConnectionResponse closeResponse = null;
			CloseResponseParameters rawResponses = null;

			// A negative position is refused before any state is touched.
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// Pops mirror the pushes made before suspending, taken in reverse order.
			if (context.ExecutionPosition != 0)
			{
				rawResponses = (CloseResponseParameters)context.PopObject();
				closeResponse = (CommunicationClientData.CloseConnectionResponse)context.PopObject();
				convertedResponses = (CloseResponseParameters)context.PopObject();
				convertedRequests = (CloseRequestParameters)context.PopObject();
				ex = (CoDIAException)context.PopObject();
				conversionData = context.PopObject();
			}

			// Only positions 0 and 1 exist for this sequence.
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}

				LogTrace.Method.Enter(this, "Sequence_CloseConnectionRequest", context, requesterRequestId, handle, parameters);
				
				{
					// The string is formatted only when debug logging is on.
					if (Log.IsEnabledFor.Debug(this))
					{
						Log.Debug(this, string.Format("CloseConnectionRequest enter: handle={0}; parameters={1}", handle, parameters));
					}
				}
				
				conversionData = null;
				
				// conversionData set here is passed on to ConvertCloseResponseParameters.
				convertedRequests = ConvertCloseRequestParameters(parameters, handle, ref conversionData, out ex);
				// A failed conversion answers the client with an error response and forwards
				// nothing.
				if (!ex.IsSuccess())
				{
					Log.Error(this, "Sequence_CloseConnectionRequest: Conversion of request failed", ex);
					
					convertedResponses = CreateErrorResponseForCloseConnectionRequestError(ex, parameters, handle);
					
					LogTrace.Method.Call(this, "_oneAndOnlyClient.CloseConnectionResponse", requesterRequestId, ex, convertedResponses);
					_oneAndOnlyClient.CloseConnectionResponse(requesterRequestId, ex, convertedResponses);
					
					LogTrace.Method.TerminateAbnormal(this, "Sequence_CloseConnectionRequest", "Conversion of request(s) failed", ex);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}

				LogTrace.Method.Call(this, "_server.CloseConnectionRequest", context.RequestIdentifier, handle, convertedRequests);
				// The request carries the handle argument unchanged; only the parameters are
				// converted.
				_server.CloseConnectionRequest(context.RequestIdentifier, handle, convertedRequests);
				context.Yield();

				if (context.WaitForResponse(1))
				{
					// Push order is the reverse of the pops above, and the parameter slots must
					// match the proxy's casts.
					context.PushObject(conversionData);
					context.PushObject(ex);
					context.PushObject(convertedRequests);
					context.PushObject(convertedResponses);
					context.PushObject(closeResponse);
					context.PushObject(rawResponses);
					context.SequenceParameters[0] = requesterRequestId;
					context.SequenceParameters[1] = handle;
					context.SequenceParameters[2] = parameters;
					return;
				}
				// The response arrived within the same call, so no state is saved.
				context.BreakAfterYield = true;
			}

			// Reached both on resume and after a synchronous response.
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
			{
				System.Diagnostics.Debugger.Break();
			}

			LogTrace.Method.Enter(this, "Sequence_CloseConnectionRequest-Yield_1", context, requesterRequestId, handle, parameters);
			
			// Checks the result type, so the as-cast below is non-null.
			DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.CloseConnectionResponse));
			
			closeResponse = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.CloseConnectionResponse;
			ex = closeResponse.ResponseCode;
			// Unlike the open sequence, this passes the handle argument rather than one taken from
			// the response.
			rawResponses = ConvertCloseResponseParameters(parameters, closeResponse.Parameters, handle, conversionData, ref ex);
			
			if (Log.IsEnabledFor.Debug(this))
			{
				Log.Debug(this, string.Format("CloseConnectionRequest leave: handle={0}; parameters={1}", handle, rawResponses));
			}
			
			// The close reply to the client carries no handle, only the code and the converted
			// parameters.
			_oneAndOnlyClient.CloseConnectionResponse(requesterRequestId, ex, rawResponses);
			
			LogTrace.Method.TerminateNormally(this, "Sequence_CloseConnectionRequest");
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		[SequenceImplementationFound]
		private void Sequence_CloseConnectionRequest_Proxy(SequenceContext context)
		{
			object[] returnValues = context.SequenceParameters;
			Sequence_CloseConnectionRequest_Impl(context, (int)returnValues[0], (ConnectionHandle)returnValues[1], (CloseRequestParameters)returnValues[2]);
		}
		
		private void Sequence_CloseConnectionRequest(SequenceContext context, int requesterRequestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			SequenceFunction function = new SequenceFunction(Sequence_CloseConnectionRequest_Proxy);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = function;
			
			CoRoutine.ExecuteSequence(context, requesterRequestId, handle, parameters);
		}
		
		/// <summary>
		/// Abort sequence with one wait point. No conversion state is kept, so it saves five values
		/// and three parameters when it suspends.
		/// </summary>
		private void Sequence_AbortConnectionRequest_Impl(SequenceContext context, int requesterRequestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			CoDIAException ex = default(CoDIAException);
			AbortRequestParameters convertedRequests = null;
			AbortResponseParameters convertedResponses = null;
			CommunicationClientData.AbortConnectionResponse abortResponse = null;
			AbortResponseParameters rawResponses = null;

			// A negative position is refused before any state is touched.
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			// Abort conversion keeps no conversion state, so only five values are saved and
			// popped. The pop order mirrors the pushes below.
			if (context.ExecutionPosition != 0)
			{
				rawResponses = (AbortResponseParameters)context.PopObject();
				abortResponse = (CommunicationClientData.AbortConnectionResponse)context.PopObject();
				convertedResponses = (AbortResponseParameters)context.PopObject();
				convertedRequests = (AbortRequestParameters)context.PopObject();
				ex = (CoDIAException)context.PopObject();
			}

			// Only positions 0 and 1 exist for this sequence.
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}

				LogTrace.Method.Enter(this, "Sequence_AbortConnectionRequest", context, requesterRequestId, handle, parameters);
				
				{
					// The string is formatted only when debug logging is on.
					if (Log.IsEnabledFor.Debug(this))
					{
						Log.Debug(this, string.Format("AbortConnectionRequest enter: handle={0}; parameters={1}", handle, parameters));
					}
				}
				
				// The converter takes no rememberMe, so ConvertAbortResponseParameters receives
				// only the original request, the response and the handle.
				convertedRequests = ConvertAbortRequestParameters(parameters, handle, out ex);
				// A failed conversion answers the client with an error response and forwards
				// nothing.
				if (!ex.IsSuccess())
				{
					Log.Error(this, "Sequence_AbortConnectionRequest: Conversion of request failed", ex);
					
					convertedResponses = CreateErrorResponseForAbortConnectionRequestError(ex, parameters, handle);
					
					LogTrace.Method.Call(this, "_oneAndOnlyClient.AbortConnectionResponse", requesterRequestId, ex, convertedResponses);
					_oneAndOnlyClient.AbortConnectionResponse(requesterRequestId, ex, convertedResponses);
					
					LogTrace.Method.TerminateAbnormal(this, "Sequence_AbortConnectionRequest", "Conversion of request(s) failed", ex);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}

				LogTrace.Method.Call(this, "_server.AbortConnectionRequest", context.RequestIdentifier, handle, convertedRequests);
				// The request carries the handle argument unchanged; only the parameters are
				// converted.
				_server.AbortConnectionRequest(context.RequestIdentifier, handle, convertedRequests);
				context.Yield();

				if (context.WaitForResponse(1))
				{
					// Push order is the reverse of the pops above, and the parameter slots must
					// match the proxy's casts.
					context.PushObject(ex);
					context.PushObject(convertedRequests);
					context.PushObject(convertedResponses);
					context.PushObject(abortResponse);
					context.PushObject(rawResponses);
					context.SequenceParameters[0] = requesterRequestId;
					context.SequenceParameters[1] = handle;
					context.SequenceParameters[2] = parameters;
					return;
				}
				// The response arrived within the same call, so no state is saved.
				context.BreakAfterYield = true;
			}

			// Reached both on resume and after a synchronous response.
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
			{
				System.Diagnostics.Debugger.Break();
			}

			LogTrace.Method.Enter(this, "Sequence_AbortConnectionRequest-Yield_1", context, requesterRequestId, handle, parameters);
			
			// Checks the result type, so the as-cast below is non-null.
			DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.AbortConnectionResponse));
			
			abortResponse = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.AbortConnectionResponse;
			ex = abortResponse.ResponseCode;
			// The converter may replace the server's code before the client sees it.
			rawResponses = ConvertAbortResponseParameters(parameters, abortResponse.Parameters, handle, ref ex);
			
			if (Log.IsEnabledFor.Debug(this))
			{
				Log.Debug(this, string.Format("AbortConnectionRequest leave: handle={0}; parameters={1}", handle, rawResponses));
			}
			
			// The client is answered with the code and parameters as they stand after conversion.
			_oneAndOnlyClient.AbortConnectionResponse(requesterRequestId, ex, rawResponses);
			
			LogTrace.Method.TerminateNormally(this, "Sequence_AbortConnectionRequest");
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		[SequenceImplementationFound]
		private void Sequence_AbortConnectionRequest_Proxy(SequenceContext context)
		{
			object[] returnValues = context.SequenceParameters;
			Sequence_AbortConnectionRequest_Impl(context, (int)returnValues[0], (ConnectionHandle)returnValues[1], (AbortRequestParameters)returnValues[2]);
		}
		
		private void Sequence_AbortConnectionRequest(SequenceContext context, int requesterRequestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			SequenceFunction function = new SequenceFunction(Sequence_AbortConnectionRequest_Proxy);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = function;
			
			CoRoutine.ExecuteSequence(context, requesterRequestId, handle, parameters);
		}
		
		/// <summary>
		/// Overridable gate run before any sequence starts. A non-success result is answered
		/// straight away with error responses, and the request is never forwarded.
		/// </summary>
		protected virtual CoDIAException AcceptExecuteTransactionRequest(int requestId, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
		{
			return CoDIAException.Success;
		}

		/// <summary>
		/// The default accepts. An override that returns non-success makes OpenConnectionRequest
		/// reply with a null handle and never start the sequence.
		/// </summary>
		protected virtual CoDIAException AcceptOpenConnectionRequest(int requestId, int clientRef, string name, OpenRequestParameters parameters)
		{
			return CoDIAException.Success;
		}

		/// <summary>
		/// The default accepts. A non-success result makes CloseConnectionRequest answer through
		/// the close error builder, with no sequence started.
		/// </summary>
		protected virtual CoDIAException AcceptCloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			return CoDIAException.Success;
		}

		/// <summary>
		/// The default accepts. A non-success result makes AbortConnectionRequest answer through
		/// the abort error builder, with no sequence started.
		/// </summary>
		protected virtual CoDIAException AcceptAbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			return CoDIAException.Success;
		}

		/// <summary>
		/// When the request is rejected the client is answered synchronously, and no sequence
		/// context is created.
		/// </summary>
		public virtual void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
		{
			// The gate sees the request exactly as received, before any conversion.
			CoDIAException result = AcceptExecuteTransactionRequest(requestId, handle, lockKey, transactions);
			if (!result.IsSuccess())
			{
				Log.Error(this, "ExecuteTransactionsRequest: Request(s) not accepted", result);
				
				// The rejection answer is built the same way as after a failed request conversion.
				TransactionResponseBase[] responses = CreateErrorResponseForTransactionRequestError(result, transactions, handle, lockKey);
				
				_oneAndOnlyClient.ExecuteTransactionsResponse(requestId, result, handle, responses);
				return;
			}
			
			// Each request gets a fresh context, so the null-context branch in the sequence
			// starter is never taken from here.
			Sequence_ExecuteTransactionRequest(CreateSequenceContext(), requestId, handle, lockKey, transactions);
		}

		public void LockConnectionRequest(int requestId, ConnectionHandle handle)
		{
			DbC.Fail(this, "This function is not implemented, yet");
		}

		public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockKey)
		{
			DbC.Fail(this, "This function is not implemented, yet");
		}

		/// <summary>
		/// Lock-state changes from the next stage are relayed unchanged, with no conversion hook.
		/// </summary>
		public void LockStateChangedNotification(ConnectionHandle handle, bool newLockState)
		{
			_oneAndOnlyClient.LockStateChangedNotification(handle, newLockState);
		}

		public void ConnectionAbortedNotification(ConnectionHandle handle, AbortResponseParameters parameters)
		{
			if (Log.IsEnabledFor.Debug(this))
			{
				Log.Debug(this, string.Format("ConnectionAbortedNotification enter: handle={0}; parameters={1}", handle, parameters));
			}
			
			// Abort notifications from the next stage are converted and forwarded without a
			// sequence, because they need no reply.
			AbortResponseParameters convertedParameters = ConvertCommunicationAbortedNotification(parameters, handle);
			
			if (Log.IsEnabledFor.Debug(this))
			{
				Log.Debug(this, string.Format("ConnectionAbortedNotification leave: handle={0}; parameters={1}", handle, convertedParameters));
			}
			
			_oneAndOnlyClient.ConnectionAbortedNotification(handle, convertedParameters);
		}

		public virtual void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			// The gate sees the close request before any conversion.
			CoDIAException result = AcceptCloseConnectionRequest(requestId, handle, parameters);
			if (!result.IsSuccess())
			{
				Log.Error(this, "CloseConnectionRequest: Request not accepted", result);
				
				CloseResponseParameters response = CreateErrorResponseForCloseConnectionRequestError(result, parameters, handle);
				
				_oneAndOnlyClient.CloseConnectionResponse(requestId, result, response);
				return;
			}

			// Each request gets a fresh context from CreateSequenceContext.
			Sequence_CloseConnectionRequest(CreateSequenceContext(), requestId, handle, parameters);
		}

		public virtual void OpenConnectionRequest(int requestId, int clientRef, string name, OpenRequestParameters parameters)
		{
			// The gate sees the open request before any conversion.
			CoDIAException result = AcceptOpenConnectionRequest(requestId, clientRef, name, parameters);
			if (!result.IsSuccess())
			{
				Log.Error(this, "OpenConnectionRequest: Request not accepted", result);
				
				OpenResponseParameters response = CreateErrorResponseForOpenConnectionRequestError(result, parameters);
				
				// A rejected open reports a null handle, since no connection exists.
				_oneAndOnlyClient.OpenConnectionResponse(requestId, result, null, response);
				return;
			}
			
			// Each request gets a fresh context from CreateSequenceContext.
			Sequence_OpenConnectionRequest(CreateSequenceContext(), requestId, clientRef, name, parameters);
		}

		/// <summary>
		/// Unlike the other three request entry points, this one is not virtual. Subclasses shape
		/// abort handling only through AcceptAbortConnectionRequest and the abort hooks.
		/// </summary>
		public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			// The gate sees the abort request before any conversion.
			CoDIAException result = AcceptAbortConnectionRequest(requestId, handle, parameters);
			if (!result.IsSuccess())
			{
				Log.Error(this, "AbortConnectionRequest: Request not accepted", result);
				
				AbortResponseParameters response = CreateErrorResponseForAbortConnectionRequestError(result, parameters, handle);
				
				_oneAndOnlyClient.AbortConnectionResponse(requestId, result, response);
				return;
			}
			
			// Each request gets a fresh context from CreateSequenceContext.
			Sequence_AbortConnectionRequest(CreateSequenceContext(), requestId, handle, parameters);
		}

		public void ProtectConnectionRequest(int requestId, ConnectionHandle handle)
		{
			DbC.Fail(this, "This function is not implemented, yet");
		}

		public void UnprotectConnectionRequest(int requestId, ConnectionHandle handle)
		{
			DbC.Fail(this, "This function is not implemented, yet");
		}

		public string ContextInfo()
		{
			return null;
		}

		public string InstanceName()
		{
			return _instanceName;
		}
	}
}

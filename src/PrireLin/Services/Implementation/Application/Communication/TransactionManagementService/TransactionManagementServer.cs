/*
 * Runs each of the six requests through the same three-method chain: the public method opens a
 * fresh SequenceContext in the fixed domain, a private starter installs a proxy as the sequence
 * function and hands an argument array to CoRoutine.ExecuteSequence, and the proxy unpacks that
 * array into the _Impl method. Each _Impl method is a two-step state machine keyed on
 * ExecutionPosition: at position 0 it calls the master and yields, and at position 1 it reads the
 * master's result and answers the caller. All six share the master, the caller's client and one
 * co-routine client, which the constructor adds to the master and Dispose removes again.
 */
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.Implementation.Application.Communication.TransactionManagementService
{
	/// <summary>
	/// Gives one client its own ITransactionManagementServer on a master that serves many: each
	/// request runs as a sequence that hands it to the master with this server's own co-routine
	/// client, waits for the master's answer and passes it on to the client under the client's
	/// request id. Notifications the master sends to the co-routine client go on to the client.
	/// </summary>
	public class TransactionManagementServer : ServiceBase, ITransactionManagementServer
	{
		/// <summary>
		/// Every request builds its SequenceContext with this name, so all of this server's
		/// sequences run in one domain; it is also the key under which the co-routine client is
		/// added to the master.
		/// </summary>
		protected readonly string _sequenceDomainName;
		private ITransactionManagementMasterServer _master;
		private ITransactionManagementClient _client;
		/// <summary>
		/// Passed to the master instead of _client in every request, so the master's answers and
		/// notifications come back here first; it is null after Dispose, which is also what the
		/// Dispose check tests.
		/// </summary>
		private TransactionManagementClient _coRoutineClient;

		/// <summary>
		/// Creates its own co-routine client.
		/// </summary>
		public TransactionManagementServer(string sequenceDomainName, ITransactionManagementMasterServer master, ITransactionManagementClient client)
			: this(sequenceDomainName, master, client, new TransactionManagementClient())
		{
		}

		/// <summary>
		/// Registers the co-routine client with the master under the sequence domain; this server
		/// owns it and disposes it.
		/// </summary>
		public TransactionManagementServer(string sequenceDomainName, ITransactionManagementMasterServer master, ITransactionManagementClient client, TransactionManagementClient coRoutineClient)
		{
			DbC.RequireParameterNotNull(this, sequenceDomainName, master, client, coRoutineClient);
			_sequenceDomainName = sequenceDomainName;
			_master = master;
			_client = client;
			_coRoutineClient = coRoutineClient;
			// The handlers are attached before AddClient, so no event the co-routine client raises
			// once the master knows it is missed.
			_coRoutineClient.ConnectionAborted += CoRoutineClient_ConnectionAborted;
			_coRoutineClient.LockStateChanged += CoRoutineClient_LockStateChanged;
			_master.AddClient(_sequenceDomainName, _coRoutineClient);
		}

		private void CoRoutineClient_ConnectionAborted(ConnectionHandle handle, AbortResponseParameters parameters)
		{
			// Dispose sets _client to null, so an event that arrives after disposal is dropped
			// instead of forwarded.
			if (_client != null)
			{
				_client.ConnectionAbortedNotification(handle, parameters);
			}
		}

		private void CoRoutineClient_LockStateChanged(ConnectionHandle handle, bool newLockState)
		{
			if (_client != null)
			{
				_client.LockStateChangedNotification(handle, newLockState);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The null check makes a second Dispose do nothing, because the first one sets
			// _coRoutineClient to null; RemoveClient runs before Dispose so the master no longer
			// holds the client once it is disposed.
			if (disposing && _coRoutineClient != null)
			{
				_master.RemoveClient(_coRoutineClient);
				_coRoutineClient.Dispose();
				_coRoutineClient = null;
				_client = null;
			}
			// base.Dispose runs on every call, including calls with disposing false, where nothing
			// else here is released.
			base.Dispose(disposing);
		}

		public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
		{
			// A new context per call gives every request its own sequence, so several requests can
			// be pending at once; requestId lives only inside that sequence, since the master
			// never receives it.
			Sequence_OpenConnectionRequest(new SequenceContext(_sequenceDomainName), requestId, clientReference, connectionName, parameters);
		}

		private void Sequence_OpenConnectionRequest_Impl(SequenceContext context, int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
		{
			// A negative position means the sequence was never started; a position above 1 means
			// it is already past its last step, because this method has only steps 0 and 1.
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}
			if (context.ExecutionPosition == 0)
			{
				DbC.Assert(this, _master != null, "I have no master to call!");
				// The master gets a child of this context and the co-routine client rather than
				// _client, while clientReference, connectionName and parameters pass through
				// unchanged; the result read by GetResult below comes back through this context.
				_master.Sequence_OpenConnectionRequest(context.NewChild(), _coRoutineClient, clientReference, connectionName, parameters);
				context.Yield();
				// When WaitForResponse(1) is true, the arguments are written back to their slots
				// and the method returns; the sequence is later re-entered through the proxy at
				// position 1, which skips the master call. Otherwise BreakAfterYield is set and
				// execution falls through to read the result at once.
				if (context.WaitForResponse(1))
				{
					// The slot order must match the array built in Sequence_OpenConnectionRequest
					// and the casts in the proxy; for a call (7, 3, "a", p) slot 0 holds 7, so the
					// resumed step answers request 7.
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = clientReference;
					context.SequenceParameters[2] = connectionName;
					context.SequenceParameters[3] = parameters;
					return;
				}
				context.BreakAfterYield = true;
			}
			CommunicationManagementClientData.OpenConnectionResponse response = context.GetResult<CommunicationManagementClientData.OpenConnectionResponse>();
			// If the server was disposed while the master's answer was pending, _client is null
			// and this assertion fails instead of a response being sent.
			DbC.Assert(this, _client != null, "The server is disposed");
			_client.OpenConnectionResponse(requestId, response.ResponseCode, response.Handle, response.ResponseData);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_OpenConnectionRequest_Proxy(SequenceContext context)
		{
			// This proxy is the only path into _Impl after a yield, so it must read the same
			// slots, in the same order and with the same types, that the starter and the
			// write-back in _Impl use.
			object[] parameters = context.SequenceParameters;
			Sequence_OpenConnectionRequest_Impl(context, (int)parameters[0],
				(int)parameters[1],
				(string)parameters[2],
				(OpenRequestParameters)parameters[3]);
		}

		private void Sequence_OpenConnectionRequest(SequenceContext context, int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
		{
			// The proxy is set before ExecuteSequence runs, since it is the function that unpacks
			// the argument array passed below.
			context.ContextInformation.SequenceFunction = Sequence_OpenConnectionRequest_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, clientReference, connectionName, parameters });
		}

		public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			Sequence_CloseConnectionRequest(new SequenceContext(_sequenceDomainName), requestId, handle, parameters);
		}

		private void Sequence_CloseConnectionRequest_Impl(SequenceContext context, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}
			if (context.ExecutionPosition == 0)
			{
				DbC.Assert(this, _master != null, "I have no master to call!");
				// Close, and Abort below, pass only the handle and their parameters to the master;
				// the requestId kept in slot 0 is what lets the response reach the right caller.
				_master.Sequence_CloseConnectionRequest(context.NewChild(), _coRoutineClient, handle, parameters);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = handle;
					context.SequenceParameters[2] = parameters;
					return;
				}
				context.BreakAfterYield = true;
			}
			CommunicationManagementClientData.CloseConnectionResponse response = context.GetResult<CommunicationManagementClientData.CloseConnectionResponse>();
			DbC.Assert(this, _client != null, "The server is disposed");
			// Close and Abort responses carry no handle: the client gets only the response code
			// and parameters.
			_client.CloseConnectionResponse(requestId, response.ResponseCode, response.Parameters);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_CloseConnectionRequest_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CloseConnectionRequest_Impl(context, (int)parameters[0],
				(ConnectionHandle)parameters[1],
				(CloseRequestParameters)parameters[2]);
		}

		private void Sequence_CloseConnectionRequest(SequenceContext context, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			context.ContextInformation.SequenceFunction = Sequence_CloseConnectionRequest_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, handle, parameters });
		}

		public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			Sequence_AbortConnectionRequest(new SequenceContext(_sequenceDomainName), requestId, handle, parameters);
		}

		private void Sequence_AbortConnectionRequest_Impl(SequenceContext context, int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}
			if (context.ExecutionPosition == 0)
			{
				DbC.Assert(this, _master != null, "I have no master to call!");
				_master.Sequence_AbortConnectionRequest(context.NewChild(), _coRoutineClient, handle, parameters);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = handle;
					context.SequenceParameters[2] = parameters;
					return;
				}
				context.BreakAfterYield = true;
			}
			// Open, Close and Abort read their results as CommunicationManagementClientData types,
			// while ExecuteTransactions, Lock and Unlock use TransactionManagementClientData; the
			// type given to GetResult has to match the answer the master produced for that call.
			CommunicationManagementClientData.AbortConnectionResponse response = context.GetResult<CommunicationManagementClientData.AbortConnectionResponse>();
			DbC.Assert(this, _client != null, "The server is disposed");
			_client.AbortConnectionResponse(requestId, response.ResponseCode, response.Parameters);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_AbortConnectionRequest_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_AbortConnectionRequest_Impl(context, (int)parameters[0],
				(ConnectionHandle)parameters[1],
				(AbortRequestParameters)parameters[2]);
		}

		private void Sequence_AbortConnectionRequest(SequenceContext context, int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			context.ContextInformation.SequenceFunction = Sequence_AbortConnectionRequest_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, handle, parameters });
		}

		public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
		{
			Sequence_ExecuteTransactionsRequest(new SequenceContext(_sequenceDomainName), requestId, handle, lockReference, transactions);
		}

		private void Sequence_ExecuteTransactionsRequest_Impl(SequenceContext context, int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}
			if (context.ExecutionPosition == 0)
			{
				DbC.Assert(this, _master != null, "I have no master to call!");
				// The lockReference and the transactions array go to the master as received; the
				// array is the same reference that is kept in slot 3 for the resumed step.
				_master.Sequence_ExecuteTransactionsRequest(context.NewChild(), _coRoutineClient, handle, lockReference, transactions);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = handle;
					context.SequenceParameters[2] = lockReference;
					context.SequenceParameters[3] = transactions;
					return;
				}
				context.BreakAfterYield = true;
			}
			TransactionManagementClientData.ExecuteTransactionsResponse response = context.GetResult<TransactionManagementClientData.ExecuteTransactionsResponse>();
			DbC.Assert(this, _client != null, "The server is disposed");
			// The transaction responses are forwarded as the master returned them, together with
			// the handle it reports.
			_client.ExecuteTransactionsResponse(requestId, response.ResponseCode, response.Handle, response.TransactionResponses);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_ExecuteTransactionsRequest_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_ExecuteTransactionsRequest_Impl(context, (int)parameters[0],
				(ConnectionHandle)parameters[1],
				(string)parameters[2],
				(TransactionRequestBase[])parameters[3]);
		}

		private void Sequence_ExecuteTransactionsRequest(SequenceContext context, int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
		{
			context.ContextInformation.SequenceFunction = Sequence_ExecuteTransactionsRequest_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, handle, lockReference, transactions });
		}

		public void LockConnectionRequest(int requestId, ConnectionHandle handle)
		{
			Sequence_LockConnectionRequest(new SequenceContext(_sequenceDomainName), requestId, handle);
		}

		private void Sequence_LockConnectionRequest_Impl(SequenceContext context, int requestId, ConnectionHandle handle)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}
			if (context.ExecutionPosition == 0)
			{
				DbC.Assert(this, _master != null, "I have no master to call!");
				// Lock sends the master only the handle; the lock reference is produced by the
				// master and handed on to the client in the response below.
				_master.Sequence_LockConnectionRequest(context.NewChild(), _coRoutineClient, handle);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = handle;
					return;
				}
				context.BreakAfterYield = true;
			}
			TransactionManagementClientData.LockConnectionResponse response = context.GetResult<TransactionManagementClientData.LockConnectionResponse>();
			DbC.Assert(this, _client != null, "The server is disposed");
			// The lock reference from the master reaches the client only through this call; lock
			// state changes after that arrive as LockStateChanged notifications instead.
			_client.LockConnectionResponse(requestId, response.ResponseCode, response.Handle, response.LockReference);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_LockConnectionRequest_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_LockConnectionRequest_Impl(context, (int)parameters[0],
				(ConnectionHandle)parameters[1]);
		}

		private void Sequence_LockConnectionRequest(SequenceContext context, int requestId, ConnectionHandle handle)
		{
			context.ContextInformation.SequenceFunction = Sequence_LockConnectionRequest_Proxy;
			// With two arguments, the array and the proxy's casts use slots 0 and 1 only; adding a
			// parameter means extending this array, the write-back in _Impl and the proxy
			// together.
			CoRoutine.ExecuteSequence(context, new object[] { requestId, handle });
		}

		public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
		{
			Sequence_UnlockConnectionRequest(new SequenceContext(_sequenceDomainName), requestId, handle, lockReference);
		}

		private void Sequence_UnlockConnectionRequest_Impl(SequenceContext context, int requestId, ConnectionHandle handle, string lockReference)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}
			if (context.ExecutionPosition == 0)
			{
				DbC.Assert(this, _master != null, "I have no master to call!");
				// Unlock passes the lockReference through unchanged, so any check of it is done by
				// the master.
				_master.Sequence_UnlockConnectionRequest(context.NewChild(), _coRoutineClient, handle, lockReference);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = handle;
					context.SequenceParameters[2] = lockReference;
					return;
				}
				context.BreakAfterYield = true;
			}
			TransactionManagementClientData.UnlockConnectionResponse response = context.GetResult<TransactionManagementClientData.UnlockConnectionResponse>();
			DbC.Assert(this, _client != null, "The server is disposed");
			// The unlock response returns only the code and the handle, with no lock reference.
			_client.UnlockConnectionResponse(requestId, response.ResponseCode, response.Handle);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_UnlockConnectionRequest_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_UnlockConnectionRequest_Impl(context, (int)parameters[0],
				(ConnectionHandle)parameters[1],
				(string)parameters[2]);
		}

		private void Sequence_UnlockConnectionRequest(SequenceContext context, int requestId, ConnectionHandle handle, string lockReference)
		{
			context.ContextInformation.SequenceFunction = Sequence_UnlockConnectionRequest_Proxy;
			// As in every starter, this array fixes the slot layout that the proxy and the
			// write-back in _Impl rely on: slot 0 is requestId, 1 the handle and 2 the
			// lockReference.
			CoRoutine.ExecuteSequence(context, new object[] { requestId, handle, lockReference });
		}
	}
}

/*
 * Adapts one client to a shared multi-client master by running each of its three requests as a
 * resumable sequence. The sequence calls the master's matching sequence with a child context and
 * the private co-routine client, suspends until that call completes, then reads the result and
 * passes it to the original client under the caller's own request id. Every request takes the same
 * path: interface method, then a starter that installs the proxy as the sequence function and
 * hands an argument array to CoRoutine.ExecuteSequence, then a proxy that unpacks the array, then
 * the body. Between suspension and resume, the body keeps its state only in the SequenceContext.
 * Read and write progress events raised on the co-routine client are relayed to the original
 * client as they arrive.
 */
namespace PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService
{
	using System;
	using BrinoLin.Services.AbstractService;
	using BrinoLin.Services.Application.Communication.CommunicationManagementService;
	using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
	using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
	using BrinoLin.Services.Application.Communication.TransactionManagementService;
	using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
	using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
	using BrinoLin.Services.Application.Communication;

	/// <summary>
	/// Gives one original client its own IDeviceModelCommunicationServer view of a shared
	/// multi-client master. Each request runs as a resumable co-routine sequence: it forwards the
	/// call to the master through _coRoutineClient, waits, and passes the result to
	/// _originalClient.
	/// </summary>
	public class DeviceModelCommunicationMultiClientServerWrapper : TransactionManagementServer, IDeviceModelCommunicationServer
	{
		/// <summary>
		/// Receives every final response and every relayed progress notification; the sequence
		/// bodies and both event handlers use it, and Dispose clears it.
		/// </summary>
		private IDeviceModelCommunicationClient _originalClient;
		/// <summary>
		/// Target of every forwarded request; the sequence bodies assert it is non-null before
		/// calling it, so a request arriving after Dispose fails that assertion.
		/// </summary>
		private IDeviceModelCommunicationMultiClientServer _master;
		
		/// <summary>
		/// Passed to the master in place of the original client, so the master answers into this
		/// wrapper, where the body reads the answer with GetResult; its progress events are wired
		/// to this wrapper in the constructor.
		/// </summary>
		private DeviceModelCommunicationClient _coRoutineClient;

		/// <summary>
		/// Convenience overload that builds a fresh co-routine client, so each wrapper gets its own
		/// and no two wrappers share one.
		/// </summary>
		public DeviceModelCommunicationMultiClientServerWrapper(
			string sequenceDomainName,
			IDeviceModelCommunicationMultiClientServer master,
			IDeviceModelCommunicationClient originalClient) : this(
			sequenceDomainName,
			master,
			originalClient,
			new DeviceModelCommunicationClient())
		{
		}
		

		/// <summary>
		/// The same three objects are also handed to the base class through explicit casts; any
		/// object that does not implement the cast-to type throws InvalidCastException here, before
		/// any field is set.
		/// </summary>
		public DeviceModelCommunicationMultiClientServerWrapper(
			string sequenceDomainName,
			IDeviceModelCommunicationMultiClientServer master,
			IDeviceModelCommunicationClient originalClient,
			DeviceModelCommunicationClient coRoutineClient) :
			base(
			sequenceDomainName,
			(ITransactionManagementMasterServer)master,
			(ITransactionManagementClient)originalClient,
			(TransactionManagementClient)coRoutineClient)
		{
			// Fields are set before the event subscription below, so a handler that fires straight
			// after subscribing already finds _originalClient assigned.
			this._originalClient = originalClient;
			this._master = master;
			this._coRoutineClient = coRoutineClient;

			// Bind to progress events of the co-routine client
			this._coRoutineClient.ReadMultipleProgressNotification +=  
				new DeviceModelCommunicationClient.ReadWriteMultipleProgressNotification(CoRoutineClient_ReadMultipleProgressNotification);
			this._coRoutineClient.WriteMultipleProgressNotification +=  
				new DeviceModelCommunicationClient.ReadWriteMultipleProgressNotification(CoRoutineClient_WriteMultipleProgressNotification);
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			
			// Only the managed path releases the collaborators; with disposing false, only the
			// base class cleanup runs.
			if (disposing)
			{
				// dispose managed resources
				if (_originalClient != null && _originalClient is IDisposable)
				{
					(_originalClient as IDisposable).Dispose();
				}
				if (_master != null && _master is IDisposable)
				{
					(_master as IDisposable).Dispose();
				}

				// Nulling the references makes a second Dispose call skip the blocks above, and
				// makes later requests or progress events fail their non-null assertions rather
				// than reach disposed objects.
				this._originalClient = null;
				this._master = null;


				// The co-routine client is disposed unconditionally when present, because this
				// wrapper created it or took it in for its own use.
				if (_coRoutineClient != null )
				{
					_coRoutineClient.Dispose();
				}
				this._coRoutineClient = null;
			}
			// free native resources if there are any.
			base.Dispose(disposing);
		}

		#region Custom Server Methods

		#region IDeviceModelCommunicationServer Members

		/// <summary>
		/// Each call gets a brand new SequenceContext in the wrapper's sequence domain, so
		/// concurrent requests never share execution state; the call returns once the sequence
		/// first suspends or finishes, not necessarily after the response is delivered.
		/// </summary>
		void PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer.ReadDeviceParametersRequest(                
            int requestId,         
            BrinoLin.Services.Application.Communication.ConnectionHandle handle,         
            int clientRef,         
            PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterDescription[] deviceParameters)
		{                
            Sequence_ReadDeviceParametersRequest(
                new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomainName),                
                requestId,
				handle,
				clientRef,
				deviceParameters);
		}        

		/// <summary>
		/// Same pattern as the read request: a fresh context per call, and the response is
		/// delivered later through the original client.
		/// </summary>
		void PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer.WriteDeviceParametersRequest(                
            int requestId,         
            BrinoLin.Services.Application.Communication.ConnectionHandle handle,         
            int clientRef,         
            PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterValue[] deviceParameters)
		{                
            Sequence_WriteDeviceParametersRequest(
                new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomainName),
                requestId,
				handle,
				clientRef,
				deviceParameters);
		}        

		/// <summary>
		/// A fresh context per call; only requestId and handle travel through the sequence, since
		/// the master needs just the handle.
		/// </summary>
		void PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer.GetConnectionStateRequest(                
            int requestId,         
            BrinoLin.Services.Application.Communication.ConnectionHandle handle)
		{                
            Sequence_GetConnectionStateRequest(
                new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomainName),
                requestId,
				handle);
		}        

		#endregion

		#region Sequence: ReadDeviceParametersRequest

		/// <summary>
		/// Body of the read sequence, entered at position 0 on the first run and at position 1 on
		/// resume. First run: call the master, yield, and either suspend or, if WaitForResponse
		/// reports nothing to wait for, fall through at once. Resume or fall-through: read the
		/// result and deliver it. Example: a reply that arrives later gives two entries, position 0
		/// returning early and position 1 delivering; any position above 1 throws.
		/// </summary>
		private void Sequence_ReadDeviceParametersRequest_Impl_47506D24(                
			BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,         
            int requestId,         
            BrinoLin.Services.Application.Communication.ConnectionHandle handle,         
            int clientRef,         
            PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterDescription[] deviceParameters)
		{
		
			// Declared before the position checks so it can be pushed on suspension and popped on
			// resume; its value is replaced by GetResult before use.
			DeviceModelCommunicationClientData.ReadDeviceParametersResponse response = 
				default(DeviceModelCommunicationClientData.ReadDeviceParametersResponse);
			
			#region Check parameter consistency
			// check if an execution has been started before trying to resume it.
			if (context.ExecutionPosition < 0)
			{
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			}
			// set the state of the execution either to 
			// executing if it was not finished yet, or ...
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
			// restore parameters on the stack
			if (context.ExecutionPosition != 0)
			{
				// Matches the single PushObject done just before suspending; adding or removing
				// pushed locals requires changing both sides in the same order.
				response = 
					(DeviceModelCommunicationClientData.ReadDeviceParametersResponse)context.PopObject();
			}
			#endregion
			// Only positions 0 and 1 exist, so re-entering a sequence that has already delivered
			// its response is rejected here.
			if (context.ExecutionPosition > 1)
			{
				// don't expect any new position after this one.                        
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				// Diagnostic hook: stops in an attached debugger when the infrastructure flags an
				// automatic break for this context, and does nothing otherwise.
				if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}                        
				BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, _master != null, "I have no master to call!");                        
				// The child context ties the master's sequence to this one, and passing
				// _coRoutineClient instead of the original client is what lets this wrapper
				// intercept the reply; requestId is not sent, because the caller's id is reapplied
				// when the reply is forwarded.
				_master.Sequence_ReadDeviceParametersRequest(                            
					context.NewChild(),                            
					_coRoutineClient,						
					handle,						
					clientRef,						
					deviceParameters);                        
				// Yield comes before WaitForResponse, so the suspension point is recorded whether
				// or not the master has already answered.
				context.Yield();                        
				// True means the reply is still outstanding and this body must return and be
				// re-entered at position 1; false means it is already available, and execution
				// continues below in the same call.
				if (context.WaitForResponse(1))
				{
					// save the state of this sequence until the response arrives
					context.PushObject(response);
					// The proxy rebuilds the arguments from SequenceParameters on resume, so each
					// argument is written back at the index the proxy casts from; a mismatch in
					// index or type breaks the resume.
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = handle;
					context.SequenceParameters[2] = clientRef;
					context.SequenceParameters[3] = deviceParameters;
					return;
				}
				// Marks the synchronous path, where the reply was ready without suspending, before
				// dropping into the result code.
				context.BreakAfterYield = true;
			}

			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
			{
				System.Diagnostics.Debugger.Break();
			}                        
			// The result produced by the master's child sequence; this is the only point where the
			// response reaches this body.
			response = context.GetResult<DeviceModelCommunicationClientData.ReadDeviceParametersResponse>();                        
			// The caller's own requestId is used instead of anything from the response, so the
			// original client can match the reply to its request; the other fields are copied from
			// the master's response.
			_originalClient.ReadDeviceParametersResponse(                            
				requestId,
				response.ResponseCode,
				response.Handle,
				response.ClientRef,
				response.DeviceParameters);                        
			// -- At the end of this sequence you MUST use:                         
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;                        
		}        
         
		/// <summary>
		/// Entry point stored as the sequence function; it is called with only the context, on the
		/// first run and again on resume, so all arguments must come from SequenceParameters.
		/// </summary>
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_ReadDeviceParametersRequest_Proxy_47506D24(                
			BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{                           
			// Indices and casts must match the array built by the starter and the write-back in
			// the body: 0 requestId, 1 handle, 2 clientRef, 3 deviceParameters.
			object[] parameters = context.SequenceParameters;
            Sequence_ReadDeviceParametersRequest_Impl_47506D24(                
				context,
				(int)parameters[0],
				(BrinoLin.Services.Application.Communication.ConnectionHandle)parameters[1],
				(int)parameters[2],
				(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterDescription[])parameters[3]);
		}        
		// Sequence: ReadDeviceParametersRequest        
		private void Sequence_ReadDeviceParametersRequest(                      
			BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,                
			int requestId,
            BrinoLin.Services.Application.Communication.ConnectionHandle handle,
            int clientRef,
            PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterDescription[] deviceParameters)
			{                        
				// Starter: binds the proxy to the context and launches execution; it is the only
				// place the argument array is first built.
				BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction =                         
					new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ReadDeviceParametersRequest_Proxy_47506D24);                        
				// A null context is allowed and means a fresh top-level run; the interface methods
				// always pass a new one.
				if (context == null)                
				{                    
					context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();                
				}                        
				// A finished sequence's disposed context cannot be reused; the caller must pass a
				// new context or null.
				if (context.IsDisposed()) 
				{                    
					throw new System.ObjectDisposedException(
						"SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");                
				}   

				context.ContextInformation.SequenceFunction = sequenceFunction;                
				// Array order here defines the SequenceParameters layout that the proxy and the
				// body rely on.
				BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(                    
					context, 
					new object[]{   
						requestId,
						handle,
						clientRef,
						deviceParameters});        
				}

		#endregion

		#region Sequence: WriteDeviceParametersRequest

		/// <summary>
		/// Body of the write sequence; it follows the same two-position flow as the read body, with
		/// DeviceParameterValue arrays and the master's write sequence instead.
		/// </summary>
		private void Sequence_WriteDeviceParametersRequest_Impl_397FF129(                
			BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,         
            int requestId,         
            BrinoLin.Services.Application.Communication.ConnectionHandle handle,         
            int clientRef,         
            PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterValue[] deviceParameters)
		{
		
			// Kept across suspension through the single PushObject and PopObject pair, like the
			// read response.
			DeviceModelCommunicationClientData.WriteDeviceParametersResponse response = 
				default(DeviceModelCommunicationClientData.WriteDeviceParametersResponse);
			
			#region Check parameter consistency
			// check if an execution has been started before trying to resume it.
			if (context.ExecutionPosition < 0)
			{
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			}
			// set the state of the execution either to 
			// executing if it was not finished yet, or ...
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
			// restore parameters on the stack
			if (context.ExecutionPosition != 0)
			{
				response = 
					(DeviceModelCommunicationClientData.WriteDeviceParametersResponse)context.PopObject();
			}
			#endregion
			if (context.ExecutionPosition > 1)
			{
				// don't expect any new position after this one.                        
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}                        
				BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, _master != null, "I have no master to call!");                        
				// The reply is routed to _coRoutineClient, and the caller's requestId stays local
				// until delivery.
				_master.Sequence_WriteDeviceParametersRequest(                            
					context.NewChild(),                            
					_coRoutineClient,						
					handle,						
					clientRef,						
					deviceParameters);                        
				context.Yield();                        
				if (context.WaitForResponse(1))
				{
					// save the state of this sequence until the response arrives
					context.PushObject(response);
					// Written back in the order the write proxy unpacks them, so a resume at
					// position 1 gets the same arguments.
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = handle;
					context.SequenceParameters[2] = clientRef;
					context.SequenceParameters[3] = deviceParameters;
					return;
				}
				context.BreakAfterYield = true;
			}

			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
			{
				System.Diagnostics.Debugger.Break();
			}                        
			response = context.GetResult<DeviceModelCommunicationClientData.WriteDeviceParametersResponse>();                        
			// Delivery uses the caller's requestId together with the master's response code,
			// handle, client reference and parameter values.
			_originalClient.WriteDeviceParametersResponse(                            
				requestId,
				response.ResponseCode,
				response.Handle,
				response.ClientRef,
				response.DeviceParameters);                        
			// -- At the end of this sequence you MUST use:                         
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;                        
		}        
         
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_WriteDeviceParametersRequest_Proxy_397FF129(                
			BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{                           
			object[] parameters = context.SequenceParameters;
            Sequence_WriteDeviceParametersRequest_Impl_397FF129(                
				context,
				(int)parameters[0],
				(BrinoLin.Services.Application.Communication.ConnectionHandle)parameters[1],
				(int)parameters[2],
				(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterValue[])parameters[3]);
		}        
		// Sequence: WriteDeviceParametersRequest        
		private void Sequence_WriteDeviceParametersRequest(                      
			BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,                
			int requestId,
            BrinoLin.Services.Application.Communication.ConnectionHandle handle,
            int clientRef,
            PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterValue[] deviceParameters)
			{                        
				BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction =                         
					new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_WriteDeviceParametersRequest_Proxy_397FF129);                        
				if (context == null)                
				{                    
					context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();                
				}                        
				if (context.IsDisposed()) 
				{                    
					throw new System.ObjectDisposedException(
						"SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");                
				}   

				context.ContextInformation.SequenceFunction = sequenceFunction;                
				BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(                    
					context, 
					new object[]{   
						requestId,
						handle,
						clientRef,
						deviceParameters});        
				}

		#endregion

		#region Sequence: GetConnectionStateRequest

		/// <summary>
		/// Body of the connection-state sequence, using the same positions 0 and 1 but with only
		/// two arguments, requestId and handle.
		/// </summary>
		private void Sequence_GetConnectionStateRequest_Impl_5CF337D4(                
			BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,         
            int requestId,         
            BrinoLin.Services.Application.Communication.ConnectionHandle handle)
		{
		
			DeviceModelCommunicationClientData.GetConnectionStateResponse response = 
				default(DeviceModelCommunicationClientData.GetConnectionStateResponse);
			
			#region Check parameter consistency
			// check if an execution has been started before trying to resume it.
			if (context.ExecutionPosition < 0)
			{
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			}
			// set the state of the execution either to 
			// executing if it was not finished yet, or ...
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
			// restore parameters on the stack
			if (context.ExecutionPosition != 0)
			{
				response = 
					(DeviceModelCommunicationClientData.GetConnectionStateResponse)context.PopObject();
			}
			#endregion
			if (context.ExecutionPosition > 1)
			{
				// don't expect any new position after this one.                        
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}                        
				BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, _master != null, "I have no master to call!");                        
				// Only the child context, the co-routine client and the handle go to the master;
				// requestId stays in this sequence.
				_master.Sequence_GetConnectionStateRequest(                            
					context.NewChild(),                            
					_coRoutineClient,						
					handle);                        
				context.Yield();                        
				if (context.WaitForResponse(1))
				{
					// save the state of this sequence until the response arrives
					context.PushObject(response);
					// Only two slots are restored here, matching the two casts in the proxy and
					// the two-element array built by the starter.
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = handle;
					return;
				}
				context.BreakAfterYield = true;
			}

			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
			{
				System.Diagnostics.Debugger.Break();
			}                        
			response = context.GetResult<DeviceModelCommunicationClientData.GetConnectionStateResponse>();                        
			// The response code and connection state come from the master's reply, and the request
			// id from the caller.
			_originalClient.GetConnectionStateResponse(                            
				requestId,
				response.ResponseCode,
				response.State);                        
			// -- At the end of this sequence you MUST use:                         
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;                        
		}        
         
		/// <summary>
		/// Unpacks the two-slot parameter array, index 0 requestId and index 1 handle, on both the
		/// first run and any resume.
		/// </summary>
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_GetConnectionStateRequest_Proxy_5CF337D4(                
			BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{                           
			object[] parameters = context.SequenceParameters;
            Sequence_GetConnectionStateRequest_Impl_5CF337D4(                
				context,
				(int)parameters[0],
				(BrinoLin.Services.Application.Communication.ConnectionHandle)parameters[1]);
		}        
		// Sequence: GetConnectionStateRequest        
		private void Sequence_GetConnectionStateRequest(                      
			BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,                
			int requestId,
            BrinoLin.Services.Application.Communication.ConnectionHandle handle)
			{                        
				// Starter for the connection-state sequence: same null-context and
				// disposed-context rules, with a two-element argument array.
				BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction =                         
					new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_GetConnectionStateRequest_Proxy_5CF337D4);                        
				if (context == null)                
				{                    
					context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();                
				}                        
				if (context.IsDisposed()) 
				{                    
					throw new System.ObjectDisposedException(
						"SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");                
				}   

				context.ContextInformation.SequenceFunction = sequenceFunction;                
				BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(                    
					context, 
					new object[]{   
						requestId,
						handle});        
				}

		#endregion

		#endregion			

		#region Events

		/// <summary>
		/// Relays read progress from the master, which arrives through the co-routine client, to
		/// the original client with the counts unchanged; it fires outside any sequence, so it may
		/// come before the final read response.
		/// </summary>
		private void CoRoutineClient_ReadMultipleProgressNotification(
			ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert
				(this, _originalClient != null, "I have no client to call!");
            _originalClient.ReadMultipleProgressNotification(
				handle, clientRef, totalTransactions, finishedTransactions);
		}


		/// <summary>
		/// Write counterpart of the read relay: passes the handle, client reference, total and
		/// finished counts straight through, and asserts that a client is still present after
		/// Dispose.
		/// </summary>
		private void CoRoutineClient_WriteMultipleProgressNotification(
			ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert
				(this, _originalClient != null, "I have no client to call!");
            _originalClient.WriteMultipleProgressNotification(
				handle, clientRef, totalTransactions, finishedTransactions);
		}			

		#endregion
	}
}

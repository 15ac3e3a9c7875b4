/*
 * Adapts a server shared by several clients to the single-client monitoring server interface, on
 * behalf of one original client. Each of the four requests starts a coroutine sequence in a new
 * SequenceContext named by the sequence domain. That sequence forwards the request to the master
 * with a child context and with the wrapper's own DeviceParameterMonitoringClient as callback
 * target, then yields. When resumed, it passes the response code and handle to the original
 * client. Value notifications take the same detour, through an event on the internal client.
 * Disposal disposes the original client and the master where they are disposable, then the
 * internal client.
 */
namespace PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService
{
	using System;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Infrastructure.Exceptions;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Services.Application.Communication;
	using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
	using PrireLin.Services.Application.Communication;

///<summary>
///A wrapper class connecting a single client to an IDeviceParameterMonitoringMultiClientServer through a DeviceParameterMonitoringClient.
///</summary>
public class DeviceParameterMonitoringMultiClientServerWrapper :
	BrinoLin.Services.Implementation.ServiceBase,
	IDeviceParameterMonitoringServer
{

#region Member fields

	/// <summary>
	/// Receives every relayed response and value notification; the master is only handed
	/// _coRoutineClient, so this client is reached through the wrapper's own calls.
	/// </summary>
	private IDeviceParameterMonitoringClient _originalClient;

	/// <summary>
	/// The shared server; each request sequence asserts it is non-null before calling it, so
	/// requests made after Dispose has cleared it fail that assertion.
	/// </summary>
	private IDeviceParameterMonitoringMultiClientServer _master;

	/// <summary>
	/// Stands in for the original client toward the master, so responses land in the coroutine
	/// machinery and value notifications in the event handler below.
	/// </summary>
	private DeviceParameterMonitoringClient _coRoutineClient;

	/// <summary>
	/// Names the SequenceContext that each interface entry point creates; set once in the
	/// constructor.
	/// </summary>
	private readonly string _sequenceDomainName;

#endregion

#region Construction/destruction

	/// <summary>
	/// Create a wrapper for an IDeviceParameterMonitoringMultiClientServer.
	/// </summary>

	public DeviceParameterMonitoringMultiClientServerWrapper(
			string sequenceDomainName,
			IDeviceParameterMonitoringMultiClientServer master,
			IDeviceParameterMonitoringClient originalClient
		)
			: this(sequenceDomainName, master, originalClient, new DeviceParameterMonitoringClient())
	{
	}


	/// <summary>
	/// Protected constructor for inheritance.
	/// </summary>

	protected DeviceParameterMonitoringMultiClientServerWrapper(
			string sequenceDomainName,
			IDeviceParameterMonitoringMultiClientServer master,
			IDeviceParameterMonitoringClient originalClient,
			DeviceParameterMonitoringClient coRoutineClient
		)
	{
		_sequenceDomainName = sequenceDomainName;

		// No null checks are made here: a null master shows up only as the DbC assertion in each
		// sequence, and a null original client only when a response or notification is relayed.
		_master = master;
		_originalClient = originalClient;

		// The subscription below must follow this assignment, since it attaches to the stored
		// instance; a subclass passing its own client through the protected constructor gets the
		// same forwarding.
		_coRoutineClient = coRoutineClient;

		// Value notifications from the master reach _coRoutineClient, and this subscription
		// forwards them to the original client. The handler is dropped when that client is
		// disposed.
		_coRoutineClient.DeviceParameterValueNotification +=
				new DeviceParameterMonitoringClient.DeviceParameterValueNotificationDelegate(
						DeviceParameterValueNotification);
	}


	/// <summary>
	/// Called when this instance is disposed.
	/// </summary>

	protected override void Dispose(bool disposing)
	{
		// Held objects are released only on the explicit disposal path; with disposing false the
		// call goes straight to the base class.
		if (disposing)
		{
			// The wrapper disposes the original client and the master it was given, so both are
			// treated as owned once it is constructed.
			if (_originalClient != null)
				if (_originalClient is IDisposable)
					(_originalClient as IDisposable).Dispose();

			if (_master != null)
				if (_master is IDisposable)
					(_master as IDisposable).Dispose();

			// Clearing the references makes a repeated Dispose skip them and makes any later
			// request trip the non-null master assertion.
			_originalClient = null;
			_master = null;

			if (_coRoutineClient != null)
				_coRoutineClient.Dispose();
			// Cleared after disposal so a repeated Dispose does not dispose the internal client
			// twice.
			_coRoutineClient = null;
		}

		// The base class runs on both paths, after this class's own references are released.
		base.Dispose(disposing);
	}

#endregion

#region Client interface implementation


	/// <summary>
	/// Handler for the internal client's notification event; it passes the same handle and array
	/// reference straight to the original client, with no filtering.
	/// </summary>
	private void DeviceParameterValueNotification(
			ConnectionHandle handle,
			DeviceParameterValue[] deviceParameters)
	{
		_originalClient.DeviceParameterValueNotification(
				handle,
				deviceParameters
			);
	}


#endregion

#region Server interface implementation StartMonitoring


	/// <summary>
	/// Each call gets a fresh SequenceContext for the domain, so separate requests run as
	/// independent sequences; the call can return before the response is relayed, because the
	/// sequence returns early while it waits.
	/// </summary>
	void IDeviceParameterMonitoringServer.MonitorDeviceParametersRequest(
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] deviceParameters)
	{
		Sequence_MonitorDeviceParametersRequest(
				new SequenceContext(_sequenceDomainName),
				requestId,
				handle,
				deviceParameters
			);
	}


	/// <summary>
	/// Binds the proxy below as the sequence function and starts the coroutine with the arguments
	/// boxed in an object array; the order requestId, handle, parameters must match the indices the
	/// proxy casts and the write-back in the implementation.
	/// </summary>
	private void Sequence_MonitorDeviceParametersRequest(
			SequenceContext context,
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] deviceParameters
	)
	{
		var _sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.
				Implementation.SequenceFunction(Sequence_MonitorDeviceParametersRequest_Proxy_9D94DD1E);

		// A null context is replaced by an unnamed one; the entry point above always passes a
		// named one.
		if (context == null) context = new SequenceContext();
		if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
		// Must be set before ExecuteSequence, since the implementation is entered through the
		// proxy bound here.
		context.ContextInformation.SequenceFunction = _sequenceFunction;


		BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(
				context,
				new object[]
				{
					requestId,
					handle,
					deviceParameters
				});
	}


	/// <summary>
	/// Unpacks SequenceParameters by position and casts each back to its type; an array out of step
	/// with this order fails here with an invalid cast.
	/// </summary>
	[BrinoLin.Infrastructure.AsynchronousExecution.
			Implementation.SequenceImplementationFound]
	private void Sequence_MonitorDeviceParametersRequest_Proxy_9D94DD1E(SequenceContext context)
	{
		var _inputParameters = context.SequenceParameters;
		Sequence_MonitorDeviceParametersRequest_Impl_9D94DD1E(context, ((int) (_inputParameters[0])), ((ConnectionHandle) (_inputParameters[1])), ((DeviceParameterDescription[]) (_inputParameters[2])));
	}
	/// <summary>
	/// Resumable body. ExecutionPosition 0 sends the request, 1 relays the response, and negative
	/// or above 1 throws. Example: the first run at 0 skips the pop, calls the master and, if
	/// WaitForResponse(1) is true, saves state and returns; re-entry at 1 pops that state, skips
	/// the request block and reads ExecutionResult.
	/// </summary>
	private  void Sequence_MonitorDeviceParametersRequest_Impl_9D94DD1E(
			SequenceContext context,
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] deviceParameters)
	{
		// Must survive the early return: it is pushed before returning and popped on re-entry,
		// because locals of this method end with the call.
		DeviceParameterMonitoringClientData.MonitorDeviceParametersResponse
				_durable_result = default(DeviceParameterMonitoringClientData.MonitorDeviceParametersResponse);


		// A negative position means the sequence was never started through ExecuteSequence.
		if (context.ExecutionPosition < 0)
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
		context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

		// On any re-entry the object pushed before the earlier return is taken back; each push
		// must stay matched by this pop, or later pops read the wrong object.
		if (context.ExecutionPosition != 0)
		{
			_durable_result = (DeviceParameterMonitoringClientData.MonitorDeviceParametersResponse) context.PopObject();
		}

		// Position 1 means the response has already arrived, so the request is not sent to the
		// master a second time.
		if (context.ExecutionPosition != 1)
		{
			// This sequence has a single wait point, so no position above 1 is valid.
			if (context.ExecutionPosition > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			// Optional debugger stop driven by the coroutine diagnostics, checked before each
			// step.
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

			DbC.Assert(this, (this._master != null), "I have no master to call!");
	// The request goes to the master with a child context and with _coRoutineClient, not the
	// original client, as the callback target. The response therefore arrives at
	// DeviceParameterMonitoringClient, which resumes this sequence through
	// CoRoutine.ContinueSequence.
	this._master.Sequence_MonitorDeviceParametersRequest(context.NewChild(), _coRoutineClient, handle, deviceParameters);
			context.Yield();
			// The 1 passed here is the same position the branch above tests, so the two must
			// change together if a wait point is added.
			if (context.WaitForResponse(1))
			{
				// Saves the local and writes the arguments back so the proxy can rebuild the call
				// on re-entry; the indices must match those the proxy reads.
				context.PushObject(_durable_result);
				context.SequenceParameters[0] = requestId; context.SequenceParameters[1] = handle; context.SequenceParameters[2] = deviceParameters;
				return;
			}
			// When WaitForResponse is false the method does not return and carries on below,
			// reading the result in this same call.
			context.BreakAfterYield = true;
		}
		if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

		// Checks the child's result type before the as-cast below, which would otherwise yield
		// null.
		DbC.AssertResponseType(this, context, typeof(DeviceParameterMonitoringClientData.MonitorDeviceParametersResponse));
		_durable_result = context.ExecutionResult.Result as DeviceParameterMonitoringClientData.MonitorDeviceParametersResponse;

	// The requestId never goes to the master; it is kept in the sequence parameters and attached
	// here to the master's response code and handle.
	_originalClient.MonitorDeviceParametersResponse(requestId, _durable_result.ResponseCode, _durable_result.Handle);
		// Reached only after the response is relayed, so a sequence that throws earlier stays in
		// the Executing state set on entry.
		context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
	}

#endregion

#region Server interface implementation StopMonitoring


	/// <summary>
	/// Same shape as the monitor request: a fresh context per call, and a sequence that forwards to
	/// the master and later relays the unmonitor response.
	/// </summary>
	void IDeviceParameterMonitoringServer.UnmonitorDeviceParametersRequest(
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] deviceParameters)
	{
		Sequence_UnmonitorDeviceParametersRequest(
				new SequenceContext(_sequenceDomainName),
				requestId,
				handle,
				deviceParameters
			);
	}


	private void Sequence_UnmonitorDeviceParametersRequest(
			SequenceContext context,
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] deviceParameters
	)
	{
		// Binds this operation's own proxy; the argument array below uses the same three-slot
		// order.
		var _sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.
				Implementation.SequenceFunction(Sequence_UnmonitorDeviceParametersRequest_Proxy_0A1D3538);

		if (context == null) context = new SequenceContext();
		if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
		context.ContextInformation.SequenceFunction = _sequenceFunction;


		BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(
				context,
				new object[]
				{
					requestId,
					handle,
					deviceParameters
				});
	}


	[BrinoLin.Infrastructure.AsynchronousExecution.
			Implementation.SequenceImplementationFound]
	private void Sequence_UnmonitorDeviceParametersRequest_Proxy_0A1D3538(SequenceContext context)
	{
		var _inputParameters = context.SequenceParameters;
		Sequence_UnmonitorDeviceParametersRequest_Impl_0A1D3538(context, ((int) (_inputParameters[0])), ((ConnectionHandle) (_inputParameters[1])), ((DeviceParameterDescription[]) (_inputParameters[2])));
	}
	/// <summary>
	/// Same two-position state machine as the monitor sequence; only the response type and the
	/// master and client calls differ.
	/// </summary>
	private  void Sequence_UnmonitorDeviceParametersRequest_Impl_0A1D3538(
			SequenceContext context,
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] deviceParameters)
	{
		DeviceParameterMonitoringClientData.UnmonitorDeviceParametersResponse
				_durable_result = default(DeviceParameterMonitoringClientData.UnmonitorDeviceParametersResponse);


		if (context.ExecutionPosition < 0)
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
		context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

		// Pops the object pushed at the early return below, keeping push and pop paired across the
		// wait.
		if (context.ExecutionPosition != 0)
		{
			_durable_result = (DeviceParameterMonitoringClientData.UnmonitorDeviceParametersResponse) context.PopObject();
		}

		if (context.ExecutionPosition != 1)
		{
			if (context.ExecutionPosition > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

			DbC.Assert(this, (this._master != null), "I have no master to call!");
	// The callback target is again _coRoutineClient, so UnmonitorDeviceParametersResponse
	// resumes this sequence.
	this._master.Sequence_UnmonitorDeviceParametersRequest(context.NewChild(), _coRoutineClient, handle, deviceParameters);
			context.Yield();
			// Wait position 1 matches the branch test above.
			if (context.WaitForResponse(1))
			{
				context.PushObject(_durable_result);
				context.SequenceParameters[0] = requestId; context.SequenceParameters[1] = handle; context.SequenceParameters[2] = deviceParameters;
				return;
			}
			context.BreakAfterYield = true;
		}
		if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

		// Expects the unmonitor response type from the child sequence before the as-cast.
		DbC.AssertResponseType(this, context, typeof(DeviceParameterMonitoringClientData.UnmonitorDeviceParametersResponse));
		_durable_result = context.ExecutionResult.Result as DeviceParameterMonitoringClientData.UnmonitorDeviceParametersResponse;

	// The response code and handle return with the requestId saved in the sequence parameters.
	_originalClient.UnmonitorDeviceParametersResponse(requestId, _durable_result.ResponseCode, _durable_result.Handle);
		context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
	}

#endregion

#region Server interface implementation MonitoredValuesInvalidRequest


	/// <summary>
	/// Same pattern again, for the invalid-parameters request.
	/// </summary>
	void IDeviceParameterMonitoringServer.MonitoredDeviceParametersInvalidRequest(
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] deviceParameters)
	{
		Sequence_MonitoredDeviceParametersInvalidRequest(
				new SequenceContext(_sequenceDomainName),
				requestId,
				handle,
				deviceParameters
			);
	}


	private void Sequence_MonitoredDeviceParametersInvalidRequest(
			SequenceContext context,
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] deviceParameters
	)
	{
		// Binds this operation's proxy; the arguments keep the three-slot order the proxy casts.
		var _sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.
				Implementation.SequenceFunction(Sequence_MonitoredDeviceParametersInvalidRequest_Proxy_5E0EABD2);

		if (context == null) context = new SequenceContext();
		if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
		context.ContextInformation.SequenceFunction = _sequenceFunction;


		BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(
				context,
				new object[]
				{
					requestId,
					handle,
					deviceParameters
				});
	}


	[BrinoLin.Infrastructure.AsynchronousExecution.
			Implementation.SequenceImplementationFound]
	private void Sequence_MonitoredDeviceParametersInvalidRequest_Proxy_5E0EABD2(SequenceContext context)
	{
		var _inputParameters = context.SequenceParameters;
		Sequence_MonitoredDeviceParametersInvalidRequest_Impl_5E0EABD2(context, ((int) (_inputParameters[0])), ((ConnectionHandle) (_inputParameters[1])), ((DeviceParameterDescription[]) (_inputParameters[2])));
	}
	/// <summary>
	/// Same two-position state machine; the response type is the invalid-parameters response.
	/// </summary>
	private  void Sequence_MonitoredDeviceParametersInvalidRequest_Impl_5E0EABD2(
			SequenceContext context,
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] deviceParameters)
	{
		DeviceParameterMonitoringClientData.MonitoredDeviceParametersInvalidResponse
				_durable_result = default(DeviceParameterMonitoringClientData.MonitoredDeviceParametersInvalidResponse);


		if (context.ExecutionPosition < 0)
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
		context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

		if (context.ExecutionPosition != 0)
		{
			_durable_result = (DeviceParameterMonitoringClientData.MonitoredDeviceParametersInvalidResponse) context.PopObject();
		}

		if (context.ExecutionPosition != 1)
		{
			if (context.ExecutionPosition > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

			DbC.Assert(this, (this._master != null), "I have no master to call!");
	// Response returns through _coRoutineClient.MonitoredDeviceParametersInvalidResponse.
	this._master.Sequence_MonitoredDeviceParametersInvalidRequest(context.NewChild(), _coRoutineClient, handle, deviceParameters);
			context.Yield();
			// Wait position 1 matches the branch test above; a false result falls through to read
			// the response in this call.
			if (context.WaitForResponse(1))
			{
				context.PushObject(_durable_result);
				context.SequenceParameters[0] = requestId; context.SequenceParameters[1] = handle; context.SequenceParameters[2] = deviceParameters;
				return;
			}
			context.BreakAfterYield = true;
		}
		if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

		// Expects the invalid-parameters response type from the child sequence.
		DbC.AssertResponseType(this, context, typeof(DeviceParameterMonitoringClientData.MonitoredDeviceParametersInvalidResponse));
		_durable_result = context.ExecutionResult.Result as DeviceParameterMonitoringClientData.MonitoredDeviceParametersInvalidResponse;

	// The requestId attached here comes from the sequence parameters, not from the master.
	_originalClient.MonitoredDeviceParametersInvalidResponse(requestId, _durable_result.ResponseCode, _durable_result.Handle);
		context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
	}

#endregion

#region Server interface implementation MonitoredValuesContextChangedRequest


	/// <summary>
	/// Carries two parameter arrays, so this sequence holds four arguments instead of three.
	/// </summary>
	void IDeviceParameterMonitoringServer.MonitoredDeviceParametersContextChangedRequest(
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] oldDeviceParameters,
			DeviceParameterDescription[] newDeviceParameters)
	{
		Sequence_MonitoredDeviceParametersContextChangedRequest(
				new SequenceContext(_sequenceDomainName),
				requestId,
				handle,
				oldDeviceParameters,
				newDeviceParameters
			);
	}


	private void Sequence_MonitoredDeviceParametersContextChangedRequest(
			SequenceContext context,
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] oldDeviceParameters,
			DeviceParameterDescription[] newDeviceParameters
	)
	{
		var _sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.
				Implementation.SequenceFunction(Sequence_MonitoredDeviceParametersContextChangedRequest_Proxy_5548BCB4);

		if (context == null) context = new SequenceContext();
		if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
		context.ContextInformation.SequenceFunction = _sequenceFunction;


		// Four arguments: the proxy reads indices 0 to 3 and the write-back restores all four in
		// the same order.
		BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(
				context,
				new object[]
				{
					requestId,
					handle,
					oldDeviceParameters,
					newDeviceParameters
				});
	}


	[BrinoLin.Infrastructure.AsynchronousExecution.
			Implementation.SequenceImplementationFound]
	private void Sequence_MonitoredDeviceParametersContextChangedRequest_Proxy_5548BCB4(SequenceContext context)
	{
		var _inputParameters = context.SequenceParameters;
		// Index 2 is the old array and index 3 the new one; swapping them would pass the arrays to
		// the master reversed without any cast error.
		Sequence_MonitoredDeviceParametersContextChangedRequest_Impl_5548BCB4(context, ((int) (_inputParameters[0])), ((ConnectionHandle) (_inputParameters[1])), ((DeviceParameterDescription[]) (_inputParameters[2])), ((DeviceParameterDescription[]) (_inputParameters[3])));
	}
	/// <summary>
	/// Same two-position state machine as the other sequences, with both arrays carried across the
	/// wait.
	/// </summary>
	private  void Sequence_MonitoredDeviceParametersContextChangedRequest_Impl_5548BCB4(
			SequenceContext context,
			int requestId,
			ConnectionHandle handle,
			DeviceParameterDescription[] oldDeviceParameters,
			DeviceParameterDescription[] newDeviceParameters)
	{
		DeviceParameterMonitoringClientData.MonitoredDeviceParametersContextChangedResponse
				_durable_result = default(DeviceParameterMonitoringClientData.MonitoredDeviceParametersContextChangedResponse);


		if (context.ExecutionPosition < 0)
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
		context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

		if (context.ExecutionPosition != 0)
		{
			_durable_result = (DeviceParameterMonitoringClientData.MonitoredDeviceParametersContextChangedResponse) context.PopObject();
		}

		if (context.ExecutionPosition != 1)
		{
			if (context.ExecutionPosition > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

			DbC.Assert(this, (this._master != null), "I have no master to call!");
	// Both arrays go to the master unchanged; the response returns through _coRoutineClient.
	this._master.Sequence_MonitoredDeviceParametersContextChangedRequest(context.NewChild(), _coRoutineClient, handle, oldDeviceParameters, newDeviceParameters);
			context.Yield();
			if (context.WaitForResponse(1))
			{
				context.PushObject(_durable_result);
				// All four slots are rewritten, including slot 3 for the new array, so re-entry
				// rebuilds the call with both arrays.
				context.SequenceParameters[0] = requestId; context.SequenceParameters[1] = handle; context.SequenceParameters[2] = oldDeviceParameters; context.SequenceParameters[3] = newDeviceParameters;
				return;
			}
			context.BreakAfterYield = true;
		}
		if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

		// Expects the context-changed response type from the child sequence.
		DbC.AssertResponseType(this, context, typeof(DeviceParameterMonitoringClientData.MonitoredDeviceParametersContextChangedResponse));
		_durable_result = context.ExecutionResult.Result as DeviceParameterMonitoringClientData.MonitoredDeviceParametersContextChangedResponse;

	// Relays the response code and handle with the requestId saved across the wait.
	_originalClient.MonitoredDeviceParametersContextChangedResponse(requestId, _durable_result.ResponseCode, _durable_result.Handle);
		context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
	}


#endregion

}
}

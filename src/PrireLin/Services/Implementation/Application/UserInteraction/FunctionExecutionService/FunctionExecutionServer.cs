using System;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation;
using System.Collections;
using System.Collections.Specialized;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.AbstractService;

namespace PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService
{

	/// <summary>
	/// Descriptor for a function that can be called.
	/// </summary>
	public class FunctionDescriptor
	{
		/// <summary>
		/// A delegate for starting a function.
		/// </summary>
		/// <remarks>
		/// Returning null is illegal.
		/// </remarks>
		public delegate Object StartFunctionDelegate(FunctionInstanceHandle handle, FunctionParameters parameters);

		/// <summary>
		/// A delegate for canceling a function.
		/// </summary>
		public delegate bool CancelFunctionDelegate(Object reference);

		/// <summary>
		/// Public constructor which initializes the instance.
		/// </summary>
		/// <param name="name">Name of the function.</param>
		/// <param name="startFunction">Function to start the function.</param>
		/// <param name="cancelFunction">Function to cancel the function.</param>
		public FunctionDescriptor(string name, StartFunctionDelegate startFunction, CancelFunctionDelegate cancelFunction)
		{
			Name = name;
			StartFunction = startFunction;
			CancelFunction = cancelFunction;
		}

		/// <summary>
		/// Readonly field that represents the name of the function.
		/// </summary>
		public readonly string Name;

		/// <summary>
		/// Readonly field that represents the function to start the function.
		/// </summary>
		public readonly StartFunctionDelegate StartFunction;

		/// <summary>
		/// Readonly field that represents the function to cancel the function m if required, otherwise null.
		/// </summary>
		public readonly CancelFunctionDelegate CancelFunction;

		/// <summary>
		/// Returns the name of the function descriptor.
		/// </summary>
		/// <returns>
		/// Name of the function descriptor.
		/// </returns>
		public override string ToString() { return "FunctionDescriptor: " + Name; }
	}
	
	/// <summary>
	/// Function Instance Handle used by PF components.
	/// </summary>
	[Serializable]
	internal class PFFunctionInstanceHandle : FunctionInstanceHandle
	{
		/// <summary>
		/// Readonly field that represents the unique key.
		/// </summary>
		public readonly int Key;

		/// <summary>
		/// Readonly field that represents the name of the function.
		/// </summary>
		public readonly string Name;

		/// <summary>
		/// Readonly field that represents the name of the server that owns the function.
		/// </summary>
		public readonly string ServerName;

		/// <summary>
		/// Readonly field that represents the parameters that the function is called with.
		/// </summary>
		public readonly FunctionParameters Parameters;

		/// <summary>
		/// Public constructor which initializes the instance.
		/// </summary>
		/// <param name="key">Unique key of the function.</param>
		/// <param name="name">Name of the function.</param>
		/// <param name="serverName">Name of the server that owns the function.</param>
		/// <param name="parameters">Parameters that the function is called with.</param>
		public PFFunctionInstanceHandle(int key, string name, string serverName, FunctionParameters parameters)
		{
			Key = key;
			Name = name;
			ServerName = serverName;
			Parameters = parameters;
		}

		/// <summary>
		/// Returns the string representation of the function instance handle.
		/// </summary>
		/// <returns>
		/// String representation of the function instance handle.
		/// </returns>
		public override string ToString()
		{
			return "PFFunctionInstanceHandle: " + Name + " Parameters: " + Parameters; 
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(Key);
			customHashFields.Add(Name);
			customHashFields.Add(ServerName);
			customHashFields.Add(Parameters);
		}	
	}

	/// <summary>
	/// Function Execution Server used by PF components.
	/// </summary>
	public class FunctionExecutionServer : ServiceBase, IFunctionExecutionServer
	{
		// MEMBERS
		private IFunctionExecutionClient _client=null;
		private int _key=0;
		private readonly System.Collections.Specialized.HybridDictionary _knownFunctions= new HybridDictionary();
		// key = FunctionName, Value = FunctionDescriptor

		private readonly System.Collections.Specialized.HybridDictionary _runningFunctions = new HybridDictionary();
		// key = PFFunctionInstanceHandle, Value = Service specific reference

		private int _contextWaitingForShutdown = -1;

		private readonly string _sequenceDomain;

		// CONSTRUCTOR
		/// <param name="sequenceDomain"></param>
		public FunctionExecutionServer(string sequenceDomain)
		{
			_sequenceDomain = sequenceDomain;
		}


		/// <summary>
		/// Set the Client callback. This method must not be called from a coroutine.
		/// </summary>
		/// <param name="client">client callback</param>
		public void SetClient(IFunctionExecutionClient client)
		{
			DbC.RequireParameterNotNull(this, client);
			// The client can be set only once, and every request and notification below needs it
			// to be set first.
			DbC.Require(this, _client==null, "Client already set");
			_client = client;
		}

		/// <summary>
		/// Checks if functions are running
		/// </summary>
		public bool AreFunctionsRunning 
		{
			get
			{
				return _runningFunctions.Count != 0;
			}
		}

        /// <param name="functionDescriptor"></param>
		public void AddFunctionDescriptor(FunctionDescriptor functionDescriptor)
		{
			DbC.RequireParameterNotNull(this, functionDescriptor);
			// Names must be unique because the descriptor is looked up by function name both when
			// starting and when cancelling.
			DbC.Require(this, (_knownFunctions.Contains(functionDescriptor.Name) == false), "Function with this name is already known");
			_knownFunctions[functionDescriptor.Name] = functionDescriptor;
		}

		/// <summary>
		/// Notification that a function has finished execution.
		/// </summary>
		/// <param name="functionHandle">handle of the function as received via FunctionProgressNotifiaction</param>
		/// <param name="result">result of executing the function. Contains any exceptions that occured during processing.</param>
		/// <param name="functionResult">may contain additional return values, null is allowed</param>
		public void FunctionExecutionFinishedNotification(FunctionInstanceHandle functionHandle, CoDIAException result, FunctionResult functionResult)
		{
			DbC.RequireParameterNotNull(this, functionHandle);
			PFFunctionInstanceHandle handle = functionHandle as PFFunctionInstanceHandle;
			DbC.Assert(this, handle != null, "This handle was not created by this manager");
			// A handle from a server with another sequence domain does not belong to this server,
			// even though it has the same type.
			DbC.Assert(this, handle.ServerName == _sequenceDomain, "This handle was not created by this manager");

			DbC.Assert(this, _runningFunctions.Contains(handle), "This function is not running");

			// The client is told before the handle is removed, so while this call runs the
			// function still counts as running; a function the module started itself tells its
			// starter instead.
			Action<CoDIAException, FunctionResult> finished = _internallyStarted[handle] as Action<CoDIAException, FunctionResult>;
			if (finished != null)
			{
				_internallyStarted.Remove(handle);
				finished(result, functionResult);
			}
			else
				_client.FunctionFinishedNotification(result, functionHandle, functionResult);
			_runningFunctions.Remove(handle);

			// The shutdown sequence is resumed only once the last running function has finished;
			// the stored id is cleared afterwards, so a later wait starts from -1 again.
			if (_contextWaitingForShutdown != -1)
			{
				if (AreFunctionsRunning==false)
				{
					CoRoutine.ContinueSequence(_contextWaitingForShutdown);
					_contextWaitingForShutdown = -1;
				}
			}
		}

		/// <summary>
		/// Notification about the progress of a Function Execution.
		/// </summary>
		/// <param name="handle">handle of the function being processed</param>
		/// <param name="percent">percent of the function executed</param>
		public void ProgressNotification(FunctionInstanceHandle handle, uint percent)
		{
			// the progress of a function the module started itself is its own
			if (_internallyStarted.Contains(handle))
				return;
			_client.ProgressNotification(handle, percent);
		}

		/// <summary>
		/// Wait until all functions terminated.
		/// </summary>
		/// <param name="context">sequence context</param>
		public void Sequence_WaitFunctionsTerminated(SequenceContext context)
		{
			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			}
			context.ContextInformation.SequenceFunction = Sequence_WaitFunctionsTerminated_Proxy;
			CoRoutine.ExecuteSequence(context, new object[0]);
		}

		[SequenceImplementationFound]
		private void Sequence_WaitFunctionsTerminated_Proxy(SequenceContext context)
		{
			Sequence_WaitFunctionsTerminated_Impl(context);
		}

		private void Sequence_WaitFunctionsTerminated_Impl(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 2)
			{
				throw new ExecutionFinishedException();
			}

			// With no running function the sequence ends at once without yielding.
			if (context.ExecutionPosition == 0 && AreFunctionsRunning)
			{
				// Only one waiting sequence is stored; a second call while functions are still
				// running replaces the first one's id.
				_contextWaitingForShutdown = context.RequestIdentifier;
				//Wait until no more functions are running
				context.Yield();
				if (context.WaitForResponse(2))
				{
					return;
				}
				context.BreakAfterYield = true;
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		private readonly HybridDictionary _internallyStarted = new HybridDictionary();

		/// <summary>
		/// Whether the server has the function.
		/// </summary>
		public bool KnowsFunction(string name)
		{
			return _knownFunctions.Contains(name);
		}

		/// <summary>
		/// Starts a function for the module itself (not for the client): its end (and result) is told to finished.
		/// </summary>
		public void StartFunction(string name, FunctionParameters parameters, Action<CoDIAException, FunctionResult> finished)
		{
			FunctionDescriptor functionDescriptor = _knownFunctions[name] as FunctionDescriptor;
			DbC.Require(this, functionDescriptor != null, "Function not known: " + name);
			_key++;
			PFFunctionInstanceHandle handle = new PFFunctionInstanceHandle(_key, functionDescriptor.Name, _sequenceDomain, parameters);
			_internallyStarted[handle] = finished;
			_runningFunctions.Add(handle, null);
			Object newHandle = functionDescriptor.StartFunction(handle, parameters);
			if (_runningFunctions.Contains(handle))
			{
				_runningFunctions[handle] = newHandle;
			}
		}

		/// <param name="requestId"></param>
		/// <param name="functionIdentifier"></param>
		/// <param name="parameters"></param>
		public void InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
		{
			DbC.RequireParameterNotNull(this, functionIdentifier);
			FunctionDescriptor functionDescriptor = _knownFunctions[functionIdentifier.FunctionName] as FunctionDescriptor;
			if (functionDescriptor!=null)
			{
				// Keys only grow within this server, so each instance handle gets a new key;
				// together with the name, server name and parameters it makes up the handle's
				// hash.
				_key++;
				PFFunctionInstanceHandle handle = new PFFunctionInstanceHandle(_key, functionDescriptor.Name, _sequenceDomain, parameters);
				//should first respond to the Invoke call before actually doing it (so the callee is prepared)
				_client.InvokeFunctionResponse(requestId, CoDIAException.Success, handle);
				// The handle is registered with a null reference first, because StartFunction may
				// finish the function and remove the handle before it returns.
				_runningFunctions.Add(handle, null);
				Object newHandle = functionDescriptor.StartFunction(handle, parameters);
				// If the function already finished inside StartFunction, its entry is gone and
				// must not be added back, or it would stay running forever and block shutdown.
				if (_runningFunctions.Contains(handle))
				{
					_runningFunctions[handle] = newHandle;
				}
				//else: Function was already terminated in StartFunction()				
			}
			else
			{		
				_client.InvokeFunctionResponse(requestId, new FunctionNotFoundException(), null);
			}
		}
			
		/// <param name="requestId"></param>
		/// <param name="functionHandle"></param>
		public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
		{
			DbC.RequireParameterNotNull(this, functionHandle);
			PFFunctionInstanceHandle key = functionHandle as PFFunctionInstanceHandle;
			DbC.Assert(this, key != null, "This handle was not created by this manager");
			DbC.Assert(this, key.ServerName == _sequenceDomain, "This handle was not created by this manager");

			FunctionDescriptor descriptor = _knownFunctions[key.Name] as FunctionDescriptor; 
			DbC.Assert(this, descriptor!=null, "Cannot find function descriptor for running function");

			if (_runningFunctions.Contains(key))
			{
				bool canceled = false;
				// A descriptor without a cancel delegate always gets a "Cannot cancel function"
				// response for a running instance.
				if (descriptor.CancelFunction != null)
				{
					// The reference passed is whatever StartFunction returned, or null if the
					// cancel request arrives while StartFunction is still running.
					canceled = descriptor.CancelFunction(_runningFunctions[key]);
				}

				if (canceled)
				{
					_client.CancelResponse(requestId, CoDIAException.Success, functionHandle);
				}
				else 
				{
					_client.CancelResponse(requestId, new CoDIAException("Cannot cancel function"), functionHandle);
				}
			}
			else
			{
				// A cancel for an instance that already finished counts as success, but the
				// response has a null handle, unlike a real cancel.
				Log.Warn(this, "CancelRequest: Instance "+key.Key+" of function "+descriptor.Name+" not found. Function may have terminated meanwhile.");
				_client.CancelResponse(requestId, CoDIAException.Success, null);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Running entries are dropped without being cancelled or notified, so no finished
				// notification is sent for them after disposal.
				_runningFunctions.Clear();
				_knownFunctions.Clear();
			}
			base.Dispose (disposing);
		}
	}
}

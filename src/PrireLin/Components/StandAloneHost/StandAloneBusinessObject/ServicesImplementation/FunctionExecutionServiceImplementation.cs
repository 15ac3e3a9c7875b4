using System.Diagnostics;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService;


namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation
{


	/// <summary>
	/// Implements the service functionality on the server object in the Device Type Manager (DTM)
	/// </summary>
	internal class FunctionExecutionServiceImplementation : ServiceBase, IFunctionExecutionServer
	{
		private static AutomaticSequenceBreakpoints AutomaticBreakpoints { get { return CoRoutine.Diagnostic.AutomaticBreakpoints; } }
        #region Constructor

        /// <summary>
		/// Initializes a new instance of the <see cref="FunctionExecutionServiceImplementation"/> class.
		/// </summary>
		/// <param name="sequenceDomain">The sequence domain.</param>
		/// <param name="moduleContainer">The module container.</param>
		/// <param name="serviceClient">The service client.</param>
		public FunctionExecutionServiceImplementation(string sequenceDomain, StandAloneBusinessObjectImpl moduleContainer,
													  IFunctionExecutionClient serviceClient )
		{
			// Only the module container is checked; the client and sequence domain are stored as
			// given.
			DbC.Assert(this, moduleContainer != null, "Value should be not null. FunctionExecution." );
			_sequenceDomain = sequenceDomain;
			_standAloneBusinessObject = moduleContainer;
			_serviceClient = serviceClient;
		}
		#endregion


        #region IFunctionExecutionServer Members

        /// <summary>
		/// Function to open the GUI of a service of type interface, optionally with the specified type identifier.
		/// </summary>
		/// <param name="requestId">Identifier for this request.</param>
		/// <param name="function">Identification of the function to be executed.</param>
		/// <param name="parameter">Optional parameters for this function. May be null.</param>
		public void InvokeFunctionRequest(int requestId, FunctionIdentifier function,
			FunctionParameters parameter)
		{
			// Each request runs in its own fresh sequence context within the configured domain.
			SequenceContext context = new SequenceContext(_sequenceDomain);
			context.ContextInformation.SequenceFunction = Sequence_InvokeFunctionRequest_Proxy;
			CoRoutine.ExecuteSequence(context, requestId, function, parameter);

		}

		/// <summary>
		/// Cancels the request.
		/// </summary>
		/// <param name="requestId">Identifier for this request.</param>
		/// <param name="functionHandle">Handle of the function, as returned in the response to function request.</param>
		public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			context.ContextInformation.SequenceFunction = Sequence_CancelRequest_Proxy;
			CoRoutine.ExecuteSequence(context, requestId, functionHandle);
		}
		#endregion

		/// <summary>
		/// The sequences resume here after a yield, with the parameters they saved.
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_InvokeFunctionRequest_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_InvokeFunctionRequest(context, (int)parameters[0], (FunctionIdentifier)parameters[1], (FunctionParameters)parameters[2]);
		}

		[SequenceImplementationFound]
		private void Sequence_CancelRequest_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CancelRequest(context, (int)parameters[0], (FunctionInstanceHandle)parameters[1]);
		}


		/// <summary>
		/// Sub-state-machine
		/// </summary>
		/// <param name="context">The context data for the sequence</param>
		/// <param name="requestId">Identifier for this request.</param>
		/// <param name="function">Identification of the function to be executed.</param>
		/// <param name="parameter">Optional parameters for this function. May be null.</param>
		private void Sequence_InvokeFunctionRequest(SequenceContext context, 
			// input
			int requestId, FunctionIdentifier function,
			FunctionParameters parameter)
		{
			if (context.ExecutionPosition < 0)
			{
				// A negative position means the sequence was never started through its context, so
				// it cannot run.
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Started;

			FunctionInstanceHandle functionInstanceHandle = default(FunctionInstanceHandle);
			FunctionExecutionClientData.InvokeFunctionResponse invokeFunctionResponse = default(FunctionExecutionClientData.InvokeFunctionResponse);
			CoDIAFunctionInstanceHandle created_codiaHandle = default(CoDIAFunctionInstanceHandle);

			// On resumption the locals come back from the context stack; pops run in reverse of
			// the pushes at the yield, so created_codiaHandle is popped first.
			if( context.ExecutionPosition > 0 )
				{
					created_codiaHandle = (CoDIAFunctionInstanceHandle) context.PopObject();
					invokeFunctionResponse = (FunctionExecutionClientData.InvokeFunctionResponse) context.PopObject();
					functionInstanceHandle = (FunctionInstanceHandle) context.PopObject();

				}


			switch(context.ExecutionPosition)
			{
				case 0:
					/////////////////////////////////////////////////////////////////
					//
					// NSequence Code Node 0
					//
					/////////////////////////////////////////////////////////////////
					if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
						Debugger.Break();
					
					// Control modules are Windows Forms screens, so both sequences must start on
					// the GUI thread.
					DbC.AssertCurrentThreadIsGuiThread(this);
					DbC.RequireParameterNotNull(this, function);

					// Test hook: fails the contract on purpose so the host can check its crash
					// handling; the sequence is marked finished in case Fail returns.
					if (function.FunctionName == "CrashDTM")
					{
						DbC.Fail(this, "DTM crashed by host function \"Crash DTM\"");
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						 return ;
                    }

					if (function.FunctionName == "ToggleServiceMode")
					{
						// Service-mode toggling opens no screen, so the request id itself serves
						// as the handle and both the response and the finished notification are
						// sent at once.
						functionInstanceHandle = new CoDIAFunctionInstanceHandle(requestId.ToString());
						invokeFunctionResponse =
							new FunctionExecutionClientData.InvokeFunctionResponse(requestId, CoDIAException.Success, functionInstanceHandle);
						_serviceClient.InvokeFunctionResponse(requestId, invokeFunctionResponse.ResponseCode, invokeFunctionResponse.FunctionHandle);
						_serviceClient.FunctionFinishedNotification(CoDIAException.Success, functionInstanceHandle, null);
						// Any capability other than UserMode switches back to UserMode, so the
						// toggle always lands on one of the two modes.
						if (_standAloneBusinessObject.StandAloneBusinessObjectMainPort.Dataset.UserInformation.UserCapabilities.Value == PrireLin.DataTypes.EUserCapabilities.UserMode)
						{
                            _standAloneBusinessObject.StandAloneBusinessObjectMainPort.Dataset.UserInformation.UserCapabilities.Value = PrireLin.DataTypes.EUserCapabilities.ServiceMode;
                        }
						else
						{
							_standAloneBusinessObject.StandAloneBusinessObjectMainPort.Dataset.UserInformation.UserCapabilities.Value = PrireLin.DataTypes.EUserCapabilities.UserMode;
                        }
						// Hosts are told of the new capability only after it has been stored, so
						// they read the updated value.
						_standAloneBusinessObject.HostRuntimeInformation.HostCallbacks.RaiseUserCapabilitiesChanged(_standAloneBusinessObject.StandAloneBusinessObjectMainPort.Dataset.UserInformation.UserCapabilities.Value);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
					}

					// Create new CoDIA Function Instance Handle
					created_codiaHandle = new CoDIAFunctionInstanceHandle(function.ModuleName);

					_standAloneBusinessObject.HostRuntimeInformation.HostCallbacks.
						Sequence_CreateControlModule( context.NewChild(),
						function,
						created_codiaHandle,
						parameter                        );
                    // Hands control to the child sequence that creates the control module; its
                    // result is read from context.ExecutionResult at node 1.
                    context.Yield();
					/////////////////////////////////////////////////////////////////
					// 	Waiting for Not-Block 1
					/////////////////////////////////////////////////////////////////
					if( context.WaitForResponse( 1 ) )
						{
							// Push order must mirror the pop order above: handle, response, then
							// created_codiaHandle last so it is popped first on resume.
							context.PushObject(functionInstanceHandle);
							context.PushObject(invokeFunctionResponse);
							context.PushObject(created_codiaHandle);

							// Save parameters into persistant parameter array
							context.SequenceParameters[0] = requestId;
							context.SequenceParameters[1] = function;
							context.SequenceParameters[2] = parameter;
							return;
						}
					// Reached when the child sequence completed without needing to wait, so
					// execution falls through to node 1 in this same call.
					context.BreakAfterYield = true;
					break;

				// Asynchronous continuation point
				case 1:
					break;
				// Sequence finished
				default:
					// Any position other than 0 or 1 means this sequence already ran to completion
					// and must not be resumed again.
					throw new ExecutionFinishedException();
			}


			/////////////////////////////////////////////////////////////////
			//
			// NSequence Code Node 1
			//
			/////////////////////////////////////////////////////////////////
			if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
				Debugger.Break();
			

			// send back a response
			// Logging of replies is done in the transport layer.
			if (context.ExecutionResult.IsSuccessful())
			{
				// Replies here are not logged because the transport layer logs them.
				_serviceClient.InvokeFunctionResponse(requestId, CoDIAException.Success, created_codiaHandle);
			}
			else
			{
				Log.Warn(this, "Sequence_OpenControl failed", context.ExecutionResult.Result.ResponseCode);
				// On failure the handle is still returned, together with the child sequence's
				// response code.
				_serviceClient.InvokeFunctionResponse(requestId, context.ExecutionResult.Result.ResponseCode, created_codiaHandle);
			}

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}


		/// <summary>
		/// Sub-state-machine
		/// </summary>
		/// <param name="context">The context data for the sequence</param>
		/// <param name="RequestId">The request ID.</param>
		/// <param name="handle">The handle.</param>
		private void Sequence_CancelRequest(SequenceContext context, 
			// input
			int RequestId, FunctionInstanceHandle handle)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Started;
			switch(context.ExecutionPosition)
			{
				case 0:
					/////////////////////////////////////////////////////////////////
					//
					// NSequence Code Node 0
					//
					/////////////////////////////////////////////////////////////////
					if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
						Debugger.Break();

					DbC.AssertCurrentThreadIsGuiThread(this);
					DbC.RequireParameterNotNull(this, handle);

					// An unknown handle gets a FunctionNotFoundException reply and the close
					// sequence is never started, so no finished notification follows.
					if (!(_standAloneBusinessObject.ControlManager.IsControlModuleOpen(handle)))
					{
						_serviceClient.CancelResponse(RequestId, new FunctionNotFoundException("Function instance not known"), handle);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return; // in this case, do not close the module.
					}
					else
					{
						// Cancel is acknowledged before the screen is closed; the finished
						// notification only follows once the close sequence returns.
						_serviceClient.CancelResponse(RequestId, CoDIAException.Success, handle);
						// close function instance
						_standAloneBusinessObject.HostRuntimeInformation.HostCallbacks.
							Sequence_CloseControlModule( context.NewChild(),
							handle);
					}
				    context.Yield();
                    /////////////////////////////////////////////////////////////////
					// 	Waiting for Not-Block 1
					/////////////////////////////////////////////////////////////////
					if( context.WaitForResponse( 1 ) )
						{
							// Save parameters into persistant parameter array
							context.SequenceParameters[0] = RequestId;
							// Saved so RequestId and handle are available when the sequence
							// resumes at position 1 after the close completes.
							context.SequenceParameters[1] = handle;
							return;
						}
					// The close completed synchronously, so the sequence continues straight into
					// the return node in this call.
					context.BreakAfterYield = true;
					break;
				
				// Asynchronous continuation point
				case 1:
					break;
				// Sequence finished
				default:
					throw new ExecutionFinishedException();
			}


			/////////////////////////////////////////////////////////////////
			//
			// NSequence Code Node FunctionCallReturn
			//
			/////////////////////////////////////////////////////////////////
			if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
				Debugger.Break();

			// A failed close is treated as a contract violation rather than reported back to the
			// client.
			DbC.AssertResponseSuccess( this, context, "Sequence_CloseControl failed" );

			// send notification
			_serviceClient.FunctionFinishedNotification(CoDIAException.Success, handle, null);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
        #region Private / Protected Methods and Fields

        private readonly string _sequenceDomain;
		private readonly IFunctionExecutionClient _serviceClient;
        private readonly StandAloneBusinessObjectImpl _standAloneBusinessObject;

        #endregion
	}
}

/*
 * Turns the outcome of port communication into user messages through three entry points: an open
 * has completed, transaction responses have arrived, or response conversion has failed. Each entry
 * point prepares a SequenceContext, registers a proxy and hands packed arguments to
 * CoRoutine.ExecuteSequence, which calls the proxy that unpacks them into the matching _Impl
 * method. Each _Impl method runs in a single step and then shows an error, resets the current
 * message, or stays silent. The only state kept between calls is the last exception code seen for
 * connect type 0, which suppresses one repeated connect error. The messaging and timer servers
 * reach the base class through the explicit interface methods at the end.
 */
using System;

using static Briririx.Services.DmaConst;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using AlleLix;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.AlvatecPort.DeviceModelCommunication
{
	/// <summary>
	/// Passes ModbusCommunicationLayer.Port to the base constructor as a fixed value; only the
	/// sequence domain, resource manager and product come from the caller.
	/// </summary>
	public class PortModbusUserInteraction 
		: ModbusUserInteraction, ITransactionErrorUserInteraction
	{
		//*********************
		// Fields
		//*********************
		uint _normalConnectErr;

		//*********************
		// Manual methods
		//*********************

		public PortModbusUserInteraction(string sequenceDomain, IResourceManager resourceManager, EProduct product)
			: base(sequenceDomain, resourceManager, ModbusCommunicationLayer.Port, product)
		{
		}

		#region Sequence Implementations 

		public void Sequence_OpenResponseReceived(
			SequenceContext context,
			CoDIAException result,
			OpenResponseParameters parameters, OpenRequestParameters relatedRequestParameters)
		{
			// A null context starts a new sequence, so one is created here instead of failing.
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext",
						"Sequence execution is already finished and SequenceContext object is disposed. " +
						"Re-create the SequenceContext object or set it to null to start sequence again.");
			// The proxy is registered rather than the _Impl method because the delegate takes only
			// the context; the real arguments travel in SequenceParameters.
			context.ContextInformation.SequenceFunction = new SequenceFunction(Sequence_OpenResponseReceived_Proxy);
			// The array order result, parameters, request must match the indices the proxy casts
			// back, so reordering one side without the other breaks the casts.
			CoRoutine.ExecuteSequence(context,
				new object[] { result, parameters, relatedRequestParameters });
		}

		/// <summary>
		/// Unpacks SequenceParameters by position and casts each entry back to its declared type
		/// before calling the _Impl method.
		/// </summary>
		[SequenceImplementationFoundAttribute]
		private void Sequence_OpenResponseReceived_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_OpenResponseReceived_Impl(context,
				(CoDIAException)parameters[0],
				(OpenResponseParameters)parameters[1], (OpenRequestParameters)parameters[2]);
		}

		private void Sequence_OpenResponseReceived_Impl(SequenceContext context,
				CoDIAException result,
				OpenResponseParameters parameters, OpenRequestParameters relatedRequestParameters)
		{
			// A negative position means the engine has not started this sequence yet.
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// Position 0 is the only valid entry because the body has no suspension points; any
			// later position means the sequence already ran, so it is rejected.
			switch ((int)context.ExecutionPosition)
			{
				case 0: break;
				default: throw new ExecutionFinishedException();
			}
			// Stops in the debugger when coroutine diagnostics have an automatic breakpoint set
			// for this context.
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			LogTrace.Method.Enter(this, "Sequence_OpenResponseReceived", context, result, parameters, relatedRequestParameters);

			// The request must be the Modbus subtype because its ComPortName and ModbusAddress
			// feed every error message below, including the fallback one.
			ModbusOpenRequestParameters request = relatedRequestParameters as ModbusOpenRequestParameters;
			DbC.Assert(this, request != null, "Request is not of type " + typeof(ModbusOpenRequestParameters));
			// A response of any other type, or null, skips the normal handling and goes to the
			// fallback error further down.
			ModbusOpenResponseParameters response = parameters as ModbusOpenResponseParameters;
			if (response != null)
			{
				if (!result.IsSuccess())
				{
					MBError error = ModbusOpenResponseParameters.GetMBError(result, response);

					bool isNormalConnectErr = false;
					
					// _normalConnectErr holds the last exception code seen for connect type 0, and
					// any code updates it. Example: stored 0, code 571473937 arrives, so the
					// message is shown and 571473937 is stored. The same code arrives again, so
					// isNormalConnectErr is true and nothing is shown. A different code in between
					// breaks the chain.
					if (response.ConnectType == 0u)
					{
						if ((error.ExceptionCode == 571473937u) && (this._normalConnectErr == 571473937u))
							isNormalConnectErr = true;
						
						this._normalConnectErr = error.ExceptionCode;
					}

					// Only error codes above 256 reach the user; 256 or below stays silent, and so
					// does the repeated connect error.
					if ((isNormalConnectErr == false) && (error.ErrorCode > 256))
						ShowOpenErrorMessage(request, error, request.ComPortName, request.ModbusAddress);
				}
				else
				{
					// A successful open of connect type 0 clears the stored code, so the next
					// occurrence of that code is shown again.
					if (response.ConnectType == 0u)
						this._normalConnectErr = 0;

					ResetMessage();
				}
			}
			else
			{
				// Without a Modbus response, a synthetic MBError with error code 257 is built and
				// shown without the threshold or repeat checks used above.
				ShowOpenErrorMessage(request, new MBError((ushort)257, 805306367u, (byte)0), request.ComPortName, request.ModbusAddress);
			}

			LogTrace.Method.TerminateNormally(this, "Sequence_OpenResponseReceived");
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		public void Sequence_TransactionResponseReceived(
			SequenceContext context,
			CoDIAException result,
			TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
		{
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext",
						"Sequence execution is already finished and SequenceContext object is disposed. " +
						"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = new SequenceFunction(Sequence_TransactionResponseReceived_Proxy);
			CoRoutine.ExecuteSequence(context,
				new object[] { result, transactionResponses, relatedTransactionRequests });
		}

		[SequenceImplementationFoundAttribute]
		private void Sequence_TransactionResponseReceived_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_TransactionResponseReceived_Impl(context,
				(CoDIAException)parameters[0],
				(TransactionResponseBase[])parameters[1], (TransactionRequestBase[])parameters[2]);
		}

		private void Sequence_TransactionResponseReceived_Impl(SequenceContext context,
				CoDIAException result,
				TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			switch ((int)context.ExecutionPosition)
			{
				case 0: break;
				default: throw new ExecutionFinishedException();
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			LogTrace.Method.Enter(this, "Sequence_TransactionResponseReceived", relatedTransactionRequests, transactionResponses, result);

			// Responses are paired with requests by index, so the arrays must be the same length;
			// a mismatch is reported with a dump of both arrays.
			if ((transactionResponses != null) && (transactionResponses.Length != relatedTransactionRequests.Length))
			{
				string msg = "Port: TransactionRequest/Response array length mismatch: expected "+
					relatedTransactionRequests.Length + " but got " + transactionResponses.Length+".\r\n";
				
				msg += "Requests:";
				foreach (TransactionRequestBase req in relatedTransactionRequests)
				{
					msg += req + "\r\n";
				}
				
				msg += "Responses:\r\n";
				foreach (TransactionResponseBase resp in transactionResponses)
				{
					msg += resp + "\r\n";
				}

				DbC.Fail(this, msg);
			}

			// A null responses array produces neither a message nor a reset.
			if (transactionResponses != null)
			{
				// The branch is chosen by the type of the first request, and element i of both
				// arrays is then cast to the types of that branch.
				for(int i = 0; i < relatedTransactionRequests.Length; i++)
					if (relatedTransactionRequests[0] is ModbusTransactionRequest)
					{
						ModbusTransactionRequest request = (ModbusTransactionRequest)relatedTransactionRequests[i];
						ModbusTransactionResponse response = transactionResponses[i] as ModbusTransactionResponse;
						DbC.Assert(this, response != null, "TransactionResponseBase has invalid type");

						ModbusRequest req = request.ModbusProtocolItem;
						ModbusResponse resp = response.ModbusProtocolItem;

						// Only a Modbus exception response counts as an error; any other function
						// code counts as success and resets the message.
						if (resp.FunctionCode == MBFuncCode.ModbusException)
						{
							MBExceptionRes exceptionResp = (MBExceptionRes)resp;
							MBError error = exceptionResp.Error;

							// A request marked MayFail, or an error code of 256 or below, shows
							// nothing; in both cases the current message is also left in place.
							if ((exceptionResp.Error.ErrorCode > 256) && (!request.MayFail))
							{
								LogTrace.Method.Call(this, "ShowCommErrorMessage", request.ComPortName);
								ShowCommErrorMessage(req, error, request.ComPortName);
							}
						}
						else
						{
							ResetMessage();
						}
					}
					else
					if (relatedTransactionRequests[0] is FFRequest)
					{
						FFRequest request = (FFRequest)relatedTransactionRequests[i];
						FFResponseBase response = transactionResponses[i] as FFResponseBase;
						DbC.Assert(this, response != null, "TransactionResponseBase has invalid type");

						// An FF error is recognised by the response being an FFErrorResponse; a
						// MayFail request with an error takes the else branch and resets the
						// message like a success.
						FFErrorResponse error = transactionResponses[i] as FFErrorResponse;
						if ((error != null) && (!request.MayFail))
						{
							// Error class 21 is never displayed; for other classes, ErrorClass and
							// ErrorCode are narrowed through FFErrorCodes.ToByte into the message
							// arguments.
							if (error.ErrorClass != 21)
							{
								ShowCommErrorMessage(Message.FF_ERROR_CODE,
									error.ErrorDescription,
									(ushort)FFErrorCodes.ToByte(error.ErrorClass),
									(uint)FFErrorCodes.ToByte(error.ErrorCode));
							}
						}
						else
						{
							ResetMessage();
						}
					}
					else
						DbC.Fail(this, "Unsupported transaction request type: " + relatedTransactionRequests[0].GetType());
			}

			LogTrace.Method.TerminateNormally(this, "Sequence_TransactionResponseReceived");
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		public void Sequence_TransactionResponseConversionFailed(
			SequenceContext context,
			CoDIAException result,
			TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
		{
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext",
						"Sequence execution is already finished and SequenceContext object is disposed. " +
						"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = new SequenceFunction(Sequence_TransactionResponseConversionFailed_Proxy);
			CoRoutine.ExecuteSequence(context,
				new object[] { result, transactionResponses, relatedTransactionRequests });
		}

		[SequenceImplementationFoundAttribute]
		private void Sequence_TransactionResponseConversionFailed_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_TransactionResponseConversionFailed_Impl(context,
				(CoDIAException)parameters[0],
				(TransactionResponseBase[])parameters[1], (TransactionRequestBase[])parameters[2]);
		}

		private void Sequence_TransactionResponseConversionFailed_Impl(SequenceContext context,
				CoDIAException result,
				TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			switch ((int)context.ExecutionPosition)
			{
				case 0: break;
				default: throw new ExecutionFinishedException();
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			LogTrace.Method.Enter(this, "Sequence_TransactionResponseConversionFailed", relatedTransactionRequests, transactionResponses, result);

			// Every call shows the message text of the conversion exception; the response and
			// request arrays are only passed to the trace.
			string message = result.Message;

			ShowMessage(Message.ConversionError, message);

			LogTrace.Method.TerminateNormally(this, "Sequence_TransactionResponseConversionFailed");
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		#endregion
    
		// Explicit interface implementations

		void ITransactionErrorUserInteraction.SetMessagingServer(IMessagingServer messagingServer)
		{
			// Lets interface callers reach the base class setter; this class adds no handling of
			// its own.
			base.SetMessagingServer(messagingServer);
		}

		/// <summary>
		/// Like the messaging setter, forwards straight to the base class so callers holding only
		/// the interface can supply the timer server.
		/// </summary>
		void ITransactionErrorUserInteraction.SetTimerServer(IModuleTimerServer timerServer)
		{
			base.SetTimerServer(timerServer);
		}
	}
}

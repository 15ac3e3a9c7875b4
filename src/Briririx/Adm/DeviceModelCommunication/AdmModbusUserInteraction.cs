/*
 * Reports the outcome of Modbus open requests, transaction exchanges and response conversions to
 * the user through the message methods of the inherited UserInteraction base. Each public
 * Sequence_ method packs its arguments into an object array, stores a proxy delegate in the
 * SequenceContext and hands both to CoRoutine.ExecuteSequence. The proxy unpacks the array by
 * index and calls the matching Impl method, which holds the logic between the Running and Finished
 * state markers. Successful outcomes call ResetMessage, failures call ShowOpenErrorMessage,
 * ShowCommErrorMessage or ShowMessage, and the explicit interface members pass messaging and timer
 * servers on to the class's own setters.
 */
using System;
using UserInteraction = Briririx.Services.Implementation.Communication.AlvatecCommunicationService.ModbusUserInteraction;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.UserInteraction;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using static Briririx.Services.DmaConst;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using AlleLix;


namespace Briririx.Adm.DeviceModelCommunication
{
	// <summary>
	// Runtime-User Interface
	// </summary>
	public class AdmModbusUserInteraction : UserInteraction, ITransactionErrorUserInteraction
	{
		
		/// <summary>
		/// Fixes the communication layer passed to the base as ModbusCommunicationLayer.Device;
		/// only the sequence domain, resource manager and product vary per instance.
		/// </summary>
		public AdmModbusUserInteraction(String sequenceDomain, BrinoLin.Infrastructure.Localization.IResourceManager resourceManager, EProduct product) : base(sequenceDomain, resourceManager, UserInteraction.ModbusCommunicationLayer.Device, product) {}

		#region Sequences

		/// <summary>
		/// Entry point for an open response. Passing a null context starts a fresh sequence, while
		/// reusing a disposed context throws ObjectDisposedException.
		/// </summary>
		public void Sequence_OpenResponseReceived(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.Infrastructure.Exceptions.CoDIAException result, BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenResponseParameters parameters, BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters relatedRequestParameters)
		{
			// Always this call!
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction implementationDelegate = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_OpenResponseReceived_Proxy_502C691F);

			if (context == null) 
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();

			if (context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			// ExecuteSequence receives only the context and the argument array, so the proxy to
			// run travels in ContextInformation.SequenceFunction and must be set first.
			context.ContextInformation.SequenceFunction = implementationDelegate;
			// The array order result, parameters, relatedRequestParameters must match the
			// index-based casts in the proxy; a reorder would make those casts throw
			// InvalidCastException.
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] { result,  parameters,  relatedRequestParameters });
		}


		/// <summary>
		/// Unpacks SequenceParameters by position and casts each entry back to its declared type
		/// before calling the Impl method.
		/// </summary>
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute]
		private void Sequence_OpenResponseReceived_Proxy_502C691F(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{			 
			object[] parameters = context.SequenceParameters; 
			this.Sequence_OpenResponseReceived_Impl_502C691F(context, (BrinoLin.Infrastructure.Exceptions.CoDIAException)parameters[0], (BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenResponseParameters)parameters[1], (BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters)parameters[2]); 
		}


		private void Sequence_OpenResponseReceived_Impl_502C691F(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.Infrastructure.Exceptions.CoDIAException result, BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenResponseParameters parameters, BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters relatedRequestParameters)
		{
			// A negative ExecutionPosition means ExecuteSequence never started this context, so
			// the body refuses to run.
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;


			// Local variable declaration
			ModbusOpenRequestParameters comParamsM;
			MBError openError;
			

			// Restore local variables
			if (context.ExecutionPosition != 0) { object[] savedLocals = (object[])context.PopObject();
			openError = (MBError)context.PopObject();
			comParamsM = (ModbusOpenRequestParameters)context.PopObject(); }
 
			if (context.ExecutionPosition > 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

			// Lets the coroutine diagnostics stop in the debugger when an automatic breakpoint is
			// registered for this context.
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();

			// Sequence Start

			#region InterfaceCode


            LogTrace.Method.Enter(this, "Sequence_OpenResponseReceived", context, result, parameters, relatedRequestParameters);
            // A successful open clears any earlier message; otherwise the error is built from both
            // the exception and the response.
            if (result.IsSuccess())
            {
                ResetMessage();
            }
            else
            {
                // The direct cast throws InvalidCastException if the request is not Modbus,
                // whereas the response below uses "as" and is passed as null when it is not a
                // ModbusOpenResponseParameters.
                comParamsM = (ModbusOpenRequestParameters)relatedRequestParameters;
                openError = ModbusOpenResponseParameters.GetMBError(result, parameters as ModbusOpenResponseParameters);
                // The port name and Modbus address from the request are shown with the error.
                ShowOpenErrorMessage(comParamsM, openError, comParamsM.ComPortName, comParamsM.ModbusAddress);
            }
            // Reached only when nothing above threw, so a failing cast leaves the trace without
            // its normal termination.
            LogTrace.Method.TerminateNormally(this, "Sequence_OpenResponseReceived");

			#endregion
			
			// Marks the sequence Finished only after the body completes.
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Entry point for transaction responses; the null and disposed context rules match
		/// Sequence_OpenResponseReceived.
		/// </summary>
		public void Sequence_TransactionResponseReceived(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.Infrastructure.Exceptions.CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
		{
			// Always this call!
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction implementationDelegate = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_TransactionResponseReceived_Proxy_4389F0C0);

			if (context == null) 
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();

			if (context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = implementationDelegate;
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] { result,  transactionResponses,  relatedTransactionRequests });
		}


		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute]
		private void Sequence_TransactionResponseReceived_Proxy_4389F0C0(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{			 
			object[] parameters = context.SequenceParameters; 
			this.Sequence_TransactionResponseReceived_Impl_4389F0C0(context, (BrinoLin.Infrastructure.Exceptions.CoDIAException)parameters[0], (TransactionResponseBase[])parameters[1], (TransactionRequestBase[])parameters[2]); 
		}


		/// <summary>
		/// Checks each request against the response at the same index and shows an error or clears
		/// the message per entry.
		/// </summary>
		private void Sequence_TransactionResponseReceived_Impl_4389F0C0(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.Infrastructure.Exceptions.CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
		{
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;


			// Local variable declaration
			int index;
			ModbusTransactionRequest tRequest;
			ModbusRequest cModReq;
			ModbusTransactionResponse tResponse;
			ModbusResponse cModRes;
			MBExceptionRes exResp;
			MBError comError;
			MBError mftError;
			MBError frError;
			

			// Restore local variables
			if (context.ExecutionPosition != 0) { object[] temp41 = (object[])context.PopObject();
			object[] temp42 = (object[])context.PopObject();
			object[] temp43 = (object[])context.PopObject();
			object[] temp44 = (object[])context.PopObject();
			frError = (MBError)context.PopObject();
			mftError = (MBError)context.PopObject();
			comError = (MBError)context.PopObject();
			exResp = (MBExceptionRes)context.PopObject();
			cModRes = (ModbusResponse)context.PopObject();
			tResponse = (ModbusTransactionResponse)context.PopObject();
			cModReq = (ModbusRequest)context.PopObject();
			tRequest = (ModbusTransactionRequest)context.PopObject();
			index = (int)context.PopObject(); }
 
			if (context.ExecutionPosition > 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();

			// Sequence Start

			#region InterfaceCode


            LogTrace.Method.Enter(this, "Sequence_TransactionResponseReceived", relatedTransactionRequests, transactionResponses, result);
            // Runs before any indexing, ahead of the loop that reads both arrays at the same
            // position.
            AlvatecTransactionChecker.CheckTransactionRequestResponseMatch(relatedTransactionRequests, transactionResponses, result);

            // Iterates over the requests; a non-null responses array is indexed with the same
            // index, so it needs at least as many entries as there are requests.
            for (index = 0; index < relatedTransactionRequests.Length; ++index)
            {
                //Check Request
                tRequest = relatedTransactionRequests[index] as ModbusTransactionRequest;

                // Every request has to be a ModbusTransactionRequest for ModbusProtocolItem to be
                // read.
                DbC.Assert(this, tRequest != null, "TransactionRequestBase has invalid type");

                cModReq = tRequest.ModbusProtocolItem;

                //Check Response
                if(transactionResponses != null)
                {
                    // Pairs the response with the request at the same index; "as" yields null for
                    // a non-Modbus entry, which the assert below catches.
                    tResponse = transactionResponses[index] as ModbusTransactionResponse;

                    DbC.Assert(this, tResponse != null, "TransactionResponseBase has invalid type");

                    cModRes = tResponse.ModbusProtocolItem;

                    // An exception reply is detected by its function code alone, before the
                    // request and response codes are compared.
                    if (cModRes.FunctionCode == MBFuncCode.ModbusException)                
                    {
                        // external exception was returned
                        exResp = (MBExceptionRes)cModRes;
                        comError = exResp.Error;

                        // Shown only when ErrorCode is at most 256 and the request is not MayFail.
                        // Example: ErrorCode 2 on a request with MayFail false shows a message;
                        // ErrorCode 300, or any code on a MayFail request, shows nothing and skips
                        // ResetMessage too.
                        if (exResp.Error.ErrorCode <= 256 && (!((TransactionRequestBase)tRequest).MayFail))
                        {

                            LogTrace.Method.Call(this, "ShowCommErrorMessage", tRequest.ComPortName);
                            ShowCommErrorMessage(cModReq, comError, tRequest.ComPortName);
                        }
                    }
                    else if (cModReq.FunctionCode != cModRes.FunctionCode)
                    {
                        // A function code mismatch without an exception reply is reported with the
                        // same MBError values used below for a missing response array.
                        mftError = new MBError((ushort)256, 0x2FFFFFFFu, (byte)0);
                        LogTrace.Method.Call(this, "ShowCommErrorMessage", cModReq, mftError);

                        ShowCommErrorMessage(cModReq, mftError, tRequest.ComPortName);

                    }
                    else
                    {
                        // Called per matching entry, so in one loop a later matching entry calls
                        // ResetMessage after an earlier entry's ShowCommErrorMessage.
                        ResetMessage();
                    }                    
                }
                else
                {
                    // With no responses array at all, every request gets its own error message
                    // built from the same values.
                    frError = new MBError((ushort)256, 0x2FFFFFFFu, (byte)0);
                    LogTrace.Method.Call(this, "ShowCommErrorMessage", cModReq, frError);

                    ShowCommErrorMessage(cModReq, frError, tRequest.ComPortName);                    
                }
            }

            // Traced only after all requests were processed without an exception.
            LogTrace.Method.TerminateNormally(this, "Sequence_TransactionResponseReceived");

			#endregion
			
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Entry point for a failed response conversion, with the same context handling as the
		/// other two sequences.
		/// </summary>
		public void Sequence_TransactionResponseConversionFailed(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.Infrastructure.Exceptions.CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
		{
			// Always this call!
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction implementationDelegate = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_TransactionResponseConversionFailed_Proxy_EB52A9BE);

			if (context == null) 
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();

			if (context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = implementationDelegate;
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] { result,  transactionResponses,  relatedTransactionRequests });
		}


		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute]
		private void Sequence_TransactionResponseConversionFailed_Proxy_EB52A9BE(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{			 
			object[] parameters = context.SequenceParameters; 
			this.Sequence_TransactionResponseConversionFailed_Impl_EB52A9BE(context, (BrinoLin.Infrastructure.Exceptions.CoDIAException)parameters[0], (TransactionResponseBase[])parameters[1], (TransactionRequestBase[])parameters[2]); 
		}


		/// <summary>
		/// Passes the exception's message text to the user as a ConversionError; the response and
		/// request arrays appear only in the trace.
		/// </summary>
		private void Sequence_TransactionResponseConversionFailed_Impl_EB52A9BE(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.Infrastructure.Exceptions.CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
		{
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;


			// Local variable declaration
			string message;
			

			// Restore local variables
			if (context.ExecutionPosition != 0) { object[] temp45 = (object[])context.PopObject();
			// The single local is popped after a discarded leading array, matching the restore
			// pattern of the other Impl methods.
			message = (string)context.PopObject(); }
 
			if (context.ExecutionPosition > 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();

			// Sequence Start

			#region InterfaceCode


            LogTrace.Method.Enter(this, "Sequence_TransactionResponseConversionFailed", relatedTransactionRequests, transactionResponses, result);
            // Takes the text straight from result, so result has to be non-null here.
            message = result.Message;
            // Unlike the other sequences, this path never calls ResetMessage.
            ShowMessage(UserInteraction.Message.ConversionError, message);
            LogTrace.Method.TerminateNormally(this, "Sequence_TransactionResponseConversionFailed");


			#endregion
			
			// Marks the conversion sequence Finished after the message is shown.
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
		}

		#endregion

		#region ITransactionErrorUserInteraction Members
		/// <summary>
		/// Explicit implementation, so it is reachable only through an
		/// ITransactionErrorUserInteraction reference; it forwards the server unchanged to the
		/// class's own SetMessagingServer.
		/// </summary>
		void PrireLin.Services.Implementation.Application.Communication.TransactionManagementService.ITransactionErrorUserInteraction.SetMessagingServer(IMessagingServer A_1) 
		{
			this.SetMessagingServer( A_1 );
		}

		/// <summary>
		/// Same forwarding pattern for the module timer server, passed to the class's own
		/// SetTimerServer.
		/// </summary>
		void PrireLin.Services.Implementation.Application.Communication.TransactionManagementService.ITransactionErrorUserInteraction.SetTimerServer(PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer A_1)
		{
			this.SetTimerServer( A_1 );
		}
		#endregion
	}
}

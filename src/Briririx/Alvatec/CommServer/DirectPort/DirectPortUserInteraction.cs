/*
 * Turns the transaction server's replies on a direct Modbus port into user messages. Each public
 * Sequence_ method packs its arguments into a coroutine run through StartSequence; a matching
 * _Proxy unpacks them by position and calls the _Impl that does the work. The open reply stores
 * the port name in _portName on success and on failure, and later transaction replies name that
 * port in their error messages, so an open reply is expected to come before them. Failed opens,
 * Modbus exception replies and failed response conversions each lead to a shown message;
 * successful replies call ResetMessage instead.
 */
using System;
using System.Windows.Forms;

using CoDIA;
using BrinoLin.Services;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;

using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using PrireLin.Infrastructure.Exceptions;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using static Briririx.Services.DmaConst;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;

using AlleLix;

namespace Briririx.Alvatec.CommServer.DirectPort
{
    /// <summary>
    /// Handles the port and device layers of Modbus communication, as the flags passed to the base
    /// constructor show, and serves as the ITransactionErrorUserInteraction handed to the
    /// transaction server.
    /// </summary>
    public class DirectPortUserInteraction : ModbusUserInteraction,
        ITransactionErrorUserInteraction
    {
        /// <summary>
        /// Null until the first open reply; after that it holds the ComPortName of the most recent
        /// open request, whether or not that open succeeded.
        /// </summary>
        private string _portName;

        // ---------------------------------------------------------------------------------------
        // --- construction ------------------------------------------------------------------------
        // ---------------------------------------------------------------------------------------

        public DirectPortUserInteraction(string sequenceDomain, IResourceManager resourceManager, EProduct product)
            : base(sequenceDomain, resourceManager, ModbusCommunicationLayer.Port | ModbusCommunicationLayer.Device, product)
        {
            // no additional initialization needed here
        }

        // ---------------------------------------------------------------------------------------
        // --- sequence execution ------------------------------------------------------------------
        // ---------------------------------------------------------------------------------------

        private static void StartSequence(SequenceContext context, SequenceFunction sequenceFunction, params object[] sequenceParameters)
        {
            // A null context gets a fresh one here, but it is local, so a caller passing null
            // cannot see or reuse the context afterwards.
            if (context == null)
                context = new SequenceContext();
            // A finished context is disposed and cannot run again; callers must pass a new context
            // or null.
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            // The delegate set here is the proxy that the coroutine runs, and sequenceParameters
            // become context.SequenceParameters, which the proxy reads by index.
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, sequenceParameters);
        }

        // ---------------------------------------------------------------------------------------
        // --- server 2 client sequence implementions ----------------------------------------------
        // ---------------------------------------------------------------------------------------

        public void Sequence_OpenResponseReceived(SequenceContext context,
            CoDIAException result,
            OpenResponseParameters parameters, OpenRequestParameters relatedRequestParameters)
        {
            // The argument order result, parameters, relatedRequestParameters becomes indices 0, 1
            // and 2 in the proxy, so changing it here means changing the casts there too.
            StartSequence(context, new SequenceFunction(Sequence_OpenResponseReceived_Proxy),
                result, parameters, relatedRequestParameters);
        }

        /// <summary>
        /// Unpacks the boxed arguments with casts that match the order used in
        /// Sequence_OpenResponseReceived; a wrong order fails with an InvalidCastException.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_OpenResponseReceived_Proxy(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_OpenResponseReceived_Impl(context, (CoDIAException)sequenceParameters[0],
                (OpenResponseParameters)sequenceParameters[1], (OpenRequestParameters)sequenceParameters[2]);
        }

        /// <summary>
        /// Runs as one coroutine step at execution position 0; a negative position throws
        /// ExecutionNotStartedException and a positive one throws ExecutionFinishedException.
        /// </summary>
        private void Sequence_OpenResponseReceived_Impl(SequenceContext context,
            CoDIAException result,
            OpenResponseParameters parameters, OpenRequestParameters relatedRequestParameters)
        {
            ModbusOpenRequestParameters requestParameters;
            MBError error;

            // check current sequence execution position: if < 0 throw ExecutionNotStartedException
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            // If a check below throws, the state stays Executing; Finished is set only at the end
            // of a normal run.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            // Only a positive position gets here, so these pops of saved locals always end in the
            // ExecutionFinishedException below; the popped values are not used.
            if (context.ExecutionPosition != 0)
            {
                object[] parameters2 = (object[])context.PopObject();
                error = (MBError)context.PopObject();
                requestParameters = (ModbusOpenRequestParameters)context.PopObject();

                ModbusOpenRequestParameters requestParameters2 = (ModbusOpenRequestParameters)context.PopObject();
            }

            // check current sequence execution position: if > 0 throw ExecutionFinishedException
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            // call if debugger is attaced: ignored for release versions
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            // The trace entry is paired with TerminateNormally at the end, which a normal run
            // through either branch reaches.
            LogTrace.Method.Enter(this, "Sequence_OpenResponseReceived", context, result, parameters, relatedRequestParameters);

            // Both branches require the request to be ModbusOpenRequestParameters and both store
            // its port name, so comm error messages can name the port even after an open that
            // failed.
            if (result.IsSuccess())
            {
                requestParameters = relatedRequestParameters as ModbusOpenRequestParameters;
                DbC.Require(this, (requestParameters != null), "invalid OpenRequestParameters");
                _portName = requestParameters.ComPortName;
                // A successful open calls ResetMessage, so any message from an earlier failed open
                // on this handler is reset.
                ResetMessage();
            }
            else
            {
                // get error code
                ModbusOpenRequestParameters modbusRequestParameters = relatedRequestParameters as
                                                                      ModbusOpenRequestParameters;
                DbC.Require(this, (modbusRequestParameters != null), "invalid OpenRequestParameters");
                _portName = modbusRequestParameters.ComPortName;
                // The reply is passed through an "as" cast, so GetMBError gets null when it is not
                // ModbusOpenResponseParameters; the error code it returns is then shown along with
                // the port and Modbus address.
                error = ModbusOpenResponseParameters.GetMBError(result, parameters as
                                                                ModbusOpenResponseParameters);

                // show error message
                ShowOpenErrorMessage(modbusRequestParameters, error, _portName, modbusRequestParameters.ModbusAddress);
            }

            LogTrace.Method.TerminateNormally(this, "Sequence_OpenResponseReceived");
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Same packing as the open reply: result, responses and requests become indices 0, 1 and 2
        /// for the proxy.
        /// </summary>
        public void Sequence_TransactionResponseReceived(SequenceContext context,
            CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            StartSequence(context, new SequenceFunction(Sequence_TransactionResponseReceived_Proxy),
                result, transactionResponses, relatedTransactionRequests);
        }

        /// <summary>
        /// Casts in the same order as Sequence_TransactionResponseReceived packs them; a null
        /// response array passes through as null.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_TransactionResponseReceived_Proxy(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_TransactionResponseReceived_Impl(context, (CoDIAException)sequenceParameters[0],
                (TransactionResponseBase[])sequenceParameters[1], (TransactionRequestBase[])sequenceParameters[2]);
        }

        /// <summary>
        /// Pairs each request with the response at the same index and decides per pair whether to
        /// show an error or reset the message.
        /// </summary>
        private void Sequence_TransactionResponseReceived_Impl(SequenceContext context,
            CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            // check current sequence execution position: if < 0 throw ExecutionNotStartedException
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            // As in the open handler, this restore block runs only at a positive position and is
            // followed by ExecutionFinishedException; none of the popped values are read.
            if (context.ExecutionPosition != 0)
            {
                object[] callParameters = (object[])context.PopObject();
                int responseIndex = (int)context.PopObject();
                TransactionResponseBase[] savedResponses = (TransactionResponseBase[])context.PopObject();

                int requestIndex = (int)context.PopObject();
                TransactionRequestBase[] savedRequests = (TransactionRequestBase[])context.PopObject();

                object[] parameters = (object[])context.PopObject();

                object[] parameters2 = (object[])context.PopObject();
                MBError savedError = (MBError)context.PopObject();
                MBExceptionRes savedExceptionResponse = (MBExceptionRes)context.PopObject();
                ModbusResponse modbusResponse = (ModbusResponse)context.PopObject();
                ModbusRequest modbusRequest = (ModbusRequest)context.PopObject();
                ModbusTransactionResponse modbusTransactionResponse = (ModbusTransactionResponse)context.PopObject();
                ModbusTransactionRequest modbusTransactionRequest = (ModbusTransactionRequest)context.PopObject();

                int index = (int)context.PopObject();

                TransactionResponseBase transactionResponseBase = (TransactionResponseBase)context.PopObject();
                TransactionRequestBase transactionRequestBase = (TransactionRequestBase)context.PopObject();

                string savedErrorText = (string)context.PopObject();
            }

            // check current sequence execution position: if > 0 throw ExecutionFinishedException
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            // call if debugger is attaced: ignored for release versions
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            LogTrace.Method.Enter(this, "Sequence_TransactionResponseReceived", relatedTransactionRequests, transactionResponses, result);

            // A null response array skips this check; otherwise the counts must match, e.g. 3
            // requests with 2 responses give "expected 3 but got 2" followed by each request and
            // each response, which is passed to DbC.Fail.
            if (transactionResponses != null && transactionResponses.Length != relatedTransactionRequests.Length)
            {
                string strError = "Port: TransactionRequest/Response array length mismatch: expected " + relatedTransactionRequests.Length +
                    " but got " + transactionResponses.Length + ".\r\nRequests:";
                foreach (TransactionRequestBase Request in relatedTransactionRequests)
                {
                    TransactionRequestBase TR = Request;
                    strError += TR + "\r\n";
                }
                strError += "Responses:\r\n";
                foreach (TransactionResponseBase Response in transactionResponses)
                {
                    TransactionResponseBase TR = Response;
                    strError += TR + "\r\n";
                }
                DbC.Fail(this, strError);
            }
            // communication successful?
            if (transactionResponses != null)
            {
                // The loop runs over the request count and reads transactionResponses[i], so it
                // depends on the equal lengths checked above.
                for (int i = 0; i < relatedTransactionRequests.Length; i++)
                {
                    // get current request/response and extract the modbus protocol items
                    ModbusTransactionRequest tRequest = relatedTransactionRequests[i] as
                                                        ModbusTransactionRequest;
                    // Only Modbus transactions are handled here; the assertions name the request
                    // or response whose type does not fit.
                    DbC.Assert(this, tRequest != null, "TransactionRequestBase has invalid type");
                    ModbusTransactionResponse tResponse = transactionResponses[i] as
                                                          ModbusTransactionResponse;
                    DbC.Assert(this, tResponse != null, "TransactionResponseBase has invalid type");
                    ModbusRequest request = tRequest.ModbusProtocolItem;
                    ModbusResponse response = tResponse.ModbusProtocolItem;

                    // communication error by various parties?
                    if (response.FunctionCode == MBFuncCode.ModbusException)
                    {
                        MBExceptionRes error = (MBExceptionRes)response;

                        MBError mbError = error.Error;
                        // An error is shown only when its code is above 256 and the request was
                        // not marked MayFail: code 257 shows a message, code 256 or below stays
                        // silent, and so does any MayFail request.
                        if (error.Error.ErrorCode > 256 &&
                            !tRequest.MayFail)
                        {
                            LogTrace.Method.Call(this, "ShowCommErrorMessage", _portName);
                            ShowCommErrorMessage(request, mbError, _portName);
                        }
                    }
                    else
                    {
                        // Runs for each successful pair, so in a batch such as [exception with
                        // code 300, success] the error is shown and then ResetMessage is still
                        // called for the second pair.
                        ResetMessage();
                    }
                }
            }

            // With a null response array nothing is shown or reset; the run just logs and
            // finishes.
            LogTrace.Method.TerminateNormally(this, "Sequence_TransactionResponseReceived");
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Packs result, responses and requests at indices 0, 1 and 2 in the same order as the
        /// other entry points.
        /// </summary>
        public void Sequence_TransactionResponseConversionFailed(SequenceContext context,
            CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            StartSequence(context, new SequenceFunction(Sequence_TransactionResponseConversionFailed_Proxy),
                result, transactionResponses, relatedTransactionRequests);
        }

        [SequenceImplementationFound]
        private void Sequence_TransactionResponseConversionFailed_Proxy(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_TransactionResponseConversionFailed_Impl(context, (CoDIAException)sequenceParameters[0],
                (TransactionResponseBase[])sequenceParameters[1], (TransactionRequestBase[])sequenceParameters[2]);
        }

        /// <summary>
        /// Uses only result.Message; the requests and responses are logged but do not affect the
        /// message.
        /// </summary>
        private void Sequence_TransactionResponseConversionFailed_Impl(SequenceContext context,
            CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            // check current sequence execution position: if < 0 throw ExecutionNotStartedException
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            // The restore block again pops values that are never used and is only reached on a
            // positive position, which then throws.
            if (context.ExecutionPosition != 0)
            {
                object[] parameters = (object[])context.PopObject();

                string str = (string)context.PopObject();
            }

            // check current sequence execution position: if > 0 throw ExecutionFinishedException
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            // call if debugger is attaced: ignored for release versions
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            LogTrace.Method.Enter(this, "Sequence_TransactionResponseConversionFailed", relatedTransactionRequests, transactionResponses, result);

            // special message that has no corresponding error code
            string strError;
            // The text comes from the exception itself, because this failure has no error code for
            // the usual error-message lookup.
            strError = result.Message;

            // show error message
            this.ShowMessage(Message.AlvatecTransactionError, strError);

            LogTrace.Method.TerminateNormally(this, "Sequence_TransactionResponseConversionFailed");
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        /// <summary>
        /// These explicit interface members forward to the inherited methods of the same name, so
        /// callers that hold only the interface can supply the messaging and timer servers.
        /// </summary>
        void ITransactionErrorUserInteraction.SetMessagingServer(IMessagingServer messagingServer)
        {
            SetMessagingServer(messagingServer);
        }

        void ITransactionErrorUserInteraction.SetTimerServer(PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer timerServer)
        {
            SetTimerServer(timerServer);
        }
    }
}

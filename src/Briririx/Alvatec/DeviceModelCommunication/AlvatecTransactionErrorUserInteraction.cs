/*
 * Implements three transaction error callbacks as sequences run through CoRoutine: open response
 * received, transaction response received, and response conversion failed. Each public entry
 * method prepares a SequenceContext, points it at a private proxy and passes its arguments to
 * CoRoutine.ExecuteSequence. The proxy reads the argument array by index and calls the matching
 * implementation method with typed values. Each implementation checks the context's
 * ExecutionPosition, sets the ExecutionState to Executing and then to Finished, and can break into
 * the debugger in between.
 */
using System;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;

namespace Briririx.Alvatec.DeviceModelCommunication
{
    /// <summary>
    /// The class holds no fields, so each call works only on the SequenceContext it is given or
    /// creates.
    /// </summary>
    public class AlvatecTransactionErrorUserInteraction : ITransactionErrorUserInteraction
    {
        #region External Services
        public void SetMessagingServer(IMessagingServer server)
        {
        }
        public void SetTimerServer(IModuleTimerServer timerServer)
        {
        }
        #endregion
        #region Operation OpenResponseReceived
        public void Sequence_OpenResponseReceived(SequenceContext context, CoDIAException result, OpenResponseParameters parameters, OpenRequestParameters relatedRequestParameters)
        {
            // The proxy delegate is stored on the context before ExecuteSequence runs, so the
            // context carries which sequence body belongs to it.
            SequenceFunction needed_method_Sequence_OpenResponseReceived = this.Sequence_OpenResponseReceived_Proxy_767B02E5;
            // A null context is replaced by a new one here, but only the local reference changes,
            // so a caller that passes null gets no handle on the created context.
            if (context == null) context = new SequenceContext();
            // A disposed context cannot be reused: the caller must create a new one, or pass null,
            // to run the sequence again.
            if (context.IsDisposed()) throw new System.ObjectDisposedException(
				"SequenceContext",
				"Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = needed_method_Sequence_OpenResponseReceived;
            // The arguments go in the order result, parameters, relatedRequestParameters, which is
            // the index order the proxy casts them back from.
            CoRoutine.ExecuteSequence(context, result, parameters, relatedRequestParameters);
        }
        [SequenceImplementationFound]
        private void Sequence_OpenResponseReceived_Proxy_767B02E5(SequenceContext context)
        {
            // Index 0 is cast to CoDIAException, 1 to OpenResponseParameters and 2 to
            // OpenRequestParameters. A wrong element type throws InvalidCastException, and an
            // array shorter than three throws IndexOutOfRangeException.
            object[] parameters = context.SequenceParameters;
            Sequence_OpenResponseReceived_Impl_767B02E5(
                context,
                (CoDIAException)parameters[0],
                (OpenResponseParameters)parameters[1],
                (OpenRequestParameters)parameters[2]);
        }
        private void Sequence_OpenResponseReceived_Impl_767B02E5(SequenceContext context, CoDIAException result, OpenResponseParameters parameters, OpenRequestParameters relatedRequestParameters)
        {
            // The body runs only at ExecutionPosition 0. A negative position means the sequence
            // was never started, so it throws ExecutionNotStartedException.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // Executing is set before this check. At position 1 the state is already Executing
            // when ExecutionFinishedException is thrown, and Finished is never set. At position 0
            // both checks pass and the method runs on to Finished.
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            // When ProcessAtomaticBreak returns true for this context, the process breaks into the
            // debugger here, between the Executing and Finished states.
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        #endregion
        #region Operation TransactionResponseReceived
        /// <summary>
        /// This follows the same entry pattern as the open response operation, but its arguments
        /// are arrays of transaction responses and their related requests.
        /// </summary>
        public void Sequence_TransactionResponseReceived(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            SequenceFunction needed_method_Sequence_TransactionResponseReceived = this.Sequence_TransactionResponseReceived_Proxy_6C2E4DDB;
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException(
				"SequenceContext",
				"Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = needed_method_Sequence_TransactionResponseReceived;
            // The order result, transactionResponses, relatedTransactionRequests matches indices 0
            // to 2 in the proxy.
            CoRoutine.ExecuteSequence(context, result, transactionResponses, relatedTransactionRequests);
        }
        [SequenceImplementationFound]
        private void Sequence_TransactionResponseReceived_Proxy_6C2E4DDB(SequenceContext context)
        {
            // Each array is cast as a whole, so a null array passes the cast as null and its
            // elements are not checked one by one.
            object[] parameters = context.SequenceParameters;
            Sequence_TransactionResponseReceived_Impl_6C2E4DDB(
                context,
                (CoDIAException)parameters[0],
                (TransactionResponseBase[])parameters[1],
                (TransactionRequestBase[])parameters[2]);
        }
        /// <summary>
        /// The same position rules apply: only ExecutionPosition 0 reaches Finished, a negative
        /// position throws not started, and a positive one throws finished.
        /// </summary>
        private void Sequence_TransactionResponseReceived_Impl_6C2E4DDB(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        #endregion
        #region Operation TransactionResponseConversionFailed
        /// <summary>
        /// This takes the same argument types as the transaction response operation but binds its
        /// own proxy, so each context runs the body it was started with.
        /// </summary>
        public void Sequence_TransactionResponseConversionFailed(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            SequenceFunction needed_method_Sequence_TransactionResponseConversionFailed = this.Sequence_TransactionResponseConversionFailed_Proxy_AADDAFD1;
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException(
				"SequenceContext",
				"Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = needed_method_Sequence_TransactionResponseConversionFailed;
            CoRoutine.ExecuteSequence(context, result, transactionResponses, relatedTransactionRequests);
        }
        [SequenceImplementationFound]
        private void Sequence_TransactionResponseConversionFailed_Proxy_AADDAFD1(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_TransactionResponseConversionFailed_Impl_AADDAFD1(
                context,
                (CoDIAException)parameters[0],
                (TransactionResponseBase[])parameters[1],
                (TransactionRequestBase[])parameters[2]);
        }
        /// <summary>
        /// The position checks and state changes here are the same as in the other two
        /// implementations.
        /// </summary>
        private void Sequence_TransactionResponseConversionFailed_Impl_AADDAFD1(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        #endregion
    }
}

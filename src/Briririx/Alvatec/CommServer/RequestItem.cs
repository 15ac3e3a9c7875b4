/*
 * Base for requests that wait on the ALVATEC communication server. Each item keeps the request id,
 * sequence domain name and timer server it needs to deliver a result.
 * Sequence_SynchronizedContinueSequence starts a two-step sequence. Step 0 asks the timer server
 * to synchronize the request and yields; step 1 hands the result to the coroutine waiting under
 * the request id and marks the sequence finished. Subclasses implement Failed to turn an
 * AlvatecCommunicationException into their own response type.
 */
using Briririx.Services.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Alvatec.CommServer
{
    public abstract class RequestItem
    {
        private readonly int _requestId;
        private readonly string _sequenceDomainName;
        private readonly IModuleTimerServer _timerServer;

        protected IModuleTimerServer TimerServer
        {
            get { return this._timerServer; }
        }

        public int RequestId
        {
            get { return this._requestId; }
        }

        public string SequenceDomainName
        {
            get { return this._sequenceDomainName; }
        }

        /// <summary>
        /// Entry point the sequence framework calls on each run or resumption. It takes the result
        /// back out of the parameter array that the public method filled.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound(SequenceSynchronizationType.Message)]
        private void Sequence_SynchronizedContinueSequence_Proxy_337AD1A0(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_SynchronizedContinueSequence_Impl_337AD1A0(context, (BrinoLin.Infrastructure.AsynchronousExecution.AsyncResult)(parameters[0]));
        }

        protected void Sequence_SynchronizedContinueSequence(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.Infrastructure.AsynchronousExecution.AsyncResult result)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequence = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_SynchronizedContinueSequence_Proxy_337AD1A0);
            // A null context is replaced by a new one, so callers may pass null. A disposed
            // context is rejected because its sequence has already finished.
            if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequence;
            object[] parameters = new object[1];
            BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext temp_context = context;
            parameters[0] = result;
            // The parameter array lets the proxy recover the result on every later step.
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(temp_context, parameters);
        }
        private void Sequence_SynchronizedContinueSequence_Impl_337AD1A0(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.Infrastructure.AsynchronousExecution.AsyncResult result)
        {
            // A negative position means the context was never started by ExecuteSequence.
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            switch (context.ExecutionPosition)
            {
            case 0:
            //------------------------------------------------------------------------------------------
                {
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    // The request is synchronized under the context's own identifier, not under
                    // the request id used in step 1.
                    _timerServer.SynchronizeRequest(context.RequestIdentifier);

                    context.Yield();
                    // If WaitForResponse(1) returns false, BreakAfterYield is set and control
                    // falls straight into step 1 within this same call.
                    if(!context.WaitForResponse(1))
                    {
                        context.BreakAfterYield = true;
                        goto case 1;
                    }
                    ((object[])context.SequenceParameters)[0] = result;
                    break;
                }
            case 1:
            //------------------------------------------------------------------------------------------
                {
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    // Resumes the sequence waiting under this item's request id with the result,
                    // such as an OpenConnectionResponse or an ExecuteTransactionsResponse built by
                    // a subclass.
                    BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ContinueSequence(_requestId,  result);
                    context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
                    break;
                }
            default:
                // Any position other than 0 or 1 means the sequence has already run to its end.
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }
        }

    #region EXCEPTIONS

        /// <summary>
        /// Must finish the request with an error response built from the exception.
        /// </summary>
        public abstract void Failed(AlvatecCommunicationException result);

#endregion EXCEPTIONS
        protected RequestItem(int requestId, string sequenceDomainName, IModuleTimerServer timerServer)
        {
            this._requestId = requestId;
            this._sequenceDomainName = sequenceDomainName;
            this._timerServer = timerServer;
        }

    }
}

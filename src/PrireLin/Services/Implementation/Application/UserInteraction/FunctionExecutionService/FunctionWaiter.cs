/*
 * Lets a coroutine wait for an asynchronous function call. The caller first registers a request
 * identifier and function handle with WaitRequest. When FunctionFinished is then called with a
 * matching handle, the waiter clears that state and resumes the coroutine sequence with the
 * result. Each waiter takes the next value of a static counter shared by all instances.
 */
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService
{
    /// <summary>
    /// Helper Class provides Synchronous wrappers for Asynchronous calls
    /// </summary>
    public class FunctionWaiter
    {
        /// <summary>
        /// Shared by all waiters and read and advanced under _clientReferenceLock, so concurrent
        /// constructors never get the same value.
        /// </summary>
        private static int _lastClientReference;
        private static object _clientReferenceLock = new object();

        private FunctionInstanceHandle _fnHandle;

        /// <summary>
        /// Unique reference of this waiter
        /// </summary>
        public readonly Int32 ClientReference;

        /// <summary>
        /// -1 means no pending request; together with a null _fnHandle it marks the idle state that
        /// both methods check.
        /// </summary>
        private Int32 _requestIdentifier = -1;

        /// <summary>
        /// Creates a new waiter with a unique client reference
        /// </summary>
        public FunctionWaiter()
        {
            lock (_clientReferenceLock)
            {
                // Post-increment, so the first waiter gets 0 and the next gets 1.
                ClientReference = _lastClientReference++;
            }
        }

        #region Properties

        /// <summary>
        /// Waiting for execution of a function
        /// </summary>
        /// <param name="requestIdentifier"></param>
        /// <param name="fnHandle"></param>
        public void WaitRequest(Int32 requestIdentifier, FunctionInstanceHandle fnHandle)
        {
            // Only one request may be pending at a time; calling WaitRequest again before
            // FunctionFinished breaks this contract.
            DbC.Require(this, _fnHandle == null && _requestIdentifier == Int32.Parse("-1"), "Already waiting");
            this._requestIdentifier = requestIdentifier;
            this._fnHandle = fnHandle;
        }

        /// <summary>
        /// Continues the coroutine
        /// </summary>
        /// <param name="result"></param>
        /// <param name="functionHandle"></param>
        /// <param name="functionResult"></param>
        public void FunctionFinished(CoDIAException result, FunctionInstanceHandle functionHandle, FunctionResult functionResult)
        {
            DbC.Require(this, _fnHandle != null && _requestIdentifier != Int32.Parse("-1"), "Not waiting");
            bool found = false;
            if (_fnHandle.Equals(functionHandle))
            {
                found = true;
            }
            else if (_fnHandle.Equals(functionHandle))
            {
                found = true;
            }

            // A call carrying a different handle is ignored, and the waiter keeps waiting.
            if (found)
            {
                // State is cleared before ContinueSequence, so the waiter is already idle if the
                // resumed sequence registers a new wait.
                Int32 requestIdentifier = this._requestIdentifier;
                this._requestIdentifier = Int32.Parse("-1");
                this._fnHandle = null;
                FunctionExecutionResultData res = new FunctionExecutionResultData(requestIdentifier, result, functionHandle, functionResult);
                CoRoutine.ContinueSequence(requestIdentifier, res);
            }
        }

        #endregion
    }
}

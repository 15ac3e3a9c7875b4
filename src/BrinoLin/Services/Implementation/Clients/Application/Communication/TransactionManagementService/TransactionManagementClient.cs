/*
 * Receives transaction-management callbacks and passes them on. The lock-state notification is
 * raised as a .NET event. Each response is wrapped in a TransactionManagementClientData object and
 * handed to CoRoutine.ContinueSequence under its request id, which lets the sequence waiting on
 * that id go on. Every entry point ends with StimulusFinished. Connection open, close and abort
 * handling is inherited from CommunicationManagementClient. Dispose clears the LockStateChanged
 * subscribers once the base dispose has run.
 */
using System;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService
{
    public class TransactionManagementClient : CommunicationManagementClient, ITransactionManagementClient
    {
        // public event delegate declarations
        public delegate void LockStateChangedEventHandler(ConnectionHandle handle, bool newLockState);

        // public event declarations
        public event LockStateChangedEventHandler LockStateChanged;

		#region Event Notification Member Functions
        /// <summary>
        /// Event Notification Handler for event LockStateChanged
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="newLockState"></param>
        public void LockStateChangedNotification(ConnectionHandle handle, bool newLockState)
        {
            // Handlers run only when at least one is subscribed. StimulusFinished below runs
            // either way.
            if (LockStateChanged != null)
                LockStateChanged(handle, newLockState);

            // Called after the handlers return, so it marks the end of this stimulus only once
            // every subscriber has been notified.
            StimulusFinished();
        }

		#endregion

		#region Response Member Functions

        public void ExecuteTransactionsResponse(int requestId, CoDIAException result, ConnectionHandle handle, TransactionResponseBase[] transactionResponses)
        {
            // The trace records the method name together with all arguments, including the result
            // exception.
            LogTrace.Method.Enter(this, "ExecuteTransactionsResponse", requestId, result, handle, transactionResponses);

            TransactionManagementClientData.ExecuteTransactionsResponse data =
                new TransactionManagementClientData.ExecuteTransactionsResponse(requestId, result, handle, transactionResponses);

            // The request id ties this response to the sequence that sent the request. The result
            // exception travels inside data and is not thrown here.
            CoRoutine.ContinueSequence(requestId, data);

            StimulusFinished();
        }

        public void LockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, String lockReference)
        {
            // The lock reference string is logged and forwarded exactly as received.
            LogTrace.Method.Enter(this, "LockConnectionResponse", requestId, result, handle, lockReference);

            TransactionManagementClientData.LockConnectionResponse data =
                new TransactionManagementClientData.LockConnectionResponse(requestId, result, handle, lockReference);

            CoRoutine.ContinueSequence(requestId, data);

            StimulusFinished();
        }

        public void UnlockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle)
        {
            LogTrace.Method.Enter(this, "UnlockConnectionResponse", requestId, result, handle);

            TransactionManagementClientData.UnlockConnectionResponse data =
                new TransactionManagementClientData.UnlockConnectionResponse(requestId, result, handle);

            // Unlocking carries no payload beyond the handle, so the resumed sequence gets only
            // the request id, result and handle.
            CoRoutine.ContinueSequence(requestId, data);

            StimulusFinished();
        }
 		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			// The base call runs first, and through it CommunicationManagementClient clears its
			// ConnectionAborted event. This override then drops only the event declared in this
			// class.
			base.Dispose (disposing);
			// With disposing false, nothing is cleared here.
			if (disposing)
			{
				// I do null out only the event handlers here.
				// This is a general in development rule that all event
				// handlers are nulled out, but the publish/subscribe mechanism
				// which these services follow requires that these references remain
				// for the time that this client object is subscribed.
				
				// events:
				LockStateChanged = null;
			}
		}

		#endregion
    }//class TransactionManagementClient

}//namespace

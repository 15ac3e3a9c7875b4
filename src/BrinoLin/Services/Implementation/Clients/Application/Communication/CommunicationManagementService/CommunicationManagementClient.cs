using System;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Infrastructure.AsynchronousExecution;

namespace BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService
{
	/// <summary>
	/// Receives the asynchronous replies for opening, closing and aborting a connection and hands
	/// each one back to the sequence that is waiting on its request id. Every entry point ends with
	/// StimulusFinished, so each incoming call is closed off exactly once, whether or not anyone
	/// listens.
	/// </summary>
	public class CommunicationManagementClient : StimulusServiceBase, ICommunicationManagementClient
	{
        // public event delegate declarations
        public delegate void ConnectionAbortedEventHandler(ConnectionHandle handle, AbortResponseParameters parameters);

        // public event declarations
        public event ConnectionAbortedEventHandler ConnectionAborted;

		#region Event Notification Member Functions
		/// <summary>
		/// Event Notification Handler for event: ConnectionAborted
		/// </summary>
        public void ConnectionAbortedNotification(ConnectionHandle handle, AbortResponseParameters parameters)
        {
            // With no subscriber the event is skipped, but the stimulus is still finished below.
            if (ConnectionAborted != null)
                ConnectionAborted(handle, parameters);

            // Runs after the handlers return, so a handler that throws leaves this stimulus
            // unfinished.
            StimulusFinished();
        }


		#endregion

		#region Response Member Functions
        /// <summary>
        /// Wraps the abort reply so the waiting sequence can read the request id, result and
        /// parameters as one object.
        /// </summary>
        public void AbortConnectionResponse(int requestId, CoDIAException result, AbortResponseParameters parameters)
        {
            // Logs the entry with all arguments before the reply is passed on.
            LogTrace.Method.Enter(this, "AbortConnectionResponse", requestId, result, parameters);

            CommunicationManagementClientData.AbortConnectionResponse data =
                    new CommunicationManagementClientData.AbortConnectionResponse(requestId, result, parameters);

            // The request id selects which waiting sequence resumes; the reply data travels with
            // it.
            CoRoutine.ContinueSequence(requestId, data);

            // Called after the sequence has been continued, never before, so the reply is
            // delivered first.
            StimulusFinished();
        }

        /// <summary>
        /// Same pattern as the abort reply, for a close request.
        /// </summary>
        public void CloseConnectionResponse(int requestId, CoDIAException result, CloseResponseParameters parameters)
        {
            LogTrace.Method.Enter(this, "CloseConnectionResponse", requestId, result, parameters);
            
            CommunicationManagementClientData.CloseConnectionResponse data =
                new CommunicationManagementClientData.CloseConnectionResponse(requestId, result, parameters);

            CoRoutine.ContinueSequence(requestId, data);

            StimulusFinished();
        }

        /// <summary>
        /// The new connection handle reaches the caller only through this reply data.
        /// </summary>
        public void OpenConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, OpenResponseParameters responseData)
        {
            LogTrace.Method.Enter(this, "OpenConnectionResponse", requestId, result, handle, responseData);

            CommunicationManagementClientData.OpenConnectionResponse data =
                new CommunicationManagementClientData.OpenConnectionResponse(requestId, result, handle, responseData);

            CoRoutine.ContinueSequence(requestId, data);

            StimulusFinished();
        }

		#endregion

		#region IDisposable Members

		/// <summary>
		/// The base class is disposed first; only then are this class's own event subscribers
		/// dropped.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
			if (disposing)
			{
				// I do null out only the event handlers here.
				// This is a general in development rule that all event
				// handlers are nulled out, but the publish/subscribe mechanism
				// which these services follow requires that these references remain
				// for the time that this client object is subscribed.
				
				// events:
				ConnectionAborted = null;
			}
		}

		#endregion
	}//class CommunicationManagementClient	
}//namespace

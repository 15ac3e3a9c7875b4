/*
 * Receives function-execution responses and notifications and turns them into coroutine
 * continuations or events. Responses to a request (invoke, cancel) are packed into a
 * FunctionExecutionClientData object and passed to CoRoutine.ContinueSequence under the caller's
 * requestId. Unsolicited notifications (progress, function finished) are raised as events to
 * whatever subscribers are attached. Every handler ends by calling StimulusFinished from the base
 * class, and Dispose drops all event subscribers.
 */
using System;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;


namespace BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService
{
    public class FunctionExecutionClient : StimulusServiceBase, IFunctionExecutionClient
    {
        public delegate void FunctionFinishedEventHandler( CoDIAException result, FunctionInstanceHandle functionHandle, FunctionResult functionResult );

        public delegate void ProgressEventHandler( FunctionInstanceHandle handle, uint percent );


        #region Implemenation of IFunctionExecutionService

        public event ProgressEventHandler Progress;

        public event FunctionFinishedEventHandler FunctionFinished;



        public void CancelResponse( int requestId, CoDIAException result, FunctionInstanceHandle functionHandle )
        {
            LogTrace.Method.Enter( this, "CancelResponse", requestId, result, functionHandle );

            // The requestId is both stored in the data and used as the key for ContinueSequence,
            // which ties the result to the request that started it.
            FunctionExecutionClientData.CancelResponse data = new FunctionExecutionClientData.CancelResponse( requestId, result, functionHandle );
            CoRoutine.ContinueSequence( requestId, data );
            // Called only after the data has been handed over; each handler in this class ends
            // this way.
            StimulusFinished();
        }


        public void FunctionFinishedNotification( CoDIAException result, FunctionInstanceHandle functionHandle, FunctionResult functionResult )
        {
            LogTrace.Method.Enter( this, "FunctionFinishedNotification", result, functionHandle, functionResult );

            // Handlers run synchronously, one after another, before StimulusFinished. With no
            // subscribers, the notification is only traced. If a handler throws, StimulusFinished
            // below is not reached.
            if ( FunctionFinished != null )
            {
                FunctionFinished( result, functionHandle, functionResult );
            }
            StimulusFinished();
        }


        public void InvokeFunctionResponse( int requestId, CoDIAException result, FunctionInstanceHandle functionHandle )
        {
            LogTrace.Method.Enter( this, "InvokeFunctionResponse", requestId, result );

            FunctionExecutionClientData.InvokeFunctionResponse data = new FunctionExecutionClientData.InvokeFunctionResponse( requestId, result, functionHandle );
            CoRoutine.ContinueSequence( requestId, data );
            StimulusFinished();
        }


        public void ProgressNotification( FunctionInstanceHandle functionHandle, uint percent )
        {
            // Same pattern as FunctionFinishedNotification, but no trace entry is written for
            // progress.
            if ( Progress != null )
            {
                Progress( functionHandle, percent );
            }
            StimulusFinished();
        }

        #endregion


        #region Overrides of ServiceBase

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // Clearing both events releases the subscriber references, so they are no longer
                // kept reachable or called once the client is disposed.
                FunctionFinished = null;
                Progress = null;
            }
            base.Dispose( disposing );
        }

        #endregion
    }
}

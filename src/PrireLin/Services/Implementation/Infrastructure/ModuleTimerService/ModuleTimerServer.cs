/*
 * Serves module timer requests by running each one as a resumable coroutine sequence. The sequence
 * forwards the request to an ITimerServer, waits for the reply and passes its ResponseCode back to
 * the IModuleTimerClient. Each public method starts its sequence with a new SequenceContext named
 * by sequenceDomainName. The starter stores the proxy as the context's sequence function and calls
 * CoRoutine.ExecuteSequence. The proxy unpacks SequenceParameters into typed arguments for the
 * implementation, which resumes by ExecutionPosition.
 */
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Implementation;
using static BrinoLin.Services.Implementation.Clients.Infrastructure.Base.TimerClientData;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace PrireLin.Services.Implementation.Infrastructure.ModuleTimerService
{
    public class ModuleTimerServer : ServiceBase, IModuleTimerServer
    {
        /// <summary>
        /// Name given to every SequenceContext this server creates.
        /// </summary>
        private readonly string      sequenceDomainName;
        private readonly string      moduleName;
        /// <summary>
        /// server receives the forwarded requests; client receives the replies under the caller's
        /// requestId.
        /// </summary>
        private readonly ITimerServer server;
        private readonly IModuleTimerClient client;
         
        public ModuleTimerServer( string sequenceDomainName, string moduleName, IModuleTimerClient client, ITimerServer server )
        {
            this.sequenceDomainName = sequenceDomainName;
            this.moduleName = moduleName;
            this.server = server;
            this.client = client;
        }

        #region IModuleTimerServer Members
        
        public void DelayRequest( int requestId, TimeSpan delay )
        {            
            Sequence_DelayRequest( new SequenceContext( sequenceDomainName ), requestId, delay );
        }

        public void SynchronizeRequest( int requestId )
        {
            Sequence_SynchronizeRequest( new SequenceContext( sequenceDomainName ), requestId );
        }

        #endregion
        #region Sequence Definitions
        /// <summary>
        /// Runs once on start and again on resume. Position 0 is the first run and sends the
        /// request; position 1 is the resumption after the reply. A negative position throws
        /// ExecutionNotStartedException, and a position above 1 throws ExecutionFinishedException.
        /// </summary>
        private void Sequence_DelayRequest_Impl(SequenceContext context, int requestId, TimeSpan delay)
        {
            DelayResponse response = null;
                               
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // On a resume, the object pushed before suspending is popped first, which keeps pushes
            // and pops balanced; on the first run there is nothing to pop.
            if (context.ExecutionPosition != 0) 
                response = (DelayResponse)context.PopObject(  );

            if( context.ExecutionPosition != 1 )
            {
                if( context.ExecutionPosition > 1 )
                    throw new ExecutionFinishedException();            
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break( );
                // The requestId check runs only on the first entry, before anything is sent.
                DbC.Require( this, requestId != -1, "Invalid requestId" );

                // The timer server gets the context's RequestIdentifier, not the caller's
                // requestId, which is kept for the reply to the client.
                server.DelayRequest( context.RequestIdentifier, moduleName, delay );
            
                context.Yield();
                // When WaitForResponse(1) is true, the sequence pushes the response slot, saves
                // requestId and delay into SequenceParameters for the proxy, and returns. For
                // example, DelayRequest(7, 2 s) stores 7 and 2 s, and the resumed call reads them
                // back as (int)7 and (TimeSpan)2 s. When it is false, execution falls through and
                // reads the result in this same call.
                if(context.WaitForResponse(1))
                {
                    context.PushObject(response);
                    context.SequenceParameters[0] = requestId;
                    context.SequenceParameters[1] = delay;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // The assertion guards the cast below; any other response type would leave response null.
            DbC.Assert( this, context.ExecutionResult.Result is DelayResponse, "Sequence_DelayRequest: DelayRequest returned invalid response class" );
            response = context.ExecutionResult.Result as DelayResponse;

            // The client is answered with the caller's original requestId and the timer server's
            // ResponseCode.
            client.DelayResponse( requestId, response.ResponseCode );
            
            // Finished is set only after the client has been answered; an exception from the
            // client leaves the state at Executing.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_DelayRequest_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            // The casts need an int at index 0 and a TimeSpan at index 1; the suspend path in the
            // implementation writes them in that order.
            Sequence_DelayRequest_Impl(context, (int)parameters[0], (TimeSpan)parameters[1]);
        }

        private void Sequence_DelayRequest(SequenceContext context, int requestId, TimeSpan delay)
        {
            SequenceFunction sequenceFunction = Sequence_DelayRequest_Proxy;
            // A null context is replaced by a new one; a disposed context throws, because a
            // finished sequence cannot be restarted with it.
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            // The proxy is stored before ExecuteSequence runs, and the arguments follow in the
            // order the proxy reads SequenceParameters.
            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence( context, requestId, delay );            
        }
        /// <summary>
        /// Same state machine as the delay sequence, with requestId as the only saved parameter.
        /// </summary>
        private void Sequence_SynchronizeRequest_Impl(SequenceContext context, int requestId)
        {
            SynchronizeResponse response = null;
                               
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0) 
                response = (SynchronizeResponse)context.PopObject(  );

            if( context.ExecutionPosition != 1 )
            {
                if( context.ExecutionPosition > 1 )
                    throw new ExecutionFinishedException();            
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break( );
                DbC.Require( this, requestId != -1, "Invalid requestId" );

                server.SynchronizeRequest( context.RequestIdentifier, moduleName );
            
                context.Yield();
                if(context.WaitForResponse(1))
                {
                    // Only SequenceParameters[0] is written, matching the single int the proxy
                    // reads.
                    context.PushObject(response);
                    context.SequenceParameters[0] = requestId;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.Assert( this, context.ExecutionResult.Result is SynchronizeResponse, "Sequence_SynchronizeRequest: SynchronizeRequest returned invalid response class" );
            response = context.ExecutionResult.Result as SynchronizeResponse;

            client.SynchronizeResponse( requestId, response.ResponseCode );
            
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_SynchronizeRequest_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_SynchronizeRequest_Impl(context, (int)parameters[0]);
        }

        private void Sequence_SynchronizeRequest(SequenceContext context, int requestId)
        {
            SequenceFunction sequenceFunction = Sequence_SynchronizeRequest_Proxy;
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence( context, requestId );            
        }
        
        #endregion
    }
}

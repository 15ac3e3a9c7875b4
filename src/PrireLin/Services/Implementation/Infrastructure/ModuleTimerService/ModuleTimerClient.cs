/*
 * Receives timer responses and resumes the waiting coroutine sequence. Each response is wrapped in
 * a data object and passed to CoRoutine.ContinueSequence under its requestId, and StimulusFinished
 * is called afterwards.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation;
using static BrinoLin.Services.Implementation.Clients.Infrastructure.Base.TimerClientData;
using PrireLin.Services.Infrastructure.ModuleTimerService;


namespace PrireLin.Services.Implementation.Infrastructure.ModuleTimerService
{
    public class ModuleTimerClient : StimulusServiceBase, IModuleTimerClient
    {
        #region Implementation of IModuleTimerClient

        public void DelayResponse( int requestId, CoDIAException result )
        {
            LogTrace.Method.Enter( this, "DelayResponse", requestId, result );

            // DelayResponse here names the nested type brought in by the using static of
            // TimerClientData, not this method; the same holds for SynchronizeResponse below.
            DelayResponse dataObject = new DelayResponse( requestId, result );
            CoRoutine.ContinueSequence( requestId, dataObject );
            StimulusFinished();
        }


        public void SynchronizeResponse( int requestId, CoDIAException result )
        {
            LogTrace.Method.Enter( this, "SynchronizeResponse", requestId, result );

            SynchronizeResponse dataObject = new SynchronizeResponse( requestId, result );
            CoRoutine.ContinueSequence( requestId, dataObject );
            StimulusFinished();
        }

        #endregion


    }
}

using System;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.TimerService
{
    /// <summary>
    /// Timer requests a module makes of the application; the answers arrive on ITimerClient.
    /// </summary>
    public interface ITimerServer : IAbstractServer
    {
        /// <summary>
        /// Answers with DelayResponse once the delay has passed.
        /// </summary>
        void DelayRequest(int requestId, string moduleName, TimeSpan delay);

        /// <summary>
        /// Answers with SynchronizeResponse on the module's own thread, after the work already
        /// queued there.
        /// </summary>
        void SynchronizeRequest(int requestId, string moduleName);
    }
}

using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Services.Infrastructure.Base.TimerService
{
    /// <summary>
    /// Unlike the other clients, this one does not derive from IAbstractClient.
    /// </summary>
    public interface ITimerClient
    {
        void StartTimerResponse(int requestId, BrinoLinException result, int timerId);
        void StopTimerResponse(int requestId, BrinoLinException result);
        /// <summary>
        /// clientRef is the caller's reference and timerId is the id returned by
        /// StartTimerResponse.
        /// </summary>
        void TimerElapsedNotification(BrinoLinException result, int clientRef, int timerId);
        void DelayResponse(int requestId, BrinoLinException result);
        void SynchronizeResponse(int requestId, BrinoLinException result);
    }
}

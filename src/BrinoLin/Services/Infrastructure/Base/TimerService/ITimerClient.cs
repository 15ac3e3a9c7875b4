/*
 * Timer callbacks: StartTimerResponse returns a timerId, which each elapsed notification repeats
 * along with its clientRef. The stop, delay and synchronize answers carry only the result.
 */
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Services.Infrastructure.Base.TimerService
{
    public interface ITimerClient
    {
        void StartTimerResponse(int requestId, CoDIAException result, int timerId);
        void StopTimerResponse(int requestId, CoDIAException result);
        void TimerElapsedNotification(CoDIAException result, int clientRef, int timerId);
        void DelayResponse(int requestId, CoDIAException result);
        void SynchronizeResponse(int requestId, CoDIAException result);
    }
}

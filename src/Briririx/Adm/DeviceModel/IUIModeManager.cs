/*
 * Declares connect and disconnect notifications, a settable retrigger interval in seconds, and
 * calls to start or stop UI mode retriggering.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;

namespace Briririx.Adm.DeviceModel
{
    public interface IUIModeManager
    {
        void ConnectedIndication();
        void DisconnectedIndication();

        int RetriggerTimeInSec { set; }

        void RetriggerUIMode(SequenceContext context);
        void StopRetrigger();
    }
}

/*
 * Reports the outcome of a device-model command back to the command that started it. Activate
 * stores both commands, registers this object as a listener on the executer and enables it. Each
 * later change notification from the executer is ignored until the executer is ready. The
 * subscriber then unregisters itself and calls the initiator's success, canceled or error method
 * to match the executer's final state.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.CommonLibrary
{
    public class CommandFinishingSubscriber : ISyncSubscriber
    {
        private bool _active;
        /// <summary>
        /// Set only while unregistering, so a notification raised by RemoveListeningSubscriber
        /// returns at once instead of running the completion again.
        /// </summary>
        private bool _preventRecursion;

        private CommandDataObject _initiator;
        private DeviceModelCommandDataObject _executer;

        public void Activate(CommandDataObject initiator, DeviceModelCommandDataObject executer)
        {
            _initiator = initiator;
            _executer = executer;
            _executer.AddListeningSubscriber(this);
            _active = true;
        }

        #region ISubscriber-implementation
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (_preventRecursion)
                return;

            if (!_active)
                return;

            DeviceModelCommandDataObject executer
                = sender as DeviceModelCommandDataObject;
            DbC.Require(this, null != executer, "sender is no DeviceModelCommandDataObject");
            DbC.Require(this, executer == _executer, "sender is not executor");

            // Before the executer is ready nothing happens and the subscriber stays registered for
            // the next notification.
            if (_executer.IsReady)
            {
                _preventRecursion = true;
                _executer.RemoveListeningSubscriber(this);
                _preventRecursion = false;
                _active = false;

                switch (_executer.State)
                {
                    case ECommandState.Error:
                        _initiator.ExecutionFinishedWithError();
                        break;

                    case ECommandState.Canceled:
                        _initiator.ExecutionCanceled();
                        break;

                    case ECommandState.Success:
                        _initiator.ExecutionFinishedWithSuccess();
                        break;

                    default:
                        DbC.Fail(this, "unhandled state: " + _executer.State);
                        break;
                }
            }
        }
        #endregion
    }
}

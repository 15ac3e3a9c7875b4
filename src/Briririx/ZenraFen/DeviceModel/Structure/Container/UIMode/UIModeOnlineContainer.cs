/*
 * Keeps a communication lock flag in CommLocked that two internal commands set and clear. A
 * request succeeds only when the lock is free, and then takes it. A release succeeds only when the
 * lock is held, and then frees it. Every other call finishes with an error and leaves the flag
 * unchanged.
 */
using System;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.UIMode {

    public class UIModeOnlineContainer : DataObjectContainerBase {

        [NoConstraints]
        internal CommandDataObject DeviceModelRequestCommunication_Internal;

        [NoConstraints]
        internal CommandDataObject DeviceModelReleaseCommunication_Internal;

        /// <summary>
        /// True while communication is taken; the two handlers below test and flip it.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject CommLocked;
        /// <summary>
        /// called when the container is decorated.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession) {
            // Calling Decorate again would attach each handler a second time, because += does not
            // check for an existing subscription.
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // connect events
            DeviceModelRequestCommunication_Internal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DeviceModelRequestCommunication_Internal_ExecuteCommandEvent);
            DeviceModelReleaseCommunication_Internal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DeviceModelReleaseCommunication_Internal_ExecuteCommandEvent);
        }

        /// <summary>
        /// Acts as a try-lock: a second request while CommLocked is true fails at once instead of
        /// waiting, so the lock must be released before it is requested again. Both outcomes finish
        /// the command with an empty string array.
        /// </summary>
        void DeviceModelRequestCommunication_Internal_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e) {
            if (CommLocked.Value == false) {
                CommLocked.Value = true;
                e.Command.ExecutionFinishedWithSuccess(new string[] { });
            }
            else {
                e.Command.ExecutionFinishedWithError(new string[] { });
            }
        }

        /// <summary>
        /// Mirrors the request: releasing when CommLocked is already false reports an error and
        /// leaves the flag false.
        /// </summary>
        void DeviceModelReleaseCommunication_Internal_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e) {
            if (CommLocked.Value == true) {
                CommLocked.Value = false;
                e.Command.ExecutionFinishedWithSuccess(new string[] { });
            }
            else {
                e.Command.ExecutionFinishedWithError(new string[] { });
            }
        }

    }

}

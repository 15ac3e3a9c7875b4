/*
 * Holds the diagnosis messages of a snapshot and a command to clear outdated ones. The command
 * removes nothing itself; its handler only raises ClearOutdatedMessagesEvent, so the subscriber
 * must change Messages. Decorate attaches the handler after the base decoration.
 */
using System;

using PrireLin.Frameworks.DataObjects;

using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Fdh1.DeviceModel.Snapshot
{
    public class Fdh1SnapshotDiagnosisContainer : DataObjectContainerBase
    {
        public delegate void CommandDelegate();
        public event CommandDelegate ClearOutdatedMessagesEvent;

        [NoConstraints, FireEventOnEveryWriteAccess()]
        public DiagnosisAnalysisResultArrayDataObject Messages;


        [ConstantHelp("Briririx.Adm.DeviceModel", "Snapshot.Diagnosis.ClearOutdatedMessages.Help", "b6ca3925-ad4c-4ab9-b01e-abab78f54e00", "Clears outdated messages", "Helptext")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.Diagnosis.ClearOutdatedMessages.Label", "8af4cadf-5e36-4200-ac20-661ec0f88970", "Clear outdated messages", "Label")]
        [DAWritable]
        [NoConstraints]
        public CommandDataObject ClearOutdatedMessages;


        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // Attached only here, so the command has no effect until Decorate has run.
            ClearOutdatedMessages.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ClearOutdatedMessages_ExecuteCommandEvent);
        }

        void ClearOutdatedMessages_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The event is skipped when there are no subscribers. Success is reported afterwards
            // either way.
            if (this.ClearOutdatedMessagesEvent != null) this.ClearOutdatedMessagesEvent();
            e.Command.ExecutionFinishedWithSuccess();
        }
    }
}

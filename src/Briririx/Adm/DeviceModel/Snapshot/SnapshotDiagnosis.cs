/*
 * Holds snapshot diagnosis results as a data object container: a Messages array and a
 * ClearOutdatedMessages command. The command's handler, attached in Decorate, clears outdated
 * entries from Messages and then finishes the command with success.
 */
using System;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.Snapshot
{
    public class SnapshotDiagnosis : DataObjectContainerBase
    {
        #region DataObjects
        
        [FireEventOnEveryWriteAccess()]
        [NoConstraints()]
        public Briririx.Adm.DeviceModel.DataObjects.DiagnosisAnalysisResultArrayDataObject Messages;
        
        /// <summary>
        /// Starts unwritable; a dependency rule bound to Messages governs its writability
        /// afterwards.
        /// </summary>
        [DAWritable(Initial = false )]
        [Dependency(typeof(DAWritableIfOutdatedMessagesAvailableRule), "Messages")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Snapshot.Diagnosis.ClearOutdatedMessages.Help", "edfd4db1-774d-408c-9534-88f47eb8e02a", "Clears outdated messages", "Helptext")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.Diagnosis.ClearOutdatedMessages.Label", "39907d1b-fc9d-4463-b8c7-38004f5f0cfa", "Clear outdated messages", "Label")]
        [NoConstraints()]
        public PrireLin.Frameworks.DataObjects.CommandDataObject ClearOutdatedMessages;
        #endregion


        #region DataObject functions

        /// <summary>
        /// Runs the base decoration first and then subscribes the command handler; each call adds
        /// one more subscription.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            ClearOutdatedMessages.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ClearOutdatedMessages_ExecuteCommandEvent);
        }
        #endregion

        /// <summary>
        /// Runs synchronously: outdated messages are cleared first, and only then is the command
        /// reported finished, so a throw from clearing leaves the command unfinished.
        /// </summary>
        private void ClearOutdatedMessages_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            Messages.ClearOutdatedMessages();
            e.Command.ExecutionFinishedWithSuccess();
        }
    }
}

/*
 * Snapshot device model with two reset commands, a disconnected flag, an internal serialized
 * snapshot string and a diagnosis subtree. Each reset command only raises a matching parameterless
 * C# event, so the actual reset work belongs to whoever subscribes. Decorate wires the commands to
 * their handlers after the base call, so the commands do nothing until Decorate has run. Changes
 * to Snapshot are routed to CopySnapshotToSession, which is defined in the derived
 * Fdh1SnapshotSessionContainer.
 */
using System;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.DataTypes;

using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Fdh1.DeviceModel.Snapshot
{
    public class Fdh1SnapshotDeviceModelContainer : DataObjectContainerBase
    {
        public delegate void CommandDelegate();
        /// <summary>
        /// The events carry no data, so subscribers learn only that a reset was requested.
        /// </summary>
        public event CommandDelegate ResetMinMaxEvent, ResetNodeMinMaxEvent;

        [ConstantHelp("Briririx.Adm.DeviceModel", "SnapshotResetMinMax.HelpText", "82d542c2-b783-4a2c-96dc-ae4a5143d933", "Reset Minimum and Maxmum values", "Helptext Reset Min and Max in Snapshot")]
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel", "SnapshotResetMinMax", "be4b285e-e05c-4219-9b42-561cac597921", "Reset", "Label Reset Min and Max in Snapshot")]
        [NoConstraints]
        public CommandDataObject ResetMinMax;

        [ConstantHelp("Briririx.Adm.DeviceModel", "SnapshotResetNodeMinMax.HelpText", "e01fd8d1-8754-4968-973c-8cad46e3e90d", "Reset Minimum and Maxmum values", "Helptext Reset Min and Max of the Nodes in Snapshot")]
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel", "SnapshotResetNodeMinMax", "d3ad46a5-6caa-4c71-8c87-8363f60f40db", "Reset", "Label Reset Min and Max of the Nodes in Snapshot")]
        [NoConstraints]
        public CommandDataObject ResetNodeMinMax;

        [NoConstraints]
        public BooleanDataObject Disconnected;

        /// <summary>
        /// The attribute ties notifications from this object to the container function
        /// CopySnapshotToSession, looked up by name on the container instance.
        /// </summary>
        [NoConstraints, CallContainerFunction(EConstraintDependencyUsage.NotificationFromSource, "CopySnapshotToSession", CalculateWhenDataObjectFires = true)]
        internal StringDataObject Snapshot;

        public Fdh1SnapshotDiagnosisContainer Diagnosis;

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The handlers are attached only after base decoration. Each call to Decorate adds one
            // more subscription per command.
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            ResetMinMax.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ResetMinMax_ExecuteCommandEvent);
            ResetNodeMinMax.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ResetNodeMinMax_ExecuteCommandEvent);
        }

        void ResetMinMax_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The event is raised only when it has a subscriber. The command is still reported as
            // successful when nobody listens.
            if (this.ResetMinMaxEvent != null) this.ResetMinMaxEvent();
            // Success is reported as soon as the subscribers return. An exception thrown by a
            // subscriber skips this line.
            e.Command.ExecutionFinishedWithSuccess();
        }

        void ResetNodeMinMax_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Same pattern as ResetMinMax: it raises the event if a subscriber exists, then
            // reports success.
            if (this.ResetNodeMinMaxEvent != null) this.ResetNodeMinMaxEvent();
            e.Command.ExecutionFinishedWithSuccess();
        }
    }
}

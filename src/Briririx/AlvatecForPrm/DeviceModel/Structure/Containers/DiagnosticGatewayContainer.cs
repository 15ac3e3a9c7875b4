/*
 * Holds the session-side data objects for diagnostic gateways. DiagnosticGatewayList is not
 * written directly: DiagnosticGatewayListPrmSessionForwarder rebuilds it from the base's
 * DiagnosticGatewayList_ and the topology XML. It marks each gateway that has a matching Port
 * address in the topology and keeps each gateway's Selected flag by IP. The access point and
 * gateway commands are exposed as writable command objects, and Decorate routes the locate command
 * to the base's LocateGateways.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Documentation;
using PrireLin.Frameworks.DataObjects.Documentation.Labels;
using Briririx.DataTypes;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.AlvatecForPrm.DeviceModel.Structure.Rules;

namespace Briririx.AlvatecForPrm.DeviceModel.Structure.Containers
{
    /// <summary>
	/// Container for all diagnostic gateway specific data objects.
	/// </summary>
	public class DiagnosticGatewayContainer : DiagnosticGatewayContainerSessionBase
    {
        #region Class members
        /// <summary>
        /// The forwarder recomputes whenever DiagnosticGatewayList_ or the topology document
        /// changes, and then resets IsSessionModified to false. A session revert reassigns
        /// DiagnosticGatewayList_, which triggers this rebuild.
        /// </summary>
        [Label("Alvatec.Strings", "Topology.KnownDiagnosticGatewayList.Label")]
        [HelpText("Alvatec.Strings", "Topology.KnownDiagnosticGatewayList.Help")]
        [NoConstraints]
        [Dependency(typeof(DiagnosticGatewayListPrmSessionForwarder), "DiagnosticGatewayList_", "^.Topology.XmlTopologyDocument")]
        [DAWritable]
        public GenericListDataObject<DataTypes.DiagnosticGatewayDeviceItem> DiagnosticGatewayList;

        [DAWritable]
        [NoConstraints]
        [NoApplyOnWrite]
        public CommandDataObject RemoveAccessPointCommand;
        #endregion

        #region Is done in SessionData
        #region Class members
        #region Data objects for adding and removing accesspoints
        /// <summary>
        /// A new accesspoint which will be added to the list of accesspoints via the 'AddAccessPointCommand'
        /// </summary>
        [Label("Alvatec.Strings", "Topology.AddAccessPoint.Label")]
        [HelpText("Alvatec.Strings", "Topology.AddAccessPoint.Help")]
        [NoConstraints]
        public StringDataObject AddAccessPoint;
        #endregion

        [Label("Alvatec.Strings", "Topology.AddAccessPointCommand.Label")]
        [HelpText("Alvatec.Strings", "Topology.AddAccessPointCommand.Help")]
        [DAWritable]
        [NoConstraints]
        [NoApplyOnWrite]
        public CommandDataObject AddAccessPointCommand;

        /// <summary>
        /// Command to update a all DGW list
        /// </summary>
        [Label("Alvatec.Strings", "Topology.UpdateGatewayListCommand.Label")]
        [HelpText("Alvatec.Strings", "Topology.UpdateGatewayListCommand.Help")]
        [NoConstraints]
        [DAWritable]
        [NoApplyOnWrite]
        public CommandDataObject UpdateGatewayListCommand;

        /// <summary>
        /// The DAWritableIfArrayContainsElements rule evaluates LocateGatewayList for this command.
        /// Execution is handled through the handler attached in Decorate.
        /// </summary>
        [NoApplyOnWrite]
        [NoConstraints]
        [DAWritable]
        [HelpText("Alvatec.Strings", "Topology.LocateGatewayCommand.Help")]
        [Label("Alvatec.Strings", "Topology.LocateGatewayCommand.Label")]
        [Dependency(typeof(Alvatec.DeviceModel.DataObjects.RulesAndDependencies.DAWritableIfArrayContainsElements), "LocateGatewayList")]
        public CommandDataObject LocateGatewayCommand;
        #endregion
        #endregion

        #region Overrides
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // Base decoration runs first, and the handler is attached afterwards, regardless of
            // isSession. Each Decorate call adds another subscription, so calling it twice would
            // run LocateGateways twice per execution.
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // code for running on client or offline decoration
            LocateGatewayCommand.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(LocateGatewayCommand_ExecuteCommandEvent);
        }
        #endregion

        #region Event handlers
        private void LocateGatewayCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Passes the executing command object to the base and ignores the sender.
            base.LocateGateways(e.Command);
        }
        #endregion
    }
}

using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.DeviceModel.Structure.Rules;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers {
    using PrireLin.Frameworks.DataObjects.Framework;

    /// <summary>
    ///   The <c>AlvatecTopologyDiagnosticGatewayPropertiesContainer</c> class holds properties relevant
    ///   to topology element that holds diagnostic gateway port.
    /// </summary>
    public class AlvatecTopologyDiagnosticGatewayPropertiesContainer : DiagnosticGatewayContainerSessionBase, IAlvatecTopologyProperties
    {
        /// <summary>
        /// Gets the diagnostic gateway list.
        /// </summary>
        /// <value>The diagnostic gateway list.</value>
        [NoConstraints]
        [Dependency(typeof(DiagnosticGatewayListSessionForwarder),
                    "DiagnosticGatewayList_",
                    "^.Topology.Tree")]
        [ConstantHelp("Alvatec.Strings", "Topology.KnownDiagnosticGatewayList.Help", "849c669c-75b6-4b06-882a-62110480ef2f", "KnownDiagnosticGatewayList", "Help")]
        [ConstantLabel("Alvatec.Strings", "Topology.KnownDiagnosticGatewayList.Label", "433c3f90-85d7-4a9f-bba2-2d7c4a6acb82", "KnownDiagnosticGatewayList", "Session Parameter")]
        [Dependency(typeof(ApplicableIfSelectedItemIsDiagnosticGatewayPort), "^.Topology.SelectedItem")]
        public GenericListDataObject<DiagnosticGatewayDeviceItem> DiagnosticGatewayList;

        #region Remove access point command

        /// <summary>
        /// Gets the remove access point command.
        /// </summary>
        /// <value>The remove access point command.</value>
        [DAWritable]
        [NoConstraints]
        [NoApplyOnWrite]
        public CommandDataObject RemoveAccessPointCommand;
        #endregion

        #region Add Diagnostic Gateway command    
        /// <summary>
        /// Gets or sets the add access point string.
        /// </summary>
        /// <value>The add access point string.</value>
        [ConstantHelp("Alvatec.Strings", "Topology.AddAccessPoint.Help", "c029dc0f-b498-4714-8f30-b078274c3668", "Enter Accesspoint IP address for finding Diagnostic Gateways which are located in the same subnet as thd ALVATEC server", "Help for adding accesspoint IP address")]
        [NoConstraints]
        [ConstantLabel("Alvatec.Strings", "Topology.AddAccessPoint.Label", "54a3f189-52f6-4716-8bd2-44a0e10d8d58", "Accesspoint IP Address", "Label for adding accesspoint IP address")]
        public StringDataObject AddAccessPoint;

        /// <summary>
        /// Gets the add diagnostic gateway command.
        /// </summary>
        /// <value>The add diagnostic gateway command.</value>
        [DAWritable]
        [NoConstraints]
        [ConstantHelp("Alvatec.Strings", "Topology.AddAccessPointCommand.Help", "7f4b8607-fc17-4117-82cb-a522f23232e7", "Search for Diagnostic Gateways at the given Accesspoint IP Address", "Command button help which adds the 'AddAccessPoint' to the search list for the diagnostic gateways")]
        [ConstantLabel("Alvatec.Strings", "Topology.AddAccessPointCommand.Label", "956026e1-f7dc-418d-88f2-cc9c64345de6", "Add", "Command button label which adds the 'AddAccessPoint' to the search list for the diagnostic gateways")]
        [Dependency(typeof(ApplicableIfSelectedItemIsDiagnosticGatewayPort), "^.Topology.SelectedItem")]
        [NoApplyOnWrite]
        public CommandDataObject AddAccessPointCommand;
        #endregion

        #region Update gateway list command
        /// <summary>
        /// Gets the update gateway list command.
        /// </summary>
        /// <value>The update gateway list command.</value>
        [ConstantLabel("Alvatec.Strings", "Topology.UpdateGatewayListCommand.Label", "29c00ee2-8689-4c23-a5b3-1dc974f1f522", "Update", "Command button label for updating all Diagnostic Gateways")]
        [DAWritable]
        [Dependency(typeof(ApplicableIfSelectedItemIsDiagnosticGatewayPort), "^.Topology.SelectedItem")]
        [ConstantHelp("Alvatec.Strings", "Topology.UpdateGatewayListCommand.Help", "d0127d39-8b44-44f2-82df-c55c67b9ca65", "Updates the list of all found Diagnostic Gateways", "Command button help for updating all Diagnostic Gateways")]
        [NoConstraints]
        [NoApplyOnWrite]
        public CommandDataObject UpdateGatewayListCommand;
        #endregion

        #region Locate gateway command
        /// <summary>
        /// Gets the locate gateway command.
        /// </summary>
        /// <value>The locate gateway command.</value>
        [Dependency(typeof(ApplicableIfSelectedItemIsDiagnosticGatewayPort), "^.Topology.SelectedItem")]
        [ConstantLabel("Alvatec.Strings", "Topology.LocateGatewayCommand.Label", "24befd0c-72b3-4221-acfe-e8dabf202d7e", "Locate selected gateway(s)", "Command button label for locating Diagnostic Gateways")]        
        [NoConstraints]
        [Dependency(typeof(DAWritableIfArrayContainsElements), "LocateGatewayList")]
        [NoApplyOnWrite]
        [DAWritable]
        [ConstantHelp("Alvatec.Strings", "Topology.LocateGatewayCommand.Help", "513a105a-bdf9-4d09-9f70-6a96d6f8d09c", "Locates the selected Diagnostic Gateways", "Command button help for locating Diagnostic Gateways")]
        public CommandDataObject LocateGatewayCommand;
        #endregion

        /// <summary>
        /// Stores the specified te.
        /// </summary>
        /// <param name="te">The te.</param>
        public void Store(TopologyElement te)
        {
            // Store keeps no state of its own; the gateway list and command objects live in the
            // session-based data object tree, so this only checks that the element is a diagnostic
            // gateway port and fails the contract for any other topology element type.
            DbC.Require(this, te is TEDiagnosticGatewayPort, "Invalid TopologyElement type.");
        }

        /// <summary>
        /// Restores the specified te.
        /// </summary>
        /// <param name="te">The te.</param>
        public void Restore(TopologyElement te)
        {
            // Like Store, Restore writes nothing back and only enforces that the element is a
            // diagnostic gateway port, so a container bound to another element type fails here
            // rather than silently restoring nothing.
            DbC.Require(this, te is TEDiagnosticGatewayPort, "Invalid TopologyElement type.");
        }
        
        /// <summary>
        /// Build the data objects tree in the <paramref name="name"/> node 
        /// </summary>
        /// <param name="name">
        ///   The name of the node.
        /// </param>
        /// <param name="forceInternal">
        ///   true if the created data objects should be definetly internal.
        /// </param>
        /// <param name="initializationFinished">
        ///   Delegate with result code to the client when tree building has
        ///   finished.
        /// </param>
        /// <param name="isSession">
        ///   Define if this node is a session based tree. 
        /// </param>
        public override void Decorate(
            string name,
            bool forceInternal,
            DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base call must run first because it builds the data object tree that creates
            // LocateGatewayCommand; subscribing before it would touch a command object that does
            // not exist yet.
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // The handler is attached once per Decorate call, so decorating the same instance
            // twice would run LocateGateways twice per command execution. The command is only
            // writable while LocateGatewayList has elements and only applicable when the selected
            // topology item is a diagnostic gateway port.
            LocateGatewayCommand.ExecuteCommandEvent += LocateGatewayCommand_ExecuteCommandEvent;
        }

        /// <summary>
        /// Handles the ExecuteCommandEvent event of the LocateGatewayCommand control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs"/> instance containing the event data.</param>
        private void LocateGatewayCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The executing command object is handed on so LocateGateways can report its outcome
            // against that command.
            LocateGateways(e.Command);
        }
    }
}

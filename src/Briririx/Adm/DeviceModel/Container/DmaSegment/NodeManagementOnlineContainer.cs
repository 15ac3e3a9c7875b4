/*
 * Extends the offline node management container with H1 segment device parameters and two
 * session-only commands that suspend and restore a PROFIBUS address filter. Decorate wires up the
 * command handlers only in a session. The disable handler saves the master tree's filter value in
 * masterAddressFilterEnabled and then clears both the master and the local filter. The restore
 * handler writes that saved value back, turns the local filter on again and completes both
 * commands. Restore relies on disable having run first on the same instance, because disable fills
 * the cached master object and the saved flag.
 */
namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    using System;
    using System.ComponentModel;
	using BrinoLin.Infrastructure.DesignByContract;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Units;
    using PrireLin.Frameworks.DataObjects.Filters;
    using Briririx.Adm.DeviceModel.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
	using Briririx.Adm.DeviceModel.Container.DmaSegment;

    #pragma warning disable 1591, 0414

    /// Definition of the NodeManagementOnline container.
    /// 
    /// The NodeManagementOnline container contains the following DataObjects:
    /// D_H1_PA_LL_MODE
    /// D_H1_LAST_CYCLE_DURATION
    /// D_H1_LL_CHANGED_COUNTER
    /// D_H1_SEG_PROCESSING_STATUS
    /// D_H1_SEG_NEXT_START
    /// D_H1_SEG_DURATION
    /// D_H1_NUM_ACTIVE_NODES
    /// TemporarilyDisableAddressFilter
    /// RestoreAddressFilterSetting
    /// 
    /// Used namespaces:
    /// Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
    /// PrireLin.Frameworks.DataObjects
    /// PrireLin.Frameworks.DataObjects.Filters
    /// PrireLin.Frameworks.DataObjects.RulesAndDependencies
    public class NodeManagementOnlineContainer : NodeManagementOfflineContainer
	{
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_PA_LL_MODE.Label", "1aff2078-f3ca-4154-90ab-7a98c4bb19fa", "Mode of the last Livelist completely acquired.", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_PA_LL_MODE.Help", "89628909-3f78-45ba-9b21-6ceb7a90f1e3", "Mode of the last Livelist completely acquired.", "Device Model Parameter")]
		[ConstantDeviceFilter(typeof(U16ToBoolean))]
		[DeviceParameter()]
		[NoConstraints()]
		public BooleanDataObject D_H1_PA_LL_MODE;


		/// <summary>
		/// The raw U16 value is shown in milliseconds. This field and the next four need capability
		/// 1UL, which D_H1_PA_LL_MODE and D_H1_NUM_ACTIVE_NODES do not declare.
		/// </summary>
		[ConstantUnit(UnitEnum.Milliseconds)]
		[DeviceParameter()]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_LAST_CYCLE_DURATION.Help", "b7dea1fe-7a0a-4e4f-8f94-00a2fbc9df8b", "Last Cycle Duration", "Device Model Parameter")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_LAST_CYCLE_DURATION.Label", "d6eaa70c-f822-423e-9487-1dfbb266941d", "Last Cycle Duration", "Device Model Parameter")]
		[RequiredCapabilities(1UL)]
		[NoConstraints()]
		public U16DataObject D_H1_LAST_CYCLE_DURATION;


		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_LL_CHANGED_COUNTER.Help", "d62f04d6-13ac-4431-9790-98d9fce3ea11", "Livelist Changed Counter", "Device Model Parameter")]
		[NoConstraints()]
		[DeviceParameter()]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_LL_CHANGED_COUNTER.Label", "e5f33346-d6b3-4f3b-967b-57b33dc4898d", "Livelist Changed Counter", "Device Model Parameter")]
		[RequiredCapabilities(1UL)]
		public U16DataObject D_H1_LL_CHANGED_COUNTER;


		/// <summary>
		/// The default 65535 is the largest U16 value. The two seconds-based fields below use the
		/// same default.
		/// </summary>
		[NoConstraints()]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_SEG_PROCESSING_STATUS.Label", "b5b1535d-763a-434d-aff1-f57495343b02", "Number of Processed Nodes", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_SEG_PROCESSING_STATUS.Help", "86f0b401-b95d-42f9-9394-a93c0bbb318b", "Number of Processed Nodes", "Device Model Parameter")]
		[DeviceParameter()]
		[RequiredCapabilities(1UL)]
		[ConstantU16Default(65535)]
		public U16DataObject D_H1_SEG_PROCESSING_STATUS;


		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_SEG_NEXT_START.Help", "65d3ab2a-86f6-4987-9310-0d0815d74ad5", "Time until next segment start", "Device Model Parameter")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_SEG_NEXT_START.Label", "46dd04a8-059c-48e1-bb08-dfd52ec2214f", "Time until next segment start", "Device Model Parameter")]
		[ConstantUnit(UnitEnum.Seconds)]
		[DeviceParameter()]
		[NoConstraints()]
		[RequiredCapabilities(1UL)]
		[ConstantU16Default(65535)]
		public U16DataObject D_H1_SEG_NEXT_START;


		[ConstantU16Default(65535)]
		[ConstantUnit(UnitEnum.Seconds)]
		[NoConstraints()]
		[RequiredCapabilities(1UL)]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_SEG_DURATION.Label", "2c204c75-138c-41c5-8c07-fabcb2b4368f", "Time needed for Data Retrieval", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_SEG_DURATION.Help", "3edcff72-5d74-4fd1-ad44-cc410920fb81", "Time needed for Segment Data Retrieval", "Device Model Parameter")]
		[DeviceParameter()]
		public U16DataObject D_H1_SEG_DURATION;


		/// <summary>
		/// The device U16 is narrowed through U16ToU8 into a U8 data object.
		/// </summary>
		[DeviceParameter()]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_NUM_ACTIVE_NODES.Help", "81a328ed-5fa2-4349-8a2c-691da303f7ab", "Number of active Field Devices on this segment.", "Device Model Parameter")]
		[ConstantDeviceFilter(typeof(U16ToU8))]
		[NoConstraints()]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_NUM_ACTIVE_NODES.Label", "c2561b84-03b2-4c69-b31e-6e38f3438952", "Active Field Devices", "Device Model Parameter")]
		public U8DataObject D_H1_NUM_ACTIVE_NODES;


		/// <summary>
		/// Writability follows C_H1_PROFIBUS_ADDRESS_FILTER through
		/// DAWritableIfOneParameterApplicableAndTrueRule, and applicability follows
		/// $.Management.C_FIELDBUS_TYPE. The command gets its handler only when Decorate runs with
		/// isSession true.
		/// </summary>
		[ConstantLabel("Briririx.Adm.DeviceModel", "TemporarilyDisableAddressFilter.Label", "66208ab3-d0a4-4c09-8609-78849ecee986", "Configure Address Filter...", "Caption of the command that opens the AddressFilterConfiguration dialog.")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "TemporarilyDisableAddressFilter.Help", "9725bbf9-ffeb-444d-bd91-4c2cbe828c48", "Opens the configuration dialog to set up the addresses that were filtered.", "Tooltip of the command that opens the AddressFilterConfiguration dialog.")]
		[SessionOnlyDataObject()]
		[NoConstraints()]
		[Dependency(typeof(DAWritableIfOneParameterApplicableAndTrueRule), "C_H1_PROFIBUS_ADDRESS_FILTER")]
		[Dependency(typeof(ApplicableIfFieldbusTypeIsPARule), "$.Management.C_FIELDBUS_TYPE")]
		[DAWritable()]
		public CommandDataObject TemporarilyDisableAddressFilter;


		/// <summary>
		/// Shares the fieldbus-type applicability rule but declares no writability dependency on
		/// the address filter, unlike the disable command.
		/// </summary>
		[SessionOnlyDataObject()]
		[NoConstraints()]
		[Dependency(typeof(ApplicableIfFieldbusTypeIsPARule), "$.Management.C_FIELDBUS_TYPE")]
		[DAWritable()]
		public CommandDataObject RestoreAddressFilterSetting;


        /// <summary>
        /// Cached reference to the master tree's C_H1_PROFIBUS_ADDRESS_FILTER. It is looked up on
        /// the first disable and reused afterwards, and the restore handler writes through it.
        /// </summary>
        private BooleanDataObject MASTER_C_H1_PROFIBUS_ADDRESS_FILTER;
        /// <summary>
        /// Master filter value captured at disable time. If true is saved, the master is set to
        /// false and restore later writes true back; a saved false is written back and the master
        /// stays off.
        /// </summary>
        private bool masterAddressFilterEnabled;


        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // Handlers are attached only for session containers, which matches the
            // SessionOnlyDataObject commands. A non-session instance leaves both commands without
            // handlers.
            if (isSession == true)
            {
                TemporarilyDisableAddressFilter.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(TemporarilyDisableAddressFilter_ExecuteCommandEvent);
                RestoreAddressFilterSetting.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(RestoreAddressFilterSetting_ExecuteCommandEvent);
            }
        }

        private void TemporarilyDisableAddressFilter_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The lookup by name through IDataObjectNavigation on Treenode.MasterTree happens only
            // once. The as cast gives null if the object found is not a BooleanDataObject.
            if (MASTER_C_H1_PROFIBUS_ADDRESS_FILTER == null)
            {
                // fetch the master Address Filter data object
                MASTER_C_H1_PROFIBUS_ADDRESS_FILTER = ((IDataObjectNavigation)Treenode.MasterTree).FindDataObject("C_H1_PROFIBUS_ADDRESS_FILTER") as BooleanDataObject;
                DbC.RequireMemberNotNull(this, C_H1_PROFIBUS_ADDRESS_FILTER);
            }

            // The master value is saved before any write, so its original state survives the
            // clearing below.
            masterAddressFilterEnabled = MASTER_C_H1_PROFIBUS_ADDRESS_FILTER.Value;
            // Precondition: the local filter must be on when this command runs, matching the
            // writability rule declared on the command.
            DbC.Assert(this, C_H1_PROFIBUS_ADDRESS_FILTER.Value, "Command shall only be executed when C_H1_PROFIBUS_ADDRESS_FILTER is enabled!");

            // Each write is guarded, so a filter that is already false is not written again.
            if (masterAddressFilterEnabled)
                MASTER_C_H1_PROFIBUS_ADDRESS_FILTER.Value = false;

            if (C_H1_PROFIBUS_ADDRESS_FILTER.Value == true)
                C_H1_PROFIBUS_ADDRESS_FILTER.Value = false;
        }

        private void RestoreAddressFilterSetting_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The disable handler never calls ExecutionFinishedWithSuccess on its own command;
            // this branch does. Filters are restored only while TemporarilyDisableAddressFilter
            // reports not ready. Otherwise only the restore command completes and no filter value
            // changes.
            if (TemporarilyDisableAddressFilter.IsReady == false)
            {
                // Writes back the saved value rather than true, so a master filter that was off
                // before disabling stays off.
                MASTER_C_H1_PROFIBUS_ADDRESS_FILTER.Value = masterAddressFilterEnabled;
                if (C_H1_PROFIBUS_ADDRESS_FILTER.Value == false)
                    C_H1_PROFIBUS_ADDRESS_FILTER.Value = true;

                TemporarilyDisableAddressFilter.ExecutionFinishedWithSuccess();
            }

            // Runs on both branches, so the restore command always completes.
            RestoreAddressFilterSetting.ExecutionFinishedWithSuccess();
        }
	}

    #pragma warning restore 1591, 0414
    
} // of namespace Briririx.Adm.DeviceModel.Container.DmaSegment

using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

//@CodeCopy
namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    /// <summary>
    ///  Adm DeviceModel <para />
    ///  Base folder - /Segment
    /// </summary>
    [TreenodeCommContext("Area", "Segment")]
    public class SegmentOnlineSessionContainer : DataObjectContainerBase
    {
        public AlarmsOnlineContainer Alarms;

        public FFStatisticsOnlineContainer FFStatistics;

        public SegmentGeneralOnlineSessionContainer General;

        public MeasuredDataOnlineSessionContainer MeasuredData;

        public ModuleOnlineContainer Module;

        public NodeManagementOnlineContainer NodeManagement;

        public SessionNodesOnlineContainer Nodes;

        public ResetOnlineSessionContainer Reset;

        public StatisticsOnlineContainer Statistics;

        /// <summary>
        ///   Resets min. and max. values of the segment
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "ResetSegmentActualMinMax.Label", "f71f346d-2a62-4bfd-9b93-f74aad889d08", "Reset Min. and Max. Values", "Label reset min and max values")]
        [NoConstraints]
        [DAWritable]
        [ConstantHelp("Briririx.Adm.DeviceModel", "ResetSegmentActualMinMax.Help", "7ed6d473-6602-43ea-a091-84a9546ecd30", "Reset Min. and Max. Values.", "Helptext reset min and max values")]
        public CommandDataObject ResetSegmentActualMinMax;

        /// <summary>
        ///   Resets min. and max. values of the nodes
        /// </summary>
        [NoConstraints]
        [ConstantHelp("Briririx.Adm.DeviceModel", "ResetNodesActualMinMax.Help", "bcdfeee4-2b52-4074-bc7e-c3cb797abe21", "Reset Min. and Max. Values.", "Helptext reset min and max values")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "ResetNodesActualMinMax.Label", "f85ef613-ec66-42af-82ae-8bd506f27925", "Reset Min. and Max. Values", "Label reset min and max values")]
        [DAWritable]
        public CommandDataObject ResetNodesActualMinMax;

        /// <summary>
        /// Resets implausible measutments during commisiong
        /// </summary>
        [DAWritable]
        [Dependency(typeof(DAWritableIfOneParameterApplicableAndTrueRule), "General.IsCommissioned")]
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Segment.ResetBaseline.Label", "780debdf-545c-4447-93de-00a542b39e4d", "Reset Baseline", "Device Model Parameter")]
        public CommandDataObject ResetBaseline;

        private IDatasetSessionManager _sessionManager;

        /// <summary>
        /// 	Override to be able to register event handlers or set some initial state.
        /// 	Be sure to call the base classes' method first!
        /// 	Always called when instance is ready to use.
        /// </summary>
        /// <param name = "name">Gets set to the name this object is called (currently same as ContainerName will be deprecated in future!)</param>
        /// <param name = "forceInternal">
        /// 	if true the object was created by an Element and will not be serialized,
        /// 	always false if there is no DataObjectContainer.
        /// </param>
        /// <param name = "initializationFinished">The handler needed to tell DataObjectContainer the last object was initialized.</param>
        /// <param name = "isSession"><c>true</c> if the structure is session based.</param>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			// The base decoration must run before the handlers are attached, since the command
			// data objects are only ready to use once it has finished.
			base.Decorate(name,forceInternal,initializationFinished,isSession);
			//#68473 
			this.ResetSegmentActualMinMax.ExecuteCommandEvent += new System.EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(this.ResetSegmentActualMinMax_ExecuteCommandEvent);
			// Each command only does work once its handler is attached here; a command whose
			// handler is missing never gets ExecutionFinishedWithSuccess from this class.
			this.ResetNodesActualMinMax.ExecuteCommandEvent += new System.EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(this.ResetNodesActualMinMax_ExecuteCommandEvent);
            this.ResetBaseline.ExecuteCommandEvent += ResetBaseline_ExecuteCommandEvent;
		}

        /// <param name="initData">The init data.</param>
        public override void Initialize(IDictionary initData)
        {
            // The session manager has to come from initData under the key "SessionManager"; if the
            // entry is missing or of another type, the "as" cast yields null and the contract
            // check below stops initialization.
            _sessionManager = initData["SessionManager"] as IDatasetSessionManager;
            DbC.RequireMemberNotNull(this, _sessionManager);
            // The base initialization runs only after the session manager is stored and checked,
            // so a failed check leaves the base uninitialized.
            base.Initialize(initData);
        }

        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CommandExecutionEventArgs"/> instance containing the event data.</param>
        private void ResetSegmentActualMinMax_ExecuteCommandEvent(object sender, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
        {
            //Resets all actual minimums and maximums to the actual value
			this.MeasuredData.H1_DC_UNBALANCE.ActualMinimum.Value = this.MeasuredData.H1_DC_UNBALANCE.Actual.Value;
			// Setting both minimum and maximum to the current actual value starts a new tracking
			// window. For example, an actual of 12 with min 5 and max 20 becomes min 12 and max
			// 12.
			this.MeasuredData.H1_DC_UNBALANCE.ActualMaximum.Value = this.MeasuredData.H1_DC_UNBALANCE.Actual.Value;
			this.MeasuredData.H1_I.ActualMinimum.Value = this.MeasuredData.H1_I.Actual.Value;
			this.MeasuredData.H1_I.ActualMaximum.Value = this.MeasuredData.H1_I.Actual.Value;
			this.MeasuredData.H1_JITTER_LEVEL.ActualMinimum.Value = this.MeasuredData.H1_JITTER_LEVEL.Actual.Value;
			this.MeasuredData.H1_JITTER_LEVEL.ActualMaximum.Value = this.MeasuredData.H1_JITTER_LEVEL.Actual.Value;
            this.MeasuredData.H1_NOISE_LEVEL.ActualMinimum.Value = this.MeasuredData.H1_NOISE_LEVEL.Actual.Value;
            this.MeasuredData.H1_NOISE_LEVEL.ActualMaximum.Value = this.MeasuredData.H1_NOISE_LEVEL.Actual.Value;
			this.MeasuredData.H1_U.ActualMinimum.Value = this.MeasuredData.H1_U.Actual.Value;
			this.MeasuredData.H1_U.ActualMaximum.Value = this.MeasuredData.H1_U.Actual.Value;
			this.MeasuredData.H1_SIGNAL_LEVEL_MIN.ActualMinimum.Value = this.MeasuredData.H1_SIGNAL_LEVEL_MIN.Actual.Value;
			this.MeasuredData.H1_SIGNAL_LEVEL_MIN.ActualMaximum.Value = this.MeasuredData.H1_SIGNAL_LEVEL_MIN.Actual.Value;
			this.MeasuredData.H1_SIGNAL_LEVEL_MAX.ActualMinimum.Value = this.MeasuredData.H1_SIGNAL_LEVEL_MAX.Actual.Value;
			this.MeasuredData.H1_SIGNAL_LEVEL_MAX.ActualMaximum.Value = this.MeasuredData.H1_SIGNAL_LEVEL_MAX.Actual.Value;
			// The communication-active flag is reset in the same way as the measured values, even
			// though it lives under General rather than MeasuredData.
			this.General.D_H1_COMMUNICATION_ACTIVE.ActualMinimum.Value = this.General.D_H1_COMMUNICATION_ACTIVE.Actual.Value;
            this.General.D_H1_COMMUNICATION_ACTIVE.ActualMaximum.Value = this.General.D_H1_COMMUNICATION_ACTIVE.Actual.Value;

			// The command reports success unconditionally once every assignment has run.
			e.Command.ExecutionFinishedWithSuccess();
        }

        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CommandExecutionEventArgs"/> instance containing the event data.</param>
        private void ResetNodesActualMinMax_ExecuteCommandEvent(object sender, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
        {
            //Resets all actual minimums and maximums to the actual value
			foreach (DmaNodeOnlineUnconfigured node in this.Nodes.UNCONFIGURED_NODES_LIST)
			{
				// Unconfigured and configured nodes are kept in separate lists, so both loops are
				// needed to reset every node. An empty list simply skips its loop.
				node.MeasuredData.SIGNAL_LEVEL.ActualMinimum.Value = node.MeasuredData.SIGNAL_LEVEL.Actual.Value;
				node.MeasuredData.SIGNAL_LEVEL.ActualMaximum.Value = node.MeasuredData.SIGNAL_LEVEL.Actual.Value;
			}
			foreach (DmaNodeOnlineConfigured node in this.Nodes.CONFIGURED_NODES_LIST)
			{
				node.MeasuredData.SIGNAL_LEVEL.ActualMinimum.Value = node.MeasuredData.SIGNAL_LEVEL.Actual.Value;
				node.MeasuredData.SIGNAL_LEVEL.ActualMaximum.Value = node.MeasuredData.SIGNAL_LEVEL.Actual.Value;
			}

			// Success is reported even when both node lists are empty.
			e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Per its Dependency attribute, this command is writable only while General.IsCommissioned
        /// is applicable and true.
        /// </summary>
        private void ResetBaseline_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            //1. Clear commissioning date
            this.General.RAW_DATA.COMMISSIONING_DATE.ResetToDefault();

            //2. Reset baseline
            this.MeasuredData.BaselineReport.ResetToDefault();

            //3. Apply (to force calculation)
            if (_sessionManager.SessionManager.Frozen)
                _sessionManager.SessionManager.Unfreeze();

            // Apply is what forces the recalculation after the commissioning date and baseline are
            // cleared. The session is unfrozen first whenever it is frozen, so the Apply above it
            // is always called on an unfrozen session.
            _sessionManager.SessionManager.Apply();

            // Success is reported after Apply returns; the shown code does not check the outcome
            // of Apply.
            e.Command.ExecutionFinishedWithSuccess();
        }
    }
}

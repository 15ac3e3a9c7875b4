/*
 * Holds the session-only state and commands of one fieldbus segment: per-measurement
 * sub-containers, virtual status flags computed by dependency rules from mode and status
 * parameters, and four commands. Initialize takes four collaborators from the init data and checks
 * them before base initialization. Decorate then activates the segment checker, wires three
 * command handlers and labels the commissioning button. The handlers either move a node address
 * from the unconfigured list into a free configured slot, or start coroutine sequences. In these
 * sequences, SetSegmentMode runs SetSegmentModeInternal as a child: it reads the parent adapter's
 * MODE_BLK, switches its target to the value the code marks as Auto if needed, writes H1_MODE, and
 * optionally restores the old target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.Adm.DeviceModel.Container;
using DmaSegment = Briririx.Adm.DeviceModel.Container.DmaSegment;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Services.ProtocolSpecific.FF;
using BrinoLin.Services.Application.UserInteraction.MessagingService;


namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// Topology, FDConfigured, FDUnconfigured, H1_MODE, LastHistoryExportDate, Context and Treenode
    /// are used below but not declared in this class, so they come from
    /// TBAdmSegmentOnlineContainerBase or its ancestors.
    /// </summary>
    [SessionOnlyContainer()]
    public class TBAdmSegmentOnlineSessionContainer : TBAdmSegmentOnlineContainerBase
    {
        #region Members

        #region AcyclicReadings
        /// <summary>
        /// Seven nested session containers, one for each acyclic segment reading named by its
        /// field; this class declares them but does not touch them in its own methods.
        /// </summary>
        public AdmSegment.H1_U_OnlineSessionContainer H1_U;
        public AdmSegment.H1_I_OnlineSessionContainer H1_I;
        public AdmSegment.H1_DC_UNBALANCE_OnlineSessionContainer H1_DC_UNBALANCE;
        public AdmSegment.H1_SIGNAL_LEVEL_MIN_OnlineSessionContainer H1_SIGNAL_LEVEL_MIN;
        public AdmSegment.H1_SIGNAL_LEVEL_MAX_OnlineSessionContainer H1_SIGNAL_LEVEL_MAX;
        public AdmSegment.H1_NOISE_LEVEL_OnlineSessionContainer H1_NOISE_LEVEL;
        public AdmSegment.H1_JITTER_LEVEL_OnlineSessionContainer H1_JITTER_LEVEL;
        #endregion

        /// <summary>
        /// The segment's H1_TAG read at low priority (as the navigation tree's segment node reads
        /// it), for the oscilloscope channel descriptions of the measurements session.
        /// </summary>
        [ProcessClassAttributes]
        [DeviceParameter("H1_TAG")]
        [ConstantContextEntry("Priority", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.Priority.Low)]
        public Briririx.ZenraFen.DeviceModel.DataObjects.H1_TAG H1_TAG_LowPrio;

        /// <summary>
        /// SegmentChecker is activated with Topology in Decorate; TopologyLimits carries no
        /// attributes and is not used by this class's code.
        /// </summary>
        public DmaSegment.TopologyLimitsOnlineContainer TopologyLimits;
        public DmaSegment.SegmentCheckerSessionContainer SegmentChecker;
        #region Virtual properties
        #region TreeXDStatus
        /// <summary>
        /// Identification value of a segment tree: Extended Diagnosis status of AD including Cable Alarm
        /// </summary>
        [Dependency(typeof(Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies.TreeXDStatusDependency), "^.RB_MODE_BLK.TARGET",
                                                                                                        "^.System.XD_STATUS")]
        [DynamicEnumerationEnum(typeof(TreeExpertSystemStatusEnum))]
        [VirtualDeviceParameter()]
        [NoConstraints()]
        public EnumerationDataObject TreeXDStatus;

        #endregion

        #region IsEnabled
        /// <summary>
        /// Checks, whether a Segment is enabled. If a segment is enabled, it can be measured.
        /// </summary>
        [Dependency(typeof(Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies.IsSegmentEnabledRule), "H1_MODE")]
        [VirtualDeviceParameter()]
        [NoConstraints()]
        public BooleanDataObject IsEnabled;
        #endregion

        #region IsCommissioned
        /// <summary>
        /// Checks, whether a Segment is commissioned
        /// </summary>
        [Dependency(typeof(Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies.IsSegmentCommissionedRule), "H1_MODE")]
        [VirtualDeviceParameter()]
        [ConstantTrueImage("DataTypes.Images", "General.Result.Success.16px", "1aba8773-6775-4ded-98c5-b0607fb758f2")]
        [NoConstraints()]
        public BooleanDataObject IsCommissioned;
        #endregion

        #region IsUncommissionedAndNotInOOS
        /// <summary>
        /// Is Uncommissioned & Not In OOS
        /// </summary>
        [Dependency(typeof(Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies.IsUncommissionedAndNotInOOSRule), "RB_H1_MODE",
                                                                                                                "^.RB_MODE_BLK.NORMAL")]
        [VirtualDeviceParameter()]
        [ConstantTrueImage("DataTypes.Namur.Icons", "DeviceStatus.UnderTest", "08a55581-079f-4c01-b4b0-dffe6d541516")]
        [NoConstraints()]
        public BooleanDataObject IsUncommissionedAndNotInOOS;
        #endregion

        #region IsAdmConnected
        /// <summary>
        /// 0: Not connected to AD, Not polled by GW, Communication failed due to medium error, Device lost, Medium error
        /// 1: Device found and connected to AD
        /// </summary>
        [Dependency(typeof(Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies.IsAdmConnectedRule), "^.System.XD_STATUS.SYSTEM_STATUS")]
        [VirtualDeviceParameter()]
        [NoConstraints()]
        public BooleanDataObject IsAdmConnected;
        #endregion
        #endregion

        #region Sessions
        #region AddUnconfiguredToConfigured
        /// <summary>
        /// Starts not writable and is allowed to be written only in block mode Auto. Decorate
        /// attaches AddUnconfiguredToConfigured_ExecuteCommandEvent, which reads the node address
        /// from the command argument.
        /// </summary>
        [DAWritable(Initial = false)]
        [DAWritableInBlockMode(EBlockMode.Auto)]
        [NoConstraints()]
        public SessionFreezingCommandDataObject AddUnconfiguredToConfigured;

        /// <summary>
        /// Carries the MODE_BLK read and both MODE_BLK and H1_MODE writes issued by the
        /// SetSegmentModeInternal sequence.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _explicitCommServer;
        /// <summary>
        /// Taken from the init data under "SessionManager" and required to be non-null in
        /// Initialize.
        /// </summary>
        private IDatasetSessionManager _sessionManager;
        /// <summary>
        /// Shows the warning dialog when no free configured slot exists for a node being added.
        /// </summary>
        private IMessagingServer _messagingServer;
        /// <summary>
        /// Every command handler builds its SequenceContext from this domain string, so it must be
        /// set before any command runs; Initialize enforces that.
        /// </summary>
        private string _sequenceDomain;
        #endregion

        #region DisableSegment
        /// <summary>
        /// Starts not writable; writability is then driven by DAWritableIfTrueRule over IsEnabled
        /// and IsAdmConnected. Executing it switches H1_MODE to Out_Of_Service.
        /// </summary>
        [Dependency(typeof(DAWritableIfTrueRule), "IsEnabled", "IsAdmConnected")]
        [DAWritable(Initial = false)]
        [NoConstraints()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "Command.DisableSegment.Text", "6bf4f1cb-f25e-4a4e-b53e-8caa848b249c", "Disable Segment", "Text shown on button for disabling a segment.")]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "Command.DisableSegment.Help", "cb5baf8f-a8c4-42da-b923-df7a728ca75e", "Disable Segment Help", "Help text for button for disabling a segment.")]
        public CommandDataObject DisableSegment;
        #endregion

        #region StartCommissioning
        /// <summary>
        /// Writability depends on IsAdmConnected alone. Its label is a placeholder here and is
        /// replaced in Decorate with a text that carries the one-based segment number.
        /// </summary>
        [Dependency(typeof(DAWritableIfTrueRule), "IsAdmConnected")]
        [DAWritable(Initial = false)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "Command.StartCommissioning.Help", "744b3c44-716d-4278-93a7-74044c7352ef", "Start Commissioning Help", "Help text for button for commissioning a segment.")]
        [DynamicLabel("*none*", "*none*", "*none*", "*none*", "*none*")]
        [NoConstraints()]
        public CommandDataObject StartCommissioning;
        #endregion

        #region ResetCommissioning
        /// <summary>
        /// Writability is driven by IsCommissioned and IsAdmConnected. Executing it switches
        /// H1_MODE to Auto through the same sequence that DisableSegment uses.
        /// </summary>
        [Dependency(typeof(DAWritableIfTrueRule), "IsCommissioned", "IsAdmConnected")]
        [DAWritable(Initial = false)]
        [NoConstraints()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "Command.ResetCommissioned.Text", "2953497b-b0ec-43ad-8e09-5a4ca0647a39", "Reset Commissioning", "Text shown on button for resetting a commissioned segment.")]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "Command.ResetCommissioned.Help", "482cba45-4354-48e9-869e-17fc0b531298", "Reset Commissioning Help", "Help text for button for resetting a commissioned segment.")]
        public CommandDataObject ResetCommissioning;
        #endregion

        #endregion

        #endregion

        #region Initialization & Decoration
        /// <summary>
        /// An 'as' cast gives null for a missing key or an object of another type. Both cases are
        /// caught by the DbC checks that follow, before base.Initialize runs.
        /// </summary>
        public override void Initialize(System.Collections.IDictionary initData)
        {
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _sessionManager = initData["SessionManager"] as IDatasetSessionManager;
            _messagingServer = initData["MessagingService"] as IMessagingServer;
            _sequenceDomain = initData["SequenceDomain"] as string;

            DbC.RequireMemberNotNull(this, _explicitCommServer);
            DbC.RequireMemberNotNull(this, _sessionManager);
            DbC.RequireMemberNotNull(this, _messagingServer);
            DbC.RequireMemberNotNull(this, _sequenceDomain);

            // Called only after all four fields are set and checked. A failed check therefore
            // stops initialization before the base class does any of its work.
            base.Initialize(initData);
        }

        /// <summary>
        /// The base decoration runs first. Everything after it only configures members and attaches
        /// handlers.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // Both flags are set on this one data object only. Changes to LastHistoryExportDate
            // skip session management and are not undone by a revert.
            LastHistoryExportDate.BypassSessionManagement = true;
            LastHistoryExportDate.NoRevert = true;

            // All values are changed by command
            SegmentChecker.Activate(Topology);

            // Activate command event handlers
            AddUnconfiguredToConfigured.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(AddUnconfiguredToConfigured_ExecuteCommandEvent);
            // Each handler is attached once per Decorate call. StartCommissioning gets no handler
            // here.
            DisableSegment.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DisableSegment_ExecuteCommandEvent);
            ResetCommissioning.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ResetCommissioning_ExecuteCommandEvent);

            // The context entry must exist and be a U32Value; otherwise the 'as' cast yields null
            // and reading .Value throws. The value is zero-based and shown one-based, so Segment 0
            // is labelled "Segment 1".
            int segment = (int)(Context["Segment"] as U32Value).Value;
            StartCommissioning.Label = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "Command.StartCommissioning.Text", "365b7b08-ef7c-4c8f-ba16-96bcd01a2e1c", "Segment {0}", "Text shown on button for commissioning a segment.", segment+1);
        }
        #endregion
        /// <summary>
        /// Adds an unconfigured node to a configured segment.
        /// Is used to move a node from SDFU to SDIO.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>Added: 2013-09-30, Status: draft, Version: V1R3.0.0
        /// Fulfillment of Feature:
        /// pr-DeviceModel_HousingDataAdministration_Topology-Identification.2</remarks>
        void AddUnconfiguredToConfigured_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The argument is the node's bus address. It is stored as a byte in DEVICE_SET_ADDRESS
            // and later compared with DEVICE_ADDRESS in the unconfigured list.
            int address = Convert.ToInt32(e.Argument);
            //First move this node from SDFU to first empty index in SDIO
            bool isMoved = false;
            // A configured entry whose set address is 0 counts as a free slot, and only the first
            // such entry is filled. For example, with set addresses [12, 0, 0] and argument 7 the
            // list becomes [12, 7, 0].
            foreach (TBAdmFDConfiguredOnlineContainer configured in FDConfigured)
            {
                if (configured.DEVICE_SET_ADDRESS.Value == 0)
                {
                    configured.DEVICE_SET_ADDRESS.Value = (byte)address;
                    isMoved = true;
                    break;
                }
            }

            // When no slot is free, nothing is changed. The message sequence then ends the
            // command, always with an error.
            if (!isMoved)
            {
                //Nothing found so leave loop without moving
                SequenceContext context = new SequenceContext(_sequenceDomain);
                Sequence_ShowMessageNoFreeIndexFound(context, e.Command);
                return;
            }

            //Second: Now remove it from the SDFU List
            foreach (TBAdmFDUnconfiguredOnlineContainer unconfigured in FDUnconfigured)
            {
                // Clearing DEVICE_ADDRESS to 0 removes the node from the unconfigured list, and
                // the command succeeds on the first match. If no entry matches, the configured
                // slot written above keeps the address and the command still ends with an error.
                if (unconfigured.DEVICE_ADDRESS.Value == address)
                {
                    unconfigured.DEVICE_ADDRESS.Value = 0;
                    e.Command.ExecutionFinishedWithSuccess();
                    return;
                }
            }

            e.Command.ExecutionFinishedWithError();
        }

        /// <summary>
        /// Executes the modechange to Out of Service
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>Added: 2013-09-30, Status: draft, Version: V1R3.0.0
        /// Fulfillment of Feature:
        /// pr-DeviceModel_HousingDataAdministration_Topology-Identification.2</remarks>
        void DisableSegment_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Each execution gets a new context, which meets the root-sequence requirement of
            // Sequence_SetSegmentMode.
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_SetSegmentMode(context, e.Command, SegmentModeEnum.Out_Of_Service); 
        }

        /// <summary>
        /// Executes the modechange to Auto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>Added: 2013-09-30, Status: draft, Version: V1R3.0.0
        /// Fulfillment of Feature:
        /// pr-DeviceModel_HousingDataAdministration_Topology-Identification.2</remarks>
        void ResetCommissioning_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Same path as DisableSegment; only the target mode differs.
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_SetSegmentMode(context, e.Command, SegmentModeEnum.Auto);
        }

        #region Sequences
        #region Sequence_ShowMessageNoFreeIndexFound
        /// <summary>
        /// Show a message box that at least one index in senconfigured list must contain no node.
        /// So the user should ensure that a node is removed
        /// <remarks>Added: 2013-10-07 Version: V1R3.0.0 Fulfillment of Feature: Ft-DeviceModel_HousingDataAdministration_Topology-Observation</remarks>
        /// </summary>
        private void Sequence_ShowMessageNoFreeIndexFound_Impl(
            SequenceContext context,
            CommandDataObject sender
            )
        {
            // A two-step coroutine. Step 0 issues the dialog request and step 1 finishes the
            // command, so any position above 1 means the sequence is already done.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            // Check before the step
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            switch (context.ExecutionPosition)
            {
                case 0:
                    // The dialog is a warning with only an OK button. The answer is not examined
                    // afterwards.
                    _messagingServer.ShowInputDialogRequest(
                        0,
                        new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "MesgBox.AddUnconfiguredToConfigured.NoFreeAddressFound.Title", "dc713f17-ce35-4477-91eb-9cb0b4dbeffb", "Adding Nodes failed", "Title of Messagebox which is shown when nodes cannot be added from unconfigured to configured"),
                        new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "MesgBox.AddUnconfiguredToConfigured.NoFreeAddressFound.Text", "47210d42-eaa6-41df-889b-64472b4aa644", "Configuring Node failed.\r\nPlease ensure that the configured nodes list\r\ncontains at least one empty place. (Address is 0)", "Text of Messagebox which is shown when nodes cannot be added from unconfigured to configured"),
                        InputDialogIcon.Warning,
                        InputDialogButtons.OK,
                        InputDialogButton.OK);
                    // If WaitForResponse reports that the response is pending, break leaves the
                    // switch so that the parameters are saved and the sequence resumes later at
                    // step 1. Otherwise execution falls through to step 1 in the same call.
                    context.Yield();
                    if (context.WaitForResponse(1))
                        break;
                    context.BreakAfterYield = true;

                    // Check after the request
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();
                    goto case 1;
                case 1:
                    // The command always fails on this path, whatever the user clicked, because no
                    // node was moved.
                    sender.ExecutionFinishedWithError();
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
            }

            // Waiting for the response: keep the parameters for the next step
            context.SequenceParameters[0] = sender;
        }

        /// <summary>
        /// Rebuilds the call from SequenceParameters. Slot 0 must hold the sender, as passed to
        /// ExecuteSequence and as saved by the Impl before yielding.
        /// </summary>
        [SequenceImplementationFound()]
        [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
        private void Sequence_ShowMessageNoFreeIndexFound_Proxy(SequenceContext context)
        {
            object[] p = context.SequenceParameters;
            this.Sequence_ShowMessageNoFreeIndexFound_Impl(
                context,
                (CommandDataObject)p[0]);
        }

        /// <summary>
        /// A null context is replaced by a new one, and a disposed context is rejected. The proxy
        /// is bound before execution so the coroutine can call back into the Impl on each resume.
        /// </summary>
        private void Sequence_ShowMessageNoFreeIndexFound(
            SequenceContext context,
            CommandDataObject sender)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ShowMessageNoFreeIndexFound_Proxy);

            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, sender);
        }
        #endregion

        #region Sequence_SetSegmentMode
        /// <summary>
        /// Two steps. Step 0 runs SetSegmentModeInternal as a child sequence with restore
        /// requested. Step 1 turns the child's result into success or error on the command.
        /// </summary>
        private void Sequence_SetSegmentMode_Impl(
            SequenceContext context,
            CommandDataObject sender,
            SegmentModeEnum mode
            )
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            // Check before the step
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            switch (context.ExecutionPosition)
            {
                case 0:
                    // Running the internal sequence on a child context makes its final result
                    // available here as ExecutionResult once step 1 is reached.
                    Sequence_SetSegmentModeInternal(context.NewChild(), mode, true);

                    context.Yield();
                    if (context.WaitForResponse(1))
                        break;
                    context.BreakAfterYield = true;

                    // Check after the request
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();
                    goto case 1;
                case 1:
                    // The internal sequence sets its result from whichever request failed or ran
                    // last. So a failed read, a failed write or a failed restore each end the
                    // command with an error.
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        sender.ExecutionFinishedWithSuccess();
                    }
                    else
                    {
                        sender.ExecutionFinishedWithError();
                    }
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
            }

            // Waiting for the response: keep the parameters for the next step
            context.SequenceParameters[0] = sender;
            // The slot order (0 sender, 1 mode) must match the casts in
            // Sequence_SetSegmentMode_Proxy.
            context.SequenceParameters[1] = mode;
        }

        /// <summary>
        /// Unpacks sender and mode in the order used by ExecuteSequence and by the saved
        /// SequenceParameters.
        /// </summary>
        [SequenceImplementationFound()]
        private void Sequence_SetSegmentMode_Proxy(SequenceContext context)
        {
            object[] p = context.SequenceParameters;
            this.Sequence_SetSegmentMode_Impl(
                context,
                (CommandDataObject)p[0],
                (SegmentModeEnum)p[1]);
        }

        /// <summary>
        /// Changes the mode of a segment adapter.
        /// NOTE: Must be the root sequence.
        /// <remarks>Added: 2013-10-02 Version: V1R3.0.0 </remarks>
        /// </summary>
        public void Sequence_SetSegmentMode(
            SequenceContext context,
            CommandDataObject sender,
            SegmentModeEnum mode)
        {
            // Both command handlers call this with a new context built from _sequenceDomain.
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_SetSegmentMode_Proxy);

            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, sender, mode);
        }
        #endregion

        #region Sequence_SetSegmentModeInternal
        /// <summary>
        /// Five steps: read MODE_BLK (0), force its target to the Auto value if needed (1), write
        /// H1_MODE (2), optionally restore the old target (3), and set the final result (4). Every
        /// step after a request resumes from the position passed to WaitForResponse.
        /// </summary>
        private void Sequence_SetSegmentModeInternal_Impl(
            SequenceContext context,
            SegmentModeEnum mode,
            bool restoreInitialBlockMode
            )
        {
            // These defaults apply only on the first entry. On later entries all three locals are
            // overwritten from the context's object stack.
            uint oldBlockModeTarget = 0;
            TBAdmOnlineSessionContainer segmentAdapter = null;
            bool modeWriteFailed = false;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // Locals do not survive a yield, so on every re-entry after step 0 the adapter, old
            // target and write flag are popped in the reverse of the order they were pushed at the end of the
            // method. Changing the push order there breaks these casts.
            if (context.ExecutionPosition != 0)
            {
                // Restore the local state kept while waiting for the response
                segmentAdapter = (TBAdmOnlineSessionContainer)context.PopObject();
                oldBlockModeTarget = (uint)context.PopObject();
                modeWriteFailed = (bool)context.PopObject();
            }
            // Positions 0 to 4 are valid. A higher one means the sequence already finished.
            if (context.ExecutionPosition > 4) throw new ExecutionFinishedException();

            // Check before the step
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            switch (context.ExecutionPosition)
            {
                case 0:
                    // Read the recent block mode
                    segmentAdapter = Treenode.Parent.Container as TBAdmOnlineSessionContainer;
                    // Reads the current MODE_BLK so its TARGET can be saved and restored later.
                    _explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), segmentAdapter.MODE_BLK);

                    context.Yield();
                    if (context.WaitForResponse(1))
                        break;
                    context.BreakAfterYield = true;
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();
                    goto case 1;
                case 1:
                    // Check the result of the read from the segmentAdapter
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        // A failed read ends the sequence with the read's result, and nothing is
                        // written.
                        context.SetSequenceResult(context.ExecutionResult.Result);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }
                    oldBlockModeTarget = segmentAdapter.MODE_BLK.TARGET.Value;
                    // If the target is already the Auto value, the adapter write is skipped. Case
                    // 2 then sees the successful read result in ExecutionResult, so its check
                    // passes.
                    if (oldBlockModeTarget == 0x80)
                        goto case 2;

                    // First make the segment adapter to an automatic device
                    segmentAdapter.MODE_BLK.TARGET.Value = 0x80; // Auto-Mode
                    // PERMITTED is reset to its default together with the new target in a single
                    // MODE_BLK write.
                    segmentAdapter.MODE_BLK.PERMITTED.Value = segmentAdapter.MODE_BLK.PERMITTED.Default;

                    _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), segmentAdapter.MODE_BLK);

                    context.Yield();
                    // Resumes at step 2, where the result of this write is checked.
                    if (context.WaitForResponse(2))
                        break;
                    context.BreakAfterYield = true;
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();
                    goto case 2;
                case 2:
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        // If the adapter could not be switched, H1_MODE is left untouched and the
                        // write failure becomes the sequence result.
                        context.SetSequenceResult(context.ExecutionResult.Result);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    // Write New Mode and revert to old mode after that
                    H1_MODE.SetVariantValueAndFlags(new I32Value((int)mode), EDataObjectFlags.None);

                    _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), H1_MODE);

                    context.Yield();
                    if (context.WaitForResponse(3))
                        break;
                    context.BreakAfterYield = true;
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();
                    goto case 3;
                case 3:
                    // The old mode is restored only when the caller asks for it and it differed
                    // from Auto. If the H1_MODE write failed, the restore still runs, but that
                    // failure is kept as the result.
                    modeWriteFailed = !context.ExecutionResult.IsSuccessful();
                    if (modeWriteFailed)
                        context.SetSequenceResult(context.ExecutionResult.Result);
                    if (!restoreInitialBlockMode || oldBlockModeTarget == 0x80)
                        goto case 4;

                    // Back to the original mode
                    segmentAdapter.MODE_BLK.TARGET.Value = oldBlockModeTarget;
                    // Restores the TARGET read in step 1 and resets PERMITTED to its default. For
                    // example: read target 0x10, write 0x80, write H1_MODE, then write 0x10 back.
                    segmentAdapter.MODE_BLK.PERMITTED.VariantValue = segmentAdapter.MODE_BLK.PERMITTED.DefaultValue;

                    _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), segmentAdapter.MODE_BLK);

                    context.Yield();
                    if (context.WaitForResponse(4))
                        break;
                    context.BreakAfterYield = true;
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();
                    goto case 4;
                case 4:
                    // A failed H1_MODE write stays the result. Otherwise the result passed on is
                    // that of the last request run: the restore write if it ran, otherwise the H1_MODE write.
                    if (!modeWriteFailed)
                        context.SetSequenceResult(context.ExecutionResult.Result);

                    // Marking the sequence finished hands the result set above back to the
                    // parent's ExecutionResult in Sequence_SetSegmentMode_Impl.
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
            }

            // Waiting for the response: keep the local state and the parameters for the next step
            context.PushObject(modeWriteFailed);
            context.PushObject(oldBlockModeTarget);
            context.PushObject(segmentAdapter);
            // Slots 0 and 1 must match the casts in Sequence_SetSegmentModeInternal_Proxy.
            context.SequenceParameters[0] = mode;
            context.SequenceParameters[1] = restoreInitialBlockMode;
        }

        /// <summary>
        /// Unpacks mode and the restore flag in the order used by ExecuteSequence and by the saved
        /// SequenceParameters.
        /// </summary>
        [SequenceImplementationFound()]
        private void Sequence_SetSegmentModeInternal_Proxy(SequenceContext context)
        {
            object[] p = context.SequenceParameters;
            this.Sequence_SetSegmentModeInternal_Impl(
                context,
                (SegmentModeEnum)p[0],
                (bool)p[1]);
        }
        /// <summary>
        /// Changes the mode of a segment adapter.
        /// <remarks>Added: 2013-10-02 Version: V1R3.0.0 </remarks>
        /// </summary>
        public void Sequence_SetSegmentModeInternal(
            SequenceContext context,
            SegmentModeEnum mode,
            bool restoreInitialBlockMode)
        {
            // In this class it is called only from Sequence_SetSegmentMode_Impl, with a child
            // context and restoreInitialBlockMode set to true.
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_SetSegmentModeInternal_Proxy);

            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, mode, restoreInitialBlockMode);
        }
        #endregion
        #endregion

    }
}

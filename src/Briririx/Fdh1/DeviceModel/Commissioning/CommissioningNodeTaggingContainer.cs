/*
 * Runs a node-tag monitoring loop for a commissioning session. A Start command launches a
 * coroutine that may first enable communication, then every 100 ms copies each snapshot segment
 * node into the NodeTag array and clears the Active flag of tags whose address is no longer among
 * the active nodes. A Cancel command sets the shared _cancel flag; if monitoring is running, the
 * cancel coroutine stores its request identifier and waits until the loop exits, deactivates
 * subscribers and resumes it. Decorate wires both command handlers, and Initialize must run before
 * Start because the loop uses the session it resolves.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.Container.Commissioning;
using System.Collections.Generic;
using Briririx.Adm.DeviceModel.Snapshot;

namespace Briririx.Fdh1.DeviceModel.Commissioning
{
    /// <summary>
    /// This is the container for all the node tagging data objects.
    /// As it contains framework data objects it will be decorated by the DataObject framework.
    /// </summary>
    [SessionOnlyContainer]
    public class CommissioningNodeTaggingContainer : CommissioningNodeTaggingContainerBase
    {
        /// <summary>
        /// Sized to 256 entries by the attribute; the same array is handed to SetNode and
        /// FindAllActiveNodeTag on every monitoring cycle.
        /// </summary>
        [DataObjectContainerArray(256)]
        public CommissioningNodeTagContainer[] NodeTag;
        /// <summary>
        /// Exposes the NodeTag field itself through the base class property, so both names refer to
        /// one array.
        /// </summary>
        public override CommissioningNodeTagContainer[] NodeTag_
        {
            get
            {
                return NodeTag;
            }
        }

        /// <summary>
        /// Defaults to true; when true and the session's EnableCommunication command is writable,
        /// Start runs that command before monitoring begins.
        /// </summary>
        [DAWritable]
        [ConstantBooleanDefault(true)]
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "Snapshot.ReadDeviceInfo.Help", "b5c74124-fa51-4f99-9dd6-5454aff1ef01", "Read info of all detected field devices.", "Device Model Parameter")]
        [NoConstraints]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "Snapshot.ReadDeviceInfo.Label", "cedbf1a9-bdac-46c0-a099-548a7a2c1751", "Read device info", "Device Model Parameter")]
        public BooleanDataObject ReadDeviceInfo;

        /// <summary>
        /// Resolved in Initialize, which fails through the contract check if the entry is absent or
        /// of another type.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _explicitCommServer;
        private CommissioningSession _commissioningSession;

        #region Decorate

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // Every execution of Start or Cancel gets its own new SequenceContext and thus its own
            // request identifier.
            Start.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(StartNodeTagMonitoring_ExecuteCommandEvent);
            Cancel.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(CancelNodeTagMonitoring_ExecuteCommandEvent);

            // Field-device tag reading and the fieldbus monitor commands are marked not applicable
            // here, and the tag-import flag starts false with its source hidden.
            ReadFieldDeviceTags.IsNotApplicable = true;
            StartFieldbusMonitor.IsNotApplicable = true;
            CancelFieldbusMonitor.IsNotApplicable = true;

            AlvatecTagsImported.Value = false;
            NodeTagImportSource.IsNotApplicable = true;
        }
        #endregion

        #region Initialize

        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);

            // The cast with as yields null for a missing key or a wrong type, so
            // RequireMemberNotNull stops initialization here instead of the loop failing later.
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            DbC.RequireMemberNotNull(this, _explicitCommServer);

            _commissioningSession = _sessionManager.SessionManager.Session.Container as CommissioningSession;
            DbC.RequireMemberNotNull(this, _commissioningSession);
        }
        #endregion

        #region StartNodeTagMonitoring
        private void StartNodeTagMonitoring_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext sc = new SequenceContext(_sequenceDomain);
            Sequence_StartNodeTagMonitoring(sc, e.Command);
        }

        /// <summary>
        /// -1 means no cancel is waiting; any other value is the request identifier of a suspended
        /// cancel coroutine that the loop resumes once it exits.
        /// </summary>
        private int _nodeTagMonitoringRequestIdentifier = -1;
        /// <summary>
        /// Runs as a coroutine: each wait suspends until the pending request (command
        /// finish or timer) resumes it, so the loop below does not block the thread.
        /// </summary>
        private void Sequence_StartNodeTagMonitoring(SequenceContext context, CommandDataObject sender)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_StartNodeTagMonitoring_Steps(context, sender));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_StartNodeTagMonitoring_Steps(SequenceContext context, CommandDataObject sender)
        {
            #region Coroutine

            // Set before the first yield, so a Cancel arriving while EnableCommunication is still
            // running waits for this coroutine to wind down instead of finishing at once.
            _activeNodeTagMonitoring = true;

            // Progress stays at 50 for as long as monitoring runs and drops to 0 when it stops.
            Progress.Value = 50;
            if (ReadDeviceInfo.Value && _commissioningSession.Management.EnableCommunication.IsDAWritable)
            {
                CoroutineCommandWaiter waitForCommand = new CoroutineCommandWaiter();
                // Starts the command and suspends this coroutine until that command's finished
                // request resumes it.
                waitForCommand.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, _commissioningSession.Management.EnableCommunication);
                yield return context.WaitForResponse();
            }

            ActivateNodeSubscribers();

            List<byte> activeAddresses;
            uint i;
            bool active;
            SnapshotNode node;
            CommissioningNodeTagContainer nodeTag;
            bool nodeTagExistsInNodeList;

            // _cancel is checked only between iterations, so a cancel takes effect after the
            // current 100 ms delay has elapsed.
            while (!_cancel)
            {
                #region Set node tags

                activeAddresses = new List<byte>();
                // Slots 0 to TotalNodeCount-1 are read, and the first ActiveNodeCount of them
                // count as active; with Total 5 and Active 3, slots 0 to 2 are active and slots 3
                // and 4 are not.
                for (i = 0; i < _commissioningSession.Snapshot.Segment.TotalNodeCount.Value; i++)
                {
                    active = (i < _commissioningSession.Snapshot.Segment.ActiveNodeCount.Value);
                    node = _commissioningSession.Snapshot.Segment.Node[i];

                    SetNode(NodeTag, node.Address.Value, node.TAG.Value, node.DeviceID.Value, node.DeviceIDInternal.Value, active, node.FF_IS_LAS.Value);
                    if (active)
                        activeAddresses.Add(node.Address.Value);
                }

                // Every tag returned by FindAllActiveNodeTag whose address is not in this cycle's
                // active list is set inactive, for example a device that has dropped off the
                // segment since the last cycle.
                CommissioningNodeTagContainer[] activeNodeTags = FindAllActiveNodeTag(NodeTag);
                for (int j = 0; j < activeNodeTags.Length; j++)
                {
                    nodeTag = activeNodeTags[j];
                    nodeTagExistsInNodeList = false;
                    foreach (byte address in activeAddresses)
                    {
                        if (nodeTag.Address.Value == address)
                            nodeTagExistsInNodeList = true;
                    }
                    if (!nodeTagExistsInNodeList)
                        nodeTag.Active.Value = false;

                }
                #endregion

                // The Start command is finished after the first refresh; the state check stops
                // later iterations from finishing it again.
                if (sender.State == ECommandState.ExecutingCommand)
                    sender.ExecutionFinishedWithSuccess();

                _moduleTimerServer.DelayRequest(context.RequestIdentifier, new TimeSpan(0, 0, 0, 0, 100));
                yield return context.WaitForResponse();
            }

            // cancel monitoring

            if (sender.State == ECommandState.ExecutingCommand)
                sender.ExecutionFinishedWithSuccess();

            // Cleanup runs only after the loop has exited, either through a cancel that arrived
            // before it started or through one seen between iterations.
            DeactivateNodeSubscribers();

            _activeNodeTagMonitoring = false;

            Progress.Value = 0;

            if (_nodeTagMonitoringRequestIdentifier != -1)
            {
                // The field is reset to -1 before resuming, so the resumed cancel, or a later
                // Start, never finds a stale identifier.
                int requestIdentifier = _nodeTagMonitoringRequestIdentifier;
                _nodeTagMonitoringRequestIdentifier = -1;
                CoRoutine.ContinueSequence(requestIdentifier);
            }

            #endregion
        }
        #endregion


        #region CancelNodeTagMonitoring
        /// <summary>
        /// Shared by both coroutines: the cancel coroutine sets it to stop the loop and clears it
        /// only after monitoring has stopped, so a later Start can run the loop again.
        /// </summary>
        private bool _cancel;
        private bool _activeNodeTagMonitoring;

        private void CancelNodeTagMonitoring_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext sc = new SequenceContext(_sequenceDomain);
            Sequence_CancelNodeTagMonitoring(sc, e.Command);
        }
        /// <summary>
        /// The sender may be null; in that case no command is marked finished at the end.
        /// </summary>
        public void Sequence_CancelNodeTagMonitoring(SequenceContext context, CommandDataObject sender)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_CancelNodeTagMonitoring_Steps(context, sender));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_CancelNodeTagMonitoring_Steps(SequenceContext context, CommandDataObject sender)
        {
            #region Coroutine

            // Set first so the monitoring loop leaves at its next check, even while it is
            // suspended in its delay.
            _cancel = true;

            // When monitoring is not running there is nothing to wait for, and the reset happens
            // immediately.
            if (_activeNodeTagMonitoring)
            {
                _nodeTagMonitoringRequestIdentifier = context.RequestIdentifier;
                yield return context.WaitForResponse();
            }

            // Runs only after monitoring has stopped, so the loop cannot overwrite tags while they
            // are being reset.
            ResetInvalidModifiedFieldDeviceTags();
            _cancel = false;

            if (sender != null)
                sender.ExecutionFinishedWithSuccess();

            #endregion
        }
        #endregion
    }
}

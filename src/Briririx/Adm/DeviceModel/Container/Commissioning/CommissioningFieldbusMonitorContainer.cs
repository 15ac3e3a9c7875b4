/*
 * Runs a fieldbus monitor session as resumable sequences on a commissioning session, collecting
 * the tag and device id that active nodes of the selected segment report over the bus. The start
 * sequence waits for the segment's node short list to synchronize and gathers the addresses of
 * active nodes. It then subscribes to the segment's communication-active value, enables the
 * monitor by writing C_MONITOR_ENABLE, and runs the tag-reading child sequence, which polls
 * D_H1_FRAMES and parses frames until every node is tagged, the tag time-out passes or a cancel is
 * seen. Afterwards the monitor is disabled and the subscription removed. The cancel sequence and
 * the start sequence share _activeFieldbusMonitor, _cancelFieldbusMonitor and
 * _monitorRequestIdentifier, so a cancel waits until the start sequence finishes and is then
 * resumed by it. Initialize must run before any sequence, because the sequences use the services
 * it stores.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Globalization;

using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;

using PrireLin.Services.Infrastructure.ModuleTimerService;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.Services.CommonLibrary;
using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;

using Filters = PrireLin.Frameworks.DataObjects.Filters;
using Briririx.DataTypes;
#endregion

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
    /// <summary>
    /// Container that provides DataObjects for the Tag Import
    /// </summary>
    [TreenodeCommContext("Area", "System")]
    [SessionOnlyContainer]
    public class CommissioningFieldbusMonitorContainer : DataObjectContainerBase, ISyncSubscriber
    {
        /// <summary>
        /// Delay in milliseconds before the first buffer read, and between polls when a read
        /// returns no data bytes.
        /// </summary>
        const int StandardDelay = 250;

        /// <summary>
        /// Request identifier of a cancel sequence waiting for the start sequence to finish; -1
        /// means no cancel is waiting, and the start sequence resets it to -1 when it resumes that
        /// cancel.
        /// </summary>
        private int _monitorRequestIdentifier = -1;

        #region Public DataObjects
        /// <summary>
        /// Progress shown while tags are read: Max is set to the number of active nodes, and Value
        /// is set to how many of them are no longer untagged.
        /// </summary>
        public PrireLin.Frameworks.DataObjects.DefaultTrees.ProgessStatusCommandContainer Monitoring;

        [ConstantHelp("Briririx.Adm.DeviceModel", "C_MONITOR_ENABLE.Help", "ae1752e3-4ce1-487c-8cfc-78fe8e4845a1", "Enable Fieldbus Monitor", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_MONITOR_ENABLE.Label", "dcdd2e55-c53b-4d2e-be8f-83dc9f11dcc2", "Enable Fieldbus Monitor", "Device Model Parameter")]
        [DeviceParameterWritable]
        [NoConstraints]
        [ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U16ToU8))]
        [RequiredCapabilities(1UL)]
        public U8DataObject C_MONITOR_ENABLE;

        [ConstantHelp("Briririx.Adm.DeviceModel", "D_MONITOR_ENABLE.Help", "524b0e96-f579-44dc-b6ea-90bce13fbfaa", "Enable Fieldbus Monitor", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_MONITOR_ENABLE.Label", "1afb7308-2908-4d6e-bdcb-3292db9f9612", "Enable Fieldbus Monitor", "Device Model Parameter")]
        [DeviceParameter]
        [NoConstraints]
        [ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U16ToU8))]
        [RequiredCapabilities(1UL)]
        public U8DataObject D_MONITOR_ENABLE;

        /// <summary>
        /// Raw monitor buffer read repeatedly by the sequences; before each read a
        /// FieldbusMonitorSettings context entry carries the request and link counters, and
        /// ParseReadFramesResponse splits the returned value.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FRAMES.Help", "211a685a-2de4-4135-b195-42e000559278", "Fieldbus Monitor Data", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FRAMES.Label", "baecfc82-2994-4a8e-8b99-96e24087eef4", "Fieldbus Monitor Data", "Device Model Parameter")]
        [DeviceParameter]
        [NoConstraints]
        [RequiredCapabilities(1UL)]
        public ByteArrayDataObject D_H1_FRAMES;

        /// <summary>
        /// State of the monitor run, moving from Initializing through ProcessTags and
        /// ProcessingNode to Idle or TagListIncomplete; ChangedIndication can set NoCommunication
        /// while it is still ProcessTags.
        /// </summary>
        [ConstantEnumerationDefault((int)TagImportStateEnum.Initializing)]
        [DynamicEnumerationEnum(typeof(TagImportStateEnum))]
        [NoConstraints]
        public EnumerationDataObject TagImportState;

        #endregion
        #region Internal DataObjects

        #endregion
        #region Constructors


        #endregion
        #region Private Fields

        /// <summary>
        /// Services taken from the init dictionary by Initialize; the sequences use them without
        /// further null checks.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _explicitCommServer;
        private IModuleTimerServer _moduleTimerServer;
        private IDatasetSessionManager _sessionManager;
        private CommissioningSessionBase _commissioningSession;

        /// <summary>
        /// Segment id read from the UI mode when the start sequence begins; it is ORed into the
        /// enable value.
        /// </summary>
        private byte _selectedSegmentId;
        /// <summary>
        /// Time of the last accepted node tag, compared against the 30 second limit in
        /// TagTimeoutOccured.
        /// </summary>
        private DateTime _tagTime;
        /// <summary>
        /// _activeFieldbusMonitor is true while the start sequence runs, so Sequence_Cancel only
        /// waits when there is something to cancel; _cancelFieldbusMonitor is polled by the wait
        /// and read loops and cleared again by the cancel sequence once it is resumed.
        /// </summary>
        private bool _activeFieldbusMonitor, _cancelFieldbusMonitor;

        #endregion
        #region ContainerBase Methods
        /// <summary>
        /// This method should be used to retrieve services, create additional sub components and set up the expansion.
        /// </summary>
        /// <param name="initData">
        /// This dictionary contains the Data Object Server and if it is a dynamic instance, the Process Data providing data object.
        /// </param>
        public override void Initialize(System.Collections.IDictionary initData)
        {
            // Base initialization runs first so the container is set up before the services are
            // looked up.
            base.Initialize(initData);

            // The as casts give null if a key maps to an object of another type, and the following
            // DbC checks turn that into a contract failure instead of a later null reference.
            _explicitCommServer = initData["ExplicitMainPortDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            _sessionManager = initData["SessionManager"] as IDatasetSessionManager;

            DbC.RequireMemberNotNull(this, _explicitCommServer);
            DbC.RequireMemberNotNull(this, _moduleTimerServer);
            DbC.RequireMemberNotNull(this, _sessionManager);

            // The commissioning session is the container of the current dataset session; the
            // sequences reach the selected segment, its node list and its UI mode lock through it.
            _commissioningSession = _sessionManager.SessionManager.Session.Container as CommissioningSessionBase;
            DbC.RequireMemberNotNull(this, _commissioningSession);
        }


        #endregion
        #region Private Sequences

        /// <summary>
        /// Starts a sequence that monitors frames on the fieldbus.
        /// </summary>
        public void Sequence_StartFieldbusMonitor(SequenceContext context)
        {
            // Public entry point; it hands the proxy to ExecuteSequence with no parameters, and
            // the coroutine runtime re-enters the implementation with a growing ExecutionPosition.
            ExecuteSequence(context, new SequenceFunction(Sequence_StartFieldbusMonitor_Proxy_446E3711), new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_StartFieldbusMonitor_Proxy_446E3711(SequenceContext context)
        {
            Sequence_StartFieldbusMonitor_Impl_446E3711(context);
        }

        /// <summary>
        /// Coroutine body: each call resumes at context.ExecutionPosition, where positions 1 to 7
        /// are the points after an asynchronous wait and the named constants from 10 up are only
        /// jump targets within a single call. Locals survive between calls by being pushed at the
        /// end and popped at the start in reverse order, so both lists must stay mirror images
        /// whenever a local is added or removed.
        /// </summary>
        private void Sequence_StartFieldbusMonitor_Impl_446E3711(SequenceContext context)
        {
            const int WaitForNodeList = 10;
            const int Unsubscribe = 11;
            const int Done = 12;

            // Setup
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            
            // Requests data object locks and a snapshot for this step; every path that reaches
            // Done switches this to releasing the locks.
            context.ExecutionState = SequenceContext.SequenceExecutionState.RequestDataObjectLocksAndSnapshot;
            
            List<byte> untaggedNodes = default(List<byte>);
            NodesShortListItem node = default(NodesShortListItem);
            AsyncResult savedResult = default(AsyncResult);
            int requestIdentifier = default(int);
            NodesShortListItem[] nstArray = null;
            int i = default(int);
            
            // Position 0 is the first call and has no saved locals; every later call pops them, i
            // first because it was pushed last.
            if (context.ExecutionPosition != 0)
            {
                i = (int)context.PopObject();
                nstArray = (NodesShortListItem[])context.PopObject();
                requestIdentifier = (int)context.PopObject();
                savedResult = (AsyncResult)context.PopObject();
                node = (NodesShortListItem)context.PopObject();
                untaggedNodes = (List<byte>)context.PopObject();
            }

            // Only resume positions 0 to 7 are valid entry points.
            if (context.ExecutionPosition > 7)
                throw new ExecutionFinishedException();
            
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
            
                    // Marks the monitor as running so a cancel that arrives from now on waits for
                    // this sequence to finish.
                    _activeFieldbusMonitor = true;
                    
                    // The caller must already own the UI mode lock; the segment id is read from
                    // the same UI mode so it matches the locked selection.
                    DbC.Require(this, _commissioningSession.UIMode_.IsLockOwner_.Value, "UIMode has to be locked!");
                    _selectedSegmentId = _commissioningSession.UIMode_.SegmentId_.Value;
                
                    // Set monitor state to initializing
                    TagImportState.Value = (int)TagImportStateEnum.Initializing;
                    
                    // Reset Monitor progress
                    Monitoring.Progress.Value = 0;
                    
                    // Pattern used at every wait: if WaitForResponse(1) returns true the switch is
                    // left, the locals are pushed and the method returns, and a later call at
                    // position 1 continues; otherwise the response is already there and control
                    // jumps straight to case 1 in this call.
                    _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                    context.Yield ();
                    if (context.WaitForResponse(1))
                        break;
                    context.BreakAfterYield = true;
                    goto case 1;

                // Asks for the node short list to be refreshed, then polls it in WaitForNodeList
                // until it is synchronized.
                case 1:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                    ((DataObjectBase)_commissioningSession.Commissioning.Segment.SelectedSegment.Nodes.NODES_SHORT_LIST).RefreshDesired();
                    goto case WaitForNodeList;

                case WaitForNodeList:
                    // Wait until the node list is synchronized
                    if (! ((DataObjectBase)_commissioningSession.Commissioning.Segment.SelectedSegment.Nodes.NODES_SHORT_LIST).IsSourceSynchronized && ! _cancelFieldbusMonitor)
                    {
                        // While the list is not synchronized and no cancel is set, waits 100 ms
                        // and comes back through case 2 to check again; once it is synchronized,
                        // refreshing is turned off.
                        _moduleTimerServer.DelayRequest (context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
                        context.Yield ();
                        if (context.WaitForResponse(2))
                            break;
                        context.BreakAfterYield = true;
                        goto case 2;
                    }
                    ((DataObjectBase)_commissioningSession.Commissioning.Segment.SelectedSegment.Nodes.NODES_SHORT_LIST).NoRefreshDesired();
                    
                    // Only nodes whose status reports them active are collected; their addresses
                    // are the set the tag reader must resolve.
                    untaggedNodes = new List<byte>();
                    
                    nstArray = _commissioningSession.Commissioning.Segment.SelectedSegment.Nodes.NODES_SHORT_LIST.Value;
                    for(i = 0; i < nstArray.Length; i++)
                    {
                        node = nstArray[i];
            
                        if (node.STATUS.NodeActive == true)
                            untaggedNodes.Add(node.ADDRESS);
                    }
                    
                    // With an empty list, or when a cancel was seen during the wait, the else
                    // branch sets the "No active nodes found" result and skips to Done without
                    // subscribing or touching the monitor.
                    if (untaggedNodes.Count > 0 && !_cancelFieldbusMonitor)
                    {
                        // Update monitor state
                        TagImportState.Value = (int)TagImportStateEnum.ProcessTags;
                    
                        // Prepare monitor progress
                        Monitoring.Progress.Max = (uint)untaggedNodes.Count;
                        
                        _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                        context.Yield ();
                        if (context.WaitForResponse(3))
                            break;
                        context.BreakAfterYield = true;
                        goto case 3;
                    }
                    else // No active nodes found
                    {
                        // Goes straight to Done rather than Unsubscribe because no subscription
                        // has been made yet on this path.
                        context.SetSequenceResult(new CoDIAException("No active nodes found"));
                        goto case Done;
                    }

                case 2:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                    goto case WaitForNodeList;

                // From here on the sequence is subscribed, so every later exit passes through
                // Unsubscribe before Done.
                case 3:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                    // Subscribe for communication state
                    ((SyncPublisherBase)_commissioningSession.Commissioning.Segment.SelectedSegment.General.D_H1_COMMUNICATION_ACTIVE.Actual).AddUsingSubscriberFireUpdate(this);
                
                    // Enable bus monitor
                    C_MONITOR_ENABLE.Value = Convert.ToByte(20 | _selectedSegmentId);
                    // The enable value is 20 ORed with the segment id, e.g. segment 3 gives 20 | 3
                    // = 23; the write runs as a child sequence whose response arrives at case 4.
                    _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), C_MONITOR_ENABLE);
                    context.Yield ();
                    if (context.WaitForResponse(4))
                        break;
                    context.BreakAfterYield = true;
                    goto case 4;

                case 4:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                
                    // The child response must be a write response; its success decides whether the
                    // monitor is treated as enabled.
                    DbC.AssertResponseType(this, context, typeof(WriteDataObjectResponse));
                
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        // Counters (0, 0) are set for this first buffer read; a failure of this
                        // read is reported as a failure to reset the monitor FIFO.
                        D_H1_FRAMES.SetContextEntry("Adm.FieldbusMonitorSettings", new ModbusCommunicationContext.FieldbusMonitorSettings(0, 0));
                        _explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_H1_FRAMES);
                                
                        context.Yield ();
                        if (context.WaitForResponse(5))
                            break;
                        context.BreakAfterYield = true;
                        goto case 5;
                    }
                    else
                    {
                        // Failing to enable still goes through Unsubscribe so the subscription
                        // added in case 3 is removed.
                        context.SetSequenceResult(new CoDIAException("Failed to enable Bus Monitor"));
                        goto case Unsubscribe;
                    }

                case 5:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                
                    DbC.AssertResponseType(this, context, typeof(ReadDataObjectResponse));
                
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        Log.Debug(this, "Bus Monitor enabled");
                
                        // Runs the tag reader as a child sequence with the active node list; that
                        // child removes entries from the same list object as nodes are tagged.
                        Sequence_ReadNodeTags(context.NewChild(), untaggedNodes);
                        context.Yield ();
                        if (context.WaitForResponse(6))
                            break;
                        context.BreakAfterYield = true;
                        goto case 6;
                    }
                    else
                    {
                        context.SetSequenceResult(new CoDIAException("Failed to reset Bus Monitor FIFO"));
                        goto case Unsubscribe;
                    }

                case 6:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                
                    // Keeps the tag reader's result, holding the NodeTagInfo array on success,
                    // because the disable write in the next step replaces context.ExecutionResult;
                    // the enable value is then set to 0 for that write.
                    savedResult = context.ExecutionResult.Result;
                
                    // Disable bus monitor
                    C_MONITOR_ENABLE.Value = 0;
                    _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), C_MONITOR_ENABLE);
                    context.Yield ();
                    if (context.WaitForResponse(7))
                        break;
                    context.BreakAfterYield = true;
                    goto case 7;

                case 7:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                
                    DbC.AssertResponseType(this, context, typeof(WriteDataObjectResponse));
                
                    // On a successful disable the saved tag reader result becomes this sequence's
                    // result; a failed disable replaces it with an exception.
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        Log.Debug(this, "Bus Monitor disabled");
                        context.SetSequenceResult(savedResult);
                    }
                    else
                    {
                        context.SetSequenceResult(new CoDIAException("Failed to disable Bus Monitor"));
                    }
                    goto case Unsubscribe;

                // Removes this container from the communication-active subscribers, matching the
                // AddUsingSubscriberFireUpdate call in case 3.
                case Unsubscribe:
                    // Unsubscribe for communication state
                    ((SyncPublisherBase)_commissioningSession.Commissioning.Segment.SelectedSegment.General.D_H1_COMMUNICATION_ACTIVE.Actual).RemoveUsingSubscriber(this);
                    goto case Done;

                case Done:
                    _activeFieldbusMonitor = false;
                    
                    // If a cancel stored its request identifier while this sequence ran, that
                    // cancel is resumed now, after _activeFieldbusMonitor has been cleared, and
                    // the identifier is reset to -1.
                    if (_monitorRequestIdentifier != -1)
                    {
                       requestIdentifier = _monitorRequestIdentifier;
                       _monitorRequestIdentifier = -1;
                       CoRoutine.ContinueSequence(requestIdentifier);
                    }
                    
                    // Done
                    context.ExecutionState = SequenceContext.SequenceExecutionState.ReleaseDataObjectLocks;
                    return;
            }
            // Reached only when a wait broke out of the switch; the push order is the reverse of
            // the pop order at the top.
            context.PushObject (untaggedNodes);
            context.PushObject (node);
            context.PushObject (savedResult);
            context.PushObject (requestIdentifier);
            context.PushObject (nstArray);
            context.PushObject (i);
        }
        #endregion


        /// <summary>
        /// Reads frames from the fieldbus monitor until a tag is received for every untagged node,
        /// the tag time-out occurs or the monitor is cancelled.
        /// </summary>
        /// <param name="context">The current context</param>
        /// <param name="untaggedNodes">Node addresses that are not yet tagged</param>
        private void Sequence_ReadNodeTags(SequenceContext context, List<byte> untaggedNodes)
        {
            // The untagged node list is passed as the only sequence parameter and read back from
            // SequenceParameters on each re-entry.
            ExecuteSequence(context, new SequenceFunction(Sequence_ReadNodeTags_Proxy_ABE6E292), new object[] { untaggedNodes });
        }

        [SequenceImplementationFound]
        private void Sequence_ReadNodeTags_Proxy_ABE6E292(SequenceContext context)
        {
            // Reads the parameter on every entry, so the list written back at the end of the
            // previous call is the one used.
            object[] parameters = context.SequenceParameters;
            Sequence_ReadNodeTags_Impl_ABE6E292(context, (List<byte>)parameters[0]);
        }

        /// <summary>
        /// Implementation of the node tag reading; the sequence result holds the received node tags.
        /// </summary>
        /// <param name="context">The current context</param>
        /// <param name="untaggedNodes">Node addresses that are not yet tagged</param>
        private void Sequence_ReadNodeTags_Impl_ABE6E292(SequenceContext context, List<byte> untaggedNodes)
        {
            // Coroutine body of the tag reader; resume positions are 1 to 5 and the named
            // constants 10 to 16 are jump targets inside one call. The loop reads the monitor
            // buffer, turns its bytes into frames, and handles each identification response until
            // the loop condition ends it.
            const int ReadLoopStart = 10;
            const int ReadFrames = 11;
            const int NextFrame = 12;
            const int AddNodeTag = 13;
            const int CheckMasterNode = 14;
            const int ReadLoopCondition = 15;
            const int Done = 16;

            // Setup
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            
            // Same lock handling as the start sequence: locks and snapshot on entry, release at
            // Done.
            context.ExecutionState = SequenceContext.SequenceExecutionState.RequestDataObjectLocksAndSnapshot;
            
            int totalReceivedByteCount = default(int);
            bool locked = default(bool);
            AdmFieldbusFrame admFrame = default(AdmFieldbusFrame);
            List<NodeTagInfo> result = default(List<NodeTagInfo>);
            byte requestCounter = default(byte);
            byte linkCounter = default(byte);
            byte nextCounter = default(byte);
            byte receivedByteCount = default(byte);
            byte[] receivedData = default(byte[]);
            AdmFieldbusFrame[] fbFrames = default(AdmFieldbusFrame[]);
            AdmFieldbusFrame fbFrame = default(AdmFieldbusFrame);
            byte deviceAddr = default(byte);
            byte masterAddr = default(byte);
            string tag = default(string);
            string deviceId = default(string);
            AdmFieldbusFrame[] fbFramesArray = null;
            int fbFramesIndex = default(int);
            
            // Later calls restore the seventeen saved locals in reverse push order.
            if (context.ExecutionPosition != 0)
            {
                fbFramesIndex = (int)context.PopObject();
                fbFramesArray = (AdmFieldbusFrame[])context.PopObject();
                deviceId = (string)context.PopObject();
                tag = (string)context.PopObject();
                masterAddr = (byte)context.PopObject();
                deviceAddr = (byte)context.PopObject();
                fbFrame = (AdmFieldbusFrame)context.PopObject();
                fbFrames = (AdmFieldbusFrame[])context.PopObject();
                receivedData = (byte[])context.PopObject();
                receivedByteCount = (byte)context.PopObject();
                nextCounter = (byte)context.PopObject();
                linkCounter = (byte)context.PopObject();
                result = (List<NodeTagInfo>)context.PopObject();
                admFrame = (AdmFieldbusFrame)context.PopObject();
                locked = (bool)context.PopObject();
                requestCounter = (byte)context.PopObject();
                totalReceivedByteCount = (int)context.PopObject();
            }

            // Only resume positions 0 to 5 are valid entry points.
            if (context.ExecutionPosition > 5)
                throw new ExecutionFinishedException();
            
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
            
                    // Checks
                    DbC.RequireParameterNotNull(this, untaggedNodes);
                    // An empty list is rejected here, so the loop always starts with at least one
                    // node to find.
                    DbC.Require (this, (untaggedNodes.Count > 0), "Untagged node list has to have at least one entry");
                    
                    // Starting state: request counter 0 and not locked, so the first buffer read
                    // must use counter 0, and no partly parsed frame is carried over.
                    totalReceivedByteCount = 0;
                    
                    // Prepare request counter
                    requestCounter = 0;
                    
                    locked = false;
                    admFrame = null;
                    
                    result = new List<NodeTagInfo>();
                    goto case ReadLoopStart;

                case ReadLoopStart:
                    // linkCounter is 190 for every read after the first; only the first pass, with
                    // request counter 0, waits StandardDelay and resets it to 0 in case 1, so the
                    // first read is sent with counters (0, 0).
                    linkCounter = 190;
                
                    // Read the byte stream
                    if (requestCounter == 0)
                    {
                        _moduleTimerServer.DelayRequest (context.RequestIdentifier, TimeSpan.FromMilliseconds(StandardDelay));
                        context.Yield ();
                        if (context.WaitForResponse(1))
                            break;
                        context.BreakAfterYield = true;
                        goto case 1;
                    }
                    goto case ReadFrames;

                case 1:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                
                    linkCounter = 0;
                    goto case ReadFrames;

                case ReadFrames:
                    // The first read must start at counter 0 and sets locked; every later read
                    // must use a non-zero counter taken from the previous response, and breaking
                    // either rule ends the sequence with an exception.
                    if (locked == false)
                    {
                        if (requestCounter != 0)
                        {
                            context.SetSequenceResult(new CoDIAException("Invalid initialize counter"));
                            goto case Done;
                        }
                        else
                        {
                            locked = true;
                        }
                    }
                    else
                    {
                        if (requestCounter == 0)
                        {
                            context.SetSequenceResult(new CoDIAException("Invalid stream request counter"));
                            goto case Done;
                        }
                    }
            
                    // The counters travel to the read through the data object's context entry, and
                    // the response is read from D_H1_FRAMES.Value in case 2.
                    D_H1_FRAMES.SetContextEntry("Adm.FieldbusMonitorSettings", new ModbusCommunicationContext.FieldbusMonitorSettings(requestCounter, linkCounter));
                    _explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_H1_FRAMES);
                    context.Yield ();
                    if (context.WaitForResponse(2))
                        break;
                    context.BreakAfterYield = true;
                    goto case 2;

                case 2:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
            
                    DbC.AssertResponseType(this, context, typeof(ReadDataObjectResponse));
            
                    // A failed read rethrows the child's unhandled exceptions; the jump to Done is
                    // reached only if nothing is rethrown.
                    if(! context.ExecutionResult.IsSuccessful())
                    {
                        context.ExecutionResult.UnhandledExceptions.Rethrow();
                        goto case Done;
                    }
            
                    // Parse framesResponse
                    ParseReadFramesResponse(D_H1_FRAMES.Value, out nextCounter, out receivedByteCount, out receivedData);
            
                    // An empty response also yields a next counter of 0, so it ends here with the
                    // same "Invalid next-counter: 0" result.
                    if (nextCounter == 0) // Max. counter reached (Overflow protection)
                    {
                        context.SetSequenceResult(new CoDIAException("Invalid next-counter: 0"));
                        goto case Done;
                    }
                
                    // Update request counter
                    requestCounter = nextCounter;
            
                    // The response's first byte becomes the next request counter; with no data
                    // bytes the reader waits StandardDelay and goes to the loop condition through
                    // case 5.
                    if (receivedByteCount > 0)
                    {
                        Log.Debug(this, "Received byte count: " + receivedByteCount);
                
                        // receivedData is null when the count is 0, so this length check only runs
                        // inside the branch where data was received.
                        if (receivedByteCount != receivedData.Length) // 'receivedCounter' mismatch protection
                        {
                            context.SetSequenceResult(new CoDIAException("Receive counter mismatch"));
                            goto case Done;
                        }
            
                        // The running total is only logged when the loop ends.
                        totalReceivedByteCount += receivedByteCount;
                
                        // Convert to AdmFieldbusFrame
                        fbFrames = ParseFieldbusStream(receivedData, ref admFrame).ToArray();
            
                        Log.Debug(this, "Received frame count: " + fbFrames.Length);
                
                        // ParseFieldbusStream was given admFrame by ref, so an unfinished frame at
                        // the end of this chunk is completed by bytes from the next read. Only
                        // complete frames are in the array walked by NextFrame.
                        fbFramesArray = fbFrames;
                        fbFramesIndex = 0;
                        goto case NextFrame;
                    }
                    else
                    {
                        _moduleTimerServer.DelayRequest (context.RequestIdentifier, TimeSpan.FromMilliseconds(StandardDelay));
                        context.Yield ();
                        if (context.WaitForResponse(5))
                            break;
                        context.BreakAfterYield = true;
                        goto case 5;
                    }

                case 5:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                    goto case ReadLoopCondition;

                case NextFrame:
                    // When all frames of this read are handled, control returns to the loop
                    // condition, which decides whether another read is made.
                    if (fbFramesIndex >= fbFramesArray.Length)
                        goto case ReadLoopCondition;

                    fbFrame = fbFramesArray[fbFramesIndex];
                
                    // Frames that are not identification responses are skipped; for the others the
                    // master address, device address, tag and device id are filled in.
                    if (fbFrame.IsFFIdentResponse(out masterAddr, out deviceAddr, out tag, out deviceId) == false)
                    {
                        fbFramesIndex++;
                        goto case NextFrame;
                    }

                    Log.Debug(this, ("Node Address: " + deviceAddr + " Tag: " + tag + " Device ID: " + deviceId));
                
                    // Only addresses still in the untagged list produce a NodeTagInfo; a second
                    // response from an already tagged node goes directly to the master address
                    // check.
                    if (untaggedNodes.Contains(deviceAddr) == true)
                    {
                        // Update monitoring UI
                        if (TagImportState.Value != (int)TagImportStateEnum.ProcessingNode)
                        {
                            // The first accepted tag switches the state to ProcessingNode, which
                            // also arms the time-out in TagTimeoutOccured; the yield resumes at
                            // case 3.
                            TagImportState.Value = (int)TagImportStateEnum.ProcessingNode;
                            _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                            context.Yield ();
                            if (context.WaitForResponse(3))
                                break;
                            context.BreakAfterYield = true;
                            goto case 3;
                        }
                        goto case AddNodeTag;
                    }
                    goto case CheckMasterNode;

                case 3:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                    goto case AddNodeTag;

                case AddNodeTag:
                    Log.Debug(this, "Node added to tag list");
                    // The node is recorded, removed from the untagged list and the time-out
                    // restarted, so the 30 second limit counts from the latest accepted tag.
                    result.Add(new NodeTagInfo(deviceAddr, tag, deviceId));
                    untaggedNodes.Remove(deviceAddr);
                                        
                    ResetTagTimeout();
                    goto case CheckMasterNode;

                case CheckMasterNode:
                    // The master address of any identification response is removed from the
                    // untagged list without adding a NodeTagInfo for it.
                    if (untaggedNodes.Contains(masterAddr) == true)
                    {
                        Log.Debug(this, "Master Node Address: " + masterAddr);
                        untaggedNodes.Remove(masterAddr);
                    }
                
                    // Update monitoring progress
                    Monitoring.Progress.Value = Monitoring.Progress.Max - (uint)untaggedNodes.Count;
                    // Progress is Max minus the nodes still untagged; for example Max 4 with 1
                    // left gives 3. The yield resumes at case 4, which moves on to the next frame.
                    _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                    context.Yield ();
                    if (context.WaitForResponse(4))
                        break;
                    context.BreakAfterYield = true;
                    goto case 4;

                case 4:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                    fbFramesIndex++;
                    goto case NextFrame;

                case ReadLoopCondition:
                    // The loop repeats while no cancel is set, the time-out has not passed and
                    // untagged nodes remain. Before the first accepted tag the state is not
                    // ProcessingNode, so the time-out check returns false.
                    if (_cancelFieldbusMonitor == false && TagTimeoutOccured() == false && untaggedNodes.Count > 0)
                        goto case ReadLoopStart;
                    
                    Log.Debug(this, "Total received byte count: " + totalReceivedByteCount);
                
                    // The final state is set only when not cancelled: TagListIncomplete if nodes
                    // remain, otherwise Idle.
                    if (_cancelFieldbusMonitor == false)
                    {
                        if (untaggedNodes.Count > 0)
                        {
                            TagImportState.Value = (int)TagImportStateEnum.TagListIncomplete;
                            Log.Debug(this, "Tag time-out occurred");
                            
                            foreach (byte nodeAddr in untaggedNodes) // Debug the remaining nodes that couldn't be read
                                Log.Debug(this, "No tag found for device address " +
                                    nodeAddr.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            TagImportState.Value = (int)TagImportStateEnum.Idle;
                        }
                    }
            
                    // A cancelled run sets no result here, so the caller reads whatever result the
                    // context already holds.
                    if (_cancelFieldbusMonitor == false)
                        context.SetSequenceResult(CoDIAException.Success, result.ToArray());
                    goto case Done;

                case Done:
                    context.ExecutionState = SequenceContext.SequenceExecutionState.ReleaseDataObjectLocks;
                    return;
            }
            // Saves the locals for the next call in the order the top of the method pops them in
            // reverse, then writes the list, with its removed entries, back into
            // SequenceParameters so the proxy passes it again on re-entry.
            context.PushObject (totalReceivedByteCount);
            context.PushObject (requestCounter);
            context.PushObject (locked);
            context.PushObject (admFrame);
            context.PushObject (result);
            context.PushObject (linkCounter);
            context.PushObject (nextCounter);
            context.PushObject (receivedByteCount);
            context.PushObject (receivedData);
            context.PushObject (fbFrames);
            context.PushObject (fbFrame);
            context.PushObject (deviceAddr);
            context.PushObject (masterAddr);
            context.PushObject (tag);
            context.PushObject (deviceId);
            context.PushObject (fbFramesArray);
            context.PushObject (fbFramesIndex);
            // Write back the parameter
            context.SequenceParameters[0] = untaggedNodes;
        }

        /// <summary>
        /// Cancels a running fieldbus monitor sequence.
        /// </summary>
        public void Sequence_Cancel(SequenceContext context)
        {
            // Public entry point for cancelling; it only waits when a start sequence is running.
            ExecuteSequence(context, new SequenceFunction(Sequence_Cancel_Proxy_25FC5797), new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_Cancel_Proxy_25FC5797(SequenceContext context)
        {
            Sequence_Cancel_Impl_25FC5797(context);
        }

        private void Sequence_Cancel_Impl_25FC5797(SequenceContext context)
        {
            // Setup
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            
            context.ExecutionState = SequenceContext.SequenceExecutionState.RequestDataObjectLocksAndSnapshot;

            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();
            
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
            
                    // When no monitor is active, the switch is left at once and the sequence ends
                    // without setting the flag.
                    if (_activeFieldbusMonitor)
                    {
                      // Sets the cancel flag and stores this request so the start sequence's Done
                      // step can resume it; until then the cancel stays at its yield.
                      _cancelFieldbusMonitor = true;
                      _monitorRequestIdentifier = context.RequestIdentifier;
                      context.Yield ();
                      // A pending wait returns without reaching the lock release below; the later
                      // call at position 1 reaches it.
                      if (context.WaitForResponse(1))
                          return;
                      context.BreakAfterYield = true;
                      goto case 1;
                    }
                    break;

                case 1:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();
                    // Resumed after the start sequence has finished, so clearing the flag cannot
                    // affect a run still in progress.
                    _cancelFieldbusMonitor = false;
                    break;
            }
                    
            context.ExecutionState = SequenceContext.SequenceExecutionState.ReleaseDataObjectLocks;
        }

        /// <summary>
        /// Starts the given sequence function on the context.
        /// </summary>
        /// <param name="context">The sequence context; a new one is created if null.</param>
        /// <param name="sequenceFunction">The sequence function to execute.</param>
        /// <param name="parameters">The sequence parameters.</param>
        private static void ExecuteSequence(SequenceContext context, SequenceFunction sequenceFunction, object[] parameters)
        {
            // A null context starts a fresh one; a disposed context cannot be reused and throws.
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            // The function is stored on the context before execution, so the runtime calls the
            // given proxy when it enters or resumes the sequence.
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <summary>
        /// Resets the current tag import timeout time.
        /// </summary>
        private void ResetTagTimeout()
        {
          // Uses local time; called only when a node tag is accepted.
          _tagTime = DateTime.Now;
        }
        /// <summary>
        /// Checks whether no further node tag was received within the time-out while nodes are processed.
        /// </summary>
        /// <returns>True if the time-out occurred; False otherwise.</returns>
        private bool TagTimeoutOccured()
        {
            bool timeoutOccurred = false;
          
            // The time-out applies only in the ProcessingNode state, so before the first tag, or
            // after the state has changed, this returns false.
            if (TagImportState.Value == (int)TagImportStateEnum.ProcessingNode)
            {
                double diff = DateTime.Now.Subtract(_tagTime).TotalMilliseconds;
                
                Log.Debug (this, "Diff: " + diff.ToString(CultureInfo.InvariantCulture));
            
                // For example, 31000 ms since the last tag gives true, while exactly 30000 ms
                // gives false because the comparison is strictly greater.
                timeoutOccurred = (diff > Convert.ToDouble(30000)); // 30 seconds time-out
            }
            
            return timeoutOccurred;
        }
        /// <summary>
        /// Parses an explicit read response of the fieldbus monitor buffer.
        /// </summary>
        /// <param name="frames">The response bytes.</param>
        /// <param name="nextCounter">The next counter.</param>
        /// <param name="receivedByteCount">The received byte count.</param>
        /// <param name="receivedData">The received data.</param>
        private static void ParseReadFramesResponse(byte[] frames, out byte nextCounter,
          out byte receivedByteCount, out byte[] receivedData)
        {
            // An empty response gives next counter 0, count 0 and null data; the caller treats
            // counter 0 as an error.
            int dataLength = frames.Length;
            if (dataLength < 1) // no more frames in buffer
            {
                    nextCounter = 0x00;
                    receivedByteCount = 0;
                    receivedData = null;
                    return;
            }
            
            // First byte holds the next request counter
            nextCounter = frames[0];
            
            // The first byte is the next request counter and the rest is copied as data; for
            // example {5, 10, 11, 12} gives counter 5, count 3 and data {10, 11, 12}, while {7}
            // gives counter 7, count 0 and null data.
            if (dataLength > 1)
            {
                // The count is cast to byte and the data array is sized from that cast value, so
                // the data length always equals the returned count.
                receivedByteCount = (byte)(dataLength - 1);
                receivedData = new byte[receivedByteCount];
                Array.Copy(frames, 1, receivedData, 0, receivedData.Length);
            }
            else
            {
                receivedData = null;
                receivedByteCount = 0;
            }
        }
        /// <summary>
        /// Parses a byte stream to an AdmFrame.
        /// </summary>
        /// <param name="byteList">The byte array.</param>
        /// <param name="lastFrame">Incomplete frame of previous stream</param>
        /// <returns>An enumerable collection of complete frames.</returns>
        private static List<AdmFieldbusFrame> ParseFieldbusStream(byte[] byteList, ref AdmFieldbusFrame lastFrame)
        {
            // Only complete frames are returned; bytes after the last complete frame stay in
            // lastFrame for the next call.
            List<AdmFieldbusFrame> retVal = new List<AdmFieldbusFrame>();
            
            AdmFieldbusFrame frame = lastFrame;
            if (frame == null)
                frame = new AdmFieldbusFrame();
                
            
            // The bytes are fed only if the frame taken from lastFrame is not yet complete.
            if (! frame.Complete)
            {
              for (int index = 0; index < byteList.Length; index++)
              {
                  // After a frame completes, frame is set to null and a new frame is started with
                  // the next byte, so one chunk can yield several frames.
                  if (frame == null)
                      frame = new AdmFieldbusFrame();
                  byte curByte = byteList[index];
                  
                  frame.Add(curByte);
                    
                  // For example, if one frame completes after the second byte of a five-byte
                  // chunk, it is returned and the last three bytes begin the frame kept in
                  // lastFrame.
                  if (frame.Complete)
                  {
                      retVal.Add(frame);
                      frame = null;
                  }
              }
              
              // lastFrame ends up null when the final byte completed a frame, otherwise it holds
              // the unfinished frame.
              lastFrame = frame;
            }
           
            return retVal;
        }
    
    
        #region ISyncSubscriber
        /// <summary>
        /// A Publisher has distributed Change Information ValueState of a DataObject to this subscriber.
        /// </summary>
        /// <param name="sender">The sender of the indication (Publishing partner).</param>
        /// <param name="reason">Reasons why the Publisher sends indication messages to its subscribers (notifies about changes).</param>
        /// <param name="argument">You can send additional information in this object.</param>
        public void ChangedIndication(object sender, PrireLin.Frameworks.DataObjects.Framework.IPublishingReasons reason, object argument)
        {
            // Reacts only to value changes of the subscribed communication-active value; the
            // sender is cast to BooleanDataObject.
            if (reason.ValueChanged == true)
            {
                BooleanDataObject communicationState = (BooleanDataObject)sender;
                
                // Only a synchronized false value counts, and it only changes the state while it
                // is still ProcessTags, before any tag is accepted; later states are left as they
                // are.
                if (communicationState.IsSourceSynchronized && communicationState.Value == false)
                {
                    if (TagImportState.Value == (int)TagImportStateEnum.ProcessTags)
                        TagImportState.Value = (int)TagImportStateEnum.NoCommunication;
                }    
            }
        }
        #endregion
    }
}

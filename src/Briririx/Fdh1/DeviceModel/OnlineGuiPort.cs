/*
 * Keeps a GUI session in step with the main port's online device model for an FDH-1 segment,
 * driven by cooperative sequences that suspend on child requests and resume at a numbered
 * position. Activation waits until the main port is online, then binds the session and listens to
 * its COM port; deactivation stops the cyclic work and unbinds in reverse order. Each connect runs
 * the connection-indication sequences, activates the segment from the base snapshot, then loops
 * reading the active snapshot until the port deactivates or the connection drops. Node data from
 * the base snapshot and from cyclic NODE_TAGS reads is kept in two address-keyed dictionaries,
 * merged for the logging report and compared to flag tag or device-id mismatches. A base snapshot
 * change only raises a flag, which the running loop consumes by activating the segment again.
 */
namespace Briririx.Fdh1.DeviceModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
    using BrinoLin.Services.Application.DataAccess.DataAccessService;
    using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.AsynchronousExecution;
    using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
    using BrinoLin.Infrastructure.DesignByContract;

    using PrireLin;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.BaseModules;
    using PrireLin.Frameworks.DataObjects.DefaultTrees;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

    using Briririx.DataTypes.Snapshot;
    using Briririx.DataTypes.Snapshot.DataStore;
    using Briririx.Services;
    using Briririx.Services.Snapshot;
    using Briririx.Fdh1.DeviceModel.MeiHelper;
    using Briririx.Fdh1.DeviceModel.Offline;
    using Briririx.Fdh1.DeviceModel.Online;
    using Briririx.Fdh1.DeviceModel.Snapshot;

    /// <summary>
    /// Represents the online gui port to synchronize the one-open-session with the actual online device model
    /// </summary>
    /// <remarks>
    /// The online device model has no own main port and uses it's parents one that is running in device application model context
    /// because gui actions should be performed here, too.
    /// </remarks>
    [ProvidedService(typeof (IDataAccessServer), typeof (IDataAccessClient))]
    [ProvidedService(typeof (IExtendedBaseSubscriptionServer), typeof (IExtendedBaseSubscriptionClient))]
    [RequiredService("DataSync", typeof (IDataSynchronizationServer))]
    public class OnlineGuiPort : DataAccessServerOnlinePortBase, ISyncSubscriber
    {
        /// <summary>
        /// Static, so it is shared by every instance: while any connect sequence is still running,
        /// a further Sequence_Connected finishes at once without starting a second cyclic read
        /// loop.
        /// </summary>
        static bool _sequenceConnectedRunning;

        /// <summary>
        /// Set when deactivation starts; the cyclic read loop tests it at every pass and stops once
        /// it is true.
        /// </summary>
        bool _deactivatingOnlinePort;

        /// <summary>
        /// Counts cyclic NODE_TAGS reads since the last segment activation; 0 means no read yet,
        /// and the wrap-around skips 0 so that meaning holds.
        /// </summary>
        byte _nodeTagsCyclicCount;

        /// <summary>
        /// Result of the last comparison between read and base node data, handed to the next
        /// active-snapshot read.
        /// </summary>
        bool _fieldDeviceTagMismatchDetected;

        /// <summary>
        /// Raised by ChangedIndication when the base snapshot value changes, and cleared by the
        /// cyclic loop just before it reactivates the segment.
        /// </summary>
        bool _baseSnapshotChanged;


        /// <summary>
        /// Node data taken from the base snapshot's commissioned field-device limits, keyed by bus
        /// address; refilled on each segment activation.
        /// </summary>
        readonly Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> _baseSnaspshotNodeData = new Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData>(32);
        /// <summary>
        /// Node data parsed from cyclic NODE_TAGS reads, keyed by bus address; a later read of the
        /// same address replaces the earlier entry.
        /// </summary>
        readonly Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> _readNodeData = new Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData>(32);



        #region construction/destruction

        /// <summary>
        /// Default constructor
        /// </summary>
        public OnlineGuiPort()
            : base(true, new Fdh1SystemOnlineSession())
        {
            // Both constructors wire the same connect and disconnect handlers, so connection
            // handling does not depend on which constructor was used.
            ConnectedIndication += OnlineGuiPortConnectedIndication;
            DisconnectedIndication += OnlineGuiPortDisconnectedIndication;
        }

        /// <summary>
        /// Device specific constructor
        /// </summary>
        /// <param name="lockDataset">If session's dataset shall be locked</param>
        /// <param name="session">Session context</param>
        protected OnlineGuiPort(bool lockDataset, Fdh1SystemOnlineSession session)
            : base(lockDataset, session)
        {
            ConnectedIndication += OnlineGuiPortConnectedIndication;
            DisconnectedIndication += OnlineGuiPortDisconnectedIndication;
        }

        #endregion

        #region OnlinePortBase implementation - Initialization

        /// <summary>
        /// Executed at the inital load before creation/load of a dataset
        /// </summary>
        protected override void Initialize()
        {
            // nothing to do as it is an online port
        }

        #endregion

        #region OnlinePortBase implementation - DtmService

        /// <summary>
        /// Contains the main port instance where the functions of the online device model are executed 
        /// </summary>
        protected StaticMainPort MainPort
        {
            // A hard cast: if the base main port is not a StaticMainPort this throws instead of
            // returning null.
            get { return (StaticMainPort)base.MainPort; }
        }

        /// <summary>
        /// Returnes the offline port's dataset
        /// </summary>
        public Fdh1SystemOfflineDeviceModel Dataset
        {
            // Uses as, so it yields null when the base dataset is of another type.
            get { return base.Dataset as Fdh1SystemOfflineDeviceModel; }
        }

        /// <summary>
        /// Returns the mainport's online device model instance
        /// </summary>
        protected Fdh1SystemOnlineDeviceModel OnlineDeviceModel
        {
            // Read through MainPort on each access, so it always follows the main port's current
            // model instance.
            get { return MainPort.OnlineDeviceModel; }
        }

        #endregion

        #region OnlinePortBase implementation - Services

        /// <summary>
        /// Execute initialization of service client requests
        /// </summary>
        /// <param name="requiredServices">Required service instances</param>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Answers at once without requesting anything from the required services.
            InitializeServicesResponse();
        }

        /// <summary>
        /// Called before session initialization. Fills session init data
        /// </summary>
        /// <param name="requiredServices">Required service instances</param>
        /// <param name="initData">Data required to initialize the session</param>
        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            base.GetSessionInitData(requiredServices, initData);
            // Passes the configured monitoring snapshot count to the session, or 40 when the
            // attribute is absent.
            initData.Add("SnapshotCount", GetOptionalUInt32ConfigAttribute("Monitoring.SnapshotCount", 40));
        }

        #endregion

        #region OnlinePortBase implementation - Session

        /// <summary>
        /// Shortcut for access to the checked data container object
        /// </summary>
        protected Fdh1SystemOnlineSession SessionDataObjectContainer
        {
            get
            {
                // Uses as, so it yields null when the container is not an Fdh1SystemOnlineSession.
                return base.SessionDataObjectContainer as Fdh1SystemOnlineSession;
            }
        }


        /// <summary>
        /// Activates the online port's session with the mainport's online device model instance
        /// </summary>
        /// <param name="context">Specifies the origin for the request and the response</param>
        private void Sequence_ActivateOnlinePort_Impl_E0045A2B(SequenceContext context)
        {
            // Position 0 is a fresh start and position 1 is the resume after waiting for the
            // online state; any higher position means the sequence already ran to its end.
            if(context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if(context.ExecutionPosition > 1) throw new ExecutionFinishedException();
            // Without configured communication nothing is awaited and the session is activated
            // straight away.
            if(context.ExecutionPosition == 0 && MainPort.CommunicationConfigured)
            {
                // the session reads the online device model's base snapshot, which the online
                // services take from the host's init data: it activates once the model is online
                MainPort.Sequence_WaitOnline(context.NewChild());
                context.Yield();
                // WaitForResponse returns true while the child is still pending; the sequence then
                // returns and is re-entered later with position 1.
                if(context.WaitForResponse(1)) return;
                context.BreakAfterYield = true;
            }
            // If waiting for the online state failed, its response code becomes this sequence's
            // result and the session stays inactive.
            if(context.ExecutionPosition == 1 && !context.ExecutionResult.IsSuccessful())
            {
                context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode);
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                return;
            }
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // Binding happens only after the main port is online, and the COM port subscription
            // lets ChangedIndication follow port changes while the session is active.
            SessionDataObjectContainer.Activate(MainPort);
            SessionDataObjectContainer.CommInformation.ComPort.AddListeningSubscriber(this);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateOnlinePort_Proxy_E0045A2B(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ActivateOnlinePort_Impl_E0045A2B(context);
        }




        /// <summary>
        /// Activates the online port's session with the mainport's online device model instance
        /// </summary>
        /// <param name="context">Specifies the origin for the request and the response</param>
        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
            // Each public wrapper follows this pattern: a null context is replaced by a new one, a
            // disposed one throws, and the proxy is registered so the coroutine runner can
            // re-enter the implementation on each resume.
            SequenceFunction sequenceFunction = Sequence_ActivateOnlinePort_Proxy_E0045A2B;
            if(context == null) context = new SequenceContext();
            if(context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] args = new object[0];
            CoRoutine.ExecuteSequence(context, args);
        }


        /// <summary>
        /// Deactivates the online port
        /// </summary>
        /// <param name="context">Specifies the origin for the request and the response</param>
        private void Sequence_DeactivateOnlinePort_Impl_E27248A2(SequenceContext context)
        {
            if(context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            // Positions 1 and 2 jump straight to the step after the matching child wait; a fresh
            // start runs from the top.
            if(context.ExecutionPosition == 0)
            {
            }
            if(context.ExecutionPosition == 1) goto __sequencePosition1;
            if(context.ExecutionPosition == 2) goto __sequencePosition2;
            if(context.ExecutionPosition > 2) throw new ExecutionFinishedException();
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // Raised before anything else so that the cyclic read loop ends at its next exit check
            // instead of issuing new reads.
            _deactivatingOnlinePort = true;
            // Any running snapshot creation is cancelled first, and deactivation resumes at
            // position 1 only after the cancel request has answered.
            SessionDataObjectContainer.Segment.SnapshotCreation.Sequence_Cancel(context.NewChild(), null);
            context.Yield();
            if(context.WaitForResponse(1)) return;
            context.BreakAfterYield = true;
            __sequencePosition1:
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // The cancel command is started only if it is not already in the Executed state.
            if(SessionDataObjectContainer.Oscilloscope.Recording.CancelRecording.State != ECommandState.Executed) SessionDataObjectContainer.Oscilloscope.Recording.CancelRecording.StartCommand();
            // Waits until no sequence is left in this port's domain; Sequence_Connected is started
            // in this domain, so its cyclic loop has to have finished before the session is
            // unbound.
            Sequence_WaitSequenceDomainEmpty(context.NewChild(), SequenceDomain);
            context.Yield();
            if(context.WaitForResponse(2)) return;
            context.BreakAfterYield = true;
            __sequencePosition2:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // Unbinds in the opposite order to activation: the COM port listener goes first, then
            // the session is deactivated.
            SessionDataObjectContainer.CommInformation.ComPort.RemoveListeningSubscriber(this);
            SessionDataObjectContainer.Deactivate();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOnlinePort_Proxy_E27248A2(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateOnlinePort_Impl_E27248A2(context);
        }




        /// <summary>
        /// Deactivates the online port
        /// </summary>
        /// <param name="context">Specifies the origin for the request and the response</param>
        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
            // Same wrapper pattern as for activation, pointing the runner at the deactivation
            // proxy.
            SequenceFunction sequenceFunction = Sequence_DeactivateOnlinePort_Proxy_E27248A2;
            if(context == null) context = new SequenceContext();
            if(context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] args = new object[0];
            CoRoutine.ExecuteSequence(context, args);;
        }

        #endregion

        #region Connection handling

        private void OnlineGuiPortConnectedIndication(object sender, EventArgs e)
        {
            // Starts the connect sequence in this port's domain, which is the domain deactivation
            // waits to drain.
            Sequence_Connected(new SequenceContext(SequenceDomain));
            SessionDataObjectContainer.Snapshot.ConnectedIndication();
            SessionDataObjectContainer.Segment.SnapshotCreation.IsConnected.Value = true;
            // From here on, base snapshot value changes reach ChangedIndication and mark the
            // segment for reactivation.
            OnlineDeviceModel.BaseSnapshot.AddListeningSubscriber(this);
        }


        /// <summary>
        /// Runs the segment-management and upload connection indications, activates the segment,
        /// then stays in the cyclic read loop; each step waits for the previous child before the
        /// next starts.
        /// </summary>
        private void Sequence_Connected_Impl_5EA709FB(SequenceContext context)
        {
            if(context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if(context.ExecutionPosition == 0)
            {
            }
            if(context.ExecutionPosition == 1) goto __sequencePosition1;
            if(context.ExecutionPosition == 2) goto __sequencePosition2;
            if(context.ExecutionPosition == 3) goto __sequencePosition3;
            if(context.ExecutionPosition == 4) goto __sequencePosition4;
            if(context.ExecutionPosition > 4) throw new ExecutionFinishedException();
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // If a connect sequence is already running, this one finishes without doing anything
            // and leaves the flag set.
            if(_sequenceConnectedRunning) goto __sequencePositionExit;
            _sequenceConnectedRunning = true;
            // Child results are not checked; position 1 follows whether the segment-management
            // indication succeeded or not.
            MainPort.OnlineDeviceModel.SegmentManagement.Sequence_ConnectionIndication(context.NewChild(), MainPort.OnlineDeviceModel, MainPort.DeviceMapping, MainPort.GetMergingDeviceModelParentCommunication(new PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClient()), MainPort.DeviceModelCommunicationManager.ConnectionHandle);
            context.Yield();
            if(context.WaitForResponse(1)) return;
            context.BreakAfterYield = true;
            __sequencePosition1:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            MainPort.OnlineDeviceModel.Upload.Sequence_ConnectionIndication(context.NewChild(), MainPort.OnlineDeviceModel, MainPort.DeviceMapping, MainPort.GetMergingDeviceModelParentCommunication(new PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClient()), MainPort.DeviceModelCommunicationManager.ConnectionHandle, MainPort.OosLimits, MainPort.FieldbusType, MainPort.DeviceName, MainPort.DeviceTag);
            context.Yield();
            if(context.WaitForResponse(2)) return;
            context.BreakAfterYield = true;
            __sequencePosition2:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            Sequence_ActivateSegment(context.NewChild());
            context.Yield();
            if(context.WaitForResponse(3)) return;
            context.BreakAfterYield = true;
            __sequencePosition3:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // Sequence_CyclicReadSnapshot returns only when the port deactivates or the connection
            // is no longer Connected, so the running flag stays set for the whole connected
            // period.
            Sequence_CyclicReadSnapshot(context.NewChild());
            context.Yield();
            if(context.WaitForResponse(4)) return;
            context.BreakAfterYield = true;
            __sequencePosition4:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // Cleared only after the cyclic loop has ended, which allows the next connect to start
            // a new loop.
            _sequenceConnectedRunning = false;
            __sequencePositionExit:;
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_Connected_Proxy_5EA709FB(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_Connected_Impl_5EA709FB(context);
        }




        private void Sequence_Connected(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_Connected_Proxy_5EA709FB;
            if(context == null) context = new SequenceContext();
            if(context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] args = new object[0];
            CoRoutine.ExecuteSequence(context, args);
        }

        /// <summary>
        /// Only synchronous notifications happen here; the running cyclic loop notices the
        /// disconnect itself at its next connection-state check.
        /// </summary>
        private void OnlineGuiPortDisconnectedIndication(object sender, EventArgs e)
        {
            SessionDataObjectContainer.Snapshot.DisconnectedIndication();
            SessionDataObjectContainer.Segment.SnapshotCreation.IsConnected.Value = false;
            MainPort.OnlineDeviceModel.SegmentManagement.DisconnectionIndication();
            MainPort.OnlineDeviceModel.Upload.DisconnectionIndication();
        }

        #endregion

        /// <summary>
        /// Reads the base snapshot, publishes its segment tag and id, resets the node-tracking
        /// state, and then either connects to a known segment or downloads the current segment
        /// limits.
        /// </summary>
        private void Sequence_ActivateSegment_Impl_FB240605(SequenceContext context)
        {
            SnapshotDataStore snapshotStore = default(SnapshotDataStore);
            CTCommissionedLimitsFielddevice fieldDeviceLimits = default(CTCommissionedLimitsFielddevice);
            Fdh1SnapshotMeiHelper.KnownNodeData nodeData = default(Fdh1SnapshotMeiHelper.KnownNodeData);
            Guid segmentId = default(Guid);
            IDataObjectBase[] dataObjects = default(IDataObjectBase[]);
            CoDIAValue[] values = default(CoDIAValue[]);
            Guid knownSegmentId = default(Guid);
            CTCommissionedLimitsFielddevice[] fieldDevices = default(CTCommissionedLimitsFielddevice[]);
            int index = default(int);
            if(context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            // On resume the locals come back from the context stack in reverse of the order they
            // were pushed at the exit label.
            if(context.ExecutionPosition != 0)
            {
                index = (int)context.PopObject();
                fieldDevices = (CTCommissionedLimitsFielddevice[])context.PopObject();
                knownSegmentId = (Guid)context.PopObject();
                values = (CoDIAValue[])context.PopObject();
                dataObjects = (IDataObjectBase[])context.PopObject();
                segmentId = (Guid)context.PopObject();
                nodeData = (Fdh1SnapshotMeiHelper.KnownNodeData)context.PopObject();
                fieldDeviceLimits = (CTCommissionedLimitsFielddevice)context.PopObject();
                snapshotStore = (SnapshotDataStore)context.PopObject();
            }
            if(context.ExecutionPosition == 1) goto __sequencePosition1;
            if(context.ExecutionPosition == 2) goto __sequencePosition2;
            if(context.ExecutionPosition > 2) throw new ExecutionFinishedException();
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // The base snapshot must already hold data; deserializing an empty value is not
            // attempted.
            DbC.Assert(this, !string.IsNullOrEmpty(OnlineDeviceModel.BaseSnapshot.Value.Data), "Need a snapshot to connect to download CURRENT_SEGMENT_LIMITS");
            snapshotStore = Fdh1SnapshotHelper.DeserializeSnapshotStore(OnlineDeviceModel.BaseSnapshot.Value.Data);
            OnlineDeviceModel.CommInformation.SegmentTag.Value = snapshotStore.Segment.TAG;
            OnlineDeviceModel.CommInformation.SegmentUuid.Value = snapshotStore.Segment.Id.ToString();
            // Clearing both dictionaries and setting the counter to 0 makes the next cyclic pass
            // read NODE_TAGS and skip the mismatch check until fresh tags are in.
            _baseSnaspshotNodeData.Clear();
            _readNodeData.Clear();
            _nodeTagsCyclicCount = 0;
            _fieldDeviceTagMismatchDetected = false;
            // Only a snapshot whose segment id equals the unspecific segment id takes the branch
            // below; every other id goes to the limits download.
            if(snapshotStore.Segment.Id != Fdh1Const.UnspecificSegmentUuid) goto __sequencePositionLimits;
            // Writes the snapshot's segment id as raw bytes to CONNECT_KNOWN_SEGMENT in a
            // single-object request.
            MainPort.ExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectValuesRequest(context.NewChild(), 0, new IDataObjectBase[]{OnlineDeviceModel.Segment.CONNECT_KNOWN_SEGMENT}, new CoDIAValue[]{new ByteArrayValue(snapshotStore.Segment.Id.ToByteArray(), false)});
            context.Yield();
            // While the write is pending the locals are saved at the exit label, and the sequence
            // resumes at position 1.
            if(context.WaitForResponse(1)) goto __sequencePositionExit;
            context.BreakAfterYield = true;
            __sequencePosition1:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // After the write the sequence finishes without downloading limits, so
            // _baseSnaspshotNodeData stays empty on this path.
            goto __sequencePositionExit_;
            __sequencePositionLimits:;
            // Each commissioned field device becomes a node entry keyed by its address; if two
            // devices share an address, the later one in the array replaces the earlier.
            fieldDevices = snapshotStore.CommissionedLimits.Fielddevice;
            for(index = 0; index < fieldDevices.Length; index++)
            {
                fieldDeviceLimits = fieldDevices[index];
                nodeData = new Fdh1SnapshotMeiHelper.KnownNodeData();
                nodeData.Address = fieldDeviceLimits.Address;
                nodeData.Tag = fieldDeviceLimits.Tag;
                nodeData.DeviceId = fieldDeviceLimits.DeviceId;
                _baseSnaspshotNodeData[nodeData.Address] = nodeData;
            }
            // The snapshot's revision goes along with the limits, and the sequence resumes at
            // position 2 once the download answers.
            OnlineDeviceModel.SegmentManagement.Sequence_Download_CURRENT_SEGMENT_LIMITS(context.NewChild(), snapshotStore, OnlineDeviceModel.BaseSnapshot.Value.Revision);
            context.Yield();
            if(context.WaitForResponse(2)) goto __sequencePositionExit;
            context.BreakAfterYield = true;
            __sequencePosition2:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // The finishing exit, used after either branch completes.
            __sequencePositionExit_:
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;
            // The suspending exit, which saves the locals so the next resume can restore them.
            __sequencePositionExit:
            context.PushObject(snapshotStore);
            context.PushObject(fieldDeviceLimits);
            context.PushObject(nodeData);
            context.PushObject(segmentId);
            context.PushObject(dataObjects);
            context.PushObject(values);
            context.PushObject(knownSegmentId);
            context.PushObject(fieldDevices);
            context.PushObject(index);
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateSegment_Proxy_FB240605(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ActivateSegment_Impl_FB240605(context);
        }




        private void Sequence_ActivateSegment(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_ActivateSegment_Proxy_FB240605;
            if(context == null) context = new SequenceContext();
            if(context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] args = new object[0];
            CoRoutine.ExecuteSequence(context, args);;
        }


        /// <summary>
        /// Loops while connected: reads the active snapshot, builds and analyses a logging report,
        /// occasionally reads NODE_TAGS, and reactivates the segment when the base snapshot
        /// changed.
        /// </summary>
        private void Sequence_CyclicReadSnapshot_Impl_E032F891(SequenceContext context)
        {
            Fdh1SnapshotNodesBasic nodesBasic = default(Fdh1SnapshotNodesBasic);
            bool nodeTagsRequired = default(bool);
            Fdh1LoggingReport loggingReport = default(Fdh1LoggingReport);
            Fdh1SnapshotMeiHelper.KnownNodeData[] parsedNodes = default(Fdh1SnapshotMeiHelper.KnownNodeData[]);
            Fdh1SnapshotMeiHelper.KnownNodeData node = default(Fdh1SnapshotMeiHelper.KnownNodeData);
            Fdh1SnapshotMeiHelper.KnownNodeData[] nodes = default(Fdh1SnapshotMeiHelper.KnownNodeData[]);
            int index = default(int);
            if(context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if(context.ExecutionPosition != 0)
            {
                index = (int)context.PopObject();
                nodes = (Fdh1SnapshotMeiHelper.KnownNodeData[])context.PopObject();
                node = (Fdh1SnapshotMeiHelper.KnownNodeData)context.PopObject();
                parsedNodes = (Fdh1SnapshotMeiHelper.KnownNodeData[])context.PopObject();
                loggingReport = (Fdh1LoggingReport)context.PopObject();
                nodeTagsRequired = (bool)context.PopObject();
                nodesBasic = (Fdh1SnapshotNodesBasic)context.PopObject();
            }
            if(context.ExecutionPosition == 1) goto __sequencePosition1;
            if(context.ExecutionPosition == 2) goto __sequencePosition2;
            if(context.ExecutionPosition == 3) goto __sequencePosition3;
            if(context.ExecutionPosition > 3) throw new ExecutionFinishedException();
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // A fresh start first goes to the exit check, so no read is issued when the port is
            // already deactivating or not connected.
            goto __sequencePositionExit;
            __sequencePosition0:;
            // The mismatch flag from the previous pass is passed into the read.
            OnlineDeviceModel.SnapshotReader.Sequence_ReadActiveSnapshot(context.NewChild(), MainPort.DeviceModelCommunicationServer, MainPort.DeviceModelCommunicationManager.ConnectionHandle, MainPort.DeviceMapping, MainPort.OosLimits, _fieldDeviceTagMismatchDetected);
            context.Yield();
            if(context.WaitForResponse(1)) goto __sequencePositionExit_;
            context.BreakAfterYield = true;
            __sequencePosition1:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // A failed read skips the rest of the pass; if still connected, the loop tries again
            // from the top.
            if(!context.ExecutionResult.IsSuccessful()) goto __sequencePositionExit;
            // The response carries the basic node data first and a flag asking for a NODE_TAGS
            // read second.
            nodesBasic = (Fdh1SnapshotNodesBasic)context.ExecutionResult.Result.ResponseParameters[0];
            nodeTagsRequired = (bool)context.ExecutionResult.Result.ResponseParameters[1];
            OnlineDeviceModel.Information.SetInformation(nodesBasic);
            OnlineDeviceModel.Snapshot.Diagnosis.Messages.SetExpertSystemMessages(nodesBasic.ExpertMessages);
            // The report gets the merged node data, so addresses read from NODE_TAGS override
            // base-snapshot entries and unread addresses keep base data.
            loggingReport = Fdh1LoggingReport.CreateFromSnapshotNodesBasic(ResourceManager, OnlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value, OnlineDeviceModel.DeviceIdentification.SW_REVISION.Value, MainPort.DeviceNameWithTag, OnlineDeviceModel.DtmInformation.Version.Value, OnlineDeviceModel.CommInformation.SegmentTag.Value, new Guid(OnlineDeviceModel.CommInformation.SegmentUuid.Value), OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.Compatible.Value, OnlineDeviceModel.Capabilities.Value, nodesBasic, MergeFieldDeviceData(_readNodeData, _baseSnaspshotNodeData));
            loggingReport.Analyse(false, ResourceManager);
            OnlineDeviceModel.Snapshot.Snapshot.Value = SnapshotReader.Serialize(loggingReport.Snapshot.SerializableReport);
            // Compared before this pass's tag read, so it uses tags from earlier passes; on the
            // first pass after activation there are none and the flag keeps its previous value.
            if(_nodeTagsCyclicCount != 0) _fieldDeviceTagMismatchDetected = FieldDeviceDataMismatch(_readNodeData, _baseSnaspshotNodeData);
            // NODE_TAGS is read on the first pass after activation and afterwards only when the
            // snapshot read asks for it.
            if((_nodeTagsCyclicCount != 0) && !nodeTagsRequired) goto __sequencePositionBaseSnapshot;
            // The counter goes with the request as a context entry on the data object.
            OnlineDeviceModel.Segment.NODE_TAGS.SetContextEntry("Fdh1.NodeTags.CyclicIndex", _nodeTagsCyclicCount);
            MainPort.ExplicitDataObjectCommunicationServer.Sequence_ReadDataObjectRequest(context.NewChild(), OnlineDeviceModel.Segment.NODE_TAGS);
            context.Yield();
            if(context.WaitForResponse(2)) goto __sequencePositionExit_;
            context.BreakAfterYield = true;
            __sequencePosition2:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // The counter wraps from 255 to 1, never to 0; for example 254, 255, then 1.
            if(_nodeTagsCyclicCount == 0xFF)
            {
                _nodeTagsCyclicCount = 1;
            }
            else
            {
                _nodeTagsCyclicCount = (byte)(_nodeTagsCyclicCount + 1);
            }
            // The counter is advanced even when the read failed; only a successful read updates
            // the node data.
            if(context.ExecutionResult.IsSuccessful())
            {
                // Parsed nodes are written into _readNodeData by address, so nodes missing from
                // this read keep their entries from earlier reads.
                parsedNodes = Fdh1SnapshotMeiHelper.Parse_NODE_TAGS_MEI(OnlineDeviceModel.Segment.NODE_TAGS.Value, MainPort.DeviceMapping, nodesBasic.System.C_FIELDBUS_TYPE);
                nodes = parsedNodes;
                for(index = 0; index < nodes.Length; index++)
                {
                    node = nodes[index];
                    _readNodeData[node.Address] = node;
                }
            }
            __sequencePositionBaseSnapshot:;
            // The flag is cleared before reactivation, so a change that arrives during
            // reactivation triggers one more reactivation on a later pass.
            if(!_baseSnapshotChanged) goto __sequencePositionExit;
            _baseSnapshotChanged = false;
            Sequence_ActivateSegment(context.NewChild());
            context.Yield();
            if(context.WaitForResponse(3)) goto __sequencePositionExit_;
            context.BreakAfterYield = true;
            __sequencePosition3:;
            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // The only way out of the loop: it continues while the port is not deactivating and
            // the connection state is Connected.
            __sequencePositionExit:
            if((_deactivatingOnlinePort || !(OnlineDeviceModel.CommunicationInformation.ConnectionState.Value == EConnectionState.Connected))) goto __sequencePositionExit0;
            goto __sequencePosition0;
            __sequencePositionExit0:
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;
            // The suspending exit, which saves the locals while a child request is pending.
            __sequencePositionExit_:
            context.PushObject(nodesBasic);
            context.PushObject(nodeTagsRequired);
            context.PushObject(loggingReport);
            context.PushObject(parsedNodes);
            context.PushObject(node);
            context.PushObject(nodes);
            context.PushObject(index);
        }

        [SequenceImplementationFound]
        private void Sequence_CyclicReadSnapshot_Proxy_E032F891(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_CyclicReadSnapshot_Impl_E032F891(context);
        }




        private void Sequence_CyclicReadSnapshot(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_CyclicReadSnapshot_Proxy_E032F891;
            if(context == null) context = new SequenceContext();
            if(context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] args = new object[0];
            CoRoutine.ExecuteSequence(context, args);;
        }

        /// <summary>
        /// Copies the base entries and overlays the read ones by address; base {3: A, 5: B} with
        /// read {5: C, 7: D} gives {3: A, 5: C, 7: D}.
        /// </summary>
        static Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> MergeFieldDeviceData(Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> readSnapshotNodes, Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> baseSnapshotNodes )
        {
            Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> result = new Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData>(baseSnapshotNodes);
            foreach(Fdh1SnapshotMeiHelper.KnownNodeData fieldDevice in readSnapshotNodes.Values)
                result[fieldDevice.Address] = fieldDevice;
            return result;
        }

        /// <summary>
        /// Returns true at the first read device whose address matches a base device but whose tag
        /// or device id differs; read devices without a base entry at their address are ignored,
        /// and empty inputs give false.
        /// </summary>
        static bool FieldDeviceDataMismatch(Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> readSnapshotNodes, Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> baseSnapshotNodes )
        {
            foreach(Fdh1SnapshotMeiHelper.KnownNodeData readFieldDevice in readSnapshotNodes.Values)
            foreach(Fdh1SnapshotMeiHelper.KnownNodeData baseFieldDevice in baseSnapshotNodes.Values)
              if(readFieldDevice.Address == baseFieldDevice.Address)
              {
                bool tagMatches = true;
                bool deviceIdMatches = true;

                // An empty base tag or device id is not checked, so only values the base snapshot
                // defines can cause a mismatch.
                if(!string.IsNullOrEmpty(baseFieldDevice.Tag))
                  tagMatches = (readFieldDevice.Tag == baseFieldDevice.Tag);

                if(!string.IsNullOrEmpty(baseFieldDevice.DeviceId))
                  deviceIdMatches = (readFieldDevice.DeviceId == baseFieldDevice.DeviceId);

                // A matching address ends the inner search for this read device, and the next read
                // device is checked.
                if(tagMatches && deviceIdMatches) break;

                return true;
              }

            return false;
        }


        /// <summary>
        /// Value changes of the base snapshot are recorded (the flag is consumed by the cyclic
        /// read loop, not here); a COM port written sets the module's CommPort.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // Only value changes are acted on; other publishing reasons from either source are
            // ignored.
            if(sender == OnlineDeviceModel.BaseSnapshot)
              if(reason.ValueChanged)
                _baseSnapshotChanged = true;
            // the host switched to another FDH-1 (its port written): the module's CommPort, which
            // each going online opens, is that FDH-1's from now on
            if(sender == SessionDataObjectContainer.CommInformation.ComPort && reason.ValueChanged)
                MainPort.ModuleConfig["CommPort"] = SessionDataObjectContainer.CommInformation.ComPort.Value;
        }
    }
}

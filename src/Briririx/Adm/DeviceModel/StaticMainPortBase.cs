/*
 * Forms the abstract main port of a device model and runs each lifecycle step as a resumable
 * co-routine sequence. Module activation initializes snapshot storage, applies an optional
 * registry address override and builds one tag synchronizer for the general tag and one per
 * segment. Online activation copies baseline reports and attaches those synchronizers to the
 * online model, and online deactivation saves unsaved device data before detaching them. Device
 * identification checks product code, software revision and protocol revision, and each connect
 * upgrades the raw per-segment records from the dataset. A sequence that waits on a child pushes
 * its locals onto the context, and when it is re-entered at the next position it pops them in
 * reverse order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;

using Briririx.Adm.DeviceModel.Persistence;
using Briririx.DataTypes.Snapshot;
using Briririx.Services.Application.SnapshotLocationService;
using Briririx.Services.Implementation.Application.SnapshotLocationService;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Base class for Static Main Ports.
    /// </summary>
    public abstract class StaticMainPortBase : DeviceModelStaticMainPortBase
    {
        /// <summary>
        /// Records the kind of the last failed device identification. When the same kind fails
        /// again, the sequence ends without showing its message box again. A successful
        /// identification resets the value to None.
        /// </summary>
        protected enum ELastDeviceIdentError
        {
            None   ,                 
            ReadError,               
            DeviceType,
            DeviceRevision,
            InitDataWriteError
        }

        /// <summary>
        /// The same alias is used to fetch the server in InitializeServicesRequest and to match the
        /// client request in InternalGetServiceClient, so all of these have to agree.
        /// </summary>
        public const string SnapshotLocationPortAlias = "SnapshotLocation";
        #region Fields
        /// <summary>
        /// Slot 0 holds the general tag and each later slot holds one segment. The array is created
        /// in module activation and set to null in module deactivation, so it is null before
        /// activation and after deactivation.
        /// </summary>
        private TagSynchronizer[] _tagSynchronizer;
        /// <summary>
        /// Read from configuration when services are initialized. When true, dataset/device
        /// synchronization finishes at once without calling the base sequence.
        /// </summary>
        private bool _suppressOnlineOfflineSyncDialogs;

        /// <summary>
        /// Obtained through SnapshotLocationPortAlias and passed to the snapshot storage
        /// initialization in module activation. The as cast leaves it null if the returned service
        /// is of another type.
        /// </summary>
        private ISnapshotLocationServer _snapshotLocationServer;
        protected ELastDeviceIdentError _lastDeviceIdentError = ELastDeviceIdentError.None;
        #endregion

        #region Constructors
        /// <summary>
        /// The connect and disconnect handlers forward connection state to the online monitoring
        /// container. Connect also starts the raw-record revision check.
        /// </summary>
        protected StaticMainPortBase(Type onlineBaseType)
            : base(onlineBaseType)
        {
            ConnectedIndication += new EventHandler(StaticMainPortBase_ConnectedIndication);
            DisconnectedIndication += new EventHandler(StaticMainPortBase_DisconnectedIndication);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the Dataset.
        /// </summary>
        public SystemOfflineDeviceModelBase Dataset
        {
            get
            {
                // The as cast returns null instead of throwing when the base dataset is of another
                // type.
                return base.Dataset as SystemOfflineDeviceModelBase;
            }
        }

        /// <summary>
        /// Returns the OnlineDeviceModel.
        /// </summary>
        public SystemOnlineDeviceModelBase OnlineDeviceModel
        {
            get
            {
                // Like Dataset, this returns null when the base holds a different online model
                // type.
                return base.OnlineDeviceModel as SystemOnlineDeviceModelBase;
            }
        }

        /// <summary>
        /// Gets a collection of product code strings that are considered to be compatible with this model.
        /// </summary>
        public abstract ArrayList RequiredProductCodes
        {
            // Device identification tests the device's PRODUCT_CODE value with Contains on this
            // list. A code that is not in the list makes identification fail with a
            // wrong-device-type result.
            get;
        }
        #endregion

        #region Virtual methods (can be overridden in derived class)

        /// <summary>
        /// Loading of PreCoDIA Document.
        /// </summary>
        /// <param name="data">Binary Data</param>
        /// <param name="encodingVersion">Dataset.EncodingVersion</param>
        /// <param name="encodingFormat">Dataset.EncodingFormat</param>
        protected abstract void LoadPreCoDIAPersistence(byte[] data, int encodingVersion, int encodingFormat);

        /// <summary>
        /// Hook for filtering the protocol revision. (Override this method to introduce internal protocol revision numbers.)
        /// </summary>
        protected virtual void FilterProtocolRevision()
        {
        }
        #endregion

        #region Sequence execution helpers
        /// <summary>
        /// A null context gets a fresh one; a disposed context cannot be reused and causes an
        /// ObjectDisposedException.
        /// </summary>
        private static void StartSequence(SequenceContext context, BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction, params object[] sequenceParameters)
        {
            if (context == null)
            {
                // Replacing a null context here changes only the local variable, so the caller has
                // no handle to the new context.
                context = new SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            // The function is attached to the context so that ExecuteSequence calls it. The
            // parameters passed here reach the sequence again as context.SequenceParameters, where
            // the entry methods unpack them by index.
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, sequenceParameters);
        }
        #endregion

        #region Implementation of StaticModuleBase
        protected override void Initialize()
        {
            // These two loaders are removed again in Dispose with delegates over the same methods.
            // Any new subscription here needs a matching removal there.
            base.ModuleDatasetManager.PersistenceManager.PreCoDIAPersistenceLoadEvent += new DataObjectPersistenceManager.PreCoDIAPersistenceLoader(LoadPreCoDIAPersistence);
            base.ModuleDatasetManager.PersistenceManager.PreOldPersistenceLoadEvent += new DataObjectPersistenceManager.OldPersistenceLoadDelegate(PersistenceManager_PreOldPersistenceLoad);
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            _suppressOnlineOfflineSyncDialogs = GetOptionalBooleanConfigAttribute("SuppressOnlineOfflineSyncDialogs", false);
            // The server is stored for later use in module activation. A null result is passed on
            // to snapshot storage initialization unchanged.
            _snapshotLocationServer = requiredServices.GetService(SnapshotLocationPortAlias, typeof(ISnapshotLocationServer), true) as ISnapshotLocationServer;
            InitializeServicesResponse();
        }

        protected override BrinoLin.Services.AbstractService.IAbstractClient InternalGetServiceClient(string portAliasName, Type requestedService)
        {
            // Snapshot location clients are created only when both the alias and the requested
            // type match.
            if (portAliasName == SnapshotLocationPortAlias &&
                requestedService == typeof(ISnapshotLocationServer))
            {
                return new SnapshotLocationClient();
            }
            // the licensing server answers the licence requests of the GUI ports (MainPort.LicensingServer)
            if (requestedService == typeof(PrireLin.Services.Application.Licensing.LicensingService.ILicensingServer))
            {
                return new PrireLin.Services.Implementation.Application.Licensing.LicensingService.LicensingClient();
            }
            return base.InternalGetServiceClient(portAliasName, requestedService);
        }

        protected override void Sequence_ActivateOnlineServices(SequenceContext context)
        {
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ActivateOnlineServices_Implementation));
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_ActivateOnlineServices_Implementation(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            int i;
            TagSynchronizer tagSync;
            if (context.ExecutionPosition != 0)
            {
                tagSync = (TagSynchronizer)context.PopObject();
                i = (int)context.PopObject();
            }

            if (context.ExecutionPosition > 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }

            // The stored baseline reports are copied to the device model before Activate so online
            // views start from the dataset values.
            for (i = 0; i < Dataset.Segment_.Length; i++)
            {
                OnlineDeviceModel.Segment_[i].MeasuredData.BaselineReport.Value = Dataset.Segment_[i].MeasuredData.BaselineReport.Value;
            }

            // Each setter call writes the dataset tag into the matching online tag before
            // listening starts. Online tags therefore already hold the dataset values when
            // Activate runs.
            foreach (TagSynchronizer t in _tagSynchronizer)
            {
                tagSync = t;
                tagSync.OnlineDeviceModel = OnlineDeviceModel;
            }
            OnlineDeviceModel.Activate();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void Sequence_DeactivateOnlineServices(SequenceContext context)
        {
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeactivateOnlineServices_Implementation));
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_DeactivateOnlineServices_Implementation(SequenceContext context)
        {
            TagSynchronizer tagSync = null;
            TagSynchronizer[] list = null;
            int i = 0;

            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 0)
            {
                // These locals are popped in the reverse order of the pushes made before each
                // yield: tagSync, then list, then i.
                i = (int)context.PopObject();
                list = (TagSynchronizer[])context.PopObject();
                tagSync = (TagSynchronizer)context.PopObject();
            }

            int position = context.ExecutionPosition;
            if (position > 2)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            // When WaitForResponse returns false, the child has already answered, so execution
            // goes on inline at position 1 instead of being re-entered.
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                Log.Debug(this, "Sequence_DeactivateOnlineServices - D_DATA_STORAGE_STATE");
                ExplicitDataObjectCommunicationServer.Sequence_ReadDataObjectRequest(context.NewChild(),
                    OnlineDeviceModel.Configuration.D_DATA_STORAGE_STATE);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(tagSync);
                    context.PushObject(list);
                    context.PushObject(i);
                    return;
                }
                context.BreakAfterYield = true;
                position = 1;
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                // The save command is issued only when the storage-state read succeeded and the
                // device reports unsaved data; otherwise deactivation goes straight to detaching
                // the tag synchronizers.
                if (context.ExecutionResult.IsSuccessful() && OnlineDeviceModel.Configuration.D_DATA_STORAGE_STATE.Value)
                {
                    // The save runs as a child sequence. This sequence is re-entered at position 2
                    // once the child finishes, with its locals restored from the stack.
                    Sequence_ExecuteSaveDataCmd(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        context.PushObject(tagSync);
                        context.PushObject(list);
                        context.PushObject(i);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 2;
                }
            }

            if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            // Run at every path through the sequence so no synchronizer keeps a reference to the
            // online model after deactivation.
            list = _tagSynchronizer;
            // Setting OnlineDeviceModel to null removes each synchronizer's listener from its
            // online tag.
            for (i = 0; i < list.Length; i++)
            {
                tagSync = list[i];
                tagSync.OnlineDeviceModel = null;
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void CopyOnlinePersistenceToOfflineDeviceModel()
        {
            // The base copy runs first and the baseline reports are applied afterwards.
            base.CopyOnlinePersistenceToOfflineDeviceModel();

            // The reverse of the copy done on online activation: baseline reports move back from
            // the online model into the dataset.
            for (int i = 0; i < Dataset.Segment_.Length; i++)
            {
                Dataset.Segment_[i].MeasuredData.BaselineReport.Value = OnlineDeviceModel.Segment_[i].MeasuredData.BaselineReport.Value;
            }
        }

        /// <summary>
        /// Public so that online deactivation can start it as a child sequence. It asserts that
        /// C_SAVE_DATA_CMD is ready, then waits for the command to finish.
        /// </summary>
        public void Sequence_ExecuteSaveDataCmd(SequenceContext context)
        {
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ExecuteSaveDataCmd_Implementation));
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_ExecuteSaveDataCmd_Implementation(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            BooleanDeviceCommandDataObject command = null;
            CoroutineCommandWaiter waiter = null;
            // The waiter and the command are popped in the reverse order of their pushes, so a
            // resumed call works on the same command and waiter.
            if (context.ExecutionPosition != 0)
            {
                waiter = (CoroutineCommandWaiter)context.PopObject();
                command = (BooleanDeviceCommandDataObject)context.PopObject();
            }

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                {
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                }

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                Log.Debug(this, "Sequence_ExecuteSaveDataCmd");

                command = OnlineDeviceModel.Configuration.C_SAVE_DATA_CMD;
                // The save command must be idle; starting it while it is still running violates
                // this contract.
                DbC.Assert(this, command.IsReady, "C_SAVE_DATA_CMD is already active");

                // The waiter is given this sequence's request identifier, so the finished command
                // resumes this sequence at position 1.
                waiter = new CoroutineCommandWaiter();
                waiter.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, command);

                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(command);
                    context.PushObject(waiter);
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void Sequence_ActivateOfflineServices(SequenceContext context)
        {
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ActivateOfflineServices_Implementation));
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_ActivateOfflineServices_Implementation(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void Sequence_DeactivateOfflineServices(SequenceContext context)
        {
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeactivateOfflineServices_Implementation));
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_DeactivateOfflineServices_Implementation(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void Sequence_ActivateModule(SequenceContext context)
        {
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ActivateModule_Implementation));
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_ActivateModule_Implementation(SequenceContext context)
        {
            string regPath = null;
            Microsoft.Win32.RegistryKey regKey = null;
            byte admNode = 0;
            byte regNode = 0;
            int i = 0;

            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 0)
            {
                i = (int)context.PopObject();
                regNode = (byte)context.PopObject();
                admNode = (byte)context.PopObject();
                regKey = (Microsoft.Win32.RegistryKey)context.PopObject();
                regPath = (string)context.PopObject();
            }

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                {
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                }

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                // The snapshot storage must be initialized before the tag synchronizers are
                // created; the sequence resumes here once that child sequence has answered.
                Dataset.SnapshotStore.PersistentStorage.Sequence_Initialize(context.NewChild(), Dataset.Segment_, Dataset.General.IsMobile.Value, Dataset.SnapshotStore, _snapshotLocationServer);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(regPath);
                    context.PushObject(regKey);
                    context.PushObject(admNode);
                    context.PushObject(regNode);
                    context.PushObject(i);
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }

            // When configured, an address in the current-user registry key replaces the stored bus
            // address; the default passed to GetValue is the stored address, so a missing value
            // leaves it unchanged.
            if (ModuleConfig.Contains("RegistryOverridePath"))
            {
                regPath = GetConfigAttribute("RegistryOverridePath");
                regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPath);
                if (regKey != null)
                {
                    // Example: stored address 5 and registry text "12" give regNode 12, so the
                    // address is replaced. With no AdmAddress value the default "5" converts back
                    // to 5 and nothing changes.
                    admNode = Dataset.CommInformation.MODBUS_ADDRESS.Value;
                    // Convert.ToByte throws if the registry text is not a number between 0 and
                    // 255.
                    regNode = Convert.ToByte(regKey.GetValue("AdmAddress", admNode.ToString(CultureInfo.InvariantCulture)));
                    // The key is closed right after reading, before the dataset is changed.
                    regKey.Close();
                    if (regNode != admNode)
                    {
                        Log.Warn(this, "Read device address from registry: " + regNode);
                        // Dirty notification is paused so that the registry override does not mark
                        // the dataset as modified.
                        ModuleDatasetManager.PersistenceManager.DisableDirtyNotification();
                        // The enable call comes right after the single write, so later edits still
                        // mark the dataset dirty.
                        Dataset.CommInformation.MODBUS_ADDRESS.Value = regNode;
                        ModuleDatasetManager.PersistenceManager.EnableDirtyNotification();
                    }
                }
            }

            // Slot 0 holds the general tag synchronizer and slots 1..n hold the segments, so the
            // array has one more element than there are segments.
            _tagSynchronizer = new TagSynchronizer[Dataset.Segment_.Length + 1];
            // Index -1 selects the general tag. Example: with four segments the array has five
            // slots, with slot 0 for the general tag and slots 1 to 4 for segments 0 to 3.
            _tagSynchronizer[0] = new TagSynchronizer(Dataset, -1);
            for (i = 0; i < Dataset.Segment_.Length; i++)
            {
                _tagSynchronizer[i + 1] = new TagSynchronizer(Dataset, i);
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void Sequence_DeactivateModule(SequenceContext context)
        {
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeactivateModule_Implementation));
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_DeactivateModule_Implementation(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            int i;
            if (context.ExecutionPosition != 0)
            {
                i = (int)context.PopObject();
            }

            if (context.ExecutionPosition > 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            // Expects Activate to have run; _tagSynchronizer is null otherwise and this loop
            // throws.
            for (i = 0; i < _tagSynchronizer.Length; i++)
            {
                // Release unsubscribes each synchronizer from the dataset tag, the online tag and
                // any mobile tag, and then nulls its tag references.
                _tagSynchronizer[i].Release();
            }
            _tagSynchronizer = null;

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            // The base entries are added first. The three monitoring values are added after them
            // under their own keys.
            base.GetSessionInitData(requiredServices, initData);

            // Timeouts and delays are in milliseconds, with defaults of 20000, 100 and 1000 used
            // when the configuration gives none.
            initData.Add("NodeTimeout", GetOptionalInt32ConfigAttribute("Monitoring.NodeTimeout", 20000));
            initData.Add("MonitoringDelay", GetOptionalInt32ConfigAttribute("Monitoring.MonitoringDelay", 100));
            initData.Add("SnapshotDelay", GetOptionalInt32ConfigAttribute("Monitoring.SnapshotDelay", 1000));
        }

        private void StaticMainPortBase_ConnectedIndication(object sender, EventArgs e)
        {
            // Monitoring is told about the connection before the revision check starts.
            OnlineDeviceModel.Monitoring.ConnectedIndication();

            // The raw-record upgrade runs as its own sequence in the module's domain on every
            // connect.
            Sequence_CheckRawDataRevision(new SequenceContext(SequenceDomain));
        }

        private void Sequence_CheckRawDataRevision(SequenceContext context)
        {
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_CheckRawDataRevision_Implementation));
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_CheckRawDataRevision_Implementation(SequenceContext context)
        {
            // The ten locals are pushed in declaration order before the yield and popped in
            // reverse when the sequence resumes at position 1.
            IDataObjectBase[] rawArray = null;
            int i = 0;
            int j = 0;
            SegmentRawRecordDataObject differentRaw = null;
            SegmentRawRecordDataObject actualRaw = null;
            string actualSnapshot = null;
            SnapshotReader snapshotReader = null;
            IDataObjectBase dobj = null;
            IDataObjectBase[] dobjs = null;
            int k = 0;

            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 0)
            {
                k = (int)context.PopObject();
                dobjs = (IDataObjectBase[])context.PopObject();
                dobj = (IDataObjectBase)context.PopObject();
                snapshotReader = (SnapshotReader)context.PopObject();
                actualSnapshot = (string)context.PopObject();
                actualRaw = (SegmentRawRecordDataObject)context.PopObject();
                differentRaw = (SegmentRawRecordDataObject)context.PopObject();
                j = (int)context.PopObject();
                i = (int)context.PopObject();
                rawArray = (IDataObjectBase[])context.PopObject();
            }

            int position = context.ExecutionPosition;
            if (position > 1)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            // Only the non-mobile branch yields. Mobile datasets skip position 1 and go straight
            // to the upgrade loop.
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }

                // Mobile datasets read no raw records from the device, so the array stays empty
                // and the release loop at the end does nothing.
                if (Dataset.General.IsMobile.Value)
                {
                    rawArray = new IDataObjectBase[0];
                }
                else
                {
                    rawArray = new IDataObjectBase[Dataset.Segment_.Length];

                    for (i = 0; i < Dataset.Segment_.Length; i++)
                    {
                        // Each online raw record is marked as wanting a refresh before the
                        // multi-read. The matching NoRefreshDesired calls come after the upgrade
                        // loop.
                        rawArray[i] = OnlineDeviceModel.Segment_[i].General.RAW_DATA;
                        ((IRefreshRelation)rawArray[i]).RefreshDesired();
                    }
                    this.ExplicitDataObjectCommunicationServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, rawArray);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(rawArray);
                        context.PushObject(i);
                        context.PushObject(j);
                        context.PushObject(differentRaw);
                        context.PushObject(actualRaw);
                        context.PushObject(actualSnapshot);
                        context.PushObject(snapshotReader);
                        context.PushObject(dobj);
                        context.PushObject(dobjs);
                        context.PushObject(k);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 1;
                }
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            // This loop runs for mobile datasets too, even though nothing was read from the device
            // for them.
            for (j = 0; j < Dataset.Segment_.Length; j++)
            {
                // differentRaw holds the dataset's raw record and actualRaw the online one. Fields
                // move only from the dataset into the online record.
                differentRaw = Dataset.Segment_[j].General.RAW_DATA;
                actualRaw = OnlineDeviceModel.Segment_[j].General.RAW_DATA;

                // A revision of 255 is treated as an unwritten record: it is reset to 0 and the
                // tag is taken from the dataset, so every upgrade step below then runs.
                if (actualRaw.REVISION.Value == 255)
                {
                    actualRaw.REVISION.Value = 0;
                    actualRaw.TAG_DoNotUse.Value = differentRaw.TAG_DoNotUse.Value;
                }

                // The upgrade steps are cumulative: a record at revision 0 receives every block
                // below, one at revision 2 only the revision 3 field.
                if (actualRaw.REVISION.Value < 1)
                {
                    actualSnapshot = Dataset.Segment_[j].MeasuredData.BaselineReport.Value;
                    if (!String.IsNullOrEmpty(actualSnapshot))
                    {
                        snapshotReader = new SnapshotReader(actualSnapshot);
                        // The commissioning date is carried over only when the stored baseline
                        // report was taken on this same device, judged by trimmed serial number.
                        if (OnlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value.Trim() == snapshotReader.Device.SerialNumber.Trim())
                        {
                            actualRaw.COMMISSIONING_DATE.Value = differentRaw.COMMISSIONING_DATE.Value;
                        }
                    }
                }
                // Example: a record at revision 1 skips the commissioning-date block and gets the
                // topology fields and the surge protector flag.
                if (actualRaw.REVISION.Value < 2)
                {
                    actualRaw.IgnoreTopologySettings.Value = differentRaw.IgnoreTopologySettings.Value;
                    actualRaw.PowerSupply.Value = differentRaw.PowerSupply.Value;
                    actualRaw.TrunkCable.Value = differentRaw.TrunkCable.Value;
                    actualRaw.TrunkResistance.Value = differentRaw.TrunkResistance.Value;
                    actualRaw.TrunkLength.Value = differentRaw.TrunkLength.Value;
                    actualRaw.FiBaType.Value = differentRaw.FiBaType.Value;
                    actualRaw.FiBaCount.Value = differentRaw.FiBaCount.Value;
                    actualRaw.MeasurePosition.Value = differentRaw.MeasurePosition.Value;
                }
                if (actualRaw.REVISION.Value < 3)
                {
                    actualRaw.SurgeProtectorAttached.Value = differentRaw.SurgeProtectorAttached.Value;
                }
            }

            // Releases the refresh requests made before the read; every element of rawArray has to
            // be switched back.
            dobjs = rawArray;
            for (k = 0; k < dobjs.Length; k++)
            {
                dobj = dobjs[k];
                ((IRefreshRelation)dobj).NoRefreshDesired();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private void StaticMainPortBase_DisconnectedIndication(object sender, EventArgs e)
        {
            // Mirrors the connect handler but starts no sequence.
            OnlineDeviceModel.Monitoring.DisconnectedIndication();
        }

        private void PersistenceManager_PreOldPersistenceLoad(XmlDocument doc, int encodingVersion)
        {
            // The converter writes into the current dataset from the XML document, based on the
            // encoding version it was given.
            Adm2PersistenceConverter converter = new Adm2PersistenceConverter(Dataset, ResourceManager);
            converter.Convert(doc, encodingVersion);
        }

        protected override void Dispose(bool disposing)
        {
            // The handlers are removed only once and only on an explicit dispose; a new delegate
            // over the same method is enough to detach the earlier subscription.
            if (disposing && !_disposed)
            {
                base.ModuleDatasetManager.PersistenceManager.PreCoDIAPersistenceLoadEvent -= new DataObjectPersistenceManager.PreCoDIAPersistenceLoader(LoadPreCoDIAPersistence);
                base.ModuleDatasetManager.PersistenceManager.PreOldPersistenceLoadEvent -= new DataObjectPersistenceManager.OldPersistenceLoadDelegate(PersistenceManager_PreOldPersistenceLoad);
            }

            // The base dispose runs on every call, whatever the disposing flag and _disposed are.
            base.Dispose(disposing);
        }
        #endregion

        #region Implementation of DeviceModelStaticMainPortBase

        public override void CopyCommunicationSettingsFromOfflineToOnlineDeviceModel()
        {
            // Only the bus address and the fixed segment are copied to the online model.
            OnlineDeviceModel.CommInformation.MODBUS_ADDRESS.Value = Dataset.CommInformation.MODBUS_ADDRESS.Value;
            OnlineDeviceModel.General.FixedSegment.Value = Dataset.General.FixedSegment.Value;
        }

        public override void Sequence_DeviceIdentification(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            // The three arguments are packed in this order. The entry method unpacks them by
            // index, and PushDeviceIdentificationState writes them back at the same indices before
            // each yield.
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeviceIdentification_Entry),
                explicitComm, numberOfOpenConnections, parameters);
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
        private void Sequence_DeviceIdentification_Entry(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            // The casts must follow the packing order: communication server, connection count,
            // open request parameters.
            Sequence_DeviceIdentification_Implementation(context, (IExplicitDataObjectCommunicationServer)sequenceParameters[0], (int)sequenceParameters[1], (OpenRequestParameters)sequenceParameters[2]);
        }

        private void Sequence_DeviceIdentification_Implementation(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            LocalizedStringValue msgTitle = null;
            LocalizedStringValue msgText = null;
            IDataObjectBase[] dobjs = null;
            object[] args = null;
            IDataObjectBase[] protocolRevisionAndSerial = null;

            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 0)
            {
                protocolRevisionAndSerial = (IDataObjectBase[])context.PopObject();
                args = (object[])context.PopObject();
                dobjs = (IDataObjectBase[])context.PopObject();
                msgText = (LocalizedStringValue)context.PopObject();
                msgTitle = (LocalizedStringValue)context.PopObject();
            }

            int position = context.ExecutionPosition;
            if (position > 6)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                // Created once and saved across yields, because both read-failure messages, after
                // the first read and after the protocol read, use the same title and text.
                msgTitle = new LocalizedStringValue("Briririx.Adm.DeviceModel", "ErrorIdentifyingDeviceTitle", "15ebf401-4e3c-4cb9-b78c-eb067a53da1c",
                    "Error identifying device", "Device identification failed error message title (reading ident objects failed)", new object[0]);
                msgText = new LocalizedStringValue("Briririx.Adm.DeviceModel", "ErrorIdentifyingDeviceReadError", "00000000-0003-0000-0003-000000000015",
                    "Unable to identify device - cannot read identification data from device", "Error message text when device identification failed because of read error", new object[0]);
                dobjs = new IDataObjectBase[] { OnlineDeviceModel.DeviceIdentification.PRODUCT_CODE, OnlineDeviceModel.DeviceIdentification.SW_REVISION };
                // Request identifier 0 is passed to the multi-read. The sequence is re-entered at
                // position 1 when the read answers.
                explicitComm.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0, dobjs);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    PushDeviceIdentificationState(context, msgTitle, msgText, dobjs, args, protocolRevisionAndSerial, explicitComm, numberOfOpenConnections, parameters);
                    return;
                }
                context.BreakAfterYield = true;
                position = 1;
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                if (!context.ExecutionResult.IsSuccessful())
                {
                    Log.Warn(this, "DeviceIdent: Error reading PRODUCT_CODE or SW_REVISION: " + context.ExecutionResult.Result.ResponseCode.Message);
                    //SEQ: IF NOT (_lastDeviceIdentError = ELastDeviceIdentError.ReadError) THEN
                    if (_lastDeviceIdentError == ELastDeviceIdentError.ReadError)
                    {
                        SetDeviceIdentificationFailed(context, ELastDeviceIdentError.ReadError, "Read error");
                        return;
                    }
                    MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier, msgTitle, msgText);
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        PushDeviceIdentificationState(context, msgTitle, msgText, dobjs, args, protocolRevisionAndSerial, explicitComm, numberOfOpenConnections, parameters);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 2;
                }
            }

            if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                // Confirms that the resumed answer is the message box response before the sequence
                // is marked as failed.
                DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowErrorMessageResponse));
                SetDeviceIdentificationFailed(context, ELastDeviceIdentError.ReadError, "Read error");
                return;
            }

            // Position 1 still holds here only when the first read succeeded, because a failed
            // read has already moved to position 2 and returned.
            if (position == 1)
            {
                // Check PRODUCT_CODE
                if (!RequiredProductCodes.Contains(OnlineDeviceModel.DeviceIdentification.PRODUCT_CODE.Value))
                {
                    Log.Warn(this, "DeviceIdent: PRODUCT_CODE is not equal to expected product code: " + OnlineDeviceModel.DeviceIdentification.PRODUCT_CODE.Value);
                    //SEQ: IF NOT (_lastDeviceIdentError = ELastDeviceIdentError.DeviceType) THEN
                    if (_lastDeviceIdentError == ELastDeviceIdentError.DeviceType)
                    {
                        SetDeviceIdentificationFailed(context, ELastDeviceIdentError.DeviceType, "Wrong device type");
                        return;
                    }
                    // The product code is the single argument formatted into the {0} placeholder
                    // of the message text.
                    args = new object[] { OnlineDeviceModel.DeviceIdentification.PRODUCT_CODE.Value };
                    MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier,
                        new LocalizedStringValue("Briririx.Adm.DeviceModel", "ErrorIdentifyingDeviceTitle", "92fd4e88-4954-4c6b-813c-cda9817b3111",
                            "Error identifying device", "Title of error message box stating that device identification failed (product type)", new object[0]),
                        new LocalizedStringValue("Briririx.Adm.DeviceModel", "DeviceModel_DeviceIdent_WrongProductCode", "00000000-0003-0000-0003-000000000003",
                            "The detected product is not supported by this application: {0}", "Error message of device model when product code is incorrect during device identification", args));
                    context.Yield();
                    if (context.WaitForResponse(3))
                    {
                        PushDeviceIdentificationState(context, msgTitle, msgText, dobjs, args, protocolRevisionAndSerial, explicitComm, numberOfOpenConnections, parameters);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 3;
                }
                else
                {
                    // Check SW_REVISION
                    //SEQ: IF @OnlineDeviceModel.DeviceIdentification.SW_REVISION.Value = "BOOT" THEN
                    if (OnlineDeviceModel.DeviceIdentification.SW_REVISION.Value == "BOOT")
                    {
                        Log.Warn(this, "DeviceIdent: Talking to booloader. Ignoring.");
                        context.SetSequenceResult(new PrireLin.Frameworks.BaseModules.DeviceModelCommunicationManager.DeviceIdentificationFailedException("Device is booting"));
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    // Check PROTOCOL_REVISION
                    protocolRevisionAndSerial = new IDataObjectBase[] { OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION, OnlineDeviceModel.DeviceIdentification.SERIAL_NUMBER };
                    explicitComm.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0, protocolRevisionAndSerial);
                    context.Yield();
                    if (context.WaitForResponse(4))
                    {
                        PushDeviceIdentificationState(context, msgTitle, msgText, dobjs, args, protocolRevisionAndSerial, explicitComm, numberOfOpenConnections, parameters);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 4;
                }
            }

            if (position == 3)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowErrorMessageResponse));
                SetDeviceIdentificationFailed(context, ELastDeviceIdentError.DeviceType, "Wrong device type");
                return;
            }

            if (position == 4)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                if (!context.ExecutionResult.IsSuccessful())
                {
                    Log.Warn(this, "DeviceIdent: Error reading PROTOCOL_REVISION: " + context.ExecutionResult.Result.ResponseCode.Message);
                    //SEQ: IF NOT (_lastDeviceIdentError = ELastDeviceIdentError.ReadError) THEN
                    if (_lastDeviceIdentError == ELastDeviceIdentError.ReadError)
                    {
                        SetDeviceIdentificationFailed(context, ELastDeviceIdentError.ReadError, "Read error");
                        return;
                    }
                    MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier, msgTitle, msgText);
                    context.Yield();
                    if (context.WaitForResponse(5))
                    {
                        PushDeviceIdentificationState(context, msgTitle, msgText, dobjs, args, protocolRevisionAndSerial, explicitComm, numberOfOpenConnections, parameters);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 5;
                }
                else
                {
                    // Lets derived classes remap the protocol revision before the compatibility
                    // check below.
                    FilterProtocolRevision();
                    // Accepted only when the device reports no incompatible protocol revision and
                    // a compatible revision of at least 3.
                    if (OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.Incompatible.Value <= 0 && OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.Compatible.Value >= 3)
                    {
                        // All checks passed!
                        _lastDeviceIdentError = ELastDeviceIdentError.None;
                        context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }
                    Log.Warn(this, "DeviceIdent: PROTOCOL_REVISION is not equal to expected revision: " + OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.VariantValue);
                    //SEQ: IF NOT (_lastDeviceIdentError = ELastDeviceIdentError.DeviceRevision) THEN
                    if (_lastDeviceIdentError == ELastDeviceIdentError.DeviceRevision)
                    {
                        SetDeviceIdentificationFailed(context, ELastDeviceIdentError.DeviceRevision, "Wrong device revision");
                        return;
                    }
                    MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier,
                        new LocalizedStringValue("Briririx.Adm.DeviceModel", "ErrorIdentifyingDeviceTitle", "7d099ec8-4af5-49f1-a535-bba51c310060",
                            "Error identifying device", "Title of error message box stating that device identification failed (product revision)", new object[0]),
                        new LocalizedStringValue("Briririx.Adm.DeviceModel", "DeviceModel_DeviceIdent_WrongProtocolRevision", "00000000-0003-0000-0003-000000000004",
                            "The detected product revision is not supported by this application.\r\nContact the vendor for a matching version of this application.",
                            "Error message of device model when protocol revision is incorrect during device identification", new object[0]));
                    context.Yield();
                    if (context.WaitForResponse(6))
                    {
                        PushDeviceIdentificationState(context, msgTitle, msgText, dobjs, args, protocolRevisionAndSerial, explicitComm, numberOfOpenConnections, parameters);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 6;
                }
            }

            if (position == 5)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowErrorMessageResponse));
                SetDeviceIdentificationFailed(context, ELastDeviceIdentError.ReadError, "Read error");
                return;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            // Reached only at position 6, after the wrong-revision message box is confirmed.
            SetDeviceIdentificationFailed(context, ELastDeviceIdentError.DeviceRevision, "Wrong device revision");
        }

        private void SetDeviceIdentificationFailed(SequenceContext context, ELastDeviceIdentError error, string reason)
        {
            // Remembering the error lets the next identification attempt with the same error skip
            // its message box. The exception carries the reason text as the sequence result.
            _lastDeviceIdentError = error;
            context.SetSequenceResult(new PrireLin.Frameworks.BaseModules.DeviceModelCommunicationManager.DeviceIdentificationFailedException(reason));
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Saves the locals in the order the resume branch pops them back in reverse, and keeps the
        /// sequence parameters for the next step.
        /// </summary>
        private static void PushDeviceIdentificationState(SequenceContext context, LocalizedStringValue msgTitle, LocalizedStringValue msgText, IDataObjectBase[] dobjs, object[] args, IDataObjectBase[] protocolRevisionAndSerial,
            IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            // The resume branch pops protocolRevisionAndSerial first and msgTitle last, which is
            // the reverse of the push order here.
            context.PushObject(msgTitle);
            context.PushObject(msgText);
            context.PushObject(dobjs);
            context.PushObject(args);
            context.PushObject(protocolRevisionAndSerial);
            // The parameters are written back at the indices the entry method reads, so a resumed
            // call gets the same communication server, count and parameters.
            context.SequenceParameters[0] = explicitComm;
            context.SequenceParameters[1] = numberOfOpenConnections;
            context.SequenceParameters[2] = parameters;
        }

        protected override void Sequence_DatasetDeviceSynchronization(SequenceContext context, bool messageOnly)
        {
            // messageOnly travels as sequence parameter 0 and is read back by the entry method
            // each time the sequence is entered.
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DatasetDeviceSynchronization_Entry), messageOnly);
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_DatasetDeviceSynchronization_Entry(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_DatasetDeviceSynchronization_Implementation(context, (bool)sequenceParameters[0]);
        }

        private void Sequence_DatasetDeviceSynchronization_Implementation(SequenceContext context, bool messageOnly)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                {
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                }

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                //SEQ: IF NOT (@_suppressOnlineOfflineSyncDialogs) THEN
                if (_suppressOnlineOfflineSyncDialogs)
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                base.Sequence_DatasetDeviceSynchronization(
                    context.NewChild(), messageOnly);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    // messageOnly is stored again at index 0 so the resumed entry can read it.
                    context.SequenceParameters[0] = messageOnly;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void Sequence_IsDeviceDataChanged(SequenceContext context)
        {
            StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_IsDeviceDataChanged_Implementation));
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_IsDeviceDataChanged_Implementation(SequenceContext context)
        {
            IDataObjectBase[] dobjs = null;
            object[] state = null;
            object[] state_d = null;
            object[] state_r = null;
            object[] state_s = null;
            object[] state_p = null;

            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 0)
            {
                // The six locals are popped in the reverse of their push order.
                state_p = (object[])context.PopObject();
                state_s = (object[])context.PopObject();
                state_r = (object[])context.PopObject();
                state_d = (object[])context.PopObject();
                state = (object[])context.PopObject();
                dobjs = (IDataObjectBase[])context.PopObject();
            }

            int position = context.ExecutionPosition;
            if (position > 1)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }

                //SEQ: IF Dataset.CommunicationInformation.ConnectionState.Value = EConnectionState.Ready THEN
                if (Dataset.CommunicationInformation.ConnectionState.Value == PrireLin.DataTypes.EConnectionState.Ready)
                {
                    dobjs = new IDataObjectBase[] { OnlineDeviceModel.Configuration.D_ST_REV, OnlineDeviceModel.Configuration.D_DATA_STORAGE_STATE };
                    ExplicitDataObjectCommunicationServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0, dobjs);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(dobjs);
                        context.PushObject(state);
                        context.PushObject(state_d);
                        context.PushObject(state_r);
                        context.PushObject(state_s);
                        context.PushObject(state_p);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 1;
                }
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                // A failed read is reported as Unchanged, not as an error, so a read problem never
                // triggers a synchronization prompt.
                if (!context.ExecutionResult.IsSuccessful())
                {
                    state = new object[] { EDeviceDataState.Unchanged };
                    context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, state);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                //SEQ: IF @OnlineDeviceModel.Configuration.D_DATA_STORAGE_STATE.Value THEN
                if (OnlineDeviceModel.Configuration.D_DATA_STORAGE_STATE.Value)
                {
                    Log.Info(this, "IsDeviceDataChanged: D_DATA_STORAGE_STATE flag is set");
                    state_d = new object[] { EDeviceDataState.Modified };
                    context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, state_d);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                //SEQ: IF @OnlineDeviceModel.Configuration.D_ST_REV.Value = 0 THEN
                if (OnlineDeviceModel.Configuration.D_ST_REV.Value == 0)
                {
                    Log.Info(this, "IsDeviceDataChanged: D_ST_REV == 0 - blank device");
                    state_r = new object[] { EDeviceDataState.Blank };
                    context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, state_r);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                //SEQ: IF NOT (@OnlineDeviceModel.Configuration.D_ST_REV.Value = @Dataset.OnlineOfflineSynchronization.LastUpDownload_D_ST_REV.Value) THEN
                if (OnlineDeviceModel.Configuration.D_ST_REV.Value != Dataset.OnlineOfflineSynchronization.LastUpDownload_D_ST_REV.Value)
                {
                    state_s = new object[] { EDeviceDataState.Modified };
                    context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, state_s);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
            }

            state_p = new object[] { EDeviceDataState.Unchanged };
            context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, state_p);

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override bool HasOfflineDatasetChangedSinceLastUpDownload(IDataObjectBase changedDataobject)
        {
            // Edits to the raw tag copies do not count as dataset changes, since TagSynchronizer
            // writes them on every tag change.
            if (changedDataobject == Dataset.General.RAW_DATA.TAG_DoNotUse)
            {
                return false;
            }

            // Each segment's raw tag is checked as well. Any other changed data object counts as a
            // dataset change.
            for (int i = 0; i < Dataset.Segment_.Length; i++)
            {
                if (changedDataobject == Dataset.Segment_[i].General.RAW_DATA.TAG_DoNotUse)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region TagSynchronizer class

        /// <summary>
        /// Keeps one tag in step across the dataset tag, its raw copy, the online tag while a model
        /// is attached, and, for the general tag of a mobile dataset, the first segment's tag.
        /// Dataset-side changes go out through Synchronize and online changes come back through
        /// ReverseSychronize.
        /// </summary>
        private class TagSynchronizer : ISyncSubscriber
        {
            private readonly int _segmentId;
            private StringDataObject _datasetTag;
            private StringDataObject _datasetRawTag;
            private StringDataObject _onlineDeviceModelTag;
            /// <summary>
            /// Set only for the general synchronizer of a mobile dataset. It stays null otherwise,
            /// which turns off the mobile handling in Synchronize, ChangedIndication and Release.
            /// </summary>
            private readonly StringDataObject _additionalMobileSyncTag;

            public TagSynchronizer(SystemOfflineDeviceModelBase dataset, int segmentId)
            {
                DbC.RequireParameterNotNull(this, dataset);
                // Index -1 means the general (device-wide) tag; 0 to 3 select a segment, so at
                // most four segments are covered.
                DbC.Require(this, segmentId >= -1 && segmentId <= 3, "Parameter 'segmentId' has to be between -1 and 3");

                _segmentId = segmentId;

                if (_segmentId < 0)
                {
                    // The general synchronizer listens to the device-wide tag and keeps the
                    // general raw record's tag copy in step.
                    _datasetTag = dataset.General.Tag;
                    _datasetRawTag = dataset.General.RAW_DATA.TAG_DoNotUse;
                    if (dataset.General.IsMobile.Value)
                    {
                        // In a mobile dataset the general tag and the first segment's tag are kept
                        // equal in both directions.
                        _additionalMobileSyncTag = dataset.Segment_[0].General.Tag;
                    }
                }
                else
                {
                    // For a segment, the index picks that segment's tag and its raw copy.
                    _datasetTag = dataset.Segment_[_segmentId].General.Tag;
                    _datasetRawTag = dataset.Segment_[_segmentId].General.RAW_DATA.TAG_DoNotUse;
                }

                // Synchronize runs before subscribing so the initial copy into the raw tag does
                // not come back as a change indication.
                Synchronize();

                // Only dataset-side tags are subscribed here. The online tag is subscribed when a
                // model is assigned through OnlineDeviceModel.
                _datasetTag.AddListeningSubscriber(this);
                if (_additionalMobileSyncTag != null)
                {
                    _additionalMobileSyncTag.AddListeningSubscriber(this);
                }
            }

            public void Release()
            {
                // The online subscription is dropped first, so a module deactivated while still
                // online leaves no listener on the online model.
                if (_onlineDeviceModelTag != null)
                {
                    _onlineDeviceModelTag.RemoveListeningSubscriber(this);
                    _onlineDeviceModelTag = null;
                }

                if (_additionalMobileSyncTag != null)
                {
                    _additionalMobileSyncTag.RemoveListeningSubscriber(this);
                }

                // Release is only valid once; a second call would dereference the already nulled
                // _datasetTag.
                _datasetTag.RemoveListeningSubscriber(this);
                _datasetTag = null;
                _datasetRawTag = null;
            }

            public SystemOnlineDeviceModelBase OnlineDeviceModel
            {
                set
                {
                    // Unsubscribe from the previous online tag first so a swapped or cleared model
                    // no longer pushes changes into this dataset.
                    if (_onlineDeviceModelTag != null)
                    {
                        _onlineDeviceModelTag.RemoveListeningSubscriber(this);
                    }

                    // Assigning null only detaches. No synchronization runs and no new
                    // subscription is made.
                    if (value == null)
                    {
                        _onlineDeviceModelTag = null;
                    }
                    else if (_segmentId < 0)
                    {
                        _onlineDeviceModelTag = value.General.Tag;
                    }
                    else
                    {
                        // The segment index picks the matching online segment, so the online model
                        // needs that segment.
                        _onlineDeviceModelTag = value.Segment_[_segmentId].General.Tag;
                    }

                    if (_onlineDeviceModelTag != null)
                    {
                        // Dataset values win on connect: the online tag is overwritten from the
                        // dataset before listening starts, so that write does not trigger a
                        // reverse copy.
                        Synchronize();
                        _onlineDeviceModelTag.AddListeningSubscriber(this);
                    }
                }
            }

            #region ISyncSubscriber Members

            public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
            {
                // Notifications that do not report a value change are ignored.
                if (reason.ValueChanged)
                {
                    // The sender is compared by reference to decide the direction of the copy.
                    if (sender == _datasetTag)
                    {
                        Synchronize();
                    }
                    else if (sender == _onlineDeviceModelTag)
                    {
                        ReverseSychronize();
                    }
                    else if (sender == _additionalMobileSyncTag)
                    {
                        // A change on the first segment's tag in a mobile dataset is copied to the
                        // general tag; that assignment raises a change on _datasetTag, which runs
                        // Synchronize and carries the value on to the raw tag and the online tag.
                        _datasetTag.Value = _additionalMobileSyncTag.Value;
                    }
                    else
                    {
                        // Every subscribed tag is matched above, so reaching this branch means a
                        // subscription was left behind after Release or a model change.
                        DbC.Fail(this, "Unknown sender for ChangedIndication in TagSynchronizer class!");
                    }
                }
            }
            #endregion

            private void Synchronize()
            {
                // The raw TAG_DoNotUse copy always follows the visible tag, so the raw record
                // holds the current tag without the user editing it directly.
                _datasetRawTag.Value = _datasetTag.Value;
                // The online tag is written only while a model is attached.
                if (_onlineDeviceModelTag != null)
                {
                    _onlineDeviceModelTag.Value = _datasetTag.Value;
                }

                if (_additionalMobileSyncTag != null)
                {
                    // For a mobile dataset the first segment's tag follows the general tag.
                    _additionalMobileSyncTag.Value = _datasetTag.Value;
                }
            }

            private void ReverseSychronize()
            {
                // Writing the dataset tag raises its own ValueChanged, which calls Synchronize, so
                // an online edit also reaches the raw tag and, for mobile datasets, the first
                // segment's tag.
                _datasetTag.Value = _onlineDeviceModelTag.Value;
            }
        }

        #endregion
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// Main port of a device model module: the module's dataset (the class "Dataset" in the
    /// module's namespace, the offline device model) and its online device model, and the
    /// sequences of the module's states: on activation the module and its offline services are
    /// activated, on deactivation deactivated again. What the device model hands the communication
    /// below (open and close parameters, transactions) it gives through the Get/Transform methods.
    /// </summary>
    public abstract class DeviceModelStaticMainPortBase : MainPortBase
    {
        /// <summary>
        /// Whether the device's data differ from the dataset.
        /// </summary>
        public enum EDeviceDataState
        {
            Equal,
            Different,
            NodeOffline,
            NotChanged = Equal,
            Changed = Different,
            // the FF device models' names (ZenraFen, AlvatecPort)
            ReadWriteSuccessful = Equal,
            OnlineDifferentFromDevice = Different,
            OfflineNoDeviceDataAvailable = NodeOffline,
            // the ADM device models' names; Blank: the device holds no configuration yet
            Unchanged = Equal,
            Modified = Different,
            Blank
        }

        /// <summary>
        /// Raised when the device model goes online (it gets its explicit data object
        /// communication) and when it goes offline again.
        /// </summary>
        public event EventHandler ConnectedIndication;
        public event EventHandler DisconnectedIndication;

        /// <summary>
        /// The sequence domain of the online device model's own co-routines (UI mode, monitoring),
        /// apart from SequenceDomain so that the module's sequences do not wait for them.
        /// </summary>
        public string OnlineSequenceDomain { get { return SequenceDomain + ".Online"; } }

        /// <summary>
        /// The licensing service the module is bound to ("Licensing"); null where none is.
        /// </summary>
        public PrireLin.Services.Application.Licensing.LicensingService.ILicensingServer LicensingServer
        {
            get { return BoundServices == null ? null : BoundServices.GetOptionalService("Licensing", typeof(PrireLin.Services.Application.Licensing.LicensingService.ILicensingServer)) as PrireLin.Services.Application.Licensing.LicensingService.ILicensingServer; }
        }

        private readonly Type _onlineDeviceModelType;
        private ModuleDatasetManager _moduleDatasetManager;
        private OnlineDeviceModelBase _onlineDeviceModel;

        protected DeviceModelStaticMainPortBase(Type onlineDeviceModelType)
        {
            _onlineDeviceModelType = onlineDeviceModelType;
            GC.KeepAlive(ModuleDatasetManager);
            PortConnectClient.PortActivateRequest += PortConnectClient_PortActivateRequest;
            PortConnectClient.PortDeactivateRequest += PortConnectClient_PortDeactivateRequest;
        }

        /// <summary>
        /// The module's dataset and its persistence (created with the module's first use).
        /// </summary>
        public ModuleDatasetManager ModuleDatasetManager
        {
            get
            {
                if (_moduleDatasetManager == null)
                {
                    Type datasetType = GetType().Assembly.GetType(GetType().Namespace + ".Dataset");
                    DbC.Assert(this, datasetType != null, "Device model module without Dataset class: " + GetType().Namespace);
                    _moduleDatasetManager = new ModuleDatasetManager((DataObjectContainerDatasetBase)Activator.CreateInstance(datasetType));
                    // the module's other ports reach it as the port's ModuleDataset
                    base.ModuleDataset = _moduleDatasetManager.Dataset;
                    // the offline device model's resources are where the online one's are
                    Dataset.EnvironmentInformation.ResourcesPath.Value = System.IO.Path.GetDirectoryName(GetType().Assembly.Location);
                }
                return _moduleDatasetManager;
            }
        }

        public new DataObjectContainerDatasetBase ModuleDataset { get { return ModuleDatasetManager.Dataset; } }

        /// <summary>
        /// The offline device model (the dataset's data objects).
        /// </summary>
        public OfflineDeviceModelBase Dataset { get { return ModuleDataset.DataObjectContainer; } }

        /// <summary>
        /// The model of the device as it is online.
        /// </summary>
        public OnlineDeviceModelBase OnlineDeviceModel
        {
            get
            {
                if (_onlineDeviceModel == null)
                {
                    _onlineDeviceModel = (OnlineDeviceModelBase)Activator.CreateInstance(_onlineDeviceModelType);
                    _onlineDeviceModel.Decorate(string.Empty, false, null, false);
                    _onlineDeviceModel.TakeInstanceDefaults(Dataset);
                    AddToplevelContext(_onlineDeviceModel, _onlineDeviceModel.Context);
                    DeviceCommandExecution.Follow(this, _onlineDeviceModel);
                    SetInformation(_onlineDeviceModel);
                    if (_initData != null)
                        _onlineDeviceModel.Initialize(_initData);
                }
                return _onlineDeviceModel;
            }
        }

        /// <summary>
        /// The device model's information about itself: the device type's name and description as
        /// the host names them (the module settings DeviceInformation.Name/Description), the
        /// version of the module's assembly and the folder of its resources (the assembly's).
        /// </summary>
        private void SetInformation(OnlineDeviceModelBase model)
        {
            IDictionary config = ModuleConfig;
            model.DeviceTypeInformation.DeviceName.Value = (config == null ? null : config["DeviceInformation.Name"] as string) ?? string.Empty;
            model.DeviceTypeInformation.Description.Value = (config == null ? null : config["DeviceInformation.Description"] as string) ?? string.Empty;
            model.DtmInformation.Version.Value = GetType().Assembly.GetName().Version.ToString();
            model.EnvironmentInformation.ResourcesPath.Value = System.IO.Path.GetDirectoryName(GetType().Assembly.Location);
        }

        /// <summary>
        /// Enters the data objects marked ToplevelContextInformation into the device model's
        /// context under their keys (the entries its open requests start from).
        /// </summary>
        private static void AddToplevelContext(DataObjectContainerBase container, IDictionary context)
        {
            foreach (System.Reflection.FieldInfo field in container.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                object child = field.GetValue(container);
                ToplevelContextInformationAttribute key = (ToplevelContextInformationAttribute)Attribute.GetCustomAttribute(field, typeof(ToplevelContextInformationAttribute));
                if (key != null && child != null)
                    context[key.Value] = child;
                DataObjectContainerBase sub = child as DataObjectContainerBase;
                if (sub != null && sub.Parent == container)
                    AddToplevelContext(sub, context);
            }
        }

        private readonly List<SessionStateContainer> _sessionStates = new List<SessionStateContainer>();
        private int _numberOfOnlineSessions;

        /// <summary>
        /// A session of the module's ports: its state shows the number of online sessions open.
        /// </summary>
        internal void AddSessionState(SessionStateContainer sessionState)
        {
            _sessionStates.Add(sessionState);
            sessionState.NumberOfOnlineSessions.Value = _numberOfOnlineSessions;
        }

        /// <summary>
        /// An online port was activated (1) or deactivated (-1).
        /// </summary>
        internal void ChangeNumberOfOnlineSessions(int change)
        {
            _numberOfOnlineSessions += change;
            foreach (SessionStateContainer sessionState in _sessionStates)
                sessionState.NumberOfOnlineSessions.Value = _numberOfOnlineSessions;
        }

        /// <summary>
        /// The dataset was loaded from persistent data (the sessions of the offline ports take its values again).
        /// </summary>
        internal event EventHandler PersistenceSet;

        /// <summary>
        /// The dataset was given its data (a project loaded, or the defaults of a new one): the
        /// device model's parameters adapter (where the application binds one) is started, so that
        /// it takes the data.
        /// </summary>
        public override void OnPersistenceSet()
        {
            if (PersistenceSet != null)
                PersistenceSet(this, EventArgs.Empty);
            PrireLin.Services.Application.StartStopServerService.IStartStopServerServer adapter = BoundServices.GetOptionalService("ParametersAdapter", typeof(PrireLin.Services.Application.StartStopServerService.IStartStopServerServer)) as PrireLin.Services.Application.StartStopServerService.IStartStopServerServer;
            if (adapter == null)
                return;
            SequenceContext context = new SequenceContext(SequenceDomain);
            CoRoutine.ExecuteSequenceFunction(context, StartParametersAdapter(context, adapter));
        }

        private static IEnumerable StartParametersAdapter(SequenceContext context, PrireLin.Services.Application.StartStopServerService.IStartStopServerServer adapter)
        {
            adapter.StartServerRequest(context.RequestIdentifier);
            yield return context.WaitForResponse();
        }

        public override void LoadPreCoDIAPersistence(byte[] data, int encodingVersion, int encodingFormat)
        {
            ModuleDatasetManager.PersistenceManager.LoadPreCoDIAPersistence(data, encodingVersion, encodingFormat);
        }

        /// <summary>
        /// The explicit data object communication with the device (through the module's
        /// communication), and the direct one (past the communication's queue); null while the
        /// device model is offline.
        /// </summary>
        public IExplicitDataObjectCommunicationServer ExplicitDataObjectCommunicationServer
        {
            get { return _explicitDataObjectCommunicationServer; }
            protected set
            {
                bool wasOnline = _explicitDataObjectCommunicationServer != null;
                // going offline is told while the connection is still there (the FDH-1 tells the device its client leaves)
                if (value == null && wasOnline && DisconnectedIndication != null)
                    DisconnectedIndication(this, EventArgs.Empty);
                ExplicitDataObjectCommunicationServer old = _explicitDataObjectCommunicationServer as ExplicitDataObjectCommunicationServer;
                if (old != null)
                    old.DataObjectsWritten -= DeviceDataObjectsWritten;
                _explicitDataObjectCommunicationServer = value;
                // the connection's monitoring ends with it
                if (value == null)
                    lock (_monitoredDataObjects)
                    {
                        _monitoredDataObjects.Clear();
                        _monitoredParameters.Clear();
                    }
                ExplicitDataObjectCommunicationServer written = value as ExplicitDataObjectCommunicationServer;
                if (written != null)
                    written.DataObjectsWritten += DeviceDataObjectsWritten;
                foreach (CommunicationInformationContainer information in new[] { Dataset.CommunicationInformation, OnlineDeviceModel.CommunicationInformation })
                {
                    information.ConnectionState.Value = value != null ? EConnectionState.Connected : EConnectionState.Disconnected;
                    information.CommunicationEnabled.Value = value != null;
                }
                EventHandler indication = value != null ? ConnectedIndication : null;
                try
                {
                    if (indication != null)
                        indication(this, EventArgs.Empty);
                }
                finally
                {
                    // the sequences waiting for the device model to go online continue, whatever a handler does
                    if (value != null)
                    {
                        int[] waiting = _waitingOnline.ToArray();
                        _waitingOnline.Clear();
                        foreach (int requestId in waiting)
                            CoRoutine.ContinueSequence(requestId);
                    }
                }
            }
        }

        private readonly System.Collections.Generic.List<PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionExecutionServer> _functionExecutionServers
            = new System.Collections.Generic.List<PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionExecutionServer>();

        /// <summary>
        /// A function execution server of the module's ports (they add theirs).
        /// </summary>
        public void AddFunctionExecutionServer(PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionExecutionServer server)
        {
            _functionExecutionServers.Add(server);
        }

        /// <summary>
        /// Runs a function of the module's ports and ends with its result (FunctionNotFoundException
        /// where no port has it).
        /// </summary>
        public void Sequence_ExecuteFunction(SequenceContext context, string functionName, BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionParameters parameters)
        {
            if (context == null)
                context = new SequenceContext(SequenceDomain);
            context.ContextInformation.SequenceFunction = Sequence_ExecuteFunction_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { functionName, parameters });
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        [BrinoLin.Infrastructure.AsynchronousExecution.SynchronousExecutionAllowed]
        private void Sequence_ExecuteFunction_Proxy(SequenceContext context)
        {
            if (context.ExecutionPosition > 1)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0)
            {
                string name = (string)context.SequenceParameters[0];
                PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionExecutionServer server =
                    _functionExecutionServers.Find(s => s.KnowsFunction(name));
                if (server == null)
                {
                    context.SetSequenceResult(new BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionNotFoundException());
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                int requestId = context.RequestIdentifier;
                server.StartFunction(name, (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionParameters)context.SequenceParameters[1],
                    delegate(CoDIAException result, BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionResult functionResult)
                    {
                        CoRoutine.ContinueSequence(requestId, new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionExecutionResultData(requestId, result, null, functionResult));
                    });
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private readonly System.Collections.Generic.List<int> _waitingOnline = new System.Collections.Generic.List<int>();

        /// <summary>
        /// Whether the module is bound to a device model communication ("Communication"), through
        /// which Sequence_WaitOnline takes it online.
        /// </summary>
        public bool CommunicationConfigured
        {
            get { return BoundServices != null && BoundServices.GetOptionalService("Communication", typeof(IDeviceModelCommunicationServer)) != null; }
        }

        /// <summary>
        /// Ends once the device model is online (it has its explicit data object communication):
        /// at once where it is, else when it goes online.
        /// </summary>
        public void Sequence_WaitOnline(SequenceContext context)
        {
            if (context == null)
                context = new SequenceContext(SequenceDomain);
            context.ContextInformation.SequenceFunction = Sequence_WaitOnline_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_WaitOnline_Proxy(SequenceContext context)
        {
            if (context.ExecutionPosition > 1)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0 && _explicitDataObjectCommunicationServer == null)
            {
                if (_deactivating)
                {
                    // the module stops: its ports' last requests (e.g. a cancel as the online port
                    // deactivates) do not take it online again
                    context.SetSequenceResult(new CannotOpenConnectionException("Device model deactivated"));
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                _waitingOnline.Add(context.RequestIdentifier);
                if (!_goingOnline && !_communicationDisabled)
                    Sequence_GoOnline(new SequenceContext(SequenceDomain));
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private IExplicitDataObjectCommunicationServer _explicitDataObjectCommunicationServer;
        private bool _goingOnline;
        private ExplicitDataObjectCommunicationServer _opened;
        private ConnectionHandle _openedHandle;

        private readonly DeviceModelCommunicationManager _communicationManager = new DeviceModelCommunicationManager();

        /// <summary>
        /// The device model's communication with the device (its open connection).
        /// </summary>
        public DeviceModelCommunicationManager DeviceModelCommunicationManager
        {
            get { return _communicationManager; }
        }

        /// <summary>
        /// Goes offline (as the module is deactivated), where it went online: waits for a go-online
        /// still in flight, deactivates the online services where they were activated and closes the
        /// connection it opened (also one whose identification failed).
        /// </summary>
        private void Sequence_GoOffline(SequenceContext context)
        {
            context.ContextInformation.SequenceFunction = Sequence_GoOffline_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_GoOffline_Proxy(SequenceContext context)
        {
            if (context.ExecutionPosition > 3)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (!_goingOnline)
                        goto case 1;
                    // first of the waiting: the others (a session) may fail on the go-online's end
                    _waitingOnline.Insert(0, context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    if (_opened == null)
                        break;
                    if (ExplicitDataObjectCommunicationServer != _opened)
                        goto case 2;
                    Sequence_DeactivateOnlineServices(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    ExplicitDataObjectCommunicationServer = null;
                    DirectExplicitDataObjectCommunicationServer = null;
                    _opened = null;
                    _communicationManager.ConnectionHandle = null;
                    ((IDeviceModelCommunicationServer)BoundServices.GetService("Communication", typeof(IDeviceModelCommunicationServer)))
                        .CloseConnectionRequest(context.RequestIdentifier, _openedHandle, null);
                    context.Yield();
                    if (context.WaitForResponse(3))
                        return;
                    context.BreakAfterYield = true;
                    break;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// The device model's parent communication ("Communication") for a client of its own: a
        /// server of the communication module whose answers go to that client, apart from the device
        /// model's requests (the client opens a connection of its own, e.g. a firmware update); null
        /// where the module is bound to no communication.
        /// </summary>
        public IDeviceModelCommunicationServer GetNonMergingDeviceModelParentCommunication(IDeviceModelCommunicationClient client)
        {
            return BoundServices == null ? null : BoundServices.GetService("Communication", typeof(IDeviceModelCommunicationServer), client) as IDeviceModelCommunicationServer;
        }

        /// <summary>
        /// The device model's parent communication ("Communication") that the client's requests
        /// merge into: the server the device model itself is bound to (its connection is shared; the
        /// answers continue the sequences that asked, as the client given does); null where the
        /// module is bound to no communication.
        /// </summary>
        public IDeviceModelCommunicationServer GetMergingDeviceModelParentCommunication(IDeviceModelCommunicationClient client)
        {
            return BoundServices == null ? null : BoundServices.GetOptionalService("Communication", typeof(IDeviceModelCommunicationServer)) as IDeviceModelCommunicationServer;
        }

        /// <summary>
        /// Takes the device model online through its communication ("Communication"): opens the
        /// connection with the open request parameters, identifies the device, activates the
        /// online services (in the other order where the device model asks for it) and then hands the explicit communication to the port. Where going
        /// online fails, the sequences waiting for it end with the failure. Online, it brings dataset
        /// and device together (Sequence_DatasetDeviceSynchronization, message only).
        /// </summary>
        private void Sequence_GoOnline(SequenceContext context)
        {
            context.ContextInformation.SequenceFunction = Sequence_GoOnline_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_GoOnline_Proxy(SequenceContext context)
        {
            if (context.ExecutionPosition > 4)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            IDeviceModelCommunicationServer communication = BoundServices == null ? null
                : BoundServices.GetOptionalService("Communication", typeof(IDeviceModelCommunicationServer)) as IDeviceModelCommunicationServer;
            CoDIAException failed = null;
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (communication == null)
                        break; // no communication configured: the waiting sequences keep waiting
                    _goingOnline = true;
                    // connecting while the connection opens (the comm server may check the device's configuration meanwhile)
                    foreach (CommunicationInformationContainer information in new[] { Dataset.CommunicationInformation, OnlineDeviceModel.CommunicationInformation })
                        information.ConnectionState.Value = EConnectionState.Connecting;
                    CopyCommunicationSettingsFromOfflineToOnlineDeviceModel();
                    communication.OpenConnectionRequest(context.RequestIdentifier, 1, GetType().Namespace, GetOpenRequestParameters(null));
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    CommunicationManagementClientData.OpenConnectionResponse opened = context.ExecutionResult.Result as CommunicationManagementClientData.OpenConnectionResponse;
                    if (opened == null || !opened.ResponseCode.IsSuccess())
                    {
                        failed = opened == null ? new CannotOpenConnectionException("No open response") : opened.ResponseCode;
                        break;
                    }
                    _opened = new ExplicitDataObjectCommunicationServer(communication, opened.Handle);
                    _openedHandle = opened.Handle;
                    _communicationManager.ConnectionHandle = _openedHandle;
                    if (ActivatesOnlineServicesBeforeIdentification)
                        Sequence_ActivateOnlineServices(context.NewChild());
                    else
                        Sequence_DeviceIdentification(context.NewChild(), _opened, 1, null);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        failed = context.ExecutionResult.Result.ResponseCode;
                        break;
                    }
                    if (ActivatesOnlineServicesBeforeIdentification)
                        Sequence_DeviceIdentification(context.NewChild(), _opened, 1, null);
                    else
                        Sequence_ActivateOnlineServices(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(3))
                        return;
                    context.BreakAfterYield = true;
                    goto case 3;
                case 3:
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        failed = context.ExecutionResult.Result.ResponseCode;
                        break;
                    }
                    _goingOnline = false;
                    DirectExplicitDataObjectCommunicationServer = _opened;
                    ExplicitDataObjectCommunicationServer = _opened;
                    // online: the user learns where the device's data differ from the dataset
                    Sequence_DatasetDeviceSynchronization(context.NewChild(), true);
                    context.Yield();
                    if (context.WaitForResponse(4))
                        return;
                    context.BreakAfterYield = true;
                    break;
                case 4:
                    break;
            }
            if (failed != null)
            {
                _goingOnline = false;
                int[] waiting = _waitingOnline.ToArray();
                _waitingOnline.Clear();
                foreach (int requestId in waiting)
                    CoRoutine.ContinueSequence(requestId, failed);
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Whether going online activates the online services before it identifies the device (a
        /// device model whose identification writes what the activation prepared); else after.
        /// </summary>
        protected virtual bool ActivatesOnlineServicesBeforeIdentification
        {
            get { return false; }
        }

        /// <summary>
        /// The device took the values of data objects the explicit communication wrote.
        /// </summary>
        protected virtual void DeviceDataObjectsWritten(object sender, DataObjectsWrittenEventArgs e)
        {
        }

        public IExplicitDataObjectCommunicationServer DirectExplicitDataObjectCommunicationServer { get; protected set; }

        private IExplicitDataObjectCommunicationServer _sessionExplicitDataObjectCommunicationServer;

        /// <summary>
        /// The explicit communication the sessions of the module's ports are given: there before the
        /// device model is online; a request takes it online first.
        /// </summary>
        public IExplicitDataObjectCommunicationServer SessionExplicitDataObjectCommunicationServer
        {
            get
            {
                if (_sessionExplicitDataObjectCommunicationServer == null)
                    _sessionExplicitDataObjectCommunicationServer = new SessionExplicitDataObjectCommunicationServer(this);
                return _sessionExplicitDataObjectCommunicationServer;
            }
        }

        /// <summary>
        /// The messaging service the module is bound to ("Messaging"), null where none.
        /// </summary>
        public IMessagingServer MessagingServer
        {
            get { return BoundServices == null ? null : BoundServices.GetOptionalService("Messaging", typeof(IMessagingServer)) as IMessagingServer; }
        }

        private bool _offlineDatasetChangedSinceLastUpDownload;

        /// <summary>
        /// Whether the dataset was changed (by a change that counts, see
        /// HasOfflineDatasetChangedSinceLastUpDownload) since the last upload or download.
        /// </summary>
        public bool OfflineDatasetChangedSinceLastUpDownload
        {
            get { return _offlineDatasetChangedSinceLastUpDownload; }
        }

        /// <summary>
        /// Whether a change of the dataset's data object makes the dataset differ from the device
        /// (every change does, unless the device model says otherwise).
        /// </summary>
        protected virtual bool HasOfflineDatasetChangedSinceLastUpDownload(IDataObjectBase changedDataobject)
        {
            return true;
        }

        /// <summary>
        /// Called with each change of a data object of the dataset.
        /// </summary>
        public void OnOfflineDatasetChanged(IDataObjectBase changedDataobject)
        {
            if (HasOfflineDatasetChangedSinceLastUpDownload(changedDataobject))
                _offlineDatasetChangedSinceLastUpDownload = true;
        }

        /// <summary>
        /// An upload or download has made the dataset and the device equal.
        /// </summary>
        public void OnUpDownloadFinished()
        {
            _offlineDatasetChangedSinceLastUpDownload = IsOfflineDatasetChanged();
        }

        /// <summary>
        /// Whether the dataset still differs from the device after an upload or download (it does
        /// not, unless the device model says otherwise).
        /// </summary>
        protected virtual bool IsOfflineDatasetChanged()
        {
            return false;
        }

        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            // the device model communication answers the port's sequences (going online, the explicit communication),
            // the messaging client the answers to its messages (e.g. the config evaluation's dialogs)
            return InternalGetServiceClient(portAliasName, requestedService)
                ?? (requestedService == typeof(IDeviceModelCommunicationServer) ? CommunicationClient()
                : requestedService == typeof(IDeviceParameterMonitoringServer) ? MonitoringClient()
                : requestedService == typeof(IMessagingServer) ? new BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClient()
                : requestedService == typeof(PrireLin.Services.Application.StartStopServerService.IStartStopServerServer) ? new PrireLin.Services.Implementation.Application.StartStopServerService.StartStopServerClient() : (IAbstractClient)null);
        }

        /// <summary>
        /// The client of the device model communication: where the communication aborts the
        /// connection the device model is online with (the comm server drops it after a write the
        /// device refused), the device model drops it too and deactivates its online services, so
        /// the next request takes it online again.
        /// </summary>
        private IAbstractClient CommunicationClient()
        {
            PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClient client =
                new PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClient();
            client.ConnectionAborted += delegate
            {
                if (_opened == null || ExplicitDataObjectCommunicationServer != _opened)
                    return;
                ExplicitDataObjectCommunicationServer = null;
                DirectExplicitDataObjectCommunicationServer = null;
                _opened = null;
                _communicationManager.ConnectionHandle = null;
                Sequence_DeactivateOnlineServices(new SequenceContext(SequenceDomain));
            };
            return client;
        }

        #region monitoring of device parameters

        private readonly Dictionary<int, DataObjectBase> _monitoredDataObjects = new Dictionary<int, DataObjectBase>();
        private readonly Dictionary<int, DeviceParameterDescription> _monitoredParameters = new Dictionary<int, DeviceParameterDescription>();
        private int _monitoringClientId;

        private IDeviceParameterMonitoringServer MonitoringServer
        {
            get { return BoundServices == null ? null : BoundServices.GetOptionalService("Communication", typeof(IDeviceParameterMonitoringServer)) as IDeviceParameterMonitoringServer; }
        }

        /// <summary>
        /// Whether the module is bound to a monitoring of device parameters ("Communication").
        /// </summary>
        public bool MonitoringConfigured
        {
            get { return MonitoringServer != null; }
        }

        private IAbstractClient MonitoringClient()
        {
            PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceParameterMonitoringClient client =
                new PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceParameterMonitoringClient();
            client.DeviceParameterValueNotification += MonitoredValues;
            return client;
        }

        /// <summary>
        /// Monitors the data objects' device parameters (each in the context given) on the
        /// connection the device model is online with: the values the communication tells of go to
        /// the data objects as the device's. The client ids returned take it back
        /// (UnmonitorDataObjects); going offline ends it.
        /// </summary>
        public int[] MonitorDataObjects(DataObjectBase[] dataObjects, IDictionary[] contexts)
        {
            DeviceParameterDescription[] descriptions = new DeviceParameterDescription[dataObjects.Length];
            int[] clientIds = new int[dataObjects.Length];
            lock (_monitoredDataObjects)
            {
                for (int i = 0; i < dataObjects.Length; i++)
                {
                    clientIds[i] = ++_monitoringClientId;
                    descriptions[i] = PrireLin.Frameworks.BaseModules.ExplicitDataObjectCommunicationServer.Describe(dataObjects[i], contexts[i], clientIds[i]);
                    _monitoredDataObjects[clientIds[i]] = dataObjects[i];
                    _monitoredParameters[clientIds[i]] = descriptions[i];
                }
            }
            Monitoring((server, requestId, handle) => server.MonitorDeviceParametersRequest(requestId, handle, descriptions));
            return clientIds;
        }

        public void UnmonitorDataObjects(int[] clientIds)
        {
            List<DeviceParameterDescription> descriptions = new List<DeviceParameterDescription>();
            lock (_monitoredDataObjects)
            {
                foreach (int clientId in clientIds)
                {
                    DeviceParameterDescription description;
                    if (!_monitoredParameters.TryGetValue(clientId, out description))
                        continue;
                    descriptions.Add(description);
                    _monitoredParameters.Remove(clientId);
                    _monitoredDataObjects.Remove(clientId);
                }
            }
            if (descriptions.Count > 0)
                Monitoring((server, requestId, handle) => server.UnmonitorDeviceParametersRequest(requestId, handle, descriptions.ToArray()));
        }

        /// <summary>
        /// A request of the monitoring on the open connection, in the online sequence domain.
        /// </summary>
        private void Monitoring(Action<IDeviceParameterMonitoringServer, int, ConnectionHandle> request)
        {
            IDeviceParameterMonitoringServer server = MonitoringServer;
            ConnectionHandle handle = _communicationManager.ConnectionHandle;
            if (server == null || handle == null)
                return;
            SequenceContext context = new SequenceContext(OnlineSequenceDomain);
            CoRoutine.ExecuteSequenceFunction(context, MonitoringRequest(context, requestId => request(server, requestId, handle)));
        }

        private static IEnumerable MonitoringRequest(SequenceContext context, Action<int> request)
        {
            request(context.RequestIdentifier);
            yield return context.WaitForResponse();
        }

        private void MonitoredValues(ConnectionHandle handle, DeviceParameterValue[] values)
        {
            foreach (DeviceParameterValue value in values)
            {
                DataObjectBase dataObject;
                lock (_monitoredDataObjects)
                    _monitoredDataObjects.TryGetValue(value.ClientId, out dataObject);
                if (dataObject != null && value.Data != null && (value.Result == null || value.Result.IsSuccess()))
                    dataObject.DeviceValue = value.Data;
            }
        }

        #endregion

        /// <summary>
        /// The client this port hands to the server of a service it requires; null where it has
        /// none of its own.
        /// </summary>
        protected virtual IAbstractClient InternalGetServiceClient(string portAliasName, Type requestedService)
        {
            return base.GetServiceClient(portAliasName, requestedService);
        }

        /// <summary>
        /// What the module's own trees (the dataset, the online device model) are initialized with as
        /// the module is activated: the sequence domain, the module's timer, resource manager, the
        /// messaging service, the explicit communication of sessions and the dataset.
        /// </summary>
        protected virtual void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            initData["SequenceDomain"] = SequenceDomain;
            initData["ModuleTimerServer"] = ModuleTimerServer;
            initData["ResourceManager"] = ResourceManager;
            initData["MessagingService"] = MessagingServer;
            initData[PrireLin.PrireLinConst.DataObjectContainerServicesIdentifier.ExplicitDataObjectCommunicationServer] = SessionExplicitDataObjectCommunicationServer;
            initData["OfflineDeviceModel"] = Dataset;
        }

        #region module states

        protected abstract void Sequence_ActivateModule(SequenceContext context);

        protected abstract void Sequence_DeactivateModule(SequenceContext context);

        protected abstract void Sequence_ActivateOfflineServices(SequenceContext context);

        protected abstract void Sequence_DeactivateOfflineServices(SequenceContext context);

        protected abstract void Sequence_ActivateOnlineServices(SequenceContext context);

        protected abstract void Sequence_DeactivateOnlineServices(SequenceContext context);

        /// <summary>
        /// Result value: the EDeviceDataState of the device's data against the dataset.
        /// </summary>
        protected abstract void Sequence_IsDeviceDataChanged(SequenceContext context);

        /// <summary>
        /// Identifies the device on a connection just opened. The base takes the device as it
        /// answers (a device model that checks the device's identity overrides this); called by such
        /// an override within its own running sequence, it gives that sequence its result.
        /// </summary>
        public virtual void Sequence_DeviceIdentification(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            if (context.ExecutionState == SequenceContext.SequenceExecutionState.Executing)
            {
                context.SetSequenceResult(CoDIAException.Success);
                return;
            }
            context.ContextInformation.SequenceFunction = Sequence_NothingToDo;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        private bool _datasetInitializedFull;
        private Hashtable _initData;

        private void PortConnectClient_PortActivateRequest(int requestId)
        {
            _deactivating = false;
            if (!_datasetInitializedFull)
            {
                // the services of all ports are initialized before the module is activated
                _datasetInitializedFull = true;
                Dataset.InitializeFull(string.Empty, false, ModuleConfig);
                // the dataset and the online device model (as it is made) take the module's data as the sessions do theirs
                _initData = new Hashtable();
                GetSessionInitData(BoundServices, _initData);
                Dataset.Initialize(_initData);
                if (_onlineDeviceModel != null)
                    _onlineDeviceModel.Initialize(_initData);
            }
            RunSteps(new Action<SequenceContext>[] { Sequence_FollowHostCommunication, Sequence_ActivateModule, Sequence_ActivateOfflineServices }, 0,
                delegate(CoDIAException result) { PortConnectClient.PortActivateResponse(requestId, result); });
        }

        private bool _deactivating;

        private void PortConnectClient_PortDeactivateRequest(int requestId)
        {
            _deactivating = true;
            RunSteps(new Action<SequenceContext>[] { Sequence_GoOffline, Sequence_DeactivateOfflineServices, Sequence_DeactivateModule }, 0,
                delegate(CoDIAException result) { PortConnectClient.PortDeactivateResponse(requestId, result); });
        }

        private bool _communicationDisabled;
        private bool _resumeOnline;

        /// <summary>
        /// Follows the stand-alone host's OnlineFunctionsEnabled ("HostData", where bound): while the
        /// host has communication disabled (its firmware update opens the device's port itself) the
        /// device model closes its connection and goes online again (where it was online) once the host enables it.
        /// </summary>
        private void Sequence_FollowHostCommunication(SequenceContext context)
        {
            BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService.BaseSubscriptionClient client =
                new BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService.BaseSubscriptionClient();
            BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer hostData = BoundServices.GetService("HostData",
                typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer), client) as BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer;
            if (hostData == null)
                return;
            client.Published += delegate(PrireLin.Services.Application.DataAccess.PublishNotificationData[] data)
            {
                _communicationDisabled = !((BrinoLin.BasicDataTypes.BooleanValue)data[0].Data[0].Value).Value;
                if (_communicationDisabled)
                {
                    _resumeOnline = _resumeOnline || _explicitDataObjectCommunicationServer != null || _goingOnline;
                    Sequence_GoOffline(new SequenceContext(SequenceDomain));
                }
                else if ((_resumeOnline || _waitingOnline.Count > 0) && !_goingOnline)
                {
                    _resumeOnline = false;
                    Sequence_GoOnline(new SequenceContext(SequenceDomain));
                }
            };
            CoRoutine.ExecuteSequenceFunction(context, Sequence_FollowHostCommunication_Steps(context, hostData));
        }

        private IEnumerable Sequence_FollowHostCommunication_Steps(SequenceContext context, BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer hostData)
        {
            hostData.SubscribeRequest(context.RequestIdentifier, new[] { new BrinoLin.Services.Application.DataAccess.DataReference(
                new BrinoLin.BasicDataTypes.DataObjectReferenceValue("DeviceFunctionsInformation.OnlineFunctionsEnabled"), 1) });
            yield return context.WaitForResponse();
        }

        /// <summary>
        /// Runs the state sequences one after the other; the first that fails ends the row.
        /// </summary>
        private void RunSteps(Action<SequenceContext>[] steps, int index, Action<CoDIAException> done)
        {
            if (index == steps.Length)
            {
                done(CoDIAException.Success);
                return;
            }
            SequenceContext context = new SequenceContext(SequenceDomain);
            bool handled = false;
            SequenceContext.OnExecutionFinishedEventHandler finished = null;
            finished = delegate(SequenceContext c)
            {
                if (handled)
                    return;
                handled = true;
                c.OnExecutionFinished -= finished;
                CoDIAException result = c.ExecutionResult.Result == null ? CoDIAException.Success : c.ExecutionResult.Result.ResponseCode;
                if (result.IsSuccess())
                    RunSteps(steps, index + 1, done);
                else
                    done(result);
            };
            context.OnExecutionFinished += finished;
            steps[index](context);
            // a step written as a plain method (no wait: it never starts its context) has ended on return
            if (!handled && (context.IsFinished() || context.ExecutionState == SequenceContext.SequenceExecutionState.Created))
                finished(context);
        }

        #endregion

        /// <summary>
        /// Takes the persistent values of the online device model into the dataset (the data
        /// objects of the same path).
        /// </summary>
        protected virtual void CopyOnlinePersistenceToOfflineDeviceModel()
        {
            System.Collections.Generic.Dictionary<string, DataObjectBase> offline = DataObjectContainerDatasetBase.DataObjects(Dataset);
            foreach (System.Collections.Generic.KeyValuePair<string, DataObjectBase> online in DataObjectContainerDatasetBase.DataObjects(OnlineDeviceModel))
            {
                DataObjectBase target;
                if (online.Value.IsPersistent && online.Value.UnclonedVariantValue != null && offline.TryGetValue(online.Key, out target))
                    target.VariantValue = online.Value.VariantValue;
            }
        }

        /// <summary>
        /// Brings dataset and device together after the device went online (messageOnly: only tell
        /// the user how they differ): asks the device model whether the device's data differ from
        /// the dataset (Sequence_IsDeviceDataChanged) and, where they differ or the device holds no
        /// data yet (Blank), tells the user so through the messaging service. No choice is offered.
        /// </summary>
        protected virtual void Sequence_DatasetDeviceSynchronization(SequenceContext context, bool messageOnly)
        {
            if (context == null)
                context = new SequenceContext(SequenceDomain);
            CoRoutine.ExecuteSequenceFunction(context, Sequence_DatasetDeviceSynchronization_Steps(context));
        }

        private IEnumerable Sequence_DatasetDeviceSynchronization_Steps(SequenceContext context)
        {
            Sequence_IsDeviceDataChanged(context.NewChild());
            yield return context.WaitForResponse();
            object state = context.ExecutionResult.IsSuccessful() ? context.ExecutionResult.Result.ToObject() : null;
            if (MessagingServer == null || !(state is EDeviceDataState) || ((EDeviceDataState)state != EDeviceDataState.Different && (EDeviceDataState)state != EDeviceDataState.Blank))
                yield break;
            MessagingServer.ShowInputDialogRequest(context.RequestIdentifier,
                new BrinoLin.BasicDataTypes.LocalizedStringValue("PrireLin.Frameworks.BaseModules.Strings", "DatasetDeviceSynchronization.Title", "3d1f6c0e-5b8a-4f2e-9c41-7a2d9e8b6f10", "Device data", "Title of the message telling that the device's data differ from the project"),
                (EDeviceDataState)state == EDeviceDataState.Blank
                    ? new BrinoLin.BasicDataTypes.LocalizedStringValue("PrireLin.Frameworks.BaseModules.Strings", "DatasetDeviceSynchronization.Blank", "8b6e2a41-0c7d-4e95-b3f8-1d5a6c9e2b74", "The device holds no configuration data yet.", "Message when the device went online holding no configuration")
                    : new BrinoLin.BasicDataTypes.LocalizedStringValue("PrireLin.Frameworks.BaseModules.Strings", "DatasetDeviceSynchronization.Different", "c47a9d52-6e1b-4f03-8a2c-5b9e7d1f3a68", "The data in the device differ from the data in the project.", "Message when the device's data differ from the project's"),
                InputDialogIcon.Information, InputDialogButtons.Ok, InputDialogButton.Ok);
            yield return context.WaitForResponse();
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private static void Sequence_NothingToDo(SequenceContext context)
        {
            if (context.ExecutionPosition > 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        #region what the device model hands the communication

        /// <summary>
        /// Brings the communication settings of the dataset into the online device model before
        /// the device model goes online.
        /// </summary>
        public virtual void CopyCommunicationSettingsFromOfflineToOnlineDeviceModel()
        {
        }

        public virtual DeviceModelCommunicationOpenRequestParameters GetOpenRequestParameters(OpenRequestParameters originalParameters)
        {
            // the device model's own context (its communication settings) where it opens by itself
            ContextDictionary context = originalParameters == null ? new ContextDictionary(OnlineDeviceModel.Context) : new ContextDictionary();
            if (originalParameters != null)
                context.Add("OpenRequestParameters", originalParameters);
            return new DeviceModelCommunicationOpenRequestParameters(context);
        }

        public virtual DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(CloseRequestParameters originalParameters, ConnectionHandle handle)
        {
            ContextDictionary context = new ContextDictionary();
            if (originalParameters != null)
                context.Add("CloseRequestParameters", originalParameters);
            return new DeviceModelCommunicationCloseRequestParameters(context);
        }

        public virtual DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(OpenRequestParameters originalOpenParameters, ConnectionHandle handle)
        {
            return new DeviceModelCommunicationCloseRequestParameters(new ContextDictionary());
        }

        public virtual TransactionRequestBase[] TransformTransactionRequests(TransactionRequestBase[] transactions, ConnectionHandle handle)
        {
            return transactions;
        }

        public virtual DeviceParameterDescription[] TransformReadDeviceParametersRequest(DeviceParameterDescription[] transactions, ConnectionHandle handle)
        {
            return transactions;
        }

        public virtual DeviceParameterValue[] TransformWriteDeviceParametersRequest(DeviceParameterValue[] transactions, ConnectionHandle handle)
        {
            return transactions;
        }

        #endregion
    }
}

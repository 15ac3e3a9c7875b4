using System;
using System.Collections.Generic;
using System.Linq;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// An online port that gives a GUI its session's data objects by path (as
    /// DataAccessServerOfflinePortBase does for an offline session): reads, writes and
    /// subscriptions go to the online session, whose data objects are the device's. A port made
    /// with lockDataset locks the module's dataset (the "DataSync" service, where the port is bound
    /// to one) while it is active, so that nothing changes the dataset meanwhile.
    /// </summary>
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    public abstract class DataAccessServerOnlinePortBase : OnlinePortBase, ISessionDataAccessPort
    {
        private readonly bool _lockDataset;
        private DataAccessMode _accessMode = DataAccessMode.BlockMode;
        private int _subscriptionId;
        private Dictionary<string, DataObjectBase> _sessionDataObjects;

        protected DataAccessServerOnlinePortBase(bool lockDataset, OnlineSessionBase session)
            : base(true, session)
        {
            _lockDataset = lockDataset;
        }

        public bool LockDataset
        {
            get { return _lockDataset; }
        }

        /// <summary>
        /// Raised when the module's device model goes online and when it goes offline again (the
        /// main port's indications).
        /// </summary>
        public event EventHandler ConnectedIndication;
        public event EventHandler DisconnectedIndication;

        protected override void OnModuleSet()
        {
            base.OnModuleSet();
            DeviceModelStaticMainPortBase mainPort = MainPort as DeviceModelStaticMainPortBase;
            if (mainPort != null && mainPort != (object)this)
            {
                mainPort.ConnectedIndication += delegate(object sender, EventArgs e)
                {
                    DataObjectBase[] subscribed;
                    lock (_subscribed)
                        subscribed = _subscribed.ToArray();
                    RefreshDeviceParameters(subscribed);
                    if (ConnectedIndication != null)
                        ConnectedIndication(this, e);
                };
                mainPort.DisconnectedIndication += delegate(object sender, EventArgs e)
                {
                    // the connection's monitoring has ended with it
                    lock (_subscribed)
                        _monitored.Clear();
                    if (DisconnectedIndication != null)
                        DisconnectedIndication(this, e);
                };
            }
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IDataAccessServer) || serviceName == typeof(IExtendedBaseSubscriptionServer) || serviceName == typeof(IBaseSubscriptionServer))
                return new SessionDataAccessServer(this, client);
            return base.GetService(serviceName, client);
        }

        protected override BrinoLin.Services.AbstractService.IAbstractClient InternalGetServiceClient(string portAliasName, Type requestedService)
        {
            if (requestedService == typeof(IDataSynchronizationServer))
                return new DataSynchronizationClient();
            return base.InternalGetServiceClient(portAliasName, requestedService);
        }

        private IDataSynchronizationServer DataSync
        {
            get { return _lockDataset && BoundServices != null ? BoundServices.GetOptionalService("DataSync", typeof(IDataSynchronizationServer)) as IDataSynchronizationServer : null; }
        }

        #region ISessionDataAccessPort

        public DataObjectBase FindSessionDataObject(string path)
        {
            if (path.StartsWith("$."))
                path = path.Substring(2);
            // the session's tree stands once it is decorated: its data objects are collected once
            if (_sessionDataObjects == null || _sessionDataObjects.Count == 0)
                _sessionDataObjects = DataObjectContainerDatasetBase.DataObjects(SessionDataObjectContainer);
            DataObjectBase dataObject;
            _sessionDataObjects.TryGetValue(SessionManager.FilterReference(path), out dataObject);
            return dataObject;
        }

        private readonly List<DataObjectBase> _subscribed = new List<DataObjectBase>();

        /// <summary>
        /// The device parameters monitored for the GUIs' subscriptions, with their client ids.
        /// </summary>
        private readonly Dictionary<DataObjectBase, int> _monitored = new Dictionary<DataObjectBase, int>();

        /// <summary>
        /// A GUI subscribed to the session's data objects (or took its subscription back): the
        /// device parameters among them are monitored while subscribed (read once where the module
        /// has no monitoring) once the device model is online, as it goes online and, where it is,
        /// at once.
        /// </summary>
        internal void Subscribed(List<DataObjectBase> dataObjects, bool subscribed)
        {
            lock (_subscribed)
            {
                if (subscribed)
                    _subscribed.AddRange(dataObjects);
                else
                    dataObjects.ForEach(dataObject => _subscribed.Remove(dataObject));
            }
            MirrorVirtualDeviceParameters(dataObjects, subscribed);
            if (subscribed && MainPort.ExplicitDataObjectCommunicationServer != null)
                RefreshDeviceParameters(dataObjects);
            else if (!subscribed)
                UnmonitorDeviceParameters();
        }

        /// <summary>
        /// The virtual device parameters the GUIs subscribed to, each with the listener that hands
        /// it the value of the online device model's data object of the same path.
        /// </summary>
        private readonly Dictionary<DataObjectBase, VirtualDeviceParameterMirror> _mirrored = new Dictionary<DataObjectBase, VirtualDeviceParameterMirror>();

        /// <summary>
        /// A virtual device parameter holds what the device model works out (e.g. a directory it
        /// read), not a value of the device: while subscribed, the session's takes the online device
        /// model's value as it is and as it changes.
        /// </summary>
        private void MirrorVirtualDeviceParameters(List<DataObjectBase> dataObjects, bool subscribed)
        {
            foreach (DataObjectBase dataObject in dataObjects.Where(d => d.IsVirtualDeviceParameter))
            {
                DataObjectBase master = MainPort.OnlineDeviceModel == null ? null : MainPort.OnlineDeviceModel.FindDataObject(dataObject.Name) as DataObjectBase;
                if (master == null || master == dataObject)
                    continue;
                VirtualDeviceParameterMirror mirror;
                lock (_mirrored)
                {
                    if (subscribed == _mirrored.ContainsKey(dataObject))
                        continue;
                    if (subscribed)
                        _mirrored[dataObject] = mirror = new VirtualDeviceParameterMirror(dataObject);
                    else
                    {
                        mirror = _mirrored[dataObject];
                        _mirrored.Remove(dataObject);
                    }
                }
                if (subscribed)
                {
                    // the value it has now is handed on apart from the subscription's own answer
                    master.AddListeningSubscriber(mirror);
                    System.Threading.ThreadPool.QueueUserWorkItem(delegate { mirror.ChangedIndication(master, null, null); });
                }
                else
                    master.RemoveListeningSubscriber(mirror);
            }
        }

        private sealed class VirtualDeviceParameterMirror : ISyncSubscriber
        {
            private readonly DataObjectBase _sessionDataObject;

            public VirtualDeviceParameterMirror(DataObjectBase sessionDataObject)
            {
                _sessionDataObject = sessionDataObject;
            }

            public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
            {
                DataObjectBase master = (DataObjectBase)sender;
                if (master.UnclonedVariantValue != null)
                    _sessionDataObject.DeviceValue = master.DeviceValue;
            }
        }

        /// <summary>
        /// The device parameters among the data objects (for a member of a record, the record).
        /// </summary>
        private static List<DataObjectBase> DeviceParameters(IEnumerable<DataObjectBase> dataObjects)
        {
            List<DataObjectBase> parameters = new List<DataObjectBase>();
            HashSet<DataObjectBase> found = new HashSet<DataObjectBase>();
            foreach (DataObjectBase dataObject in dataObjects)
            {
                DataObjectBase parameter = dataObject;
                while (parameter != null && !parameter.IsDeviceParameter)
                    parameter = parameter.Parent as DataObjectBase;
                if (parameter != null && found.Add(parameter))
                    parameters.Add(parameter);
            }
            return parameters;
        }

        /// <summary>
        /// The data objects and the arguments of the session's rules that calculate them: a
        /// subscribed value (e.g. a segment's status) follows the device parameters it is calculated from.
        /// </summary>
        private List<DataObjectBase> WithRuleArguments(IEnumerable<DataObjectBase> dataObjects)
        {
            List<DataObjectBase> all = dataObjects.ToList();
            all.AddRange(SessionDataObjectContainer.DependencyArguments(new HashSet<DataObjectBase>(all)).OfType<DataObjectBase>());
            return all;
        }

        /// <summary>
        /// The contexts the device parameters are read in: the online device model's data object of
        /// the same path (e.g. an FF block's index offset) where it has one.
        /// </summary>
        private System.Collections.IDictionary[] Contexts(List<DataObjectBase> parameters)
        {
            return parameters.ConvertAll(parameter =>
            {
                DataObjectBase master = MainPort.OnlineDeviceModel.FindDataObject(parameter.Name) as DataObjectBase;
                return (master ?? parameter).Context;
            }).ToArray();
        }

        /// <summary>
        /// Monitors the device parameters among the data objects not monitored yet through the
        /// module's monitoring, else reads them once; one the online device model lacks (of a
        /// session-only container, e.g. the commissioning's module types, filled by the model) is
        /// not the device's.
        /// </summary>
        private void RefreshDeviceParameters(IEnumerable<DataObjectBase> dataObjects)
        {
            List<DataObjectBase> parameters = DeviceParameters(WithRuleArguments(dataObjects)).FindAll(parameter => MainPort.OnlineDeviceModel.FindDataObject(parameter.Name) != null);
            if (!MainPort.MonitoringConfigured)
            {
                ReadDeviceParameters(parameters);
                return;
            }
            // (the monitoring's requests are made outside the lock: they take the co-routine's lock,
            // which the device model's going online holds as its indication takes this one)
            lock (_subscribed)
            {
                parameters = parameters.FindAll(parameter => !_monitored.ContainsKey(parameter));
                if (parameters.Count == 0)
                    return;
                parameters.ForEach(parameter => _monitored[parameter] = 0);
            }
            int[] clientIds = MainPort.MonitorDataObjects(parameters.ToArray(), Contexts(parameters));
            lock (_subscribed)
                for (int i = 0; i < parameters.Count; i++)
                    if (_monitored.ContainsKey(parameters[i]))
                        _monitored[parameters[i]] = clientIds[i];
        }

        /// <summary>
        /// Takes back the monitoring of the device parameters no subscription holds any more.
        /// </summary>
        private void UnmonitorDeviceParameters()
        {
            int[] clientIds;
            lock (_subscribed)
            {
                HashSet<DataObjectBase> needed = new HashSet<DataObjectBase>(DeviceParameters(WithRuleArguments(_subscribed)));
                List<DataObjectBase> gone = _monitored.Keys.Where(parameter => !needed.Contains(parameter)).ToList();
                if (gone.Count == 0)
                    return;
                clientIds = gone.ConvertAll(parameter => _monitored[parameter]).ToArray();
                gone.ForEach(parameter => _monitored.Remove(parameter));
            }
            MainPort.UnmonitorDataObjects(clientIds);
        }

        /// <summary>
        /// Reads the device parameters through the sessions' explicit communication and takes the
        /// device's values, so that the session shows them. The read runs in the online sequence
        /// domain, apart from the module's sequences (which a port's deactivation waits for).
        /// </summary>
        private void ReadDeviceParameters(List<DataObjectBase> parameters)
        {
            if (parameters.Count == 0)
                return;
            System.Collections.IDictionary[] contexts = Contexts(parameters);
            SequenceContext context = new SequenceContext(MainPort.OnlineSequenceDomain);
            lock (_subscribed)
                _reads++;
            bool ended = false;
            context.OnExecutionFinished += delegate(SequenceContext done)
            {
                if (!ended)
                {
                    ended = true;
                    ReadEnded();
                }
            };
            context.OnExecutionFinished += delegate(SequenceContext done)
            {
                PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClientData.ReadDeviceParametersResponse response =
                    done.ExecutionResult.Result as PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClientData.ReadDeviceParametersResponse;
                if (response == null || response.DeviceParameters == null)
                    return;
                foreach (PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterValue value in response.DeviceParameters)
                    if (value.ClientId >= 1 && value.ClientId <= parameters.Count && value.Data != null && (value.Result == null || value.Result.IsSuccess()))
                        parameters[value.ClientId - 1].DeviceValue = value.Data;
            };
            MainPort.SessionExplicitDataObjectCommunicationServer.Sequence_ReadMultipleDataObjectDeviceValuesRequest(context, 0, parameters.ToArray(), contexts);
        }

        /// <summary>
        /// The device reads in flight, and the sequences waiting for their end (the port's
        /// deactivation: the device model goes offline only once they ended).
        /// </summary>
        private int _reads;
        private readonly List<int> _waitingForReads = new List<int>();

        private void ReadEnded()
        {
            int[] waiting;
            lock (_subscribed)
            {
                if (--_reads > 0)
                    return;
                waiting = _waitingForReads.ToArray();
                _waitingForReads.Clear();
            }
            foreach (int requestId in waiting)
                CoRoutine.ContinueSequence(requestId);
        }

        /// <summary>
        /// The sequence waits for the device reads in flight (false where none is).
        /// </summary>
        private bool WaitForReads(int requestId)
        {
            lock (_subscribed)
            {
                if (_reads == 0)
                    return false;
                _waitingForReads.Add(requestId);
                return true;
            }
        }

        /// <summary>
        /// The data objects the GUIs wrote since the session was last applied or reset, each with
        /// the value it had before.
        /// </summary>
        private readonly Dictionary<DataObjectBase, CoDIAValue> _written = new Dictionary<DataObjectBase, CoDIAValue>();

        /// <summary>A GUI writes the data object (told before the value is set).</summary>
        internal void Written(DataObjectBase dataObject)
        {
            lock (_written)
                if (!_written.ContainsKey(dataObject))
                    _written.Add(dataObject, dataObject.VariantValue);
        }

        private Dictionary<DataObjectBase, CoDIAValue> TakeWritten()
        {
            lock (_written)
            {
                Dictionary<DataObjectBase, CoDIAValue> written = new Dictionary<DataObjectBase, CoDIAValue>(_written);
                _written.Clear();
                return written;
            }
        }

        /// <summary>The data objects stay written (not applied), with the values they had before.</summary>
        private void KeepWritten(Dictionary<DataObjectBase, CoDIAValue> written)
        {
            lock (_written)
                foreach (KeyValuePair<DataObjectBase, CoDIAValue> entry in written)
                    if (!_written.ContainsKey(entry.Key))
                        _written.Add(entry.Key, entry.Value);
        }

        /// <summary>
        /// Applies the online session: the device parameters the GUIs wrote (for a member of a
        /// record, the record) are written to the device in the online device model's contexts;
        /// the values written are then no longer session modified (where the write failed, the next
        /// Apply writes them again). A value written whose constraints are not satisfied is refused:
        /// nothing is applied. done (may be null) hears the result.
        /// </summary>
        public void Commit(Action<BrinoLin.Infrastructure.Exceptions.CoDIAException> done)
        {
            Dictionary<DataObjectBase, CoDIAValue> all = TakeWritten();
            List<DataObjectBase> written = all.Keys.ToList();
            List<DataObjectBase> refused = written.FindAll(dataObject => !dataObject.AreConstraintsSatisfied);
            if (refused.Count > 0)
            {
                KeepWritten(all);
                if (done != null)
                    done(new BrinoLin.Infrastructure.Exceptions.CoDIAException("Constraints not satisfied: " + string.Join(", ", refused.ConvertAll(dataObject => dataObject.Name))));
                return;
            }
            List<DataObjectBase> parameters = DeviceParameters(written);
            if (parameters.Count == 0)
            {
                if (done != null)
                    done(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success);
                return;
            }
            DataObjectBase[] masters = parameters.ConvertAll(parameter => MainPort.OnlineDeviceModel.FindDataObject(parameter.Name) as DataObjectBase ?? parameter).ToArray();
            SequenceContext context = new SequenceContext(MainPort.OnlineSequenceDomain);
            context.OnExecutionFinished += delegate(SequenceContext ended)
            {
                BrinoLin.Infrastructure.Exceptions.CoDIAException result = ended.ExecutionResult.Result == null || ended.ExecutionResult.Result.ResponseCode == null
                    ? BrinoLin.Infrastructure.Exceptions.CoDIAException.Success : ended.ExecutionResult.Result.ResponseCode;
                if (result.IsSuccess())
                    written.ForEach(dataObject => dataObject.IsSessionModified = false);
                else
                    KeepWritten(all);
                if (done != null)
                    done(result);
            };
            MainPort.SessionExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectValuesRequest(context, 0, masters, parameters.ConvertAll(parameter => parameter.DeviceValue).ToArray());
        }

        public void Commit()
        {
            Commit(null);
        }

        /// <summary>
        /// Drops the online session's edits: the data objects the GUIs wrote since the last Apply
        /// take the values they had before, the device parameters among them the device's again (read once).
        /// </summary>
        public void Rollback()
        {
            Dictionary<DataObjectBase, CoDIAValue> all = TakeWritten();
            List<DataObjectBase> written = all.Keys.ToList();
            foreach (KeyValuePair<DataObjectBase, CoDIAValue> entry in all)
                if (entry.Value != null)
                    entry.Key.SetVariantValueAndFlags(entry.Value);
            written.ForEach(dataObject => dataObject.IsSessionModified = false);
            if (MainPort.ExplicitDataObjectCommunicationServer != null)
                ReadDeviceParameters(DeviceParameters(written).FindAll(parameter => MainPort.OnlineDeviceModel.FindDataObject(parameter.Name) != null));
        }

        DataAccessMode ISessionDataAccessPort.AccessMode
        {
            get { return _accessMode; }
            set { _accessMode = value; }
        }

        int ISessionDataAccessPort.NextSubscriptionId()
        {
            return ++_subscriptionId;
        }

        #endregion

        /// <summary>
        /// A GUI opened on the port (it goes online): the device model is taken online through its
        /// communication, apart from the activation (which does not wait for it), so that the GUI
        /// follows the connection.
        /// </summary>
        protected override void Sequence_ActivatePort(SequenceContext context)
        {
            if (MainPort.CommunicationConfigured)
                MainPort.Sequence_WaitOnline(new SequenceContext(MainPort.SequenceDomain));
            RunLocked(context, true);
        }

        protected override void Sequence_DeactivatePort(SequenceContext context)
        {
            RunLocked(context, false);
        }

        /// <summary>
        /// Activation: lock the dataset, then the port's own activation. Deactivation: the port's
        /// own deactivation, then unlock.
        /// </summary>
        private void RunLocked(SequenceContext context, bool activate)
        {
            context.ContextInformation.SequenceFunction = Sequence_Locked_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { activate });
        }

        [SequenceImplementationFound]
        private void Sequence_Locked_Proxy(SequenceContext context)
        {
            bool activate = (bool)context.SequenceParameters[0];
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 3)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            IDataSynchronizationServer dataSync = DataSync;
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (activate && dataSync != null)
                    {
                        dataSync.LockDatasetRequest(context.RequestIdentifier);
                        context.Yield();
                        if (context.WaitForResponse(1))
                            return;
                        context.BreakAfterYield = true;
                    }
                    else if (!activate && WaitForReads(context.RequestIdentifier))
                    {
                        context.Yield();
                        if (context.WaitForResponse(1))
                            return;
                        context.BreakAfterYield = true;
                    }
                    goto case 1;
                case 1:
                    if (activate && dataSync != null)
                    {
                        DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
                        if (!context.ExecutionResult.IsSuccessful())
                        {
                            context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode);
                            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                            return;
                        }
                    }
                    if (activate)
                        base.Sequence_ActivatePort(context.NewChild());
                    else
                        base.Sequence_DeactivatePort(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    if (!activate && dataSync != null)
                    {
                        dataSync.UnlockDatasetRequest(context.RequestIdentifier);
                        context.Yield();
                        if (context.WaitForResponse(3))
                            return;
                        context.BreakAfterYield = true;
                    }
                    goto case 3;
                case 3:
                    context.SetSequenceResult(context.ExecutionResult.Result == null ? BrinoLin.Infrastructure.Exceptions.CoDIAException.Success : context.ExecutionResult.Result.ResponseCode);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
            }
        }
    }
}

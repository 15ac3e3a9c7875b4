using System;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using System.Collections;
using System.Collections.Generic;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// A port of a device model module that works offline on a session: the session's data
    /// objects start with the values of the module's dataset; Commit writes the session's values
    /// into the dataset, Rollback takes the dataset's again; a value the session writes while it
    /// bypasses the session management goes to the dataset at once. The port's offline sequences
    /// run as it is activated and deactivated.
    /// </summary>
    public abstract class OfflinePortBase : DeviceModelDynamicPortBase
    {
        private readonly OfflineSessionBase _session;
        private bool _sessionReady;
        private bool _sessionDecorated;

        protected OfflinePortBase(bool instancePerConnection, OfflineSessionBase session)
            : base(instancePerConnection)
        {
            _session = session;
        }

        /// <summary>
        /// The device model module's main port.
        /// </summary>
        protected DeviceModelStaticMainPortBase DeviceModel
        {
            get
            {
                DeviceModelStaticMainPortBase deviceModel = MainPort as DeviceModelStaticMainPortBase;
                DbC.Assert(this, deviceModel != null, "Offline port outside a device model module");
                return deviceModel;
            }
        }

        public new DataObjectContainerDatasetBase ModuleDataset { get { return DeviceModel.ModuleDataset; } }

        /// <summary>
        /// The session's data objects (decorated as the port initializes, started with the dataset's
        /// values once the port's services are initialized, at the latest as it is activated).
        /// </summary>
        public OfflineSessionBase SessionDataObjectContainer
        {
            get
            {
                if (ServicesInitialized)
                    EnsureSession();
                return _session;
            }
        }

        private DatasetSessionManager _sessionManager;

        /// <summary>
        /// The session manager of the port's session: applying writes the session into the
        /// dataset, resetting gives the session the dataset's values again.
        /// </summary>
        public DatasetSessionManager SessionManager
        {
            get
            {
                if (_sessionManager == null)
                    _sessionManager = new DatasetSessionManager(SessionDataObjectContainer, Commit, Rollback);
                return _sessionManager;
            }
        }

        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            base.GetSessionInitData(requiredServices, initData);
            initData[PrireLinConst.DataObjectContainerServicesIdentifier.SessionManager] = SessionManager;
        }

        /// <summary>
        /// The session's data objects exist from the port's own initialization on (its Initialize
        /// may use them); they are started with the module's services once those are initialized.
        /// </summary>
        protected override void InitializeInternal()
        {
            base.InitializeInternal();
            DecorateSession();
        }

        private void DecorateSession()
        {
            if (_sessionDecorated)
                return;
            _sessionDecorated = true;
            _session.Decorate(string.Empty, false, null, true);
        }

        private void EnsureSession()
        {
            if (_sessionReady)
                return;
            _sessionReady = true;
            DecorateSession();
            Hashtable initData = new Hashtable();
            GetSessionInitData(BoundServices, initData);
            _session.Initialize(initData);
            _session.CommunicationInformation.Follow(Dataset.CommunicationInformation);
            DeviceModel.AddSessionState(_session.SessionState);
            DeviceModel.PersistenceSet += delegate { Rollback(); };
            _session.SetMasterTree(Dataset);
            HandOnDeviceModelCommands(_session, Dataset);
            Rollback();
            FollowDataset();
        }

        /// <summary>
        /// The session takes the dataset's later values (e.g. what the port's activation loads into
        /// the dataset) where it has not changed the value itself; commands excepted (they are
        /// handed on).
        /// </summary>
        private void FollowDataset()
        {
            Dictionary<string, DataObjectBase> targets = DataObjects(_session);
            foreach (KeyValuePair<string, DataObjectBase> entry in DataObjects(ModuleDataset.DataObjectContainer))
            {
                DataObjectBase source = entry.Value, target;
                if (source is CommandDataObjectBase || source is SimpleRecordDataObjectBase || !targets.TryGetValue(entry.Key, out target) || target is CommandDataObjectBase)
                    continue;
                source.Changed += delegate
                {
                    if (!target.IsSessionModified && source.UnclonedVariantValue != null)
                        target.SetVariantValueAndFlags(source.VariantValue, 0, 0);
                };
                // a value the session writes while it bypasses the session management goes to the dataset at once
                target.Changed += delegate
                {
                    if (target.BypassSessionManagement && target.IsSessionModified && target.UnclonedVariantValue != null && !Equals(target.UnclonedVariantValue, source.UnclonedVariantValue))
                        source.VariantValue = target.VariantValue;
                };
            }
        }

        /// <summary>
        /// Writes the session's values into the dataset.
        /// </summary>
        public void Commit()
        {
            Copy(SessionDataObjectContainer, ModuleDataset.DataObjectContainer, true);
        }

        /// <summary>
        /// Gives the session the dataset's values again (none of them modified by the session), and its
        /// enumerations the dataset's entries.
        /// </summary>
        public void Rollback()
        {
            Copy(ModuleDataset.DataObjectContainer, _session, false);
        }

        private static void Copy(DataObjectContainerBase from, DataObjectContainerBase to, bool asUserChange)
        {
            Dictionary<string, DataObjectBase> targets = DataObjects(to);
            foreach (KeyValuePair<string, DataObjectBase> source in DataObjects(from))
            {
                DataObjectBase target;
                if (source.Value.UnclonedVariantValue == null || source.Value is SimpleRecordDataObjectBase || !targets.TryGetValue(source.Key, out target))
                    continue;
                if (asUserChange)
                    target.VariantValue = source.Value.VariantValue;
                else
                    target.SetVariantValueAndFlags(source.Value.VariantValue, 0, EDataObjectFlags.IsModified);
                // an enumeration shows the dataset's entries (labels, selectable entries the port sets)
                if (!asUserChange && target is EnumerationDataObjectBase && source.Value is EnumerationDataObjectBase)
                    ((EnumerationDataObjectBase)target).EnumEntries = ((EnumerationDataObjectBase)source.Value).EnumEntries;
            }
        }

        /// <summary>
        /// The data objects of a tree by their path, the members of its records ("Record.Member")
        /// in place of the records.
        /// </summary>
        private static Dictionary<string, DataObjectBase> DataObjects(DataObjectContainerBase root)
        {
            Dictionary<string, DataObjectBase> dataObjects = DataObjectContainerDatasetBase.DataObjects(root);
            foreach (DataObjectBase dataObject in new List<DataObjectBase>(dataObjects.Values))
                AddMembers(dataObject, dataObjects);
            return dataObjects;
        }

        private static void AddMembers(DataObjectBase dataObject, Dictionary<string, DataObjectBase> dataObjects)
        {
            if (!(dataObject is SimpleRecordDataObjectBase))
                return;
            foreach (System.Reflection.FieldInfo field in dataObject.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                DataObjectBase member = field.GetValue(dataObject) as DataObjectBase;
                if (member != null && member.Name != null)
                {
                    dataObjects[member.Name] = member;
                    AddMembers(member, dataObjects);
                }
            }
        }

        /// <summary>
        /// The port's own activation (the session exists from then on); a port without any ends
        /// it at once.
        /// </summary>
        protected virtual void Sequence_ActivateOfflinePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }

        protected virtual void Sequence_DeactivateOfflinePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }

        /// <summary>
        /// The port's activation sequence is started and the port is active at once (the sequence
        /// may run on, e.g. a gateway scan); the session lives from then on.
        /// </summary>
        protected override void Sequence_ActivatePort(SequenceContext context)
        {
            EnsureSession();
            StartOfflineSequence(Sequence_ActivateOfflinePort);
            FinishAtOnce(context);
        }

        /// <summary>
        /// The port's deactivation sequence is started; the port is inactive once no sequence of
        /// the module runs any more.
        /// </summary>
        protected override void Sequence_DeactivatePort(SequenceContext context)
        {
            StartOfflineSequence(Sequence_DeactivateOfflinePort);
            FinishAtOnce(context);
        }

        /// <summary>
        /// Starts the port's offline sequence: an override that starts itself (its proxy bound to
        /// the context) runs so; one written in the step form (it refuses a context not started)
        /// is run as the sequence of a new context.
        /// </summary>
        private void StartOfflineSequence(Action<SequenceContext> sequence)
        {
            SequenceContext context = new SequenceContext(SequenceDomain);
            try
            {
                sequence(context);
            }
            catch (ExecutionNotStartedException)
            {
                context.ContextInformation.SequenceFunction = Sequence_OfflineSequence_Proxy;
                CoRoutine.ExecuteSequence(context, new object[] { sequence });
            }
        }

        [SequenceImplementationFound]
        private static void Sequence_OfflineSequence_Proxy(SequenceContext context)
        {
            ((Action<SequenceContext>)context.SequenceParameters[0])(context);
        }

        /// <summary>
        /// The data object of the session at the path ("Settings.IpAddress", "$." may lead), null
        /// when the session has none there.
        /// </summary>
        public DataObjectBase FindSessionDataObject(string path)
        {
            if (path.StartsWith("$."))
                path = path.Substring(2);
            DataObjectBase dataObject;
            DataObjectContainerDatasetBase.DataObjects(SessionDataObjectContainer).TryGetValue(SessionManager.FilterReference(path), out dataObject);
            return dataObject;
        }
    }
}

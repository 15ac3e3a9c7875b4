using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// A port of a device model module that works on an online session: the session is decorated
    /// and initialized (GetSessionInitData) with its first use; activating the port runs
    /// Sequence_ActivateOnlinePort, deactivating it Sequence_DeactivateOnlinePort; it is activated
    /// as a GUI connects to it and deactivated as the last one leaves (or its module stops).
    /// </summary>
    public abstract class OnlinePortBase : DeviceModelDynamicPortBase
    {
        private readonly OnlineSessionBase _session;
        private bool _sessionReady;

        protected OnlinePortBase(bool instancePerConnection, OnlineSessionBase session)
            : base(instancePerConnection)
        {
            _session = session;
        }

        /// <summary>
        /// The session's data objects (as given, until the port is in its module).
        /// </summary>
        public OnlineSessionBase SessionDataObjectContainer
        {
            get
            {
                if (!_sessionReady && base.MainPort != null)
                {
                    _sessionReady = true;
                    _session.Decorate(string.Empty, false, null, true);
                    Hashtable initData = new Hashtable();
                    GetSessionInitData(BoundServices, initData);
                    _session.Initialize(initData);
                    _session.CommunicationInformation.Follow(Dataset.CommunicationInformation);
                    MainPort.AddSessionState(_session.SessionState);
                    _session.SetMasterTree(MainPort.OnlineDeviceModel);
                    HandOnDeviceModelCommands(_session, MainPort.OnlineDeviceModel);
                    FollowOnlineDeviceModel();
                }
                return _session;
            }
        }

        /// <summary>
        /// The session shows the values the device model sets in its online device model itself
        /// (e.g. the segments it read from the device): the value there and its later ones, where the
        /// session has not changed it; device parameters (the port reads them from the device),
        /// commands (handed on) and data objects that follow a session management base excepted.
        /// </summary>
        private void FollowOnlineDeviceModel()
        {
            Dictionary<string, DataObjectBase> targets = DataObjectContainerDatasetBase.DataObjects(_session);
            foreach (KeyValuePair<string, DataObjectBase> entry in DataObjectContainerDatasetBase.DataObjects(MainPort.OnlineDeviceModel))
            {
                DataObjectBase source = entry.Value, target;
                if (source.IsDeviceParameter || source is CommandDataObjectBase || !targets.TryGetValue(entry.Key, out target)
                    || target.IsDeviceParameter || target is CommandDataObjectBase || target.SessionManagementBaseTarget != null)
                    continue;
                EventHandler follow = delegate
                {
                    if (!target.IsSessionModified && source.UnclonedVariantValue != null)
                        target.SetVariantValueAndFlags(source.VariantValue, 0, 0);
                };
                source.Changed += follow;
                follow(source, EventArgs.Empty);
            }
        }

        private DatasetSessionManager _sessionManager;

        /// <summary>
        /// The session manager of the port's session: the online session's values are the
        /// device's, so applying and resetting leave them as they are.
        /// </summary>
        public DatasetSessionManager SessionManager
        {
            get
            {
                if (_sessionManager == null)
                    _sessionManager = new DatasetSessionManager(SessionDataObjectContainer, delegate { }, delegate { });
                return _sessionManager;
            }
        }

        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            base.GetSessionInitData(requiredServices, initData);
            initData[PrireLinConst.DataObjectContainerServicesIdentifier.SessionManager] = SessionManager;
        }

        /// <summary>
        /// An online session is open while a GUI works on it (the number of online sessions counts them).
        /// </summary>
        public override bool ActivatedOnConnect { get { return true; } }

        protected abstract void Sequence_ActivateOnlinePort(SequenceContext context);

        protected abstract void Sequence_DeactivateOnlinePort(SequenceContext context);

        protected override void Sequence_ActivatePort(SequenceContext context)
        {
            GC.KeepAlive(SessionDataObjectContainer);
            MainPort.ChangeNumberOfOnlineSessions(1);
            Sequence_ActivateOnlinePort(context);
            // a body that needs no step ([SequenceImplementationMethod]) ran as it stands
            if (context.ContextInformation.SequenceFunction == null)
                FinishAtOnce(context);
        }

        protected override void Sequence_DeactivatePort(SequenceContext context)
        {
            MainPort.ChangeNumberOfOnlineSessions(-1);
            Sequence_DeactivateOnlinePort(context);
            if (context.ContextInformation.SequenceFunction == null)
                FinishAtOnce(context);
        }
    }
}

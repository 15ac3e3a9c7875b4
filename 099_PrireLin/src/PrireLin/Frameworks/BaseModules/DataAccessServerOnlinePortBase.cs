using System;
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
                mainPort.ConnectedIndication += delegate(object sender, EventArgs e) { if (ConnectedIndication != null) ConnectedIndication(this, e); };
                mainPort.DisconnectedIndication += delegate(object sender, EventArgs e) { if (DisconnectedIndication != null) DisconnectedIndication(this, e); };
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
            DataObjectBase dataObject;
            DataObjectContainerDatasetBase.DataObjects(SessionDataObjectContainer).TryGetValue(SessionManager.FilterReference(path), out dataObject);
            return dataObject;
        }

        /// <summary>
        /// The online session's values are the device's: there is nothing to take over.
        /// </summary>
        public void Commit()
        {
        }

        public void Rollback()
        {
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

        protected override void Sequence_ActivatePort(SequenceContext context)
        {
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

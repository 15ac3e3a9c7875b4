using System;
using System.Collections;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// A port of a device model module beside its main port: it reaches the module's dataset (the
    /// offline device model) and the main port's communication; its activation and deactivation
    /// run Sequence_ActivatePort / Sequence_DeactivatePort, whose end answers the request.
    /// </summary>
    public abstract class DeviceModelDynamicPortBase : DynamicPortBase
    {
        protected DeviceModelDynamicPortBase(bool instancePerConnection)
            : base(instancePerConnection)
        {
            PortConnectClient.PortActivateRequest += delegate(int requestId) { RunPortSequence(Sequence_ActivatePort, true, requestId); };
            PortConnectClient.PortDeactivateRequest += delegate(int requestId) { RunPortSequence(Sequence_DeactivatePort, false, requestId); };
        }

        /// <summary>
        /// The device model module's main port.
        /// </summary>
        public new DeviceModelStaticMainPortBase MainPort
        {
            get { return base.MainPort as DeviceModelStaticMainPortBase; }
        }

        /// <summary>
        /// The offline device model (the module's dataset).
        /// </summary>
        public OfflineDeviceModelBase Dataset
        {
            get
            {
                DbC.Assert(this, MainPort != null, "Port outside a device model module");
                return MainPort.Dataset;
            }
        }

        public IExplicitDataObjectCommunicationServer ExplicitDataObjectCommunicationServer
        {
            get { return MainPort.ExplicitDataObjectCommunicationServer; }
        }

        /// <summary>
        /// Ends once the device model is online (see the main port's).
        /// </summary>
        public void Sequence_WaitOnline(SequenceContext context)
        {
            MainPort.Sequence_WaitOnline(context);
        }

        public IExplicitDataObjectCommunicationServer DirectExplicitDataObjectCommunicationServer
        {
            get { return MainPort.DirectExplicitDataObjectCommunicationServer; }
        }

        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            return InternalGetServiceClient(portAliasName, requestedService);
        }

        /// <summary>
        /// The client this port hands to the server of a service it requires; null where it has
        /// none of its own.
        /// </summary>
        protected virtual IAbstractClient InternalGetServiceClient(string portAliasName, Type requestedService)
        {
            return base.GetServiceClient(portAliasName, requestedService);
        }

        private readonly ExplicitDataObjectCommunicationClient _explicitDataObjectCommunicationClient = new ExplicitDataObjectCommunicationClient();
        private SessionExplicitDataObjectCommunicationServer _sessionExplicitDataObjectCommunicationServer;

        /// <summary>
        /// The client of the port's explicit communication: told of the multiple reads and writes
        /// of the port's sessions done.
        /// </summary>
        public ExplicitDataObjectCommunicationClient ExplicitDataObjectCommunicationClient
        {
            get { return _explicitDataObjectCommunicationClient; }
        }

        /// <summary>
        /// What a session of the port is initialized with: the sequence domain, the module's timer,
        /// resource manager, the messaging service, the explicit communication of sessions (see
        /// the main port's; also as the main port's), its client, the offline device model and the
        /// module's main port.
        /// </summary>
        protected virtual void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            if (_sessionExplicitDataObjectCommunicationServer == null)
            {
                _sessionExplicitDataObjectCommunicationServer = new SessionExplicitDataObjectCommunicationServer(MainPort);
                _sessionExplicitDataObjectCommunicationServer.SetClient(_explicitDataObjectCommunicationClient);
            }
            initData["SequenceDomain"] = SequenceDomain;
            initData["ModuleTimerServer"] = ModuleTimerServer;
            initData["ResourceManager"] = ResourceManager;
            initData["MessagingService"] = base.MainPort.BoundServices.GetOptionalService("Messaging", typeof(IMessagingServer));
            initData[PrireLinConst.DataObjectContainerServicesIdentifier.ExplicitDataObjectCommunicationServer] = _sessionExplicitDataObjectCommunicationServer;
            initData[PrireLinConst.DataObjectContainerServicesIdentifier.ExplicitDataObjectCommunicationClient] = _explicitDataObjectCommunicationClient;
            initData[PrireLinConst.DataObjectContainerServicesIdentifier.ExplicitMainPortDataObjectCommunicationServer] = MainPort.SessionExplicitDataObjectCommunicationServer;
            initData[PrireLinConst.DataObjectContainerServicesIdentifier.OfflineDeviceModel] = Dataset;
            initData[PrireLinConst.DataObjectContainerServicesIdentifier.MainPort] = MainPort;
        }

        /// <summary>
        /// A device model command of a session (DeviceModelCommandDataObject) is carried out by the
        /// command of the same path in the session's master tree (the dataset, the online device
        /// model): started, it starts that command with its arguments and ends as that one ends,
        /// with its results; the data objects beside it (the command's results, e.g. a configuration
        /// read) take the master's values first, where the session has not changed them; those beside
        /// it that bypass the session management (its settings, e.g. the port to scan) go to the
        /// master before it starts. So is any
        /// other session command that has no handler of its own when it is started (the offline
        /// session's gateway commands: the dataset's gateway container carries them out).
        /// </summary>
        protected static void HandOnDeviceModelCommands(DataObjectContainerBase session, DataObjectContainerBase master)
        {
            System.Collections.Generic.Dictionary<string, DataObjectBase> masters = DataObjectContainerDatasetBase.DataObjects(master, true);
            System.Collections.Generic.Dictionary<string, DataObjectBase> sessions = DataObjectContainerDatasetBase.DataObjects(session, true);
            foreach (System.Collections.Generic.KeyValuePair<string, DataObjectBase> entry in sessions)
            {
                CommandDataObject command = entry.Value as CommandDataObject;
                DataObjectBase found;
                if (command == null || !masters.TryGetValue(entry.Key, out found) || !(found is CommandDataObject))
                    continue;
                CommandDataObject executer = (CommandDataObject)found;
                string beside = entry.Key.Substring(0, entry.Key.LastIndexOf('.') + 1);
                bool handedOn = false;
                executer.Changed += delegate
                {
                    if (handedOn && executer.IsReady)
                    {
                        handedOn = false;
                        foreach (System.Collections.Generic.KeyValuePair<string, DataObjectBase> result in masters)
                        {
                            DataObjectBase target;
                            if (result.Key.StartsWith(beside) && !(result.Value is CommandDataObjectBase) && result.Value.UnclonedVariantValue != null
                                && sessions.TryGetValue(result.Key, out target) && !target.IsSessionModified)
                                target.SetVariantValueAndFlags(result.Value.VariantValue, EDataObjectFlags.None, EDataObjectFlags.None);
                        }
                        command.SetVariantValueAndFlags(executer.VariantValue, EDataObjectFlags.None, EDataObjectFlags.None);
                    }
                };
                command.ExecuteCommandEvent += delegate(object sender, CommandExecutionEventArgs e)
                {
                    if (!(command is DeviceModelCommandDataObject) && command.ExecuteHandlerCount > 1)
                        return;
                    handedOn = true;
                    foreach (System.Collections.Generic.KeyValuePair<string, DataObjectBase> setting in sessions)
                    {
                        DataObjectBase target;
                        if (setting.Value.BypassSessionManagement && setting.Key.StartsWith(beside) && setting.Value.UnclonedVariantValue != null
                            && masters.TryGetValue(setting.Key, out target))
                            target.SetVariantValueAndFlags(setting.Value.VariantValue, EDataObjectFlags.None, EDataObjectFlags.None);
                    }
                    executer.StartCommand(e.Command.Value.Arguments);
                };
            }
        }

        protected virtual void Sequence_ActivatePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }

        protected virtual void Sequence_DeactivatePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }

        /// <summary>
        /// Runs the context as a sequence that ends at once (a port with nothing to do).
        /// </summary>
        protected static void FinishAtOnce(SequenceContext context)
        {
            context.ContextInformation.SequenceFunction = Finish;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private static void Finish(SequenceContext context)
        {
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private void RunPortSequence(Action<SequenceContext> sequence, bool activate, int requestId)
        {
            // a deactivation runs apart from the module's co-routines, which it may wait for
            SequenceContext context = new SequenceContext(activate ? SequenceDomain : SequenceDomainShutdown);
            bool answered = false;
            SequenceContext.OnExecutionFinishedEventHandler finished = null;
            finished = delegate(SequenceContext c)
            {
                if (answered)
                    return;
                answered = true;
                c.OnExecutionFinished -= finished;
                CoDIAException result = c.ExecutionResult.Result == null ? CoDIAException.Success : c.ExecutionResult.Result.ResponseCode;
                if (activate)
                    PortConnectClient.PortActivateResponse(requestId, result);
                else if (result.IsSuccess())
                    DeactivateWhenNoRunningCoRoutines(requestId);
                else
                    PortConnectClient.PortDeactivateResponse(requestId, result);
            };
            context.OnExecutionFinished += finished;
            sequence(context);
            if (!answered && context.IsFinished())
                finished(context);
        }
    }
}

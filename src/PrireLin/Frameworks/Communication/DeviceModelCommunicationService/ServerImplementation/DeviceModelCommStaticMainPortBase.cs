using System;
using System.Collections;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation
{
    /// <summary>
    /// Main port of a device model communication module: it provides the device model
    /// communication service, one wrapper a client over the module's DMCommMasterServer
    /// (InstantiateMasterServer), which talks to the communication module bound as "Default" and
    /// tells its user interaction through "Messaging". It provides the monitoring of device
    /// parameters over the same master server, and the function that shows what is monitored (the
    /// function managers' Communication Info, DumpMonitoredParameters on their "CommDebugSupportPort").
    /// </summary>
    [ProvidedService(typeof(IDeviceModelCommunicationServer), typeof(IDeviceModelCommunicationClient))]
    [ProvidedService(typeof(IDeviceParameterMonitoringServer), typeof(IDeviceParameterMonitoringClient))]
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    public abstract class DeviceModelCommStaticMainPortBase : MainPortBase
    {
        private DMCommMasterServer _masterServer;

        /// <summary>
        /// Creates the module's master server (once, when it is first needed).
        /// </summary>
        protected abstract DMCommMasterServer InstantiateMasterServer();

        protected DMCommMasterServer MasterServer
        {
            get
            {
                if (_masterServer == null)
                    _masterServer = InstantiateMasterServer();
                return _masterServer;
            }
        }

        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            MasterServer.SetLowerServer((ITransactionManagementServer)requiredServices.GetService("Default", typeof(ITransactionManagementServer)));
            IMessagingServer messaging = requiredServices.GetOptionalService("Messaging", typeof(IMessagingServer)) as IMessagingServer;
            if (messaging != null)
                MasterServer.TransactionErrorUI.SetMessagingServer(messaging);
            _messaging = messaging;
            InitializeServicesResponse();
        }

        /// <summary>
        /// The master server answers the communication below on its own client.
        /// </summary>
        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            if (portAliasName == "Default" && requestedService == typeof(ITransactionManagementServer))
                return MasterServer.LowerClient;
            // the answers to the module's messages continue the sequences that wait for them
            if (requestedService == typeof(IMessagingServer))
                return new BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClient();
            return base.GetServiceClient(portAliasName, requestedService);
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IDeviceModelCommunicationServer))
                return new DeviceModelCommunicationMultiClientServerWrapper(SequenceDomain, MasterServer, (IDeviceModelCommunicationClient)client);
            if (serviceName == typeof(IDeviceParameterMonitoringServer))
                return new DeviceParameterMonitoringMultiClientServerWrapper(SequenceDomain, MasterServer, (IDeviceParameterMonitoringClient)client);
            if (serviceName == typeof(IFunctionExecutionServer))
                return new CommDebugSupportServer(this, (IFunctionExecutionClient)client);
            return base.GetService(serviceName, client);
        }

        private IMessagingServer _messaging;
        private int _dumps;

        [Serializable]
        private sealed class DumpHandle : FunctionInstanceHandle
        {
            public readonly int Key;

            public DumpHandle(int key)
            {
                Key = key;
            }

            protected override void OnGetHashData(ArrayList customHashFields)
            {
                customHashFields.Add(Key);
            }
        }

        /// <summary>
        /// Communication Info (DumpMonitoredParameters): the parameters monitored, a line each, go
        /// to the log and are shown in a message (where the module has messaging); the function ends
        /// once the message is answered.
        /// </summary>
        private sealed class CommDebugSupportServer : IFunctionExecutionServer
        {
            private readonly DeviceModelCommStaticMainPortBase _port;
            private readonly IFunctionExecutionClient _client;

            public CommDebugSupportServer(DeviceModelCommStaticMainPortBase port, IFunctionExecutionClient client)
            {
                _port = port;
                _client = client;
            }

            public void InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
            {
                DumpHandle handle = new DumpHandle(++_port._dumps);
                string[] lines = _port.MasterServer.DumpMonitoredParameters();
                string text = lines.Length + " monitored parameters" + Environment.NewLine + string.Join(Environment.NewLine, lines);
                Log.Info(_port, text);
                _client.InvokeFunctionResponse(requestId, CoDIAException.Success, handle);
                if (_port._messaging == null)
                {
                    _client.FunctionFinishedNotification(CoDIAException.Success, handle, null);
                    return;
                }
                SequenceContext context = new SequenceContext(_port.SequenceDomain);
                CoRoutine.ExecuteSequenceFunction(context, Show(context, text, handle));
            }

            private IEnumerable Show(SequenceContext context, string text, DumpHandle handle)
            {
                _port._messaging.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue(new UnlocalizedString("Communication Info")),
                    new LocalizedStringValue(new UnlocalizedString(text)), InputDialogIcon.Information, InputDialogButtons.Ok, InputDialogButton.Ok);
                yield return context.WaitForResponse();
                _client.FunctionFinishedNotification(CoDIAException.Success, handle, null);
            }

            public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
            {
                _client.CancelResponse(requestId, new CoDIAException("Communication Info cannot be cancelled"), functionHandle);
            }
        }
    }
}

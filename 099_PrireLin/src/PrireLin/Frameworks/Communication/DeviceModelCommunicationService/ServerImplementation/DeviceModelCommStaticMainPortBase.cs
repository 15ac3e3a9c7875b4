using System;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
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
    /// tells its user interaction through "Messaging".
    /// </summary>
    [ProvidedService(typeof(IDeviceModelCommunicationServer), typeof(IDeviceModelCommunicationClient))]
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
            InitializeServicesResponse();
        }

        /// <summary>
        /// The master server answers the communication below on its own client.
        /// </summary>
        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            if (portAliasName == "Default" && requestedService == typeof(ITransactionManagementServer))
                return MasterServer.LowerClient;
            return base.GetServiceClient(portAliasName, requestedService);
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IDeviceModelCommunicationServer))
                return new DeviceModelCommunicationMultiClientServerWrapper(SequenceDomain, MasterServer, (IDeviceModelCommunicationClient)client);
            return base.GetService(serviceName, client);
        }
    }
}

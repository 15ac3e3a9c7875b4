/*
 * Sits between transaction-management clients and an FDT transaction management server, routing
 * their traffic through one ProtocolToFdtTransactionProxy. Initialize creates the document manager
 * and the proxy. InitializeServicesRequest then links the proxy to the next transaction server and
 * gives the document manager the optional messaging server. Every client that asks this port for
 * ITransactionManagementServer is registered with that same proxy. For that reason, Initialize
 * must run before GetService or GetServiceClient, and the DbC checks in both methods enforce this.
 */
using System;
using System.Drawing.Design;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;

using PrireLin.Infrastructure;
using PrireLin.Services.Extensions.Fdt.Helper;
using PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService;
namespace Briririx.Shared.FdtAdmModbusAdapter
{
    [OptionallyRequiredService("FdtTransactionManagementServer", typeof(BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer))]
    [ProvidedService(typeof(BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer), typeof(BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementClient))]
    [OptionallyRequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
    public class ModbusToFdtPort : DynamicPortBase
    {
        /// <summary>
        /// Alias under which the downstream transaction server is both requested in
        /// InitializeServicesRequest and matched in GetServiceClient.
        /// </summary>
        public const string FdtTransactionManagementServerPortAlias = "FdtTransactionManagementServer";
        /// <summary>
        /// The single proxy shared by all clients. It is created in Initialize and linked to the
        /// downstream server only once services are delivered.
        /// </summary>
        private ProtocolToFdtTransactionProxy _commAdapter;
        private AdmFdtCommDocumentManager _docManager;

        public ModbusToFdtPort()
            : base(false)
        {
            
        }

        protected override void Initialize()
        {
            // The proxy is built with the document manager, so both objects must be created here,
            // in this order.
            _docManager = new AdmFdtCommDocumentManager(SequenceDomain,ResourceManager);
            _commAdapter = new ProtocolToFdtTransactionProxy(SequenceDomain, _docManager, true);
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // The server is fetched with GetService rather than GetOptionalService, so it is
            // expected to be present. The assertion that follows stops setup if the server is
            // missing or is not an ITransactionManagementServer.
            BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer fdtTransactionManagementServer = requiredServices.GetService(FdtTransactionManagementServerPortAlias, typeof(BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer)) as BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer;

            DbC.Assert(this, fdtTransactionManagementServer != null, "Didn't get FDT transaction server");
            // A missing messaging server arrives as null and is passed to the document manager
            // unchanged.
            BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer messagingServer = 
                requiredServices.GetOptionalService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer)) as 
                    BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer;

            _docManager.SetMessagingServer(messagingServer);
            // Until this call runs, the proxy has no downstream server to forward transactions to.
            _commAdapter.SetNextTransactionServer(fdtTransactionManagementServer);

            // Report that setup is complete only after both links are in place.
            InitializeServicesResponse();
        }

        public override BrinoLin.Services.AbstractService.IAbstractServer GetService(Type serviceName, BrinoLin.Services.AbstractService.IAbstractClient client)
        {
            if (serviceName == typeof(BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer))
            {
                // Fails fast if Initialize has not yet created the proxy.
                DbC.RequireMemberNotNull(this, _commAdapter);
                // Registers the caller with the shared proxy and returns whatever server object
                // the proxy hands back. Any other service type is passed to the base class.
                return _commAdapter.AddClient(client as BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementClient);
            }
            else
                return base.GetService(serviceName, client);
        }

        public override BrinoLin.Services.AbstractService.IAbstractClient GetServiceClient(string PortAliasName, Type RequestedService)
        {
            // This check runs for every alias, including "Messaging", so even a messaging client
            // request fails before Initialize.
            DbC.RequireMemberNotNull(this, _commAdapter);
            // The client used to reach the downstream FDT transaction server comes from the proxy
            // itself, so replies come back into the proxy.
            if (PortAliasName == FdtTransactionManagementServerPortAlias && RequestedService == typeof(BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer))
                return _commAdapter.GetTransactionManagementClient();
            else if (PortAliasName == "Messaging" && RequestedService == typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))
                return new BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClient();
            else
                return base.GetServiceClient(PortAliasName, RequestedService);
        }
    }
}

/*
 * Publishes the FDT communication translation service as a dynamic port and can optionally use a
 * messaging service. Once the framework delivers the required services, the port creates one
 * AdmFdtCommDocumentManager and passes it the messaging server. Each request for the translation
 * service then gets its own FdtTranslator, and all of these translators share that one document
 * manager. Requests for any other service or client go to DynamicPortBase.
 */
using System;
using System.Drawing.Design;

using BrinoLin.Services.Extension.Fdt.Application.Communication.FdtCommunicationTranslationService;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService;

namespace Briririx.Shared.FdtAdmModbusAdapter
{
    [ProvidedService(typeof(IFdtCommunicationTranslationServer), typeof(IFdtCommunicationTranslationClient))]
    [OptionallyRequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
    public class FdtTranslationPort : DynamicPortBase
    {
        /// <summary>
        /// Stays null until InitializeServicesRequest runs, so any translator created before that
        /// point gets a null manager.
        /// </summary>
        private AdmFdtCommDocumentManager _docManager;

        public FdtTranslationPort()
            :base(false)
        {
        }

        /// <summary>
        /// Does nothing here, because the document manager needs the optional messaging service and
        /// is therefore created in InitializeServicesRequest.
        /// </summary>
        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Messaging is optional, so this may be null, either because no service is bound or
            // because the "as" cast fails. The document manager receives it unchanged in either
            // case.
            BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer messagingServer = 
                requiredServices.GetOptionalService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer)) as 
                    BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer;

            _docManager = new AdmFdtCommDocumentManager(SequenceDomain, ResourceManager);
            _docManager.SetMessagingServer(messagingServer);

            // Signals that this port has finished its setup. Call it only after the document
            // manager is ready.
            InitializeServicesResponse();
        }

        public override IAbstractClient GetServiceClient(string PortAliasName, Type RequestedService)
        {
            // Hands the framework a new messaging client for the "Messaging" alias, which it uses
            // to connect this port to the optional messaging server.
            if (PortAliasName == "Messaging" && RequestedService == typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))
                return new BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClient();
            else
                return base.GetServiceClient(PortAliasName, RequestedService);
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            // Each translation client gets a new FdtTranslator, but every translator shares the
            // port's single document manager.
            if (serviceName == typeof(IFdtCommunicationTranslationServer))
                return new FdtTranslator(client as IFdtCommunicationTranslationClient, _docManager);
            else
                return base.GetService(serviceName, client);
        }
    }
}

/*
 * Offers the transaction-management server without needing any other module's service. Its
 * services request completes at once. Each request for ITransactionManagementServer gets a new
 * DummyParentCommunicationImplementation bound to the requesting client, which answers every
 * request itself. Other service types are passed to the base class.
 */
using System;

using BrinoLin.Services;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports
{
    // Provide dummy parent communication server to satisfy implicit referencing actors
    [ProvidedService(typeof(ITransactionManagementServer), typeof(ITransactionManagementClient))]
    public class DummyParentCommunicationPort : DynamicPortBase
    {
        public DummyParentCommunicationPort() : base(false) { }

        protected override void Initialize() { }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
        // Nothing from requiredServices is used, so the response is signalled straight away.
        InitializeServicesResponse();
        }

        /// <summary>
        /// A new implementation is created for every call. The `as` cast passes null when the
        /// client is not an ITransactionManagementClient, and any later request to that
        /// implementation then throws NullReferenceException.
        /// </summary>
        public override IAbstractServer GetService(System.Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(ITransactionManagementServer))
                return new ServicesImplementation.DummyParentCommunicationImplementation(client as ITransactionManagementClient);

            return base.GetService(serviceName, client);
        }
    }
}

using System;
using System.Xml.Serialization;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using Briririx.Services.Communication.AlvatecCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Briririx.Alvatec.DeviceModel.Structure;

namespace Briririx.Alvatec.DeviceModel
{
    // Optional, but an easy way to insert a service that creates an instance of actual communication with the Device Dynamically
    [ProvidedServiceAttribute(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    // Mandatory to take advantage of the DataSync multi-point access system
    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    [ProvidedServiceAttribute(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer), typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
    public class ReportsGuiPort : DataAccessServerOnlinePortBase
    {
        /// <summary>
        /// The session passed here must stay an AlvatecReportsSession, because activation casts
        /// SessionDataObjectContainer to that type and any other type throws InvalidCastException.
        /// </summary>
        public ReportsGuiPort()
            : base(true, new AlvatecReportsSession())
        {
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Runs on activation: the wizard is given the live model before the alarm refresh is
        /// requested. Both casts require MainPort.OnlineDeviceModel to be an AlvatecOnlineDeviceModel.
        /// </summary>
        [SequenceImplementationMethod]
        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
            ((AlvatecReportsSession)SessionDataObjectContainer).ReportWizard.SetOnlineDeviceModel(
                (AlvatecOnlineDeviceModel)MainPort.OnlineDeviceModel);

            //Forcing a communication refresh in general alarms
            ((AlvatecOnlineDeviceModel)MainPort.OnlineDeviceModel).Parameters.ALARMS.SetContextEntry(
                CommunicationContext.Key.RefreshType,  CommunicationContext.RefreshType.Online);
        }

        /// <summary>
        /// Nothing is undone here, so the wizard keeps its model reference after deactivation.
        /// </summary>
        [SequenceImplementationMethod]
        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
        }

        // Defining a service initialization phase that demands services
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // No services are demanded, so the response is signalled at once and initialization
            // does not wait on any request.
            base.InitializeServicesResponse();
        }
        // Built-in method is used to create an instance of provided services
        protected override BrinoLin.Services.AbstractService.IAbstractClient InternalGetServiceClient(string ClientPortName, Type RequestedService)
        {
            // Both the exact, case-sensitive port name and the service type must match. Each call
            // builds a new AlvatecCommClient, and every other request falls through to the base class.
            if (ClientPortName == "AlvatecCommService")
                if (RequestedService == typeof(IAlvatecCommServer))
                    return new AlvatecCommClient();
            return base.InternalGetServiceClient(ClientPortName, RequestedService);
        }
    }
}

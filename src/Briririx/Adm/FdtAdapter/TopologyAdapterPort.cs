using System;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using PrireLin.Frameworks.FdtParametersAdapter;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;

namespace Briririx.Adm.FdtAdapter
{
    /// <summary>
    /// This port implementes the interface to provide required and provided services from and to the FDT-Server
    /// for an ADM implementation.
    /// </summary>
    [RequiredService("DataSync", typeof (BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    [RequiredService("FunctionExecution", typeof (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
    [RequiredService("TopologyManagement", typeof (ITopologyManagementServer))]
    [ProvidedService(typeof (IDirectExecutionServer), typeof (IDirectExecutionClient))]
    public class TopologyAdapterPort : DynamicPortBase
    {
        /// <summary>
        /// The port to and from which to send/receive function instances for all function calls used by fc / direct execution
        /// </summary>
        public const string FunctionExecutionServerPortAlias = "FunctionExecution";

        /// <summary>
        /// The port to and from which to send/receive topology management calls used by fc / direct execution
        /// </summary>
        public const string TopologyManagementPortAlias = "TopologyManagement";

        /// <summary>
        /// A collection of direct execution servers, the collection to be returned as the result for the service "IDirectExecutionServer"
        /// </summary>
        private DirectServerCollection _directServerCollection;

        /// <summary>
        /// The client endpoint of the parameters server, which the collection receives
        /// </summary>
        private DirectServer _fcdParametersServerContainer;

        /// <summary>
        /// The parameter server instance used for the collection above
        /// </summary>
        private AdmFcdParametersServer _fcdParametersServer;

        /// <summary>
        /// The client endpoint of the function execution server, which the collection receives
        /// </summary>
        private DirectServer _functionExecutionServerContainer;

        /// <summary>
        /// The function execution server instance used for the collection above
        /// </summary>
        private DirectExecutionFunctionExecutionServer _functionExecutionServer;

        /// <summary>
        /// Initializes a new instance of the <see cref="TopologyAdapterPort"/> class.
        /// </summary>
        public TopologyAdapterPort() : base(false)
        {
        }

        /// <summary>
        /// Gets called by the basic framework - here the individual initialization has to be performed
        /// </summary>
        protected override void Initialize()
        {
            // The collection is created before any server so that both servers can be created from
            // it and registered in it.
            _directServerCollection = new DirectServerCollection(SequenceDomain);

            // The assembly that holds FcdAdmParameters is registered so its parameter types can be
            // serialized through the collection.
            _directServerCollection.RegisterAssemblyForSerialization(typeof (Services.Application.Topology.FcdAdmParameters).Assembly);

            // The module dataset must be a transactional container holding an
            // AdmFdtParametersAdapterDataset; otherwise a null dataset is passed on.
            _fcdParametersServer = new AdmFcdParametersServer(SequenceDomain, ((ModuleDataset as TransactionalDataObjectContainerDatasetBase).DataObjectContainer as AdmFdtParametersAdapterDataset),
                MainPort as StaticMainPort);
            _fcdParametersServerContainer = _directServerCollection.CreateServer(_fcdParametersServer);
            // Each server receives its client proxy from its own container before that container
            // is registered.
            _fcdParametersServer.SetClient(_fcdParametersServerContainer.GetClientProxy(typeof (Services.Application.Topology.IFcdParametersClient))
                as Services.Application.Topology.IFcdParametersClient);
            _directServerCollection.RegisterServer(_fcdParametersServerContainer);
            _functionExecutionServer = new DirectExecutionFunctionExecutionServer(SequenceDomain);
            _functionExecutionServerContainer = _directServerCollection.CreateServer(_functionExecutionServer);
            _functionExecutionServer.SetClient(_functionExecutionServerContainer.GetClientProxy(typeof (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionClient))
                as BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionClient);
            _directServerCollection.RegisterServer(_functionExecutionServerContainer);
        }

        /// <summary>
        /// Gets called by the basic framework - here the services assigned to this port have to be set.
        /// </summary>
        /// <param name="requiredServices"></param>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Required services are available only now, so the servers get their server references
            // here and not in Initialize.
            _fcdParametersServer.SetServers(requiredServices.GetService("DataSync", typeof (BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))
                                                as BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer,
                requiredServices.GetService(TopologyManagementPortAlias, typeof (ITopologyManagementServer))
                    as ITopologyManagementServer);
            _functionExecutionServer.SetServer(requiredServices.GetService(FunctionExecutionServerPortAlias, typeof (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))
                as BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer);
            // Deactivation is subscribed before the response so that no deactivate request is
            // missed once the port reports ready.
            PortConnectClient.PortDeactivateRequest += PortConnectClient_PortDeactivateRequest;
            InitializeServicesResponse();
        }

        /// <summary>
        /// If there is any private data action deactivation after all running sequences finished only
        /// </summary>
        /// <param name="requestId">ignore used for other things than sequence</param>
        private void PortConnectClient_PortDeactivateRequest(int requestId)
        {
            // Deactivation is held back until no coroutine is running, so forwarded sequences are
            // not cut off.
            DeactivateWhenNoRunningCoRoutines(requestId);
        }

        /// <summary>
        /// This is provided only as a convenience for the provided service
        /// </summary>
        /// <param name="portAliasName">ignored</param>
        /// <param name="requestedService">IDirectExecutionServer is the only one supported</param>
        /// <returns>A client for this current port with the desired interface</returns>
        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            // Each required alias is paired with a matching client type; any other pair goes to
            // the base class.
            if (portAliasName == "DataSync" &&
                requestedService == typeof (BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))
                return new DataSynchronizationClient();

            if (portAliasName==FunctionExecutionServerPortAlias &&
                requestedService == typeof (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))
                return new FunctionExecutionClient();

            if (portAliasName == TopologyManagementPortAlias &&
                requestedService == typeof (ITopologyManagementServer))
                return new TopologyManagementClient();
            
            return base.GetServiceClient(portAliasName, requestedService);
        }

        /// <summary>
        /// Gets the service
        /// </summary>
        /// <param name="serviceName">The service to get</param>
        /// <param name="client">The client (not used)</param>
        /// <returns>The DirectExecutionService server collection</returns>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof (IDirectExecutionServer))
            {
                // Every request replaces the collection's client, so the last caller receives all
                // direct execution callbacks.
                _directServerCollection.SetClient(client as IDirectExecutionClient);
                return _directServerCollection;
            }

            return base.GetService(serviceName, client);
        }
    }
}

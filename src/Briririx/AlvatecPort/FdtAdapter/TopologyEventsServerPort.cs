/*
 * Implements a dynamic port that offers a topology events service and a direct-execution service,
 * and depends on topology management, data synchronization and messaging services. Initialize
 * creates the events server and five port servers; each port server is wrapped in a DirectServer,
 * connected to its own client proxy, and registered in one DirectServerCollection.
 * InitializeServicesRequest then passes the required servers to those objects, so it must run
 * after Initialize, whose fields it uses without checks. GetService attaches the caller's client
 * and publishes the matching object on the main port. Activation copies the frame name into the
 * events server and reports success.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService;
using BrinoLin.Services.AbstractService;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;
using Briririx.Services.Application.Topology;
using Briririx.Services.Application.SnapshotLocationService;
using Briririx.Shared.FdtTopologyAdapter;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using Briririx.Services.Application.NodeTagRepositoryService;

namespace Briririx.AlvatecPort.FdtAdapter
{
    /// <summary>
    /// GetService answers requests for the two provided server types declared here, and
    /// GetServiceClient builds the client for each of the three required aliases.
    /// </summary>
    [ProvidedService(typeof(BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService.ITopologyEventsServer),
                     typeof(BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService.ITopologyEventsClient))]
    [ProvidedService(typeof(BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService.IDirectExecutionServer),
                     typeof(BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService.IDirectExecutionClient))]

    [RequiredService(TopologyManagementPortAlias,
                     typeof(BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService.ITopologyManagementServer))]
    [RequiredService("DataSync",
                     typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    [RequiredService("Messaging",
                     typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
    
    public class TopologyEventsServerPort : BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules.DynamicPortBase
    {
        /// <summary>
        /// The attribute, GetServiceClient and both lookups in InitializeServicesRequest all use
        /// this alias, so changing it changes every one of those matches.
        /// </summary>
        public const string TopologyManagementPortAlias = "TopologyManagement";
        private ITopologyManagementServer _topologyManagementServer;
        /// <summary>
        /// Built in Initialize. GetService returns the whole collection, not a single server, for
        /// direct-execution requests.
        /// </summary>
        private DirectServerCollection _directServerCollection = null;
        private AlvatecPortTopologyEventsServer _topologyEventsServer;
        private PortFcdParentServer _fcdParentServer;
        private PortFcdParametersServer _fcdParametersServer;
        private PortNodeTagRepositoryServerProxy _nodeTagRepositoryServer;
        private SnapshotLocationProxyServerBase _snapshotLocationServer;
        private PortForwardingFcdTopologyServer _fcdTopologyServer;
        /// <summary>
        /// The `as` cast gives null when the module dataset is of another type, and Initialize
        /// would then throw when it reads Container.
        /// </summary>
        private Dataset Dataset
        {
            get { return ModuleDataset as Dataset; }
        }
        /// <summary>
        /// Initialize reads the reference cache through this cast, and GetService writes onto it.
        /// Both need the main port to be a StaticMainPort.
        /// </summary>
        private StaticMainPort MainPort
        {
            get { return base.MainPort as StaticMainPort; }
        }
        public TopologyEventsServerPort()
            : base(false)
        {
        }
        protected override void Initialize()
        {
            _topologyEventsServer = new AlvatecPortTopologyEventsServer(base.SequenceDomain, MainPort.Uuid2DtmReferenceCache);
            
            _topologyEventsServer.SetDataset(Dataset);
            _directServerCollection = new DirectServerCollection(base.SequenceDomain);
            // Registers the assembly that contains FcdAdmParameters for serialization before any
            // direct server is created.
            _directServerCollection.RegisterAssemblyForSerialization(typeof(Briririx.Services.Application.Topology.FcdAdmParameters).Assembly);
            


            // Each block follows the same order: build the server, wrap it in a DirectServer, give
            // it the client proxy from that same wrapper for its client interface, then register
            // the wrapper. Each server therefore talks back through its own wrapper.
            _fcdParentServer = new PortFcdParentServer(base.SequenceDomain, MainPort.Uuid2DtmReferenceCache);
            DirectServer fcdParentDirectServer = _directServerCollection.CreateServer(_fcdParentServer);
            // Only the parent server also gets its DirectServer as the Nch provider.
            _fcdParentServer.SetNchProvider(fcdParentDirectServer);
            _fcdParentServer.SetClient(fcdParentDirectServer.GetClientProxy(typeof(IFcdParentClient)) as IFcdParentClient);
            _directServerCollection.RegisterServer(fcdParentDirectServer);

            _fcdTopologyServer = new PortForwardingFcdTopologyServer(base.SequenceDomain);
            DirectServer fcdTopologyDirectServer = _directServerCollection.CreateServer(_fcdTopologyServer);
            _fcdTopologyServer.SetClient(fcdTopologyDirectServer.GetClientProxy(typeof(IFcdTopologyClient)) as IFcdTopologyClient);
            // This server gets the dataset's Container, while the events server got the Dataset
            // itself.
            _fcdTopologyServer.SetDataset(Dataset.Container);
            _directServerCollection.RegisterServer(fcdTopologyDirectServer);


            // The parameters server also receives the main port, in addition to the shared domain
            // and the container.
            _fcdParametersServer = new PortFcdParametersServer(base.SequenceDomain, Dataset.Container,MainPort);
            DirectServer fcdParametersDirectServer = _directServerCollection.CreateServer(_fcdParametersServer);

            _fcdParametersServer.SetClient(fcdParametersDirectServer.GetClientProxy(typeof(IFcdParametersClient)) as IFcdParametersClient);
            _directServerCollection.RegisterServer(fcdParametersDirectServer);

            _nodeTagRepositoryServer = new PortNodeTagRepositoryServerProxy(base.SequenceDomain, Dataset.Container);
            DirectServer nodetagDirectServer = _directServerCollection.CreateServer(_nodeTagRepositoryServer);
            _nodeTagRepositoryServer.SetClient(nodetagDirectServer.GetClientProxy(typeof(Briririx.Services.Application.NodeTagRepositoryService.INodeTagRepositoryClient)) as INodeTagRepositoryClient);
            _directServerCollection.RegisterServer(nodetagDirectServer);

            _snapshotLocationServer = new SnapshotLocationProxyServerBase(this.SequenceDomain);
            DirectServer snapshotLocationDirectServer = _directServerCollection.CreateServer(_snapshotLocationServer);
            _snapshotLocationServer.SetClient(snapshotLocationDirectServer.GetClientProxy(typeof(ISnapshotLocationClient)) as ISnapshotLocationClient);
            _directServerCollection.RegisterServer(snapshotLocationDirectServer);

        }
 

        /// <summary>
        /// Receives the resolved required services and distributes them to every server built in
        /// Initialize. It calls InitializeServicesResponse only after all wiring and event
        /// subscriptions are done.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Only this lookup passes true as the third argument. All results use `as` casts, so a
            // service of the wrong type arrives as null.
            _topologyManagementServer = requiredServices.GetService(TopologyManagementPortAlias, typeof(ITopologyManagementServer), true) as ITopologyManagementServer;
            IDataSynchronizationServer dssServer = requiredServices.GetService("DataSync", typeof(IDataSynchronizationServer)) as IDataSynchronizationServer;
            IMessagingServer mssServer = requiredServices.GetService("Messaging", typeof(IMessagingServer)) as IMessagingServer;
            
            _fcdTopologyServer.SetServer(_topologyManagementServer);

            _topologyEventsServer.SetTopologyManagementServer(_topologyManagementServer);
            _topologyEventsServer.SetDataSyncServer(dssServer);
            _topologyEventsServer.SetMessagingServer(mssServer);

            _fcdParentServer.SetTopologyManagementServer(_topologyManagementServer);
            _fcdParentServer.SetDataSyncServer(dssServer);
            _fcdParametersServer.SetServers(requiredServices.GetService("DataSync", typeof(IDataSynchronizationServer)) as IDataSynchronizationServer,
                                            requiredServices.GetService(TopologyManagementPortAlias, typeof(ITopologyManagementServer)) as ITopologyManagementServer);
            _nodeTagRepositoryServer.SetTopologyManagementServer(_topologyManagementServer);
            _snapshotLocationServer.SetTopologyManagementServer(_topologyManagementServer);
            // Subscribes here, after the servers have their dependencies, so activation and
            // deactivation requests only reach a fully wired port.
            this.PortConnectClient.PortDeactivateRequest += PortConnectClient_PortDeactivateRequest;
            this.PortConnectClient.PortActivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortActivateRequest);
            base.InitializeServicesResponse();
            
        }

        /// <summary>
        /// Hands the request id to the base class, which decides when deactivation may proceed
        /// based on running co-routines.
        /// </summary>
        private void PortConnectClient_PortDeactivateRequest(int requestId)
        {
            DeactivateWhenNoRunningCoRoutines(requestId);
        }

        /// <summary>
        /// A new client object is returned on each call. Both the alias and the service type must
        /// match; a known alias with another type falls through to the base class.
        /// </summary>
        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            if (portAliasName == TopologyManagementPortAlias && requestedService == typeof(ITopologyManagementServer))
                return new TopologyManagementClient();
            if (portAliasName == "DataSync" && requestedService == typeof(IDataSynchronizationServer))
                return new DataSynchronizationClient();
            if (portAliasName == "Messaging" && requestedService == typeof(IMessagingServer))
                return new MessagingClient();
            return base.GetServiceClient(portAliasName, requestedService);
        }
       
        /// <summary>
        /// For each handled type, the caller's client is set before the server is published on the
        /// main port and returned. Other types go to the base class.
        /// </summary>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService.ITopologyEventsServer))
            {
                _topologyEventsServer.SetClient(client as BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService.ITopologyEventsClient);
                MainPort.TopologyEventsServer = _topologyEventsServer;
                return _topologyEventsServer;
            }
            else if (serviceName == typeof(BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService.IDirectExecutionServer))
            {
                _directServerCollection.SetClient(client as BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService.IDirectExecutionClient);
                // A direct-execution request also exposes the parent server on the main port, even
                // though the collection is what gets returned.
                MainPort.FcdParentServer = _fcdParentServer;
                return _directServerCollection;
            }
            return base.GetService(serviceName, client);
        }


        /// <summary>
        /// Copies the application frame name into the events server and then answers with Success
        /// at once, without waiting for any other step.
        /// </summary>
        private void PortConnectClient_PortActivateRequest(int RequestId)
        {
            _topologyEventsServer.FrameName = ApplicationFrameName;
            PortConnectClient.PortActivateResponse(RequestId, BrinoLin.Infrastructure.Exceptions.CoDIAException.Success);
        }

    }
}

/*
 * Builds a dynamic port that offers direct-execution and topology-events services and uses data
 * access, topology management and node tag repository services through three aliases. Initialize
 * creates the topology adapter and a direct server collection holding a node tag repository proxy.
 * InitializeServicesRequest then wires the required servers into the adapter and the proxy, so
 * Initialize has to run first. GetServiceClient creates the client matching each alias and service
 * type, and GetService returns the servers offered to callers. Deactivation requests are answered
 * through DeactivateWhenNoRunningCoRoutines.
 */
namespace Briririx.AlvatecForPrm.FdtAdapter {
using System;
using System.Reflection;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService;
using API = BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.AbstractService;

using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;
using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Services.Implementation.Application.NodeTagRepositoryService;
using Briririx.Alvatec.FdtAdapter;

    [API.ProvidedService(typeof(IDirectExecutionServer), typeof(IDirectExecutionClient))]
    [API.ProvidedService(typeof(ITopologyEventsServer), typeof(ITopologyEventsClient))]
    
    [API.RequiredService(TopologyAdapterPort.DeviceModelClientPortAlias, typeof(IDataAccessServer))]
    [API.RequiredService(TopologyAdapterPort.TopologyManagementClientPortAlias, typeof(ITopologyManagementServer))]
    [API.RequiredService(TopologyAdapterPort.DeviceModelNodeTagRepositoryPortAlias, typeof(Briririx.Services.Application.NodeTagRepositoryService.INodeTagRepositoryServer))]
    public class TopologyAdapterPort : DynamicPortBase {
        /// <summary>
        /// These constants are referenced by the RequiredService attributes above and by the
        /// matches in GetServiceClient, so an alias and its client lookup always stay the same
        /// string.
        /// </summary>
        public const string TopologyManagementClientPortAlias = "TopologyManagement";
        public const string DeviceModelClientPortAlias = "DeviceModelOfflineDataset";
        public const string DeviceModelNodeTagRepositoryPortAlias = "DeviceModelNodeTagRepository";

        private Alvatec4PrmFdtTopologyAdapter _adapter;
        private DirectServerCollection _directServerCollection;

        private DirectServer _nodeTagRepositoryServerContainer;
        private AlvatecNodeTagRepositoryServerProxy _nodeTagRepositoryServer;

        public TopologyAdapterPort() : base(false) {
        }

        protected override void Initialize() {
            _adapter = new Alvatec4PrmFdtTopologyAdapter(this.SequenceDomain);

            _directServerCollection = new DirectServerCollection(this.SequenceDomain);
            // The NodeTagInfo assembly is registered for serialization with the collection before
            // any server is created in it.
            _directServerCollection.RegisterAssemblyForSerialization(typeof(NodeTagInfo).Assembly);

            _nodeTagRepositoryServer = new AlvatecNodeTagRepositoryServerProxy(this.SequenceDomain);
            // The proxy is wrapped in a direct server and given that server's client proxy as its
            // client. Only then is the server registered with the collection.
            _nodeTagRepositoryServerContainer = _directServerCollection.CreateServer(_nodeTagRepositoryServer);
            _nodeTagRepositoryServer.SetClient(this._nodeTagRepositoryServerContainer.GetClientProxy(typeof(INodeTagRepositoryClient)) as INodeTagRepositoryClient);
            _directServerCollection.RegisterServer(_nodeTagRepositoryServerContainer);


        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices) {
            // Each lookup uses an as-cast, so a service of another type gives null instead of
            // throwing.
            IDataAccessServer dataAccessServer = requiredServices.GetService(DeviceModelClientPortAlias, typeof(IDataAccessServer)) as IDataAccessServer;
            ITopologyManagementServer topologyManagmentServer = requiredServices.GetService(TopologyManagementClientPortAlias, typeof(ITopologyManagementServer)) as ITopologyManagementServer;
            INodeTagRepositoryServer nodeTagRepositoryServerClient = requiredServices.GetService(DeviceModelNodeTagRepositoryPortAlias, typeof(INodeTagRepositoryServer)) as INodeTagRepositoryServer;

            _adapter.SetDataAccessServer(dataAccessServer);
            _adapter.SetTopologyManagementServer(topologyManagmentServer);
            // The repository server obtained through the DeviceModelNodeTagRepository alias
            // becomes the proxy's next server.
            _nodeTagRepositoryServer.SetNextServer(nodeTagRepositoryServerClient);

            // The deactivate handler is hooked before InitializeServicesResponse so that no
            // deactivation request is lost.
            this.PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);
            this.InitializeServicesResponse();
        }

        public override IAbstractClient GetServiceClient(string clientPortName, Type requestedService) {
            
            // Example: IDataAccessServer with "DeviceModelOfflineDataset" yields a new
            // DataAccessClient, while the same type with any other port name falls through to the
            // base implementation. A new client is created on every call.
            if (requestedService == typeof(IDataAccessServer)) {
                switch (clientPortName) {
                    case DeviceModelClientPortAlias : return new DataAccessClient();
                }
            }

            if (requestedService == typeof(ITopologyManagementServer)) {
                switch (clientPortName) {
                    case TopologyManagementClientPortAlias: return new TopologyManagementClient();
                }
            }

            if (requestedService == typeof(INodeTagRepositoryServer) && clientPortName == DeviceModelNodeTagRepositoryPortAlias) {
                    return new NodeTagRepositoryClient();

            }

            return base.GetServiceClient(clientPortName, requestedService);
        }

        /// <summary>
        /// A new topology-events server is created for each caller. For direct execution, the
        /// caller is set as the client of the one shared collection on each request, and that
        /// collection is returned.
        /// </summary>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client) {
            if (serviceName == typeof(ITopologyEventsServer))
                return _adapter.CreateExternalTopologyEventsServer(client as ITopologyEventsClient);

            if (serviceName == typeof(IDirectExecutionServer)) {
                _directServerCollection.SetClient(client as IDirectExecutionClient);
                return _directServerCollection;
            }

            return base.GetService(serviceName, client);
        }

        /// <summary>
        /// Deactivation is answered once no co-routines are still running.
        /// </summary>
        private void PortConnectClient_PortDeactivateRequest(int RequestId) {
            this.DeactivateWhenNoRunningCoRoutines(RequestId);
        }
    }
}

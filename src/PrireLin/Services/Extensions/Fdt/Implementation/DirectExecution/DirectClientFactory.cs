using System;
using System.Collections.Generic;
using System.Reflection;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;

namespace PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution
{
    /// <summary>
    /// Reaches the services of other DTMs of the frame's topology directly (the DTMs run in one
    /// process): the server of a service type that an allocated DTM instance offers, answering the
    /// given client. The assemblies whose types the calls carry are registered with it.
    /// </summary>
    public class DirectClientFactory
    {
        private readonly string _sequenceDomain;
        private readonly ITopologyManagementServer _topologyManagementServer;
        private readonly List<Assembly> _serializationAssemblies = new List<Assembly>();

        /// <param name="topologyManagementServer">null where the DTM is bound to no topology
        /// management (an online access without one reaches no other DTM)</param>
        public DirectClientFactory(string sequenceDomain, ITopologyManagementServer topologyManagementServer)
        {
            _sequenceDomain = sequenceDomain;
            _topologyManagementServer = topologyManagementServer;
        }

        public void RegisterAssemblyForSerialization(Assembly assembly)
        {
            if (!_serializationAssemblies.Contains(assembly))
                _serializationAssemblies.Add(assembly);
        }

        /// <summary>
        /// The DTM instance's server of the service type for the client; null when the DTM does not
        /// offer the service.
        /// </summary>
        public IAbstractServer CreateServerProxy(Type serverType, IAbstractClient client, DtmInstance dtmInstance, NestedCallHandle nestedCallHandle)
        {
            DbC.RequireParameterNotNull(this, serverType, client, dtmInstance);
            return dtmInstance.GetService(serverType, client);
        }
    }
}

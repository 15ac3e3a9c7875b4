using System;
using System.Collections.Generic;
using System.Reflection;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService;

namespace PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution
{
    /// <summary>
    /// The servers a DTM's FDT adapter offers the other DTMs of the frame directly, as the direct
    /// execution service: each is created (CreateServer), given its client proxy and registered;
    /// a request for a service type reaches the registered server that implements it. The
    /// assemblies whose types the calls carry are registered with it (the DTMs share one process,
    /// so the values pass as they are).
    /// </summary>
    public class DirectServerCollection : IDirectExecutionServer
    {
        private readonly string _sequenceDomain;
        private readonly List<DirectServer> _servers = new List<DirectServer>();
        private readonly List<Assembly> _serializationAssemblies = new List<Assembly>();
        private IDirectExecutionClient _client;

        public DirectServerCollection(string sequenceDomain)
        {
            _sequenceDomain = sequenceDomain;
        }

        public string SequenceDomain
        {
            get { return _sequenceDomain; }
        }

        public void RegisterAssemblyForSerialization(Assembly assembly)
        {
            if (!_serializationAssemblies.Contains(assembly))
                _serializationAssemblies.Add(assembly);
        }

        public DirectServer CreateServer(object server)
        {
            return new DirectServer(server);
        }

        public void RegisterServer(DirectServer server)
        {
            DbC.RequireParameterNotNull(this, server);
            DbC.Require(this, !_servers.Contains(server), "Direct server registered twice");
            _servers.Add(server);
        }

        /// <summary>
        /// The frame's side of the service (the last one connected).
        /// </summary>
        public void SetClient(IDirectExecutionClient client)
        {
            _client = client;
        }

        public IAbstractServer GetDirectServer(Type serverType, IAbstractClient client, NestedCallHandle nestedCallHandle)
        {
            DbC.RequireParameterNotNull(this, serverType, client);
            foreach (DirectServer server in _servers)
                if (server.Offers(serverType))
                    return server.Connect(client, nestedCallHandle);
            return null;
        }
    }
}

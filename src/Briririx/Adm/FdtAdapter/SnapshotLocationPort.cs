using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using Briririx.Services.Application.SnapshotLocationService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using Briririx.Shared.FdtTopologyAdapter;
#pragma warning disable 618
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.FdtParametersAdapter;
#pragma warning restore 618


namespace Briririx.Adm.FdtAdapter
{
	/// <summary>
	/// Server part of the ADM snapshot location port.
	/// </summary>
	[ProvidedService(typeof(ISnapshotLocationServer), typeof(ISnapshotLocationClient))]
	[RequiredService(TopologyManagementPortAlias, typeof(ITopologyManagementServer))]
	public class SnapshotLocationPort : DynamicPortBase
	{
		/// <summary>
		/// Alias name of port to connect to the Topology Management service.
		/// </summary>
		public const string TopologyManagementPortAlias = "TopologyManagement";
		private ITopologyManagementServer _topologyManagementServer;
	    private AdmSnapshotLocationProxyServer _server;
	    
		/// <summary>
		/// Access to the ADM relevant dataset
		/// </summary>
		/// <value>
		/// The snapshot location dataset.
		/// </value>
		private Dataset Dataset { get { return ModuleDataset as Dataset; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="SnapshotLocationPort"/> class.
        /// </summary>
		public SnapshotLocationPort()
			: base(false)
		{
		}


		/// <summary>
		/// Initialize the port
		/// </summary>
		protected override void Initialize()
		{
			_server = new AdmSnapshotLocationProxyServer(SequenceDomain);
		}


		/// <summary>
		/// Implements the interaction with the service providers required by this unit
		/// </summary>
		/// <param name="requiredServices">A Reference to the Service of the Framework</param>
		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			// This service is declared as required, unlike in the tag repository port, so no
			// optional flag is passed here. The "as" cast still yields null if a different type is
			// returned.
			_topologyManagementServer = requiredServices.GetService(TopologyManagementPortAlias, typeof(ITopologyManagementServer)) as ITopologyManagementServer;
			_server.SetTopologyManagementServer(_topologyManagementServer);
            // SetDataset rejects a null container, so this call fails if ModuleDataset is not a
            // Dataset.
            _server.SetDataset(Dataset.Container);
		    // The frame name is handed to the proxy along with the topology server and dataset,
		    // before the response is sent.
		    _server.SetFrameName(ApplicationFrameName);
			// registration at basic service (de activation)
			PortConnectClient.PortDeactivateRequest += PortConnectClient_PortDeactivateRequest;
			// The response is sent last, after the proxy has its server, dataset and frame name
			// and the deactivation handler is attached.
			InitializeServicesResponse();
		}
	

		void PortConnectClient_PortDeactivateRequest(int requestId)
		{
			// Deactivation is completed only when no coroutines for this request are still
			// running.
			DeactivateWhenNoRunningCoRoutines(requestId);
		}

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <param name="serviceName">Requested service.</param>
        /// <param name="client">Opponent client.</param>
        /// <returns>Server serving the specified Service</returns>
	    public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
	    {
	        if (serviceName == typeof (ISnapshotLocationServer))
	        {
	            // A single proxy is shared by all callers, and each call replaces the client it
	            // holds.
	            _server.SetClient(client as ISnapshotLocationClient);
	            return (_server);
	        }
	        return (base.GetService(serviceName, client));
	    }

        /// <summary>
        /// Gets the service client.
        /// </summary>
        /// <param name="portAliasName">Name of the port to attach the client to.</param>
        /// <param name="requestedService">Service the client should offer.</param>
        /// <returns>Client serving the specified Service</returns>
	    public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
	    {
            // Only the TopologyManagement alias paired with its server type gets a dedicated
            // client. Every other request is passed to the base class.
            if ((portAliasName == TopologyManagementPortAlias) && (requestedService == typeof(ITopologyManagementServer)))
			{
				return (new TopologyManagementClient());
			}
            else
            {
                return (base.GetServiceClient(portAliasName, requestedService));
            }
	    }
	}
}

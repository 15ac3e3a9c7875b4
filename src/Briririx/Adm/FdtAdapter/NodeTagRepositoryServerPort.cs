using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using Briririx.Services.Application.NodeTagRepositoryService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
#pragma warning disable 618

namespace Briririx.Adm.FdtAdapter
{
	/// <summary>
	/// Server part of the ADM NodeTagRepositoryServerPort
	/// </summary>
	[OptionallyRequiredService(TopologyManagementPortAlias, typeof(ITopologyManagementServer))]
	[ProvidedService(typeof(INodeTagRepositoryServer), typeof(INodeTagRepositoryClient))]
	public class NodeTagRepositoryServerPort : DynamicPortBase
	{
		/// <summary>
		/// Alias name of port to connect to the Topology Management service.
		/// </summary>
		public const string TopologyManagementPortAlias = "TopologyManagement";
		private ITopologyManagementServer _topologyManagementServer;
		private AdmNodeTagRepositoryServerProxy _server;

		#region Property Accessors

		/// <summary>
		/// Access to the NodeTagRepository relevant dataset
		/// </summary>
		/// <value>
		/// The node tag repository dataset.
		/// </value>
		private Dataset Dataset { get { return ModuleDataset as Dataset; } }

		#endregion

		/// <summary>
		///     Default Constructor
		/// </summary>
		public NodeTagRepositoryServerPort()
			: base(false)
		{
		}


		#region Operations accessed by deriving classes
		protected override void Initialize()
		{
			// The proxy is created in Initialize because InitializeServicesRequest and GetService
			// dereference _server without checking it.
			_server = new AdmNodeTagRepositoryServerProxy(SequenceDomain);
		}


		/// <summary>
		/// Implements the interaction with the service providers required by this unit
		/// </summary>
		/// <param name="requiredServices">A Reference to the Service of the Framework</param>
		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			// The attribute marks this service as optional, so the result can be null. It is
			// passed on to the proxy as it is.
			_topologyManagementServer = requiredServices.GetService(TopologyManagementPortAlias, typeof(ITopologyManagementServer), true) as ITopologyManagementServer;
			_server.SetTopologyManagementServer(_topologyManagementServer);
			// The proxy needs the dataset container before any client uses it. Dataset is read
			// through an "as" cast, so a dataset of another type fails here.
			_server.SetDataset(Dataset.Container);
			// registration at basic service (de activation)
			PortConnectClient.PortDeactivateRequest += PortConnectClient_PortDeactivateRequest;
			// The response is sent only after the proxy is fully wired and the deactivation
			// handler is attached, so clients never see a half-set-up server.
			InitializeServicesResponse();
		}


		void PortConnectClient_PortDeactivateRequest(int requestId)
		{
			// On deactivation, the port waits until its running coroutines have finished, using
			// the request id it was given.
			DeactivateWhenNoRunningCoRoutines(requestId);
		}







		#endregion



		#region Operations implementing IAbstractPort


		/// <summary>
		///     Serves the Clients of this Node
		/// </summary>
		/// <param name="serviceName">Requested service.</param>
		/// <param name="client">Opponent client.</param>
		/// <returns>Server serving the specified Service</returns>
		public override IAbstractServer GetService(System.Type serviceName, IAbstractClient client)
		{
			if (serviceName == typeof(INodeTagRepositoryServer))
			{
				// One proxy instance serves every caller. Each request replaces its client, so the
				// most recent requester is the one held.
				_server.SetClient(client as INodeTagRepositoryClient);
				return (_server);
			}
			return (base.GetService(serviceName, client));
		}

		/// <summary>
		///     Serves the Clients of this Node
		/// </summary>
		/// <param name="portAliasName">Name of the port to attach the client to.</param>
		/// <param name="requestedService">Service the client should offer.</param>
		/// <returns>Client serving the specified Service</returns>
		public override IAbstractClient GetServiceClient(string portAliasName, System.Type requestedService)
		{
			if (portAliasName == TopologyManagementPortAlias && requestedService == typeof (ITopologyManagementServer))
			{
				return (new TopologyManagementClient());
			}
			else
				return (base.GetServiceClient(portAliasName, requestedService));
		}






		#endregion
	}
}

/*
 * Builds and wires the topology-related services that this port offers: a topology events server,
 * an FCD parent server and a direct-execution collection. That collection holds three proxy
 * servers for FCD topology, node tags and snapshot locations. Initialize creates these objects,
 * and InitializeServicesRequest fetches the required services by alias, injects them, hooks
 * activation and deactivation, and then reports completion. Both of those methods and GetService
 * use the fields that Initialize sets, so Initialize must have run first. GetService hands each
 * provided server its client and publishes two of them on the main port, while activation copies
 * the main port's frame name into the events server.
 */
#region Using Directive

using System;

using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;

using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;

using Briririx.Services.Application.SnapshotLocationService;
using Briririx.Services.Implementation.Application.SnapshotLocationService;

using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Services.Implementation.Application.NodeTagRepositoryService;

using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Services;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;

using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;

using BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService;

using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;

using BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService;

using PrireLin;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;

using BrinoLin.Infrastructure.Exceptions;
#endregion

namespace Briririx.Alvatec.FdtAdapter
{
	/// <summary>
	/// The alias strings in these attributes must match, character for character, the strings used
	/// in InitializeServicesRequest and GetServiceClient, or lookups there fall through to the base
	/// class.
	/// </summary>
	[RequiredService("TopologyManagement", typeof(ITopologyManagementServer))]
	[RequiredService("DeviceModelNodeTagRepository", typeof(INodeTagRepositoryServer))]
	[RequiredService("DataSync", typeof(IDataSynchronizationServer))]
	[RequiredService("DeviceModelSnapshotLocation", typeof(ISnapshotLocationServer))]
	[ProvidedService(typeof(IDirectExecutionServer), typeof(IDirectExecutionClient))]
	[RequiredService("DeviceModelTopology", typeof(IFcdTopologyServer))]
	[RequiredService("AlvatecCommServer", typeof(IAlvatecCommServer))]
	[ProvidedService(typeof(IFcdParentServer), typeof(IFcdParentClient))]
	[ProvidedService(typeof(ITopologyEventsServer), typeof(ITopologyEventsClient))]
	[RequiredService("Messaging", typeof(IMessagingServer))]
	public class TopologyEventsServerPort : DynamicPortBase
	{
		#region Constants

		#region Port Alias Names

		/// <summary>
		/// These constants must stay equal to the matching RequiredService aliases above;
		/// "TopologyManagement", "DataSync" and "Messaging" are written as literals instead.
		/// </summary>
		public const string DeviceModelTopologyPortAlias = "DeviceModelTopology";
		public const string DeviceModelNodeTagRepositoryPortAlias = "DeviceModelNodeTagRepository";
		public const string DeviceModelSnapshotLocationPortAlias = "DeviceModelSnapshotLocation";
		public const string AlvatecCommPortAlias = "AlvatecCommServer";
		#endregion

		#endregion

		#region Private Instance Variables

		/// <summary>
		/// All six fields are null until Initialize assigns them.
		/// </summary>
		private AlvatecTopologyEventsServer _fdtTopologyServer;
		private AlvatecFcdParentServer _fcdParentServer;
		/// <summary>
		/// Returned as the IDirectExecutionServer, and holds the direct servers for FCD topology,
		/// node tags and snapshot locations.
		/// </summary>
		private DirectServerCollection _directServerCollection;
		private AlvatecNodeTagRepositoryServerProxy _nodeTagRepositoryServer;
		private AlvatecSnapshotLocationProxyServer _snapshotLocationServer;
		private AlvatecFcdTopologyServer _fcdTopologyServer;

		#endregion

		#region Properties

		/// <summary>
		/// The as-cast yields null if the module dataset is another type, and Initialize would then
		/// throw on Dataset.Container.
		/// </summary>
		private new Dataset Dataset
		{
			get { return ModuleDataset as Dataset; }
		}

		#endregion

		#region Constructors

		public TopologyEventsServerPort()
			: base(false)
		{
		}

		#endregion

		#region Overrides

		/// <summary>
		/// The as-cast yields null if the main port is not a StaticMainPort, so every MainPort
		/// member access below would throw.
		/// </summary>
		private new StaticMainPort MainPort
		{
			get { return base.MainPort as StaticMainPort; }
		}

		protected override void Initialize()
		{
			// The events server and the parent server are given the same Uuid2DtmReferenceCache
			// from the main port.
			_fdtTopologyServer = new AlvatecTopologyEventsServer(SequenceDomain,
				MainPort.Uuid2DtmReferenceCache, Dataset.Container);

			_fcdParentServer = new AlvatecFcdParentServer(SequenceDomain,
				MainPort.Uuid2DtmReferenceCache);

			_directServerCollection = new DirectServerCollection(SequenceDomain);
			// Registered before any direct server is created, so that the FcdAdmParameters
			// assembly's types are known when the collection serializes.
			_directServerCollection.RegisterAssemblyForSerialization(typeof(FcdAdmParameters).Assembly);

			_fcdTopologyServer = new AlvatecFcdTopologyServer(SequenceDomain);

			// Each proxy follows the same three steps: wrap it in a DirectServer, give the proxy
			// that server's client proxy as its client, then register the wrapper in the
			// collection.
			DirectServer topologyDirectServer = _directServerCollection.CreateServer(_fcdTopologyServer);
			_fcdTopologyServer.SetClient(topologyDirectServer.GetClientProxy(typeof(IFcdTopologyClient)) as IFcdTopologyClient);
			_directServerCollection.RegisterServer(topologyDirectServer);

			// Same create, set client, register sequence as for the FCD topology server.
			_nodeTagRepositoryServer = new AlvatecNodeTagRepositoryServerProxy(SequenceDomain);
			DirectServer nodeTagRepositoryDirectServer = _directServerCollection.CreateServer(_nodeTagRepositoryServer);
			_nodeTagRepositoryServer.SetClient(nodeTagRepositoryDirectServer.GetClientProxy(typeof(INodeTagRepositoryClient))
				as INodeTagRepositoryClient);
			_directServerCollection.RegisterServer(nodeTagRepositoryDirectServer);

			_snapshotLocationServer = new AlvatecSnapshotLocationProxyServer(SequenceDomain);
			DirectServer snapshotLocationDirectServer = _directServerCollection.CreateServer(_snapshotLocationServer);
			_snapshotLocationServer.SetClient(snapshotLocationDirectServer.GetClientProxy(typeof(ISnapshotLocationClient))
				as ISnapshotLocationClient);
			_directServerCollection.RegisterServer(snapshotLocationDirectServer);
		}

		/// <summary>
		/// Each lookup uses an as-cast, so a service of the wrong type arrives as null and is
		/// passed on to the setters unchecked.
		/// </summary>
		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			// Get Services, which are needed by this Port.
			ITopologyManagementServer alvatecTopologyManagementServer =
				requiredServices.GetService("TopologyManagement", typeof(ITopologyManagementServer))
					as ITopologyManagementServer;
			IFcdTopologyServer alvatecTopologyServer =
				requiredServices.GetService(DeviceModelTopologyPortAlias, typeof(IFcdTopologyServer))
					as IFcdTopologyServer;
			IDataSynchronizationServer dataSyncServer =
				requiredServices.GetService("DataSync", typeof(IDataSynchronizationServer))
					as IDataSynchronizationServer;
			INodeTagRepositoryServer nodeTagRepository =
				requiredServices.GetService(DeviceModelNodeTagRepositoryPortAlias, typeof(INodeTagRepositoryServer))
					as INodeTagRepositoryServer;
			ISnapshotLocationServer snapshotLocationServer =
				requiredServices.GetService(DeviceModelSnapshotLocationPortAlias, typeof(ISnapshotLocationServer))
					as ISnapshotLocationServer;
			IAlvatecCommServer alvatecCommServer =
				requiredServices.GetService(AlvatecCommPortAlias, typeof(IAlvatecCommServer))
					as IAlvatecCommServer;
			IMessagingServer msgServer =
				requiredServices.GetService("Messaging", typeof(IMessagingServer))
					as IMessagingServer;

			// Set reference of Services needed by port's Services.
			_fdtTopologyServer.SetTopologyManagementServer(alvatecTopologyManagementServer);
			_fdtTopologyServer.SetDeviceModelTopologyServer(alvatecTopologyServer);
			_fdtTopologyServer.SetDataSyncServer(dataSyncServer);
			_fdtTopologyServer.SetMessagingServer(msgServer);

			// The required device-model topology server is used in three places: it is injected
			// into the events and parent servers, and it is set as the next server behind
			// _fcdTopologyServer.
			_fcdTopologyServer.SetNextTopologyServer(alvatecTopologyServer);
			_fcdTopologyServer.SetAlvatecCommServer(alvatecCommServer);
			_fcdTopologyServer.SetDataSyncServer(dataSyncServer);

			_fcdParentServer.SetTopologyManagementServer(alvatecTopologyManagementServer);
			_fcdParentServer.SetDeviceModelTopologyServer(alvatecTopologyServer);
			_fcdParentServer.SetDataSyncServer(dataSyncServer);

			// The two proxies forward to the required node tag and snapshot location servers
			// supplied here.
			_nodeTagRepositoryServer.SetNextServer(nodeTagRepository);
			_snapshotLocationServer.SetNextServer(snapshotLocationServer);

			// Register the startup methods for the FdtTopologyServer.
			base.PortConnectClient.PortDeactivateRequest += PortConnectClient_PortDeactivateRequest;
			// The handlers are attached only after every server has its dependencies, so an
			// activation cannot reach _fdtTopologyServer before it is configured.
			base.PortConnectClient.PortActivateRequest += PortConnectClient_PortActivateRequest;


			// Publishes the FCD topology proxy on the main port, not the required server it
			// forwards to.
			MainPort.SetFcdTopologyServer(_fcdTopologyServer);
			
			// Sent last, after all injection, subscriptions and publishing are done.
			InitializeServicesResponse();
		}

		private void PortConnectClient_PortDeactivateRequest(int requestId)
		{
			// Deactivation is handed to the base helper with the request id; this port does no
			// teardown of its own.
			DeactivateWhenNoRunningCoRoutines(requestId);
		}

		/// <summary>
		/// Supplies the client-side object for each required service, and both the alias and the
		/// type must match. For example, "DataSync" with IDataSynchronizationServer gives a
		/// DataSynchronizationClient, while "DataSync" with any other type goes to the base class.
		/// </summary>
		public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
		{
			if (portAliasName == "TopologyManagement" && requestedService == typeof(ITopologyManagementServer))
				return new TopologyManagementClient();

			if (portAliasName == DeviceModelTopologyPortAlias && requestedService == typeof(IFcdTopologyServer))
				return new FcdTopologyClient();

			if (portAliasName == "DataSync" && requestedService == typeof(IDataSynchronizationServer))
				return new DataSynchronizationClient();

			if (portAliasName == DeviceModelNodeTagRepositoryPortAlias && requestedService == typeof(INodeTagRepositoryServer))
				return new NodeTagRepositoryClient();

			if (portAliasName == DeviceModelSnapshotLocationPortAlias && requestedService == typeof(ISnapshotLocationServer))
				return new SnapshotLocationClient();

			if (portAliasName == AlvatecCommPortAlias && requestedService == typeof(IAlvatecCommServer))
				return new AlvatecCommClient();

			if (portAliasName == "Messaging" && requestedService == typeof(IMessagingServer))
				return new MessagingClient();

			return base.GetServiceClient(portAliasName, requestedService);
		}

		/// <summary>
		/// Each call sets the requesting client on the same server instance created in Initialize
		/// and returns that instance. The as-cast passes null if the client does not implement the
		/// expected interface.
		/// </summary>
		public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
		{
			if (serviceName == typeof(ITopologyEventsServer))
			{
				// The events server is published on MainPort only once a client has requested it.
				_fdtTopologyServer.SetClient(client as ITopologyEventsClient);
				MainPort.TopologyEventsServer = _fdtTopologyServer;
				return _fdtTopologyServer;
			}

			if (serviceName == typeof(IDirectExecutionServer))
			{
				// The collection itself serves as the direct-execution server and, unlike the
				// other two, is not published on MainPort.
				_directServerCollection.SetClient(client as IDirectExecutionClient);
				return _directServerCollection;
			}

			if (serviceName == typeof(IFcdParentServer))
			{
				_fcdParentServer.SetClient(client as IFcdParentClient);
				MainPort.FcdParentServer = _fcdParentServer;
				return _fcdParentServer;
			}

			return base.GetService(serviceName, client);
		}

		/// <summary>
		/// Gets called when the port gets activated.
		/// </summary>
		/// <param name="RequestId">Id of the request</param>
		private void PortConnectClient_PortActivateRequest(int RequestId)
		{
			// The frame name is read at activation time, so the events server does not see a
			// change made on the main port after this.
			_fdtTopologyServer.FrameName = MainPort.ApplicationFrameName;
			PortConnectClient.PortActivateResponse(RequestId, CoDIAException.Success);
		}

		#endregion
	}
}

using System;
using System.Collections.Generic;
using Briririx.Alvatec.CommServer.DirectPort;
using Briririx.Services;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Infrastructure.Threading;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;

namespace Briririx.Alvatec.CommServer {
	/// <summary>
	/// Requires a messaging service and provides transaction management, one client at a time.
	/// </summary>
	[RequiredService("Messaging", typeof(IMessagingServer))]
	[ProvidedService(typeof(ITransactionManagementServer), typeof(ITransactionManagementClient))]
	public class AlvatecTransactionServerPort : SimpleJustProvidingPortBase {
		private const DmaConst.EProduct _product = DmaConst.EProduct.XGK;

		protected override void InitializeServicesRequest(
			RequiredServices requiredServices) {
			// Runs before the messaging server is fetched and the deactivate handler is
			// subscribed, and before the base class runs its own setup.
			Initialize();
			_messagingServer = requiredServices.GetService("Messaging", typeof(IMessagingServer))
				as IMessagingServer;
			DbC.Assert(this, _messagingServer != null, "Didn't get messaging server", null);
			PortConnectClient.PortDeactivateRequest += PortConnectClient_PortDeactivateRequest;
			base.InitializeServicesRequest(requiredServices);
		}

		/// <summary>
		/// Gets the specified service
		/// </summary>
		/// <param name="serviceName">the service to retrieve</param>
		/// <param name="client">the client for the service</param>
		/// <returns>the server for the specified service or null</returns>
		public override IAbstractServer GetService(
			Type serviceName, IAbstractClient client) {
			// Builds a two-stage chain. The splitting server takes client requests and hands them
			// to a server bound to the shared master.
			if (serviceName == typeof(ITransactionManagementServer)) {
				DbC.Require(this, MainPort is StaticMainPort, "Invalid StaticMainPort");
				DbC.Require(this, ((StaticMainPort) MainPort).AlvatecCommMaster != null,
					"AlvatecCommMasterServer not set");
				// DisposableObject marks that a client is already connected, so a second request
				// for this service fails here.
				DbC.Require(this, DisposableObject == null,
					"there is already a client connected to me!");
				DirectPortSplittingTransactionManagementServer tmServer =
					new DirectPortSplittingTransactionManagementServer(SequenceDomain,
						CreateTimer(), ((StaticMainPort) MainPort).DummyParentCommServer, client as ITransactionManagementClient, ResourceManager, _product,
							GetConfigAttribute("SharedDataPath"), GetOptionalConfigAttribute("RegistryOverridePath", String.Empty));
				// Registered with the main port so its lifetime follows that port. It is removed
				// again on dispose.
				AddModuleWorkerThread(tmServer);
				TransactionManagementServer tmMaster = new TransactionManagementServer(
					SequenceDomain, ((StaticMainPort) MainPort).AlvatecCommMaster, tmServer.Client);
				// The next server is fed through tmServer.Client, so tmServer must exist before
				// tmMaster can be built.
				tmServer.SetNextServer(tmMaster);
				tmServer.SetMessagingServer(_messagingServer);
				DisposableObject = tmServer;
				return tmServer;
			}
			return base.GetService(serviceName, client);
		}

		/// <summary>
		/// factory method to create the client for the specified service
		/// </summary>
		/// <param name="portAliasName">the used port alias name</param>
		/// <param name="requestedService">the name of the requested service</param>
		/// <returns>the client or null</returns>
		public override IAbstractClient GetServiceClient(
			string portAliasName, Type requestedService) {
			if (portAliasName == "Messaging" && requestedService == typeof(IMessagingServer))
				return new MessagingClient();
			return base.GetServiceClient(portAliasName, requestedService);
		}

		/// <summary>
		/// Deactivation waits until no coroutines are running, so requests still in progress can
		/// finish.
		/// </summary>
		private void PortConnectClient_PortDeactivateRequest(int RequestId) => DeactivateWhenNoRunningCoRoutines(RequestId);

		/// <summary>
		/// Add ModuleWorkerThread
		/// </summary>
		/// <param name="workerThread"></param>
		private void AddModuleWorkerThread(IModuleWorkerThread workerThread) {
			_moduleWorkerThreads.Add(workerThread);
			DbC.Require(this, MainPort is StaticMainPort, "Invalid StaticMainPort");
			// Add workerthread back. Is disposable!
			((StaticMainPort) MainPort).AddModuleWorkerThread(workerThread);
		}

		/// <summary>
		/// Remove everything that in here
		/// </summary>
		private void RemoveModuleWorkerThreads() {
			DbC.Require(this, MainPort is StaticMainPort, "Invalid StaticMainPort");
			// Only unregisters the threads. The list is cleared afterwards so that a second
			// dispose finds nothing to remove.
			foreach (IModuleWorkerThread w in _moduleWorkerThreads) {
				// Remove from main port...
				((StaticMainPort) MainPort).RemoveModuleWorkerThread(w);
				// Note that we do NOT dispose it here, ports automatically dispose when
				// they are disposed!
			}
			_moduleWorkerThreads.Clear(); // Empty list
		}

		protected override void Dispose(bool disposing) {
			// Threads are removed only on an explicit dispose and only once. The base class is
			// called every time.
			if (disposing && !_disposed)
				RemoveModuleWorkerThreads();
			base.Dispose(disposing);
		}

		private readonly List<IModuleWorkerThread> _moduleWorkerThreads = new List<IModuleWorkerThread>();

		private IMessagingServer _messagingServer;
	}
}

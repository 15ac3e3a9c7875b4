/*
 * Builds a transaction management server on request and hands it out to a single client at a time.
 * When ITransactionManagementServer is requested, GetService puts together a
 * DirectPortTransactionServerBase. It combines the StaticMainPort's dummy parent server with a new
 * user-interaction helper and a fresh timer. The server is registered as a worker thread both in a
 * local list and with the main port, and is stored in DisposableObject. Dispose later walks that
 * list to unregister the threads from the main port.
 */
using System;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Infrastructure.Threading;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using static Briririx.Services.DmaConst;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Alvatec.CommServer.DirectPort;

namespace Briririx.Alvatec.CommServer
{
	/// <summary>
	/// Port that access the ALVATEC directly. It provided a Transaction Manager
	/// server (ITransactionManagementServer), that itself access ALVATEC.
	/// Access to the dumminess interface ITransactionManagementServer is
	/// synchronized at server base: Only one connection at the time is
	/// currently supported.
	/// </summary>
	[
		ProvidedService(typeof(ITransactionManagementServer), typeof(ITransactionManagementClient)),
		RequiredService("Messaging", typeof(IMessagingServer))
	]
	public class AlvatecDirectPortTransactionServerPort : SimpleJustProvidingPortBase
	{
		/// <summary>
		/// Messaging server for the user interaction in case there is
		/// no MessagingClient
		/// </summary>
		private IMessagingServer _messagingServer;

		/// <summary>
		/// Timer server access
		/// </summary>
		private IModuleTimerServer _timerServer;

		public AlvatecDirectPortTransactionServerPort()
		{
		}

		/// <summary>
		/// base.Initialize() runs before the messaging lookup, and the assert makes a missing
		/// messaging service fail here. The deactivate subscription is attached before the base
		/// request handling continues.
		/// </summary>
		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			base.Initialize();

			_messagingServer = requiredServices.GetService("Messaging",
				typeof(IMessagingServer)) as IMessagingServer;
			DbC.Assert(this, _messagingServer != null, "Didn't get messaging server");

			PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);
			
			base.InitializeServicesRequest (requiredServices);
		}

		public override BrinoLin.Services.AbstractService.IAbstractServer GetService(Type serviceName, BrinoLin.Services.AbstractService.IAbstractClient client)
		{
			if (serviceName == typeof(ITransactionManagementServer))
			{
				// The transaction server depends on the main port's ALVATEC comm master and dummy
				// parent server, so the main port must be a StaticMainPort.
				DbC.Require(this, this.MainPort is StaticMainPort, "Invalid StaticMainPort");
				StaticMainPort mainPort = MainPort as StaticMainPort;
				DbC.Require(this, mainPort.AlvatecCommMaster != null, "AlvatecCommMasterServer not set");
				// DisposableObject also marks whether a client is connected. It is set below to
				// the created server, so a second request for the transaction server fails this
				// precondition.
				DbC.Require(this, DisposableObject == null, "there is already a client connected to me!");

				// A new timer is created on every request and is shared by the user interaction
				// helper and the server built below.
				_timerServer = CreateTimer();

				TransactionManagementClient dummyClient = new TransactionManagementClient();
				DirectPortUserInteraction directPortUserInteraction
					= new DirectPortUserInteraction(SequenceDomain, ResourceManager, EProduct.HD2_DM_A);
				directPortUserInteraction.SetTimerServer(_timerServer);
				DirectPortTransactionServerBase transactionManagementDummyServer =
					new DirectPortTransactionServerBase(SequenceDomain, mainPort.DummyParentCommServer, directPortUserInteraction);
				transactionManagementDummyServer.SetTimerServer(_timerServer);
				transactionManagementDummyServer.SetClient(dummyClient);
				// If TimesyncEnabled is missing or not a boolean, the failure is only logged and
				// the server's TimesyncEnabled keeps its default value.
				try
				{
                    bool timesyncEnabled = GetBooleanConfigAttribute("TimesyncEnabled");
                    transactionManagementDummyServer.TimesyncEnabled = timesyncEnabled;
				}
				catch (Exception e)
				{
					Log.Warn(this, "InitializeServicesRequest: converting TimesyncEnabled attribute to bool failed", e);
				}

				// The server is registered as a worker thread before it is handed out. The local
				// list filled here is what Dispose uses to unregister it from the main port.
				AddModuleWorkerThread (transactionManagementDummyServer);
				DisposableObject = transactionManagementDummyServer;
				return transactionManagementDummyServer;
			}
			return base.GetService(serviceName, client);
		}

		public override BrinoLin.Services.AbstractService.IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
		{
			// Supplies the client end for the required Messaging service. Any other alias or type
			// falls through to the base.
			if (portAliasName == "Messaging" && requestedService == typeof(IMessagingServer))
				return new MessagingClient();
			return base.GetServiceClient(portAliasName, requestedService);
		}

		private void PortConnectClient_PortDeactivateRequest(int RequestId)
		{
			DeactivateWhenNoRunningCoRoutines(RequestId);
		}

		private readonly System.Collections.Generic.List<IModuleWorkerThread> _moduleWorkerThreads = new System.Collections.Generic.List<IModuleWorkerThread>();

		/// <summary>
		/// Each thread is tracked in _moduleWorkerThreads and forwarded to the main port. The main
		/// port drops the request silently once it is disposed or has no state machine
		/// contribution.
		/// </summary>
		private void AddModuleWorkerThread(IModuleWorkerThread workerThread)
		{
			_moduleWorkerThreads.Add(workerThread);
			DbC.Require(this, this.MainPort is StaticMainPort, "Invalid StaticMainPort");
			StaticMainPort mainPort = MainPort as StaticMainPort;
			mainPort.AddModuleWorkerThread(workerThread);
		}

		private void RemoveModuleWorkerThreads()
		{
			DbC.Require(this, this.MainPort is StaticMainPort, "Invalid StaticMainPort");
			StaticMainPort mainPort = MainPort as StaticMainPort;
			// Unregisters every tracked thread from the main port, then empties the list so that a
			// repeated call removes nothing.
			foreach (IModuleWorkerThread workerThread in _moduleWorkerThreads)
				mainPort.RemoveModuleWorkerThread(workerThread);
			_moduleWorkerThreads.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			// Worker threads are unregistered only on an explicit dispose that has not already
			// happened, and always before base.Dispose runs.
			if(disposing && !this._disposed)
				RemoveModuleWorkerThreads();
			base.Dispose (disposing);
		}
	}
}

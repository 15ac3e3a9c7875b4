/*
 * Exposes a transaction-management service whose requests go through a proxy to an upstream
 * transaction server found under the CoDIA alias. Initialize builds the document manager and the
 * proxy. InitializeServicesRequest then links the proxy to the upstream server and gives the
 * document manager the optional messaging server. Both members must be built before the service
 * and client lookups below run, which check for that.
 */
using System;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using CmdSvc = BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication;
using MessagingService = BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;

using PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;

namespace Briririx.Shared.FdtAdmModbusAdapter
{
	/// <summary>
	/// Port that forwards transaction requests to the FDT communication channel
	/// </summary>
	[OptionallyRequiredService(CoDIATransactionManagementServerPortAlias, typeof(CmdSvc.ITransactionManagementServer))]
    [OptionallyRequiredService("Messaging", typeof(MessagingService.IMessagingServer))]
	[ProvidedService(typeof(CmdSvc.ITransactionManagementServer), typeof(CmdSvc.ITransactionManagementClient))]
	public class FdtToModbusPort : DynamicPortBase
	{
		public const string CoDIATransactionManagementServerPortAlias = "CoDIATransactionManagementServer";

		private FdtToProtocolTransactionProxy _commAdapter = null;
		private AdmFdtCommDocumentManager _docManager = null;

		public FdtToModbusPort() : base(false) { }
		protected override void Initialize()
		{
			// The document manager is created first because the proxy's constructor takes it.
			_docManager = new AdmFdtCommDocumentManager(SequenceDomain, ResourceManager);
			_commAdapter = new FdtToProtocolTransactionProxy(SequenceDomain, _docManager);
		}

		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			CmdSvc.ITransactionManagementServer fdtCmdSvr = requiredServices.GetService(
				FdtToModbusPort.CoDIATransactionManagementServerPortAlias,
				typeof(CmdSvc.ITransactionManagementServer))
				as CmdSvc.ITransactionManagementServer;
			// The attribute marks this service optional, but the port cannot forward anything
			// without it, so its absence is asserted here.
			DbC.Assert(this, fdtCmdSvr != null, "Didn't get FDT transaction server");

            // GetOptionalService may yield null here, and that null is passed on unchanged.
            MessagingService.IMessagingServer msgSvr = requiredServices.GetOptionalService("Messaging", typeof(MessagingService.IMessagingServer)) as MessagingService.IMessagingServer;
			_docManager.SetMessagingServer(msgSvr);
			_commAdapter.SetNextTransactionServer(fdtCmdSvr);

			// Reports completion only after both servers have been wired in.
			base.InitializeServicesResponse();
		}

		public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
		{
			if(serviceName == typeof(CmdSvc.ITransactionManagementServer))
			{
				DbC.RequireMemberNotNull(this, _commAdapter);
				// Every client asking for transaction management is registered with the one shared
				// proxy, and the server object handed back comes from the proxy.
				return _commAdapter.AddClient(client as CmdSvc.ITransactionManagementClient);
			}
			return base.GetService(serviceName, client);
		}

		public override IAbstractClient GetServiceClient(string PortAliasName, Type RequestedService)
		{
			DbC.RequireMemberNotNull(this, _commAdapter);
			// For the upstream alias, this port acts as a client through the proxy's own client
			// object.
			if(PortAliasName == CoDIATransactionManagementServerPortAlias &&
				RequestedService == typeof(CmdSvc.ITransactionManagementServer))
				return _commAdapter.GetTransactionManagementClient();
            if (PortAliasName == "Messaging" && RequestedService == typeof(MessagingService.IMessagingServer))
                return new MessagingClient();
			return base.GetServiceClient(PortAliasName, RequestedService);
		}
	}
}

/*
 * Provides a dynamic port that offers the FDT communication translation service. For each client
 * that asks for that service, it creates an FdtTranslator with its own FF document manager. When
 * asked to deactivate, it waits until no coroutines are running.
 */
using System;
using BrinoLin.Services.Extension.Fdt.Application.Communication.FdtCommunicationTranslationService;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService;

namespace PrireLin.Components.FdtFFAdapter
{
	[ProvidedService(typeof(IFdtCommunicationTranslationServer), typeof(IFdtCommunicationTranslationClient))]
	public class FdtTranslationPort : DynamicPortBase
	{
		public FdtTranslationPort() : base(false)
		{
		}

		protected override void Initialize()
		{
		}

		/// <summary>
		/// The deactivate handler is subscribed before the response, so a deactivate request
		/// arriving after initialization is handled.
		/// </summary>
		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);

			InitializeServicesResponse();
		}

		public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
		{
			if (serviceName == typeof (IFdtCommunicationTranslationServer))
				return new FdtTranslator(client as IFdtCommunicationTranslationClient, new FdtFFCommDocumentManager());
			return base.GetService (serviceName, client);
		}

		private void PortConnectClient_PortDeactivateRequest(int RequestId)
		{
			// Deactivation is postponed until running coroutines have finished.
			DeactivateWhenNoRunningCoRoutines(RequestId);
		}
	}
}

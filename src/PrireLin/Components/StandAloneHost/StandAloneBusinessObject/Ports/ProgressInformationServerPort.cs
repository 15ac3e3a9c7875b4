/*
 * Offers the progress-information server. During the services request it captures the module data
 * as a StandAloneBusinessObjectImpl. Each request for IProgressInformationServer then builds a new
 * implementation around that container and the requesting client. The implementation is passed
 * through GuiThreadProxyFactory.CreateProxy and wrapped in ProgressInformationServiceWrapper.
 * GetService relies on InitializeServicesRequest having run first; otherwise the container passed
 * along is null.
 */
using System;

using BrinoLin.Services;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using PrireLin.Services.Implementation.Application.UserInteraction.ProgressInformationService;
using PrireLin.Services.Implementation;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports
{
	[ProvidedService(typeof(IProgressInformationServer), typeof(IProgressInformationClient))]
	public class ProgressInformationServerPort : DynamicPortBase
	{
		public ProgressInformationServerPort(): base(false) {}

		protected override void Initialize()
		{
		}
		
		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			// The `as` cast leaves the field null if the module data is of another type.
			_standAloneBusinessObjectModuleContainer = requiredServices.GetModuleData() as StandAloneBusinessObjectImpl;

			InitializeServicesResponse();
		}

		public override IAbstractServer GetService(System.Type serviceName, IAbstractClient client)
		{
			if (serviceName == typeof(IProgressInformationServer))
			{
				IProgressInformationServer serverService = new ServicesImplementation.ProgressInformationServiceImplementation(_standAloneBusinessObjectModuleContainer, client as IProgressInformationClient);
				// The implementation asserts on every request that it runs on the GUI thread. The
				// instance returned here reaches it only through the proxy created on this line.
				return new ProgressInformationServiceWrapper(GuiThreadProxyFactory.CreateProxy(serverService, typeof(IProgressInformationServer)) as IProgressInformationServer);
			}

			return base.GetService(serviceName, client);
		}

		/// <summary>
		/// Set once in InitializeServicesRequest and shared by every implementation this port
		/// creates afterwards.
		/// </summary>
		private StandAloneBusinessObjectImpl _standAloneBusinessObjectModuleContainer;
	}
}

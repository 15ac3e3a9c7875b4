using System;
using BrinoLin.Services.AbstractService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using PrireLin.Services.Implementation.Application.UserInteraction.MessagingService;

using BrinoLin.Services.Application.UserInteraction.MessagingService;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports
{
	/// <summary>
	/// Summary description for MessagingServerPort.
	/// </summary>
	[ProvidedServiceAttribute( typeof (IMessagingServer), typeof( IMessagingClient ) )]
	public class MessagingServerPort : DynamicPortBase
	{
		/// <summary>
		/// Set in InitializeServicesRequest. It is null if the module data is not a
		/// StandAloneBusinessObjectImpl, because of the as cast.
		/// </summary>
		StandAloneBusinessObjectImpl _standAloneBusinessObjectModuleContainer;

		public MessagingServerPort()
			:	base( false )
		{
		}

		protected override void Initialize()
		{
		}

		/// <summary>
		/// The container reference must be stored before GetService runs, since each service
		/// implementation is built with it.
		/// </summary>
		protected	override void InitializeServicesRequest( RequiredServices requiredServices )
		{
			// GetData gets the reference to the StandaloneBO container, which hosts this port.
			_standAloneBusinessObjectModuleContainer = requiredServices.GetModuleData() as StandAloneBusinessObjectImpl;

			// Catch deactivation event
			PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);
			// Called last, once the container reference and the deactivation handler are in place.
			InitializeServicesResponse();
		}

		/// <summary>
		/// Wraps up implementation class for IMessagingService and return a wrapped object.<br/>
		/// Distinguishes between different incoming services via serviceName parameter.
		/// </summary>
		/// <param name="serviceName">type of service</param>
		/// <returns>Service (object instance)</returns>
		public	override IAbstractServer  GetService(Type serviceName, IAbstractClient client)
		{
			// Only IMessagingServer is built here. Each request gets a new implementation bound to
			// the requesting client.
			if ( serviceName == typeof ( IMessagingServer) )
			{
				// Generation of service implementation
				IMessagingServer serviceImp = new ServicesImplementation.MessagingServiceImplementation(
					SequenceDomain, _standAloneBusinessObjectModuleContainer, client as IMessagingClient, ResourceManager);

				// The client receives the wrapper around the proxy, never the implementation
				// itself.
				return new MessagingServiceWrapper( 
					PrireLin.Services.Implementation.GuiThreadProxyFactory.CreateProxy(serviceImp, typeof(IMessagingServer)) as IMessagingServer );

			}
			else
				return base.GetService (serviceName, client);
		}
		/// <summary>
		/// When the port is deactivating, check for coroutines-startet calls
		/// of the IMessagingService and wait for them to terminate...
		/// </summary>
		/// <param name="requestId">id of deactivation request</param>
		private void PortConnectClient_PortDeactivateRequest  (int requestId)
		{
			DeactivateWhenNoRunningCoRoutinesSynchronized (requestId);
		}
	}
}

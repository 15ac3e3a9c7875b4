using System;
using BrinoLin.Services.AbstractService;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

using PrireLin.Components.StandAloneHost.StandAloneBusinessObject;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports
{
	/// <summary>
	/// Serves the function-execution service; the port for every other type is left to
	/// DynamicPortBase.
	/// </summary>
	[ProvidedServiceAttribute(typeof (IFunctionExecutionServer ), typeof(IFunctionExecutionClient) )]
	public class FunctionExecutionServerPort : DynamicPortBase
	{
		/// <summary>
		/// Holds only the most recent service. Each IFunctionExecutionServer request replaces it.
		/// </summary>
		IFunctionExecutionServer _FunctionExecutionService;
		
		/// <summary>
		/// It is null if the module data is not a StandAloneBusinessObjectImpl, because of the as
		/// cast.
		/// </summary>
		StandAloneBusinessObjectImpl _standAloneBusinessObjectModuleContainer;

		public FunctionExecutionServerPort()
			:	base( false )
		{
		}

		protected override void Initialize()
		{
		}

		/// <summary>
		/// The container reference must be stored before GetService runs, because every
		/// implementation is built with it.
		/// </summary>
		protected	override void InitializeServicesRequest( RequiredServices requiredServices )
		{
			// GetData gets the reference to the StandaloneBO container, which hosts this port.
			_standAloneBusinessObjectModuleContainer = requiredServices.GetModuleData() as StandAloneBusinessObjectImpl;

			// Catch deactivation event
			PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);
			InitializeServicesResponse();
		}

		/// <summary>
		/// Wraps up implementation class for IFunctionExecutionService and returns it as a proxy object.<br/>
		/// Distinguishes between different incoming services via serviceName parameter.
		/// </summary>
		/// <param name="serviceName">type of service</param>
		/// <returns>Service (object instance)</returns>
		public	override IAbstractServer GetService(Type serviceName, IAbstractClient client)
		{
			// Each request creates a new implementation bound to the requesting client.
			if( serviceName == typeof ( IFunctionExecutionServer ) )
			{
				// Generation of service implementation
				IFunctionExecutionServer serviceImp = new ServicesImplementation.FunctionExecutionServiceImplementation(
						SequenceDomain, _standAloneBusinessObjectModuleContainer, client as IFunctionExecutionClient );

				// Wrapped around a proxy, so the client never holds the implementation directly.
				_FunctionExecutionService = new PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionExecutionServiceWrapper(
					PrireLin.Services.Implementation.GuiThreadProxyFactory.CreateProxy(serviceImp, typeof(IFunctionExecutionServer)) as IFunctionExecutionServer );

				return _FunctionExecutionService;
			}
			else
				return base.GetService(serviceName, client);
		}
	
		/// When the port is deactivating, check for coroutines-startet calls of the IFunctionExecutionService
		/// and wait for them to terminate...
		private void PortConnectClient_PortDeactivateRequest(int RequestId)
		{
			// Uses the same deactivation wait as MessagingServerPort.
			DeactivateWhenNoRunningCoRoutinesSynchronized(RequestId);
		}

	}
}

using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports
{

	// ********************************************************
	// *** Start of Manually created code, do not remove ***
	// ********************************************************


	/// <summary>
	/// Dummy Module serves only as interface for visualization to controllers
	/// </summary>
	[ProvidedService (typeof (BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer), typeof (BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
	[ProvidedService(typeof (PrireLin.Services.Application.StartStopServerService.IStartStopServerServer), typeof (PrireLin.Services.Application.StartStopServerService.IStartStopServerClient))]
	public class DummyParametersAdapterPort : BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules.DynamicPortBase
	{

		#region Initialization
		public DummyParametersAdapterPort (): base (false)
		{
		}

		/// <summary>
		/// This method is called once, when setted up module is instantiated
		/// It is called after constructor of the object, so all dependencies defined by provided/required services are resolved
		/// However, dependencies like system parameters or intainal port configuration is not resolved, so initialize can use only
		/// default values
		/// </summary>
		protected override void Initialize ()
		{
		}

		/// <summary>
		/// Implements port part of DeviceApplicationModule.InitializeServicesRequest (required services initialization)
		/// </summary>
		/// <param name="requiredServices">A collection or required services</param>
		protected override void InitializeServicesRequest (BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices)
		{
			base. InitializeServicesResponse ();
		}
		#endregion Initialization
		
		public override BrinoLin.Services.AbstractService.IAbstractServer GetService (System.Type serviceName, BrinoLin.Services.AbstractService.IAbstractClient client)
		{
			if (serviceName == typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer))
			{
					// Assumes ModuleDataset is a TransactionalDataObjectContainerDatasetBase; any
					// other dataset type makes this cast throw.
					return ((BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules.TransactionalDataObjectContainerDatasetBase)ModuleDataset).DatasetManager.CreateDataAccessServer(client as BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient);
			}
		
			if (serviceName == typeof(PrireLin.Services.Application.StartStopServerService.IStartStopServerServer))
			{
				// A new server is created on each request; start and stop are wired to handlers
				// that only log.
				return new PrireLin.Services.Implementation.Application.StartStopServerService.StartStopServerServer (client as PrireLin.Services.Application.StartStopServerService.IStartStopServerClient, SequenceDomain, new PrireLin.Services.Implementation.Application.StartStopServerService.StartStopServerServer.StartStopServerDelegate (Sequence_StartAdapter), new PrireLin.Services.Implementation.Application.StartStopServerService.StartStopServerServer.StartStopServerDelegate (Sequence_StopAdapter));
			}
		// Service types not handled above are passed to the base port.
		return base.GetService (serviceName, client);
		}

		private void Sequence_StartAdapter (SequenceContext context)
		{
			BrinoLin.Infrastructure.Logging.Log.Info (this, "Sequence_StartAdapter");
		}

		private void Sequence_StopAdapter (SequenceContext context)
		{
			BrinoLin.Infrastructure.Logging.Log.Info (this, "Sequence_StopAdapter");
		}
	}	// class
}

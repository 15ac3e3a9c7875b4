/*
 * Provides the data access port for the topology GUI, backed by a TopologySession. When the
 * session is set up, GetSessionInitData passes it the communication service, the optional parent
 * service and the device model's topology tree under fixed keys. InternalGetServiceClient supplies
 * the client objects for those two services. Activating the offline port does nothing, while
 * deactivating it deactivates the session.
 */
using System;
using System.Collections;
using Briririx.Services.Application.Topology;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services.Communication.AlvatecCommunicationService;
using PrireLin;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;

namespace Briririx.Alvatec.DeviceModel
{
	/// <summary>
	/// The names in these attributes are the keys that GetSessionInitData and
	/// InternalGetServiceClient use, so a renamed service has to change in all three places.
	/// </summary>
	[OptionallyRequiredServiceAttribute("FcdParentService", typeof(IFcdParentServer))]
	[ProvidedServiceAttribute(typeof(IExtendedBaseSubscriptionServer)
		, typeof(IExtendedBaseSubscriptionClient))]
	[RequiredServiceAttribute("DataSync", typeof(IDataSynchronizationServer))]
	[RequiredServiceAttribute("AlvatecCommService", typeof(IAlvatecCommServer))]
	[ProvidedServiceAttribute(typeof(IDataAccessServer), typeof(IDataAccessClient))]
	public class TopologyGuiPort : DataAccessServerOfflinePortBase
	{
		private readonly TopologySession _session = null;

		public TopologyGuiPort()
			: base(true, new TopologySession())
		{
			// The same session object that was passed to the base, read back with its concrete
			// type for Sequence_DeactivateOfflinePort.
			_session = SessionDataObjectContainer as TopologySession;
		}

		protected override void Initialize()
		{
		}

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
			// No services need preparing, so the response is sent at once.
			InitializeServicesResponse();
        }

		protected override void GetSessionInitData(RequiredServices requiredServices
			, IDictionary initData)
		{
			base.GetSessionInitData(requiredServices, initData);

			IAlvatecCommServer commServer = requiredServices.GetService("AlvatecCommService"
				, typeof(IAlvatecCommServer)) as IAlvatecCommServer;
			IFcdParentServer parentServer = requiredServices.GetOptionalService("FcdParentService"
				, typeof(IFcdParentServer)) as IFcdParentServer;

			initData.Add("FcdParentService", parentServer);
			initData.Add("AlvatecCommService", commServer);
			// Passes the container's tree object rather than its current value. This requires
			// Dataset to be an AlvatecOfflineDeviceModel; otherwise the cast yields null and the
			// call throws.
			initData.Add("DeviceModelTopology"
				, (Dataset as AlvatecOfflineDeviceModel).Topology.Tree);
		}

		protected override BrinoLin.Services.AbstractService.IAbstractClient InternalGetServiceClient(
			string ClientPortName, Type RequestedService)
		{
			// Both the port name and the service type must match; every other pair is left to the
			// base class.
			if(ClientPortName == "AlvatecCommService" && RequestedService == typeof(IAlvatecCommServer))
				return new AlvatecCommClient();
			if(ClientPortName == "FcdParentService" && RequestedService == typeof(IFcdParentServer))
				return new FcdParentClient();

			return base.InternalGetServiceClient(ClientPortName, RequestedService);
		}

		#region Initialization Sequence

		[SequenceAttribute] protected override void Sequence_ActivateOfflinePort(SequenceContext context)
		{
			return;
		}

		[SequenceAttribute] protected override void Sequence_DeactivateOfflinePort(SequenceContext context)
		{
			// Deactivation is the only sequence step with work to do, and it is delegated to the
			// session.
			_session.Deactivate();
		}

		#endregion
	}
}

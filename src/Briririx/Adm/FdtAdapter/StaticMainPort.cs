using System.Collections.Generic;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.FdtParametersAdapter;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
#pragma warning disable 618


namespace Briririx.Adm.FdtAdapter
{
	/// <summary>
	/// Aggregator Port of ADM
	/// </summary>
	[RequiredService("Messaging", typeof (IMessagingServer))]
	[RequiredService("DataSync", typeof (IDataSynchronizationServer))]
	[RequiredService("TopologyManagement", typeof (ITopologyManagementServer))]
	public class StaticMainPort : StaticMainPortBase, ISyncSubscriber
	{
		private OnlineAccess _onlineAccess;

		#region Property Accessors
		

		/// <summary>
		/// Get the ADM's dataset.
		/// </summary>
		/// <value>ADM's dataset.</value>
		private Dataset Dataset { get { return (Dataset) ModuleDataset; } }

		#endregion


		#region Operations
		

		/// <summary>
		/// Initialize the Parameters Adapter Port.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			// OnlineAccess is created here because InitializeServicesRequest and
			// ServicesInitialized both dereference _onlineAccess. The framework must call
			// Initialize before either of them.
			_onlineAccess = new OnlineAccess(SequenceDomain, Dataset.Container);
		}


		/// <summary>
		/// Provides the module's IParametersAdapter
		/// </summary>
		/// <returns>The  IParametersAdapter of the DM</returns>
		protected override IParametersAdapter GetParametersAdapter()
		{
			return (new AdmConverter(Dataset));
		}


		/// <summary>
		/// Provides the module's IOnlineAccess
		/// </summary>
		/// <returns>The IOnlineAccess of the DM</returns>
		protected override IOnlineAccess GetOnlineAccessAdapter()
		{
			return (_onlineAccess);
		}


		/// <summary>
		/// Provides a table with mapping from the adapter module naming to the used device model member naming used in the application.
		/// </summary>
		/// <returns>
		/// A reference to a IDictionary<![CDATA[<string, IBasicObject>]]> containing the mapping via the aggregated functions.
		/// </returns>
		public override IDictionary<string, IBasicObject> GetAdapterToDeviceModelMappingTable()
		{
			// The keys are adapter-side names. Each one is added once, so a repeated key would
			// make Add throw.
			Dictionary <string, IBasicObject> returnValue = new Dictionary <string, IBasicObject>();
			returnValue.Add("General.Tag", Dataset.Container.Tag);
			returnValue.Add("CommInformation.MODBUS_ADDRESS", Dataset.Container.Address);
			returnValue.Add("Segment[0].General.Tag", Dataset.Container.SegmentTag1);
			returnValue.Add("Segment[1].General.Tag", Dataset.Container.SegmentTag2);
			returnValue.Add("Segment[2].General.Tag", Dataset.Container.SegmentTag3);
			returnValue.Add("Segment[3].General.Tag", Dataset.Container.SegmentTag4);
			returnValue.Add("General.FixedSegment", Dataset.Container.FixedSegment);
			return (returnValue);
		}






		#endregion


		#region Operations implementing IAbstractPort
		

		/// <summary>
		///     Serves the Clients of this Node
		/// </summary>
		/// <param name="portAliasName">Name of the port to attach the client to.</param>
		/// <param name="requestedService">Service the client should offer.</param>
		/// <returns>Client serving the specified Service</returns>
		public override IAbstractClient GetServiceClient(string portAliasName, System.Type requestedService)
		{
			// Only the TopologyManagement alias paired with its server type gets a dedicated
			// client. Every other request is passed to the base class.
			if ((portAliasName == "TopologyManagement") && (requestedService == typeof (ITopologyManagementServer)))
				return (new TopologyManagementClient());
			else
				return (base.GetServiceClient(portAliasName, requestedService));
		}


		/// <summary>
		///     Implements the interaction with the service providers required by this unit
		/// </summary>
		/// <param name="requiredServices">A Reference to the Service of the Framework</param>
		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			base.InitializeServicesRequest(requiredServices);
			// The topology server is only available after base.InitializeServicesRequest has
			// processed the required services, so the base call must come first.
			_onlineAccess.SetServer(TopologyManagementServer);
		}


		#endregion


		#region Operations required by IStaticStateContributor
		

		/// <summary>
		/// Component activation request.
		/// </summary>
		/// <param name="requestId">Id to be used to ensure that a set of coroutine requests belong to the same request</param>
		protected override void StatemachineContributionModuleActivateRequest(int requestId)
		{
			// The port subscribes to PrmId before base activation runs, so any PrmId change made
			// during or after activation reaches ChangedIndication.
			Dataset.Container.PrmId.AddListeningSubscriber(this);
			base.StatemachineContributionModuleActivateRequest(requestId);
		}






		#endregion


		#region Operations overridden from SFM-Port 
		

		/// <summary>
		/// Initialisations after Services are processed 
		/// </summary>
		protected override void ServicesInitialized()
		{
			base.ServicesInitialized();
			// ApplicationFrameName is read after base.ServicesInitialized, once services are
			// processed.
			_onlineAccess.SetFrame(ApplicationFrameName);
		}


		#endregion

		#region ISyncSubscriber Members
		/// <summary>
		/// The cast to sbyte limits FixedSegment to the sbyte range.
		/// </summary>
		void ISyncSubscriber.ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			// Only changes to PrmId are handled. Both a changed value and a rewritten value
			// recompute FixedSegment, so it follows every write to PrmId.
			if (sender == Dataset.Container.PrmId)
				if (reason.ValueChanged || reason.ValueWritten)
				{
					uint prmId = Dataset.Container.PrmId.Value;
					// Integer division by 1000 gives the thousands block of the parameter id, and
					// subtracting one makes the first block segment 0. For example, prmId 3017
					// gives 3017 / 1000 = 3, then 3 - 1 = 2. The arithmetic runs in uint before
					// the cast to sbyte.
					sbyte segment = (sbyte) ((prmId / 1000) - 1);
					Dataset.Container.FixedSegment.Value = segment;
				}
		}

		#endregion
	}
}

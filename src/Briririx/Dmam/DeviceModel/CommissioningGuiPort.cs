/*
 * Declares the commissioning GUI port. It adds no behavior of its own: its attributes list the
 * services it requires and provides, and its constructor gives the base port a new
 * CommissioningSession as its session tree.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using Briririx.Services.Application.NodeTagRepositoryService;

namespace Briririx.Dmam.DeviceModel
{
	/// <summary>
	/// This port requires "NIFBusNodeTagRepository" as well as "DataSync", while OnlineGuiPort and
	/// SnapshotExplorerGuiPort require only "DataSync".
	/// </summary>
	[RequiredServiceAttribute("NIFBusNodeTagRepository", typeof(INodeTagRepositoryServer))]
	[RequiredServiceAttribute("DataSync", typeof(IDataSynchronizationServer))]
	[ProvidedServiceAttribute(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
	[ProvidedServiceAttribute(typeof(IDataAccessServer), typeof(IDataAccessClient))]
	public class CommissioningGuiPort : Briririx.Adm.DeviceModel.CommissioningGuiPortBase 
	{ 
        /// <summary>
        /// Each port instance builds its own CommissioningSession, so no two ports share one
        /// session tree.
        /// </summary>
        public CommissioningGuiPort() : base(true, new CommissioningSession()) {}
	}
}

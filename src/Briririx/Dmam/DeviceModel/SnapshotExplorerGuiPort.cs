/*
 * Declares the snapshot-explorer GUI port. It requires only "DataSync", provides subscription and
 * data-access services, and passes a new SnapshotExplorerSession to its base.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

namespace Briririx.Dmam.DeviceModel
{
	[ProvidedServiceAttribute(typeof(IDataAccessServer), typeof(IDataAccessClient))]
	[RequiredServiceAttribute("DataSync", typeof(IDataSynchronizationServer))]
	[ProvidedServiceAttribute(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
	public class SnapshotExplorerGuiPort : Briririx.Adm.DeviceModel.SnapshotExplorerGuiPortBase 
	{ 
        /// <summary>
        /// Each instance gets its own SnapshotExplorerSession, which unlike the other sessions
        /// carries no port string or UI-mode container.
        /// </summary>
        public SnapshotExplorerGuiPort() : base(true, new SnapshotExplorerSession()) {}
	}
}

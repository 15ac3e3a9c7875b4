/*
 * Declares the online GUI port. It derives from MonitoringGuiPort, requires the "DataSync" service
 * and provides subscription and data-access services, and it gets its session tree from a new
 * SnapshotSession.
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
	[RequiredServiceAttribute("DataSync", typeof(IDataSynchronizationServer))]
	[ProvidedServiceAttribute(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
	[ProvidedServiceAttribute(typeof(IDataAccessServer), typeof(IDataAccessClient))]
	public class OnlineGuiPort : Briririx.Adm.DeviceModel.MonitoringGuiPort 
	{ 
        /// <summary>
        /// The session handed to the base is a SnapshotSession, the same type whose ComPort, UIMode
        /// and Segment fields the online view then works with.
        /// </summary>
        public OnlineGuiPort() : base(true, new SnapshotSession()) {}
	}
}

/*
 * Builds the diagnostics GUI port on top of the monitoring port and passes true and a new
 * DiagnosticsSession to the base. While services are being initialized, it gives the session the
 * sequence domain and the main port's explicit communication server, and only then lets the base
 * go on. It also adds relative ADM time to the session's init data. The attributes require a data
 * synchronization server named DataSync and provide the data access and extended subscription
 * services.
 */
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using static Briririx.Services.CommonLibrary.CommonFunctions;

namespace Briririx.Adm.DeviceModel
{
    [RequiredService("DataSync", typeof (IDataSynchronizationServer))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
	public class DiagnosticsGuiPort : MonitoringGuiPort 
	{
        public DiagnosticsGuiPort() 
            : base(true, new DiagnosticsSession())
        { }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // These must be set once the services are initialized, because the session is created
            // with them (its containers take the module's messaging service).
            SessionDataObjectContainer.SequenceDomain = SequenceDomain;
            // (the device model is offline yet: the sessions' explicit communication takes it online)
            SessionDataObjectContainer.ExplicitMainPortCommServer = MainPort.SessionExplicitDataObjectCommunicationServer;
            // Both explicit servers of the session refer to the same server of the main port.
            SessionDataObjectContainer.ExplicitCommServer = MainPort.SessionExplicitDataObjectCommunicationServer;
            base.InitializeServicesRequest(requiredServices);
        }

        protected override void GetSessionInitData(RequiredServices requiredServices,
            System.Collections.IDictionary initData)
        {
            base.GetSessionInitData(requiredServices, initData);

            // The key is the enum type's full name. Standard dictionaries throw on a duplicate key
            // in Add, so the base must not already have added this entry.
            initData.Add(typeof(EAdmTime).FullName, EAdmTime.Relative);
        }

        /// <summary>
        /// Gives the base container as a DiagnosticsSession, and gives null if it is of another
        /// type.
        /// </summary>
        protected new DiagnosticsSession SessionDataObjectContainer  
        { 
            get
            {
                return base.SessionDataObjectContainer as DiagnosticsSession;
            } 
        }

    }
}

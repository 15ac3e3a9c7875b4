/*
 * Exposes data access and extended subscription services for a management session without any work
 * of its own. Service initialization answers at once, and both online-port sequences finish
 * immediately. The device model is reached through the main port rather than held here.
 */
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using Briririx.Fdh1.DeviceModel.Management;
using Briririx.Fdh1.DeviceModel.Online;
using PrireLin.Frameworks.BaseModules;
using CoDIA;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace Briririx.Fdh1.DeviceModel
{
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
		[ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
		[RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class ManagementGuiPort : DataAccessServerOnlinePortBase
    {
				/// <summary>
				/// Passes true and a new Fdh1ManagementSession to the base constructor.
				/// SessionDataObjectContainer later casts that same instance back.
				/// </summary>
				public ManagementGuiPort()
            : base(true, new Fdh1ManagementSession())
        {
        }

				protected Fdh1ManagementSession SessionDataObjectContainer
				{
						// Because this uses as, it returns null rather than throwing if the base
						// container is not an Fdh1ManagementSession.
						get { return base.SessionDataObjectContainer as Fdh1ManagementSession; }
				}

				protected Fdh1SystemOnlineDeviceModel OnlineDeviceModel
        {
					get { return MainPort.OnlineDeviceModel; }
        }

        protected StaticMainPort MainPort
        {
            // This hard cast throws InvalidCastException when the base main port is not a
            // StaticMainPort. OnlineDeviceModel reads through it, so it throws too.
            get { return (StaticMainPort)base.MainPort; }
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Responds right away without reading requiredServices.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }

        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }
    }
}

/*
 * Serves as a module port that declares the data-access and base-subscription services it provides
 * through ProvidedService attributes, with behaviour inherited from
 * DirectDataAccessProviderPortBase.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;

namespace Briririx.Alvatec.FdtAdapter
{
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IBaseSubscriptionServer), typeof(IBaseSubscriptionClient))]
    public class FdtAdapterInformationPort : DirectDataAccessProviderPortBase
    {
        public FdtAdapterInformationPort() : base(false)
        {
        }

        /// <summary>
        /// This port needs no setup of its own.
        /// </summary>
        protected override void Initialize()
        {
        }

        /// <summary>
        /// The required services are not used; the response is sent at once, so service
        /// initialization completes without waiting on anything.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }
    }
}

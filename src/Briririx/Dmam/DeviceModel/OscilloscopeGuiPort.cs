/*
 * Hosts the oscilloscope GUI for this device family by subclassing the shared oscilloscope port,
 * declaring one required DataSync service and two provided services, and passing the base a true
 * flag and a new OscilloscopeSession.
 */
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

namespace Briririx.Dmam.DeviceModel
{
    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    public class OscilloscopeGuiPort : Adm.DeviceModel.OscilloscopeGuiPort
    {
        public OscilloscopeGuiPort()
            : base(true, new OscilloscopeSession())
        {

        }
    }
}

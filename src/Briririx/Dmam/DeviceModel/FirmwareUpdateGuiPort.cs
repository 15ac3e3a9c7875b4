/*
 * Hosts the firmware update GUI for this device family on top of the shared firmware update port.
 * The constructor hands the base a firmware session built from a module name, an image file name
 * and a port string. The service request override fixes the expected device type to "DM-AM" before
 * the base service initialization runs. The attributes declare the services the module needs and
 * offers, with the communication service resolved dynamically.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Adm.DeviceModel.FirmwareUpdate;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Dmam.DeviceModel
{
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [DynamicRequiredService("Communication", typeof(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer))]
    public class FirmwareUpdateGuiPort : Adm.DeviceModel.FirmwareUpdateGuiPort
    {
        public FirmwareUpdateGuiPort()
            : base(new SystemFirmwareUpdateSession("Briririx.Adm.DeviceModel.Firmware", "DM-AM_ADVANCED.BIN", "USB_VID=10C4_PID=0000_DEVNR=0"))
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // One StringValue instance serves as both the default and the initial variant value,
            // and the "Default" instance attribute is created on ExpectedDeviceType before either
            // is assigned.
            StringValue dmamfileType = new StringValue("DM-AM");
            FirmwareSession.FirmwareUpdate.ExpectedDeviceType.CreateInstanceAttribute("Default");
            FirmwareSession.FirmwareUpdate.ExpectedDeviceType.DefaultValue = dmamfileType;
            FirmwareSession.FirmwareUpdate.ExpectedDeviceType.InitialVariantValue = dmamfileType;

            base.InitializeServicesRequest(requiredServices);
        }
    }
}

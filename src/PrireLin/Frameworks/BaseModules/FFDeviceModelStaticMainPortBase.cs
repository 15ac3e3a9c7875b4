using System;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// Main port of the device model module of an FF device (the ZenraFen device model's): a device
    /// model main port whose online device model is of the type given.
    /// </summary>
    public abstract class FFDeviceModelStaticMainPortBase : DeviceModelStaticMainPortBase
    {
        protected FFDeviceModelStaticMainPortBase(Type onlineDeviceModelType)
            : base(onlineDeviceModelType)
        {
        }
    }
}

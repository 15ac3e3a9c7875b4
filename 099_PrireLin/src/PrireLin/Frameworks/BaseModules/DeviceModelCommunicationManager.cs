using System;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The device model's management of its communication with the device; what its callers use of
    /// it: the result a device identification ends with when the device is not the one expected.
    /// </summary>
    public class DeviceModelCommunicationManager
    {
        public class DeviceIdentificationFailedException : CoDIAException
        {
            public DeviceIdentificationFailedException()
                : base("Device identification failed")
            {
            }

            public DeviceIdentificationFailedException(string message)
                : base(message)
            {
            }

            public DeviceIdentificationFailedException(string message, Exception innerException)
                : base(message, innerException)
            {
            }
        }
    }
}

using System;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The device model's management of its communication with the device; what its callers use of
    /// it: the connection the device model has open (to send requests of their own on it) and the
    /// result a device identification ends with when the device is not the one expected.
    /// </summary>
    public class DeviceModelCommunicationManager
    {
        /// <summary>
        /// The handle of the device model's open connection; null while it is offline.
        /// </summary>
        public BrinoLin.Services.Application.Communication.ConnectionHandle ConnectionHandle { get; internal set; }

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

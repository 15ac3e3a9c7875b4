namespace PrireLin.Services.Application.Licensing.LicensingService
{
    /// <summary>
    /// Public interface for a concrete implementation of the service licensing.
    /// The concrete server implementation has to implement one of the following methods:
    /// - SendResponse for immediate replying
    /// - SendAsyncResponse to buffer one response
    /// - SendErrorResponse if an internal error had happend
    /// </summary>
    public interface ILicensingServer : BrinoLin.Services.AbstractService.IAbstractServer
    {
        /// <summary>
        /// Each successful GetOperationLicenseRequest for an operation should be paired with a
        /// ReleaseOperationLicenseRequest for the same operation name.
        /// </summary>
        void GetOperationLicenseRequest(int requestId, string operation);
        void ReleaseOperationLicenseRequest(int requestId, string operation);
        void GetKeyDescriptorRequest(int requestId, string licenseActivationKey);
        /// <summary>
        /// An overload that also takes the device serial, so the key can be checked against that
        /// device.
        /// </summary>
        void GetKeyDescriptorRequest(int requestId, string licenseActivationKey, string deviceSerial);
        void GetLicensesRequest(int requestId);
        void GetLicenseKeysRequest(int requestId);
        void GetActiveLicenseRequest(int requestId);
        /// <summary>
        /// Sets the serial used when device-bound keys are validated and when IsValid is evaluated.
        /// </summary>
        void SetConnectedDeviceSerialRequest(int requestId, string deviceSerial);
        /// <summary>
        /// Derives a device release key from a license key, a device activation key and a device
        /// serial.
        /// </summary>
        void GetDeviceReleaseKeyRequest(int requestId, IKeyDescriptor licenseActivationKey, string deviceActivationKey, string deviceSerial);
    }
}

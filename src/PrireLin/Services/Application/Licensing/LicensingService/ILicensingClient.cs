using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Services.Application.Licensing.LicensingService
{
    /// <summary>
    /// Public interface for a concrete implementation of the service licensing.
    /// The concrete client implementation has to implement one of the following methods:
    /// - ReceiveResponse for synchronous message delivery
    /// - ReceiveRequest for asynchronous message delivery
    /// </summary>
    public interface ILicensingClient : BrinoLin.Services.AbstractService.IAbstractClient
    {
        /// <summary>
        /// ErrorDescription gives a localized text that can be shown to the user when the operation
        /// license is not granted.
        /// </summary>
        void GetOperationLicenseResponse(int requestId, CoDIAException result, LocalizedStringValue ErrorDescription);
        void ReleaseOperationLicenseResponse(int requestId, CoDIAException result);
        void GetKeyDescriptorResponse(int requestId, CoDIAException result, IKeyDescriptor keyDescriptor);
        /// <summary>
        /// Returns every known license; the parameter name activeLicense is misleading here,
        /// because the array holds all licenses.
        /// </summary>
        void GetLicensesResponse(int requestId, CoDIAException result, ILicenseDescriptor[] activeLicense);
        void GetLicenseKeysResponse(int requestId, CoDIAException result, IKeyDescriptor[] licenseActivationKeys);
        void GetActiveLicenseResponse(int requestId, CoDIAException result, ILicenseDescriptor activeLicense);
        void SetConnectedDeviceSerialResponse(int requestId, CoDIAException result);
        /// <summary>
        /// Returns the release key computed from the key, code and serial sent in
        /// GetDeviceReleaseKeyRequest.
        /// </summary>
        void GetDeviceReleaseKeyResponse(int requestId, CoDIAException result, string deviceReleaseKey);
    }
}

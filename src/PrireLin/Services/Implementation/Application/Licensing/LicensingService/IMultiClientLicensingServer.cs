using PrireLin.Services.Application.Licensing.LicensingService;

namespace PrireLin.Services.Implementation.Application.Licensing.LicensingService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service licensing
	/// The concrete server implementation has to implement one of the following methods:
	/// - SendResponse for immediate replying
	/// - SendAsyncResponse to buffer one response
	/// - SendErrorResponse if an internal error had happend
	/// </summary>
	public interface IMultiClientLicensingServer
	{
        /// <summary>
        /// The multi-client form of ILicensingServer: each call carries the client and the sequence
        /// domain in which its reply is delivered.
        /// </summary>
        void GetOperationLicenseRequest(ILicensingClient client, string sequenceDomain, int requestId, string operation);
        void ReleaseOperationLicenseRequest(ILicensingClient client, string sequenceDomain, int requestId, string operation);
        void GetLicensesRequest(ILicensingClient client, string sequenceDomain, int requestId);
        void GetLicenseKeysRequest(ILicensingClient client, string sequenceDomain, int requestId);
        void GetActiveLicenseRequest(ILicensingClient client, string sequenceDomain, int requestId);
        void SetConnectedDeviceSerialRequest(ILicensingClient client, string sequenceDomain, int requestId,
                                             string deviceSerial);
        /// <summary>
        /// Calls the same derivation as ILicensingServer.GetDeviceReleaseKeyRequest, with the reply
        /// routed to the given client.
        /// </summary>
        void GetDeviceReleaseKeyRequest(ILicensingClient client, string sequenceDomain, int requestId,
                                        IKeyDescriptor licenseActivationKey, string deviceActivationKey, string deviceSerial);
	    /// <summary>
	    /// There are two overloads, the second also taking a device serial, as in ILicensingServer.
	    /// </summary>
	    void GetKeyDescriptorRequest(ILicensingClient client, string sequenceDomain, int requestId, string licenseActivationKey);
        void GetKeyDescriptorRequest(ILicensingClient client, string sequenceDomain, int requestId, string licenseActivationKey, string deviceSerial);
	}
}

/*
 * Answers licensing requests without holding any licence. GetService gives each ILicensingServer
 * client its own Licensing object, which replies through the client's matching response method.
 * Every reply is queued to the thread pool, so it reaches the client on another thread after the
 * request call has returned. Grants, releases, key lookups, the active licence and device release
 * keys are all refused. The licence and key lists come back successful and empty.
 */
using System;
using System.Threading;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using PrireLin.Services.Application.Licensing.LicensingService;

namespace PrireLin.Components.LicensingServer
{
    /// <summary>
    /// The licensing server module a DTM's device application holds ("CoDIA.Components.LicensingServer"
    /// in the old projects): it grants an operation only under a licence it holds. No licence key
    /// store is here, so it holds none: every operation licence is refused (OperationNotLicensedException),
    /// a release of one never granted likewise, and the licences and keys it lists are none.
    /// </summary>
    [ProvidedService(typeof(ILicensingServer), typeof(ILicensingClient))]
    public class StaticMainPort : MainPortBase
    {
        /// <summary>
        /// Holds nothing but the client it answers to, and keeps no state between requests.
        /// </summary>
        private sealed class Licensing : ILicensingServer
        {
            private readonly ILicensingClient _client;

            public Licensing(ILicensingClient client)
            {
                _client = client;
            }

            /// <summary>
            /// Answers after the request has returned (the asking sequence yields first).
            /// </summary>
            private static void Answer(WaitCallback answer)
            {
                // The callback ignores its state argument. The request's values reach it through
                // the delegate's captured variables, such as requestId.
                ThreadPool.QueueUserWorkItem(answer);
            }

            private static CoDIAException NotLicensed(string operation)
            {
                // The inner OperationNotLicensedException marks a missing licence as the cause.
                // The message names the operation, for example "The operation is not licensed:
                // Export".
                return new CoDIAException("The operation is not licensed: " + operation, new OperationNotLicensedException());
            }

            public void GetOperationLicenseRequest(int requestId, string operation)
            {
                Answer(delegate { _client.GetOperationLicenseResponse(requestId, NotLicensed(operation), LocalizedStringValue.Empty); });
            }

            public void ReleaseOperationLicenseRequest(int requestId, string operation)
            {
                // A release is refused the same way as a grant.
                Answer(delegate { _client.ReleaseOperationLicenseResponse(requestId, NotLicensed(operation)); });
            }

            public void GetKeyDescriptorRequest(int requestId, string licenseActivationKey)
            {
                // The activation key is never read, and every key is refused with a null
                // descriptor.
                Answer(delegate { _client.GetKeyDescriptorResponse(requestId, NotLicensed("license key"), null); });
            }

            public void GetKeyDescriptorRequest(int requestId, string licenseActivationKey, string deviceSerial)
            {
                // The serial changes nothing: the request is answered as the two-argument form,
                // under the same request id.
                GetKeyDescriptorRequest(requestId, licenseActivationKey);
            }

            public void GetLicensesRequest(int requestId)
            {
                // An empty list counts as success, not as a refusal, and the key list below works
                // the same way.
                Answer(delegate { _client.GetLicensesResponse(requestId, CoDIAException.Success, new ILicenseDescriptor[0]); });
            }

            public void GetLicenseKeysRequest(int requestId)
            {
                Answer(delegate { _client.GetLicenseKeysResponse(requestId, CoDIAException.Success, new IKeyDescriptor[0]); });
            }

            public void GetActiveLicenseRequest(int requestId)
            {
                // With no licence held there is no active licence, so the reply is a refusal with
                // a null descriptor.
                Answer(delegate { _client.GetActiveLicenseResponse(requestId, NotLicensed("active license"), null); });
            }

            public void SetConnectedDeviceSerialRequest(int requestId, string deviceSerial)
            {
                // The serial is accepted but not stored.
                Answer(delegate { _client.SetConnectedDeviceSerialResponse(requestId, CoDIAException.Success); });
            }

            public void GetDeviceReleaseKeyRequest(int requestId, IKeyDescriptor licenseActivationKey, string deviceActivationKey, string deviceSerial)
            {
                Answer(delegate { _client.GetDeviceReleaseKeyResponse(requestId, NotLicensed("device release key"), null); });
            }
        }

        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // The module needs no services, so it reports them ready at once without reading
            // requiredServices.
            InitializeServicesResponse();
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            // Each ILicensingServer request gets a new Licensing bound to the asking client. The
            // cast throws InvalidCastException if that client is not an ILicensingClient.
            if (serviceName == typeof(ILicensingServer))
                return new Licensing((ILicensingClient)client);
            return base.GetService(serviceName, client);
        }
    }
}

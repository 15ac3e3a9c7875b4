using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Implementation.Clients;
using PrireLin.Services.Application.Licensing.LicensingService;


namespace PrireLin.Services.Implementation.Application.Licensing.LicensingService
{
	#region Class LicensingClientData
	/// <summary>
	/// Data wrapper classes for class LicensingClient.
	/// </summary>
	public class LicensingClientData
	{
		#region Protected constructor

		// prevent anybody to define any instance of this class
		// since it is a container of non-static inner classes
		protected LicensingClientData()
		{
		}
		#endregion

		#region Public Data Classes
		/// <summary>
		/// Data container for an operation response.
		/// </summary>
		public class GetOperationLicenseResponse: ServiceClientBaseData
		{
			/// <summary>
			/// ErrorDescription.
			/// </summary>
			public readonly LocalizedStringValue ErrorDescription;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="requestId">Request id.</param>
			/// <param name="result">Result of the operation.</param>
			/// <param name="errorDescription">Description of the error.</param>
			public GetOperationLicenseResponse(int requestId, CoDIAException result, LocalizedStringValue errorDescription) : base(requestId, result)
			{
				// The error description is kept beside the inherited result so the waiting
				// sequence can show a localized reason for a refused license; it is stored as
				// given, null included.
				ErrorDescription = errorDescription;
			}
		}

		/// <summary>
		/// Data container for an operation response.
		/// </summary>
		public class ReleaseOperationLicenseResponse: ServiceClientBaseData
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="requestId">Request id.</param>
			/// <param name="result">Result of the operation.</param>
			public ReleaseOperationLicenseResponse(int requestId, CoDIAException result) : base(requestId, result)
			{
			}
		}

		/// <summary>
		/// Data container for an operation response.
		/// </summary>
		public class GetKeyDescriptorResponse: ServiceClientBaseData
		{
			/// <summary>
			/// KeyDescriptor.
			/// </summary>
			public readonly IKeyDescriptor KeyDescriptor;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="requestId">Request id.</param>
			/// <param name="result">Result of the operation.</param>
			/// <param name="keyDescriptor">KeyDescriptor.</param>
			public GetKeyDescriptorResponse(int requestId, CoDIAException result, IKeyDescriptor keyDescriptor) : base(requestId, result)
			{
				// Stored as received; a null descriptor is passed on unchanged, so the reader must
				// check the inherited result before using it.
				KeyDescriptor = keyDescriptor;
			}
		}

		/// <summary>
		/// Data container for an operation response.
		/// </summary>
		public class GetLicensesResponse: ServiceClientBaseData
		{
			/// <summary>
			/// Licenses.
			/// </summary>
			public readonly ILicenseDescriptor[] Licenses;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="requestId">Request id.</param>
			/// <param name="result">Result of the operation.</param>
			/// <param name="licenses">Licenses.</param>
			public GetLicensesResponse(int requestId, CoDIAException result, ILicenseDescriptor[] licenses) : base(requestId, result)
			{
				// The array reference is kept, not copied, so changes made to it by the sender
				// after this point are seen by the reader too.
				Licenses = licenses;
			}
		}

		/// <summary>
		/// Data container for an operation response.
		/// </summary>
		public class GetLicenseKeysResponse: ServiceClientBaseData
		{
			/// <summary>
			/// LicenseActivationKeys.
			/// </summary>
			public readonly IKeyDescriptor[] LicenseActivationKeys;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="requestId">Request id.</param>
			/// <param name="result">Result of the operation.</param>
			/// <param name="licenseActivationKeys">LicenseActivationKeys.</param>
			public GetLicenseKeysResponse(int requestId, CoDIAException result, IKeyDescriptor[] licenseActivationKeys) : base(requestId, result)
			{
				// Same rule as the licenses array: the reference is shared, and null or empty
				// arrays are passed through without a check.
				LicenseActivationKeys = licenseActivationKeys;
			}
		}

		/// <summary>
		/// Data container for an operation response.
		/// </summary>
		public class GetActiveLicenseResponse: ServiceClientBaseData
		{
			/// <summary>
			/// ActiveLicense.
			/// </summary>
			public readonly ILicenseDescriptor ActiveLicense;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="requestId">Request id.</param>
			/// <param name="result">Result of the operation.</param>
			/// <param name="activeLicense">ActiveLicense.</param>
			public GetActiveLicenseResponse(int requestId, CoDIAException result, ILicenseDescriptor activeLicense) : base(requestId, result)
			{
				// A null active license is stored as is; whether that means no license is active
				// is decided by the reader, not here.
				ActiveLicense = activeLicense;
			}
		}

		/// <summary>
		/// Data container for an operation response.
		/// </summary>
		public class SetConnectedDeviceSerialResponse: ServiceClientBaseData
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="requestId">Request id.</param>
			/// <param name="result">Result of the operation.</param>
			public SetConnectedDeviceSerialResponse(int requestId, CoDIAException result) : base(requestId, result)
			{
			}
		}

		/// <summary>
		/// Data container for an operation response.
		/// </summary>
		public class GetDeviceReleaseKeyResponse: ServiceClientBaseData
		{
			/// <summary>
			/// DeviceReleaseKey.
			/// </summary>
			public readonly string DeviceReleaseKey;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="requestId">Request id.</param>
			/// <param name="result">Result of the operation.</param>
			/// <param name="deviceReleaseKey">DeviceReleaseKey.</param>
			public GetDeviceReleaseKeyResponse(int requestId, CoDIAException result, string deviceReleaseKey) : base(requestId, result)
			{
				// The release key string is stored unchanged; no trimming or format check is done
				// on it.
				DeviceReleaseKey = deviceReleaseKey;
			}
		}
		#endregion
	}
	#endregion
}

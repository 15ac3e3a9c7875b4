/*
 * Delivers the licensing service's asynchronous replies back to the code waiting for them. Each of
 * the eight response methods takes the same three steps: it traces entry with its own name and
 * every argument, wraps the arguments in the matching nested class of LicensingClientData, and
 * passes that object to CoRoutine.ContinueSequence under the reply's requestId before calling
 * StimulusFinished from StimulusServiceBase. The requestId goes both to ContinueSequence and into
 * the data object's base, so the routing key and the stored id always agree.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Threading;
using BrinoLin.Services;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Implementation;

using PrireLin.Services.Application.Licensing.LicensingService;


namespace PrireLin.Services.Implementation.Application.Licensing.LicensingService
{
	#region Class LicensingClient
	/// <summary>
	/// LicensingClient.
	/// </summary>
	public class LicensingClient: StimulusServiceBase, ILicensingClient
	{
		#region Methods implementing ILicensingClient
		/// <summary>
		/// GetOperationLicenseResponse.
		/// </summary>
		/// <param name="requestId">Request id.</param>
		/// <param name="result">Result of the operation.</param>
		/// <param name="errorDescription">Description of the error.</param>
		public void GetOperationLicenseResponse(int requestId, CoDIAException result, LocalizedStringValue errorDescription)
		{
			// The method name is a string literal, so renaming the method needs this text changed
			// by hand or the trace will show the old name.
			LogTrace.Method.Enter(this, "GetOperationLicenseResponse", requestId, result, errorDescription);

			// ErrorDescription is the only field added beyond the requestId and result kept by
			// ServiceClientBaseData.
			LicensingClientData.GetOperationLicenseResponse responseData = new LicensingClientData.GetOperationLicenseResponse(requestId, result, errorDescription);
			// The requestId chosen by the original request is the key here; for example, a reply
			// with requestId 12 is handed on under 12 exactly as received.
			CoRoutine.ContinueSequence(requestId, responseData);
			// This comes after ContinueSequence, so the stimulus is only reported finished once
			// the reply has been handed on.
			StimulusFinished();
		}

		/// <summary>
		/// ReleaseOperationLicenseResponse.
		/// </summary>
		/// <param name="requestId">Request id.</param>
		/// <param name="result">Result of the operation.</param>
		public void ReleaseOperationLicenseResponse(int requestId, CoDIAException result)
		{
			LogTrace.Method.Enter(this, "ReleaseOperationLicenseResponse", requestId, result);

			// This reply carries only the id and result, so the wrapper adds no fields of its own.
			LicensingClientData.ReleaseOperationLicenseResponse responseData = new LicensingClientData.ReleaseOperationLicenseResponse(requestId, result);
			CoRoutine.ContinueSequence(requestId, responseData);
			StimulusFinished();
		}

		/// <summary>
		/// GetKeyDescriptorResponse.
		/// </summary>
		/// <param name="requestId">Request id.</param>
		/// <param name="result">Result of the operation.</param>
		/// <param name="keyDescriptor">KeyDescriptor.</param>
		public void GetKeyDescriptorResponse(int requestId, CoDIAException result, IKeyDescriptor keyDescriptor)
		{
			LogTrace.Method.Enter(this, "GetKeyDescriptorResponse", requestId, result, keyDescriptor);

			// The key descriptor reference is stored as given, without a copy.
			LicensingClientData.GetKeyDescriptorResponse responseData = new LicensingClientData.GetKeyDescriptorResponse(requestId, result, keyDescriptor);
			CoRoutine.ContinueSequence(requestId, responseData);
			StimulusFinished();
		}

		/// <summary>
		/// GetLicensesResponse.
		/// </summary>
		/// <param name="requestId">Request id.</param>
		/// <param name="result">Result of the operation.</param>
		/// <param name="licenses">Licenses.</param>
		public void GetLicensesResponse(int requestId, CoDIAException result, ILicenseDescriptor[] licenses)
		{
			// Passing the licenses array to the trace call logs it in whatever form LogTrace gives
			// an array argument.
			LogTrace.Method.Enter(this, "GetLicensesResponse", requestId, result, licenses);

			// The Licenses field keeps the same array reference, so later changes the sender makes
			// to that array are visible to whoever reads the response.
			LicensingClientData.GetLicensesResponse responseData = new LicensingClientData.GetLicensesResponse(requestId, result, licenses);
			CoRoutine.ContinueSequence(requestId, responseData);
			StimulusFinished();
		}

		/// <summary>
		/// GetLicenseKeysResponse.
		/// </summary>
		/// <param name="requestId">Request id.</param>
		/// <param name="result">Result of the operation.</param>
		/// <param name="licenseActivationKeys">LicenseActivationKeys.</param>
		public void GetLicenseKeysResponse(int requestId, CoDIAException result, IKeyDescriptor[] licenseActivationKeys)
		{
			LogTrace.Method.Enter(this, "GetLicenseKeysResponse", requestId, result, licenseActivationKeys);

			// The activation keys array is stored by reference in LicenseActivationKeys, just as
			// the licenses array is in GetLicensesResponse.
			LicensingClientData.GetLicenseKeysResponse responseData = new LicensingClientData.GetLicenseKeysResponse(requestId, result, licenseActivationKeys);
			CoRoutine.ContinueSequence(requestId, responseData);
			StimulusFinished();
		}

		/// <summary>
		/// GetActiveLicenseResponse.
		/// </summary>
		/// <param name="requestId">Request id.</param>
		/// <param name="result">Result of the operation.</param>
		/// <param name="activeLicense">ActiveLicense.</param>
		public void GetActiveLicenseResponse(int requestId, CoDIAException result, ILicenseDescriptor activeLicense)
		{
			LogTrace.Method.Enter(this, "GetActiveLicenseResponse", requestId, result, activeLicense);

			// ActiveLicense holds the descriptor passed in, with no check made here.
			LicensingClientData.GetActiveLicenseResponse responseData = new LicensingClientData.GetActiveLicenseResponse(requestId, result, activeLicense);
			CoRoutine.ContinueSequence(requestId, responseData);
			StimulusFinished();
		}

		/// <summary>
		/// SetConnectedDeviceSerialResponse.
		/// </summary>
		/// <param name="requestId">Request id.</param>
		/// <param name="result">Result of the operation.</param>
		public void SetConnectedDeviceSerialResponse(int requestId, CoDIAException result)
		{
			LogTrace.Method.Enter(this, "SetConnectedDeviceSerialResponse", requestId, result);

			// Like ReleaseOperationLicenseResponse, this wrapper holds only the requestId and
			// result.
			LicensingClientData.SetConnectedDeviceSerialResponse responseData = new LicensingClientData.SetConnectedDeviceSerialResponse(requestId, result);
			CoRoutine.ContinueSequence(requestId, responseData);
			StimulusFinished();
		}

		/// <summary>
		/// GetDeviceReleaseKeyResponse.
		/// </summary>
		/// <param name="requestId">Request id.</param>
		/// <param name="result">Result of the operation.</param>
		/// <param name="deviceReleaseKey">DeviceReleaseKey.</param>
		public void GetDeviceReleaseKeyResponse(int requestId, CoDIAException result, string deviceReleaseKey)
		{
			LogTrace.Method.Enter(this, "GetDeviceReleaseKeyResponse", requestId, result, deviceReleaseKey);

			// The release key string is stored unchanged in the DeviceReleaseKey field.
			LicensingClientData.GetDeviceReleaseKeyResponse responseData = new LicensingClientData.GetDeviceReleaseKeyResponse(requestId, result, deviceReleaseKey);
			CoRoutine.ContinueSequence(requestId, responseData);
			// Every response method ends with this call, so a method added later should keep the
			// same order of wrap, continue and finish.
			StimulusFinished();
		}
		#endregion
	}
	#endregion
}

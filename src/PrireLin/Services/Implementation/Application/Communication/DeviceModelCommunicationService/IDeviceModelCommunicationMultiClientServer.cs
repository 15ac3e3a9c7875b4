using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service device model communication.
	/// </summary>
	/// <remarks>
	/// The concrete server implementation can choose any type but may not combine them. For example the client implementation
	/// may have sequences and message processing callbacks.
	/// <list type="bullet">
	/// <item><description>SendResponse for immediate replying</description></item>
	/// <item><description>SendAsyncResponse to buffer one response</description></item>
	/// <item><description>SendErrorResponse if an internal error had happend</description></item>
	/// <item><description>
	/// Sequences for operations that require a more sophisticated ansynchronous communication with multi-threading just pass in a method
	/// marked with the CoDIA.Sequence attribute to your implementing MultiClientServer instance.
	/// </description></item>
	/// </list>
	/// </remarks>
	public interface IDeviceModelCommunicationMultiClientServer: PrireLin.Services.Implementation.Application.Communication.TransactionManagementService.ITransactionManagementMasterServer
	{
		/// <summary>
		/// Reads the described parameters over the connection; clientRef lets the client match the
		/// result. Because this interface inherits transaction and communication management, one
		/// implementation serves every one of those sequences.
		/// </summary>
		void Sequence_ReadDeviceParametersRequest(SequenceContext context, IDeviceModelCommunicationClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, int clientRef, DeviceParameterDescription[] deviceParameters);
		/// <summary>
		/// Writes the given values over the connection; each DeviceParameterValue carries both the
		/// target parameter and the value to write.
		/// </summary>
		void Sequence_WriteDeviceParametersRequest(SequenceContext context, IDeviceModelCommunicationClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters);
		/// <summary>
		/// Queries the state of the connection given by the handle; it takes no clientRef.
		/// </summary>
		void Sequence_GetConnectionStateRequest(SequenceContext context, IDeviceModelCommunicationClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle);
	}
}

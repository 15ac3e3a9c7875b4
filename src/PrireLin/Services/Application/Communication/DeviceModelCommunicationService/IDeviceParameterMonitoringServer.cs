namespace PrireLin.Services.Application.Communication.DeviceModelCommunicationService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service device paramater monitoring.
	/// The concrete server implementation has to implement one of the following methods:
	/// - SendResponse for immediate replying
	/// - SendAsyncResponse to buffer one response
	/// - SendErrorResponse if an internal error had happend
	/// </summary>
	public interface IDeviceParameterMonitoringServer: BrinoLin.Services.AbstractService.IAbstractServer
	{
		/// <summary>
		/// Asks the server to start monitoring the listed parameters on the given connection; the
		/// requestId ties the later response to this call.
		/// </summary>
		void MonitorDeviceParametersRequest(int requestId, BrinoLin.Services.Application.Communication.ConnectionHandle handle, DeviceParameterDescription[] deviceParameters);
		/// <summary>
		/// Stops monitoring for the listed parameters on the connection given by the handle.
		/// </summary>
		void UnmonitorDeviceParametersRequest(int requestId, BrinoLin.Services.Application.Communication.ConnectionHandle handle, DeviceParameterDescription[] deviceParameters);
		/// <summary>
		/// Reports that the listed monitored parameters are no longer valid on this connection.
		/// </summary>
		void MonitoredDeviceParametersInvalidRequest(int requestId, BrinoLin.Services.Application.Communication.ConnectionHandle handle, DeviceParameterDescription[] deviceParameters);
		/// <summary>
		/// Carries both the old and the new descriptions, so the server can match each previously
		/// monitored parameter to its replacement after a context change.
		/// </summary>
		void MonitoredDeviceParametersContextChangedRequest(int requestId, BrinoLin.Services.Application.Communication.ConnectionHandle handle, DeviceParameterDescription[] oldDeviceParameters, DeviceParameterDescription[] newDeviceParameters);
	}
}

/*
 * Declares the multi-client form of device parameter monitoring: each request of
 * IDeviceParameterMonitoringServer reappears here as a Sequence_ method that takes a
 * SequenceContext and the calling IDeviceParameterMonitoringClient instead of a request id.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service device parameter monitoring serving multiple clients.
	/// </summary>
	public interface IDeviceParameterMonitoringMultiClientServer
	{
		/// <summary>
		/// The client argument identifies which caller's monitoring set the handle and parameters
		/// belong to.
		/// </summary>
		void Sequence_MonitorDeviceParametersRequest(SequenceContext context, IDeviceParameterMonitoringClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, DeviceParameterDescription[] deviceParameters);
		void Sequence_UnmonitorDeviceParametersRequest(SequenceContext context, IDeviceParameterMonitoringClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, DeviceParameterDescription[] deviceParameters);
		void Sequence_MonitoredDeviceParametersInvalidRequest(SequenceContext context, IDeviceParameterMonitoringClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, DeviceParameterDescription[] deviceParameters);
		/// <summary>
		/// Both the old and the new parameter descriptions arrive together, so a context change is
		/// handled in one call.
		/// </summary>
		void Sequence_MonitoredDeviceParametersContextChangedRequest(SequenceContext context, IDeviceParameterMonitoringClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, DeviceParameterDescription[] oldDeviceParameters, DeviceParameterDescription[] newDeviceParameters);
	}
}

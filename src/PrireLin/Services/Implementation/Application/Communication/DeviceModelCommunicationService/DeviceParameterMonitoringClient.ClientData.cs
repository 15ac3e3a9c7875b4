/*
 * Defines the result data for parameter monitoring requests. A base class adds a connection handle
 * to the request id and exception kept by ServiceClientBaseData. The nested subclasses add
 * nothing, so the type alone tells which response or asynchronous notification was received.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Application.Communication;


namespace PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService {
	public abstract class DeviceParameterMonitoringClientData : ServiceClientBaseData {

		private ConnectionHandle _handle;

		public ConnectionHandle Handle { get { return _handle; } }

		/// <summary>
		/// The handle is set only here and is exposed read-only through Handle.
		/// </summary>
		protected DeviceParameterMonitoringClientData(int requestId, CoDIAException response, ConnectionHandle handle)
			: base(requestId, response) {
				_handle = handle;
		}
		
		// Responses
		public class MonitorDeviceParametersResponse : DeviceParameterMonitoringClientData {
			/// <summary>
			/// Each nested response passes its three arguments unchanged to the base constructor.
			/// </summary>
			public MonitorDeviceParametersResponse(int requestId, CoDIAException response, ConnectionHandle handle)
				: base(requestId, response, handle) {
			}
		}

		public class UnmonitorDeviceParametersResponse : DeviceParameterMonitoringClientData {
			public UnmonitorDeviceParametersResponse(int requestId, CoDIAException response, ConnectionHandle handle)
				: base(requestId, response, handle) {
			}
		}


		// Asynchronous exceptions
		public class MonitoredDeviceParametersInvalidResponse : DeviceParameterMonitoringClientData {
			/// <summary>
			/// This kind and the next are grouped as asynchronous exceptions, yet they carry the
			/// same request id, exception and handle as the replies above.
			/// </summary>
			public MonitoredDeviceParametersInvalidResponse(int requestId, CoDIAException response, ConnectionHandle handle)
				: base(requestId, response, handle) {
			}
		}
		
		// Asynchronous exceptions
		public class MonitoredDeviceParametersContextChangedResponse : DeviceParameterMonitoringClientData {
			public MonitoredDeviceParametersContextChangedResponse(int requestId, CoDIAException response, ConnectionHandle handle)
				: base(requestId, response, handle) {
			}
		}
	}
}

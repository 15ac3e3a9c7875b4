/*
 * Holds the payloads that DeviceModelCommunicationClient passes to CoRoutine.ContinueSequence. The
 * abstract base adds a connection handle and client reference to the request id and result that
 * ServiceClientBaseData keeps. The read and write responses add the parameter array. The
 * connection-state response is nested here but derives from ServiceClientBaseData directly and
 * adds only the state.
 */
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService
{
    public abstract class DeviceModelCommunicationClientData : ServiceClientBaseData
    {
        public readonly ConnectionHandle Handle;
        /// <summary>
        /// Unlike Handle, this field is writable, so it can change after construction.
        /// </summary>
        public int ClientRef;

        /// <summary>
        /// The request id and result go to ServiceClientBaseData, and the handle and client
        /// reference are kept here.
        /// </summary>
        protected DeviceModelCommunicationClientData(int requestId, CoDIAException response, ConnectionHandle handle, int clientRef)
            : base(requestId, response) 
        {
            Handle = handle;
            ClientRef = clientRef;
        }

        public class ReadDeviceParametersResponse : DeviceModelCommunicationClientData
        {
            /// <summary>
            /// The array reference is stored as passed, not copied, so changes made through the
            /// caller's array show up here.
            /// </summary>
            public readonly DeviceParameterValue[] DeviceParameters;

            public ReadDeviceParametersResponse(int requestId, CoDIAException response,
                ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters)
                : base(requestId, response, handle, clientRef)
            {
                DeviceParameters = deviceParameters;
            }
        }

        public class WriteDeviceParametersResponse : DeviceModelCommunicationClientData
        {
            /// <summary>
            /// The same array shape as the read response, stored without copying.
            /// </summary>
            public readonly DeviceParameterValue[] DeviceParameters;

            public WriteDeviceParametersResponse(int requestId, CoDIAException response,
                ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters)
                : base(requestId, response, handle, clientRef)
            {
                DeviceParameters = deviceParameters;
            }
        }

        /// <summary>
        /// Nesting gives this class the DeviceModelCommunicationClientData prefix, but it inherits
        /// neither Handle nor ClientRef.
        /// </summary>
        public class GetConnectionStateResponse : ServiceClientBaseData
        {
            public readonly EGetConnectionState State;

            public GetConnectionStateResponse(int requestId, CoDIAException result,
                    EGetConnectionState state) 
                : base(requestId, result)
            {
                State = state;
            }
        }
    }

}//PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService

/*
 * Relays a child's connection requests to the device model communication, and relays that
 * communication's answers back to the child. GetService gives each caller a new Server and stores
 * the caller as the client of the one shared Answers object. GetServiceClient hands that Answers
 * object to the communication under the PassthroughCommunication alias. Server forwards open,
 * close and transaction requests after the main port has rewrapped their parameters, and it passes
 * abort, lock and unlock on unchanged. Server calls need InitializeServicesRequest to have run
 * first, because _communication is set only there.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace Briririx.ZenraFenComm.DeviceModel
{
    /// <summary>
    /// The device model's passthrough: the transactions of a child device (an FDT child DTM's, as the
    /// FDT adapter translates them) go through to the gateway on the device model communication
    /// ("PassthroughCommunication"), addressed by the device model as its own are: the open,
    /// close and transaction requests are wrapped by the main port (GetOpenRequestParameters,
    /// GetCloseRequestParameters, TransformTransactionRequests, the Ethernet tunnel to the
    /// gateway's address of the dataset), the answers handed back as they come.
    /// </summary>
    [ProvidedService(typeof(ITransactionManagementServer), typeof(ITransactionManagementClient))]
    [RequiredService(PassthroughCommunicationAlias, typeof(IDeviceModelCommunicationServer))]
    public class PassthroughPort : DynamicPortBase
    {
        /// <summary>
        /// The required-service attribute, the lookup in InitializeServicesRequest and the match in
        /// GetServiceClient all use this constant, so requests and answers travel over the same
        /// communication.
        /// </summary>
        public const string PassthroughCommunicationAlias = "PassthroughCommunication";

        /// <summary>
        /// The answers of the device model communication, handed to the passthrough's client.
        /// </summary>
        private sealed class Answers : IDeviceModelCommunicationClient
        {
            /// <summary>
            /// GetService sets this, and every forwarded answer dereferences it, so an answer that
            /// arrives before any client has asked for the service throws. A later GetService call
            /// replaces it.
            /// </summary>
            public ITransactionManagementClient Client;

            /// <summary>
            /// Request ids, results, handles and responses pass through unchanged, and Server does
            /// not remap ids either, so the child sees the ids it sent.
            /// </summary>
            public void ExecuteTransactionsResponse(int requestId, CoDIAException result, ConnectionHandle handle, TransactionResponseBase[] transactionResponses)
            {
                Client.ExecuteTransactionsResponse(requestId, result, handle, transactionResponses);
            }

            public void LockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, string lockReference)
            {
                Client.LockConnectionResponse(requestId, result, handle, lockReference);
            }

            public void LockStateChangedNotification(ConnectionHandle handle, bool newLockState)
            {
                Client.LockStateChangedNotification(handle, newLockState);
            }

            public void UnlockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle)
            {
                Client.UnlockConnectionResponse(requestId, result, handle);
            }

            public void AbortConnectionResponse(int requestId, CoDIAException result, AbortResponseParameters parameters)
            {
                Client.AbortConnectionResponse(requestId, result, parameters);
            }

            public void CloseConnectionResponse(int requestId, CoDIAException result, CloseResponseParameters parameters)
            {
                Client.CloseConnectionResponse(requestId, result, parameters);
            }

            public void ConnectionAbortedNotification(ConnectionHandle handle, AbortResponseParameters parameters)
            {
                Client.ConnectionAbortedNotification(handle, parameters);
            }

            public void OpenConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, OpenResponseParameters parameters)
            {
                Client.OpenConnectionResponse(requestId, result, handle, parameters);
            }

            /// <summary>
            /// Progress notifications, device parameter responses and connection state responses
            /// stop here and never reach the client.
            /// </summary>
            public void ReadMultipleProgressNotification(ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions)
            {
            }

            public void WriteMultipleProgressNotification(ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions)
            {
            }

            public void ReadDeviceParametersResponse(int requestId, CoDIAException result, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters)
            {
            }

            public void WriteDeviceParametersResponse(int requestId, CoDIAException result, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters)
            {
            }

            public void GetConnectionStateResponse(int requestId, CoDIAException result, EGetConnectionState state)
            {
            }
        }

        private sealed class Server : ITransactionManagementServer
        {
            private readonly PassthroughPort _port;

            public Server(PassthroughPort port)
            {
                _port = port;
            }

            /// <summary>
            /// The cast runs on each access, so a main port of another type throws
            /// InvalidCastException on the first open, close or transaction request.
            /// </summary>
            private DeviceModelStaticMainPortBase DeviceModel
            {
                get { return (DeviceModelStaticMainPortBase)_port.MainPort; }
            }

            public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
            {
                // The copy must come before GetOpenRequestParameters, which in StaticMainPort
                // builds the tunnel from the online model's address. In the other order the tunnel
                // would open to the address the online model held before.
                DeviceModel.CopyCommunicationSettingsFromOfflineToOnlineDeviceModel();
                _port._communication.OpenConnectionRequest(requestId, clientReference, connectionName, DeviceModel.GetOpenRequestParameters(parameters));
            }

            public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
            {
                // The handle goes unchanged to the communication and also to the main port, which
                // builds the tunnel close parameters from the online address.
                _port._communication.CloseConnectionRequest(requestId, handle, DeviceModel.GetCloseRequestParameters(parameters, handle));
            }

            public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
            {
                // Abort, lock and unlock carry no addressing, so their arguments pass through
                // unchanged.
                _port._communication.AbortConnectionRequest(requestId, handle, parameters);
            }

            public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
            {
                // The handle is given to the transform as well. In StaticMainPort a non-null
                // handle selects the online model's address, and a null handle selects the offline
                // dataset's address.
                _port._communication.ExecuteTransactionsRequest(requestId, handle, lockReference, DeviceModel.TransformTransactionRequests(transactions, handle));
            }

            public void LockConnectionRequest(int requestId, ConnectionHandle handle)
            {
                _port._communication.LockConnectionRequest(requestId, handle);
            }

            public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
            {
                _port._communication.UnlockConnectionRequest(requestId, handle, lockReference);
            }
        }

        /// <summary>
        /// A single Answers object serves every Server, so all answers go to whichever client most
        /// recently asked for the service.
        /// </summary>
        private readonly Answers _answers = new Answers();
        private IDeviceModelCommunicationServer _communication;

        public PassthroughPort()
            : base(false)
        {
        }

        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // The response is sent only after _communication is stored, so anything that waits for
            // the response sees the reference already set.
            _communication = (IDeviceModelCommunicationServer)requiredServices.GetService(PassthroughCommunicationAlias, typeof(IDeviceModelCommunicationServer));
            InitializeServicesResponse();
        }

        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            // Only the passthrough alias gets the Answers object, and any other alias is left to
            // the base class.
            if (portAliasName == PassthroughCommunicationAlias)
                return _answers;
            return base.GetServiceClient(portAliasName, requestedService);
        }

        /// <summary>
        /// The passthrough for its one client (the FDT adapter's translation).
        /// </summary>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            // Other service types go to the base class. For the transaction server the client is
            // cast, so a client that does not implement ITransactionManagementClient throws here
            // before anything is stored.
            if (serviceName != typeof(ITransactionManagementServer))
                return base.GetService(serviceName, client);
            _answers.Client = (ITransactionManagementClient)client;
            // Each call creates a new Server, but each Server holds only the port, so all of them
            // share _communication and _answers.
            return new Server(this);
        }
    }
}

/*
 * Wraps another ITransactionManagementServer and forwards every request to it. Along the way it
 * remembers the COM port name from the latest Modbus open request and gives that name to Modbus
 * transaction requests that carry none. An open request therefore has to come before such
 * transactions; until then the remembered name is null and unnamed requests are sent on with a
 * null port.
 */
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace Briririx.Fdh1.DeviceModel.Communication
{
    /// <summary>
    /// The FDH-1's transaction server on USB as its communication sees it: the server takes the
    /// transactions of the port a connection opened (each request names it), the master server's
    /// requests name none, so they are given the port of the connection opened last.
    /// </summary>
    public class Fdh1UsbTransactionServer : ITransactionManagementServer
    {
        private readonly ITransactionManagementServer _server;
        /// <summary>
        /// Set only by a Modbus open request, and replaced by each later one, so with several
        /// connections opened all unnamed requests use the most recent port.
        /// </summary>
        private string _portName;

        public Fdh1UsbTransactionServer(ITransactionManagementServer server)
        {
            _server = server;
        }

        public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
        {
            // Open requests with other parameter types leave the remembered port as it is but are
            // still forwarded.
            ModbusOpenRequestParameters modbus = parameters as ModbusOpenRequestParameters;
            if (modbus != null)
                _portName = modbus.ComPortName;
            _server.OpenConnectionRequest(requestId, clientReference, connectionName, parameters);
        }

        public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
        {
            // A new array is filled so the caller's array is left unchanged; each request keeps
            // its index.
            TransactionRequestBase[] named = new TransactionRequestBase[transactions.Length];
            for (int i = 0; i < transactions.Length; i++)
            {
                ModbusTransactionRequest request = transactions[i] as ModbusTransactionRequest;
                // Non-Modbus requests and Modbus requests that already name a port pass through
                // unchanged.
                if (request == null || !string.IsNullOrEmpty(request.ComPortName))
                {
                    named[i] = transactions[i];
                    continue;
                }
                // A new request is built with the remembered port, carrying over the protocol
                // item, the MayFail flag and, on the next line, the Reference.
                named[i] = new ModbusTransactionRequest(_portName, request.ModbusProtocolItem, request.MayFail);
                named[i].Reference = request.Reference;
            }
            _server.ExecuteTransactionsRequest(requestId, handle, lockReference, named);
        }

        /// <summary>
        /// The remaining requests are forwarded without change.
        /// </summary>
        public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
        {
            _server.AbortConnectionRequest(requestId, handle, parameters);
        }

        public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            _server.CloseConnectionRequest(requestId, handle, parameters);
        }

        public void LockConnectionRequest(int requestId, ConnectionHandle handle)
        {
            _server.LockConnectionRequest(requestId, handle);
        }

        public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
        {
            _server.UnlockConnectionRequest(requestId, handle, lockReference);
        }
    }
}

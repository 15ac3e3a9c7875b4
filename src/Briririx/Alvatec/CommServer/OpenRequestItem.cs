/*
 * Tracks one pending open-connection request. It keeps the open parameters, client reference and
 * connection name, and receives the connection handle once that handle is created. It finishes by
 * sending an OpenConnectionResponse through the inherited synchronized sequence. Either Failed or
 * one of the Response overloads completes it.
 */
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using static BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Alvatec.CommServer
{
    public sealed class OpenRequestItem : CommunicationRequestItem
    {
        private readonly AlvatecOpenRequestParameters _parameters;
        private readonly int _clientRef;
        private readonly string _connectionName;

        public AlvatecOpenRequestParameters Parameters
        {
            get { return this._parameters; }
        }

        public int ClientRef
        {
            get { return this._clientRef; }
        }

        public string ConnectionName
        {
            get { return this._connectionName; }
        }

        public OpenRequestItem(AlvatecOpenRequestParameters parameters, int requestId, ITransactionManagementClient client, string sequenceDomainName, int clientRef, string connectionName, IModuleTimerServer timerServer)
            : base(requestId, client, null, sequenceDomainName, timerServer)
        {
            this._parameters = parameters;
            this._clientRef = clientRef;
            this._connectionName = connectionName;
        }

        public override void Failed(AlvatecCommunicationException result)
        {
            // The failure response carries no handle. Its parameters echo the requested COM port
            // name, Modbus address and connect type, together with the exception's code.
            Sequence_SynchronizedContinueSequence(new SequenceContext(SequenceDomainName), new OpenConnectionResponse(RequestId, result, null,
                new AlvatecOpenResponseParameters(_parameters.ComPortName, _parameters.ModbusAddress, _parameters.ConnectType, result.ExceptionCode)));
        }
        public void SetConnectionHandle(AlvatecConnectionHandle handle)
        {
            // The handle may be set only once.
            DbC.Require(this, _connectionHandle == null, "ConnectionHandle already set");
            _connectionHandle = handle;
        }

        public void Response(CoDIAException result, OpenResponseParameters response)
        {
            // Uses the stored handle, which is still null unless SetConnectionHandle ran first. A
            // successful result then fails the handle check in the three-argument overload.
            this.Response(result, response, this._connectionHandle);
        }

        public void Response(CoDIAException result, OpenResponseParameters response, AlvatecConnectionHandle handle)
        {
            // Response and handle must be present only on success; a failed result may pass null
            // for both.
            if (result.IsSuccess())
            {
                DbC.RequireParameterNotNull(this, response);
                DbC.RequireParameterNotNull(this, handle);
            }
            Sequence_SynchronizedContinueSequence(new SequenceContext(SequenceDomainName), new OpenConnectionResponse(RequestId, result, handle, response));
        }
    } 
}

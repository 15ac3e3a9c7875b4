/*
 * Tracks one pending execute-transactions request on an existing ALVATEC connection and completes
 * it with an ExecuteTransactionsResponse through the inherited synchronized sequence. On success
 * the caller supplies the responses. On failure, Failed builds one error response per requested
 * transaction from the exception, so every transaction still gets a result slot. Both paths send
 * the stored connection handle with the response.
 */
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using static BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService.TransactionManagementClientData;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.Alvatec.CommServer
{
    public sealed class TransactionRequestItem : CommunicationRequestItem
    {
        private readonly TransactionRequestBase[] _transactions;

        public TransactionRequestBase[] Transactions
        {
            get { return this._transactions; }
        }

        public TransactionRequestItem(TransactionRequestBase[] transactions, int requestId, ITransactionManagementClient client, AlvatecConnectionHandle connectionHandle, string sequenceDomainName, IModuleTimerServer timerServer)
            : base(requestId, client, connectionHandle, sequenceDomainName, timerServer)
        {
            this._transactions = transactions;
        }

        /// <summary>
        /// The response array has the same length and order as the requests; for example, requests
        /// of Modbus, FF and another type yield a ModbusTransactionResponse, an FFErrorResponse and
        /// null.
        /// </summary>
        public override void Failed(AlvatecCommunicationException result)
        {
            int count = _transactions.Length;
            TransactionResponseBase[] responses = new TransactionResponseBase[count];
            for (int i = 0; i < count; i++)
            {
                if (_transactions[i] is ModbusTransactionRequest)
                {
                    ModbusTransactionRequest request = _transactions[i] as ModbusTransactionRequest;
                    DbC.Assert(this, request != null, "Invalid TransactionRequest");
                    // The Modbus exception response is built from the request's protocol item with
                    // the exception's error and exception codes, then tagged with the request's
                    // COM port name.
                    AlleLix.ModbusResponse exceptionResponse = ModbusHelper.CreateExceptionResponseFromRequest(request.ModbusProtocolItem, result.ErrorCode, result.ExceptionCode);
                    string comPortName = request.ComPortName;
                    responses[i] = new ModbusTransactionResponse(comPortName, exceptionResponse);
                }
                else if (_transactions[i] is FFRequest)
                {
                    // The FF error carries the request's reference and the exception message as
                    // unlocalized text.
                    responses[i] = new FFErrorResponse(_transactions[i].Reference, new UnlocalizedString(result.Message), 8, -1);
                }
                else
                {
                    // Transaction types other than Modbus and FF get no error response.
                    responses[i] = null;
                }
            }
            Sequence_SynchronizedContinueSequence(new SequenceContext(SequenceDomainName), new ExecuteTransactionsResponse(RequestId, result, _connectionHandle, responses));
        }
        
        public void Response(CoDIAException result, TransactionResponseBase response)
        {
            // Wraps a single response in a one-element array. On failure a null response becomes
            // an array holding null.
            Response(result, new TransactionResponseBase[] { response });
        }

        public void Response(CoDIAException result, TransactionResponseBase[] response)
        {
            // Only a successful result needs a response array; a failed result may pass null.
            if (result.IsSuccess())
            {
                DbC.RequireParameterNotNull(this, response);
            }
            Sequence_SynchronizedContinueSequence(new SequenceContext(SequenceDomainName), new ExecuteTransactionsResponse(RequestId, result, _connectionHandle, response));
        }
    }
}

/*
 * Carries a close request for an existing connection handle and reports its outcome to the
 * requester as a CloseConnectionResponse. Both the failure path and the normal response go through
 * the inherited Sequence_SynchronizedContinueSequence, so the result arrives after the timer
 * synchronization step.
 */
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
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
    /// <summary>
    /// Close request for an existing connection handle.
    /// </summary>
    public sealed class CloseRequestItem : CommunicationRequestItem
    {
        private readonly AlvatecCloseRequestParameters _parameters;

        public AlvatecCloseRequestParameters Parameters
        {
            get { return this._parameters; }
        }

        /// <summary>
        /// The existing connection handle is passed straight to the base, unlike an open request,
        /// which starts with none.
        /// </summary>
        public CloseRequestItem(AlvatecCloseRequestParameters parameters, int requestId, ITransactionManagementClient client, AlvatecConnectionHandle connectionHandle, string sequenceDomainName, IModuleTimerServer timerServer)
            : base(requestId, client, connectionHandle, sequenceDomainName, timerServer)
        {
            this._parameters = parameters;
        }

        public override void Failed(AlvatecCommunicationException result)
        {
            // A failed close carries no response parameters, only the error.
            Sequence_SynchronizedContinueSequence(new SequenceContext(SequenceDomainName), new CloseConnectionResponse(RequestId, result, null));
        }

        public void Response(CoDIAException result, CloseResponseParameters response)
        {
            // Response parameters are required only on success; failures may pass null.
            if (result.IsSuccess())
            {
                // On success, a null response breaks the contract, so a requester never receives a
                // successful close without close data.
                DbC.RequireParameterNotNull(this, response);
            }
            // A new SequenceContext is built on each call because the base throws on a disposed
            // context and accepts only a new or null one.
            Sequence_SynchronizedContinueSequence(new SequenceContext(SequenceDomainName), new CloseConnectionResponse(RequestId, result, response));
        }

    }
}

/*
 * Extends the communication-management callbacks with answers for a batch of transactions and for
 * locking and unlocking a connection. It adds an unsolicited notification when the connection's
 * lock state changes.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Application.Communication.TransactionManagementService
{
    public interface ITransactionManagementClient : ICommunicationManagementClient
    {
        void ExecuteTransactionsResponse(int requestId, CoDIAException result, ConnectionHandle handle, PrireLin.Services.Application.Communication.TransactionManagementService.TransactionResponseBase[] transactionResponses);
        /// <summary>
        /// The lockReference handed back here is what ExecuteTransactionsRequest and
        /// UnlockConnectionRequest take.
        /// </summary>
        void LockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, string lockReference);
        void LockStateChangedNotification(ConnectionHandle handle, bool newLockState);
        void UnlockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle);
    }
}

/*
 * Adds a batch execution of transactions and explicit locking and unlocking of a connection to the
 * connection requests.
 */
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Application.Communication.TransactionManagementService
{
    public interface ITransactionManagementServer : ICommunicationManagementServer
    {
        /// <summary>
        /// Takes the lockReference from LockConnectionResponse alongside the connection handle and
        /// the transaction array.
        /// </summary>
        void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase[] transactions);
        void LockConnectionRequest(int requestId, ConnectionHandle handle);
        void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference);
    }
}

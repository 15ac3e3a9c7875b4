using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.Implementation.Application.Communication.TransactionManagementService
{
	/// <summary>
	/// Public interface for a concrete implementation of the generic service transaction management.
	/// The concrete server implementation can choose any type but may not combine them. For example the client implementation may have sequences and message
	/// processing callbacks.
	/// - SendResponse for immediate replying
	/// - SendAsyncResponse to buffer one response
	/// - SendErrorResponse if an internal error had happend
	///
	/// - Sequences
	///   For operations that require a more sophisticated ansynchronous communication with multi-threading just pass in a method marked with the
	///   CoDIA.Sequence attribute to your implementing MultiClientServer instance.
	/// </summary>
	public interface ITransactionManagementMasterServer: PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService.ICommunicationManagementMasterServer
	{
        /// <summary>
        /// Runs the transactions on the connection; lockKey is the value that identifies the lock
        /// held on that connection.
        /// </summary>
        void Sequence_ExecuteTransactionsRequest(SequenceContext context, BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions);

        /// <summary>
        /// Locks the connection so that only this client can execute transactions on it.
        /// </summary>
        void Sequence_LockConnectionRequest(SequenceContext context, BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle);

        /// <summary>
        /// lockContext must match the lock obtained by Sequence_LockConnectionRequest.
        /// </summary>
        void Sequence_UnlockConnectionRequest(SequenceContext context, BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, string lockContext);
	}
}

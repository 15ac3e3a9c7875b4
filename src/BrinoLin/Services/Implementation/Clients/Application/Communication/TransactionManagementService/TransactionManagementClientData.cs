/*
 * Carries the results of executing transactions on a connection and of locking and unlocking it.
 * Every response passes its request id and CoDIAException result to the ServiceClientBaseData base
 * constructor. Every response also keeps the ConnectionHandle from the reply, so each reply names
 * the connection it concerns. The classes are sealed and their fields readonly, so a response
 * cannot be reassigned once it is built.
 */
using PrireLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Infrastructure.Exceptions;
using ConnectionHandle = BrinoLin.Services.Application.Communication.ConnectionHandle;

namespace BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService
{
	#region Class ClientData Definition ---------------------------------------

	public static class TransactionManagementClientData
	{
		#region Nested Class ExecuteTransactionsResponse Definition -----------

		public sealed class ExecuteTransactionsResponse : ServiceClientBaseData
		{
			public readonly ConnectionHandle Handle;
			/// <summary>
			/// Readonly guards only the array reference; the constructor keeps the caller's array,
			/// so its elements can still be replaced through this field or by whoever built it.
			/// </summary>
			public readonly TransactionResponseBase[] TransactionResponses;

			public ExecuteTransactionsResponse(int requestId,
				CoDIAException result,
				ConnectionHandle handle,
				TransactionResponseBase[] transactionResponses)
				: base(requestId, result)
			{
				Handle = handle;
				TransactionResponses = transactionResponses;
			}
		}

		#endregion Nested Class ExecuteTransactionsResponse Definition ---------
		#region Nested Class LockConnectionResponse Definition ---------------

		public sealed class LockConnectionResponse : ServiceClientBaseData
		{
			public readonly ConnectionHandle Handle;
			/// <summary>
			/// Lock reference string from the reply, stored as given without a null or empty check.
			/// </summary>
			public readonly string LockReference;

			public LockConnectionResponse(int requestId,
				CoDIAException result,
				ConnectionHandle handle,
				string lockReference)
				: base(requestId, result)
			{
				Handle = handle;
				LockReference = lockReference;
			}
		}

		#endregion Nested Class LockConnectionResponse Definition ---------
		#region Nested Class UnlockConnectionResponse Definition ---------------

		public sealed class UnlockConnectionResponse : ServiceClientBaseData
		{
			public readonly ConnectionHandle Handle;

			public UnlockConnectionResponse(int requestId,
				CoDIAException result,
				ConnectionHandle handle)
				: base(requestId, result)
			{
				Handle = handle;
			}
		}
		#endregion Nested Class UnlockConnectionResponse Definition ---------
	}

	#endregion Class ClientData Definition ------------------------------------
}

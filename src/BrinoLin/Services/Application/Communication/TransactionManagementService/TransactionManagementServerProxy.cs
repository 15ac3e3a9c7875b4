/*
 * Forwards every ITransactionManagementServer request unchanged to one wrapped implementation
 * given at construction, letting it sit in a ServiceBase position in front of that implementation.
 * Each of the six request methods passes its arguments straight through and returns nothing of its
 * own. On disposal the proxy disposes the wrapped object if it implements IDisposable, then drops
 * its reference.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions.ApplicationModule;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Application.Communication.TransactionManagementService
{
	#region TransactionManagement Service proxy

	/// <summary>
	/// Must run in the TransactionManagementDomain and will be called by the client domain via RemoteService.
	///Routes requests to the real implementation of the interface according to the specific lockreference or connection.
	/// </summary>
	public class TransactionManagementServerProxy : ServiceBase, ITransactionManagementServer
	{
		#region Constructors

		public TransactionManagementServerProxy(ITransactionManagementServer realSubject)
		{
			// A null subject is rejected up front, since every request method dereferences it
			// without checking.
			DbC.RequireParameterNotNull (this, realSubject);
			_realSubject = realSubject;
		}

		#endregion Constructors

		#region ITransactionManagementServer

		/// <summary>
		/// The request id, handle, lock reference and transaction batch go through as given, and
		/// any exception from the subject reaches the caller.
		/// </summary>
		public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
		{
			_realSubject.ExecuteTransactionsRequest(requestId, handle, lockReference, transactions);
		}

		public void LockConnectionRequest(int requestId, ConnectionHandle handle)
		{
			_realSubject.LockConnectionRequest(requestId, handle);
		}

		public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
		{
			_realSubject.UnlockConnectionRequest(requestId, handle, lockReference);
		}

		public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			_realSubject.AbortConnectionRequest(requestId, handle, parameters);
		}

		public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			_realSubject.CloseConnectionRequest(requestId, handle, parameters);
		}

		public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
		{
			_realSubject.OpenConnectionRequest(requestId, clientReference, connectionName, parameters);
		}

		#endregion ITransactionManagementServer

		#region IDisposable

		protected override void Dispose(bool disposing)
		{
			// Base disposal runs first, and the subject is then released only when disposing is
			// true.
			base.Dispose (disposing);
			if (disposing)
			{
				// The proxy owns the subject's lifetime: a disposable subject is disposed here,
				// while any other subject is just released.
				if (_realSubject != null && _realSubject is IDisposable)
				{
					(_realSubject as IDisposable).Dispose();
				}
				// Clearing the field stops a second Dispose call from disposing the subject again.
				_realSubject = null;
			}
		}

		#endregion IDisposable

		#region Data

		/// <summary>
		/// Not readonly, because Dispose clears it.
		/// </summary>
		private ITransactionManagementServer _realSubject;

		#endregion Data
	}

	#endregion TransactionManagement Service proxy
}

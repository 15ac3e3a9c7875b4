/*
 * Acts as a transaction-management server that performs no communication. Every request is
 * answered at once, inside the same call, through the client given at construction. Opening and
 * closing connections report success, with open returning a handle built from the name and client
 * reference. Executing transactions, locking, unlocking and aborting each report an error
 * exception. Nothing about connections is stored between calls.
 */
using System;

using BrinoLin.Services.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;

using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation
{
    // Provide dummy parent communication server to satisfy implicit referencing actors
	internal class DummyParentCommunicationImplementation : ServiceBase, ITransactionManagementServer
	{
        /// <summary>
        /// Receives every response. It is cleared on dispose, so a request made after Dispose, or
        /// one made when the port passed null, throws NullReferenceException.
        /// </summary>
        private ITransactionManagementClient _serviceClient;

        public DummyParentCommunicationImplementation(ITransactionManagementClient serviceClient)
		{
			_serviceClient = serviceClient;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The implementation owns the client and disposes it only when the client
				// implements IDisposable.
				if (_serviceClient != null && _serviceClient is IDisposable)
					((IDisposable)_serviceClient).Dispose();

				_serviceClient = null;
			}
		
			base.Dispose(disposing);
		}

        public void ExecuteTransactionsRequest(int requestId, BrinoLin.Services.Application.Communication.ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
        {
            // The response is delivered before this method returns, so the client's response
            // handler runs inside the caller's request call. No transaction results are supplied.
            _serviceClient.ExecuteTransactionsResponse(requestId, new CommunicationErrorException("Dummy parent communication cannot execute transactions"), handle, null);
        }

        public void LockConnectionRequest(int requestId, BrinoLin.Services.Application.Communication.ConnectionHandle handle)
        {
            // The error is returned with an empty lock reference, because no lock is ever taken.
            _serviceClient.LockConnectionResponse(requestId, new CommunicationErrorException("Dummy parent communication cannot lock connection"), handle, "");
        }

        public void UnlockConnectionRequest(int requestId, BrinoLin.Services.Application.Communication.ConnectionHandle handle, string lockReference)
        {
            // Unlocking reports the specific CannotUnlockConnectionException rather than the
            // general communication error used by the other failing requests.
            _serviceClient.UnlockConnectionResponse(requestId, new CannotUnlockConnectionException("Dummy parent communication cannot unlock connection"), handle);
        }

        // from ICommunicationManagementServer
        public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
        {
            _serviceClient.AbortConnectionResponse(requestId, new CommunicationErrorException("Dummy parent connection cannot abort connection"), null);
        }

        public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            // Succeeds for any handle, including one this server never issued, because no open
            // connections are tracked.
            _serviceClient.CloseConnectionResponse(requestId, CoDIAException.Success, null);
        }

        public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
        {
            // Builds the handle from the caller's own connection name and client reference.
            // Nothing is recorded, so the same inputs give equivalent handles on every open.
            _serviceClient.OpenConnectionResponse(requestId, CoDIAException.Success, new ConnectionHandle(connectionName, clientReference), null);
        }
	}
}

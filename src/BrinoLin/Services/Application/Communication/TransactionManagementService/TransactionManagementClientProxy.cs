using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace BrinoLin.Services.Application.Communication.TransactionManagementService
{
    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
    /// 
    /// ClientProxy of ITransactionManagementClient
    /// Try to avoid using this class - Use interface only instead, if possible!
    /// 
    /// @description
    /// This service serves for transferring communication with field devices. Using services provised by transaction
    /// management service client can specify seria of paramter related transaction towards field device. Trasaction is the set of 
    /// request (read or write) of one ore multiple parameters (tags). Response services are corellated with requests by the specified 
    /// request identifier.
    /// 
    /// Using lock services (LockConnection.rq, UnlockConnection.rq) it is possible to lock answer of communication 
    /// stack only for the user service requsting the lock. It is neccessary to unlock connection during subsequent transactions invoked
    /// by the same user service.
    /// If any transaction is processed while the connection is locked by another user it will got corresponding error in response.
    /// 
    /// @designAspects part of the OPC Interface Library - Enhanced
    /// @designAspects mock
    /// @designAspects was directional in nature with the service client as client
    /// @designAspects is_of_type new for CoDIA
    /// @designAspects standardization OPC_DA
    /// @designAspects technology_stack B2B
    /// @designAspects transfer_protocol WCF
    /// @designAspects origin mock for PI
    /// @designAspects service CoDIA.ApplicationLayer.CommunicationManagement.TransactionManagement
    /// @designAspects direction up
    /// @designAspects server_Type setup
    /// </summary>
    public class TransactionManagementClientProxy : ServiceBase, ITransactionManagementClient
    {
        #region Fields

        /// <summary>
        /// Not readonly, because Dispose sets it to null; a call made after Dispose therefore fails
        /// with a null reference.
        /// </summary>
        private ITransactionManagementClient _realSubject;

        #endregion
        #region Constructors

        /// <summary>
        ///  Creates a new instance of <see cref="TransactionManagementClientProxy"/> class.
        /// </summary>
        /// <param name="realSubject">The backup-object to wrap for calling methods.</param>
        public TransactionManagementClientProxy(ITransactionManagementClient realSubject)
        {
            // Rejects a null subject at construction, so every forwarding method can call it
            // without a check.
            DbC.RequireParameterNotNull(this, realSubject);
            _realSubject = realSubject;
        }


        #endregion Constructors
        #region ITransactionManagementClient Members
        #region Public Methods

        /// <summary>
        /// Implementation of ExecuteTransactionsResponse
        /// </summary>
        public void ExecuteTransactionsResponse(int requestId,
        	BrinoLin.Infrastructure.Exceptions.CoDIAException result,
        	ConnectionHandle handle,
        	PrireLin.Services.Application.Communication.TransactionManagementService.TransactionResponseBase[] transactionResponses)
        {
            // Pure pass-through; requestId, result and handle reach the wrapped client unchanged,
            // and correlation stays with the caller.
            _realSubject.ExecuteTransactionsResponse(
                requestId,
                result,
                handle,
                transactionResponses
            );
        }

        /// <summary>
        /// Implementation of LockConnectionResponse
        /// </summary>
        public void LockConnectionResponse(int requestId,
        	BrinoLin.Infrastructure.Exceptions.CoDIAException result,
        	ConnectionHandle handle,
        	string lockReference)
        {
            // lockReference is forwarded as it is; the proxy keeps no lock state of its own.
            _realSubject.LockConnectionResponse(
                requestId,
                result,
                handle,
                lockReference
            );
        }

        /// <summary>
        /// Implementation of LockStateChangedNotification
        /// </summary>
        public void LockStateChangedNotification(ConnectionHandle handle,
        	bool newLockState)
        {
            // A notification without a requestId; it is not tied to any earlier request.
            _realSubject.LockStateChangedNotification(
                handle,
                newLockState
            );
        }

        /// <summary>
        /// Implementation of UnlockConnectionResponse
        /// </summary>
        public void UnlockConnectionResponse(int requestId,
        	BrinoLin.Infrastructure.Exceptions.CoDIAException result,
        	ConnectionHandle handle)
        {
            _realSubject.UnlockConnectionResponse(
                requestId,
                result,
                handle
            );
        }

        /// <summary>
        /// Implementation of AbortConnectionResponse
        /// </summary>
        public void AbortConnectionResponse(int requestId,
        	BrinoLin.Infrastructure.Exceptions.CoDIAException result,
        	AbortResponseParameters parameters)
        {
            // Abort responses carry parameters but no handle, unlike the open and lock responses.
            _realSubject.AbortConnectionResponse(
                requestId,
                result,
                parameters
            );
        }

        /// <summary>
        /// Implementation of CloseConnectionResponse
        /// </summary>
        public void CloseConnectionResponse(int requestId,
        	BrinoLin.Infrastructure.Exceptions.CoDIAException result,
        	CloseResponseParameters parameters)
        {
            // Takes the base CloseResponseParameters, so any subclass such as the Profinet or FF
            // variant passes through.
            _realSubject.CloseConnectionResponse(
                requestId,
                result,
                parameters
            );
        }

        /// <summary>
        /// Implementation of ConnectionAbortedNotification
        /// </summary>
        public void ConnectionAbortedNotification(ConnectionHandle handle,
        	AbortResponseParameters parameters)
        {
            // Unsolicited notification about an aborted connection; forwarded without a requestId.
            _realSubject.ConnectionAbortedNotification(
                handle,
                parameters
            );
        }

        /// <summary>
        /// Implementation of OpenConnectionResponse
        /// </summary>
        public void OpenConnectionResponse(int requestId,
        	BrinoLin.Infrastructure.Exceptions.CoDIAException result,
        	ConnectionHandle handle,
        	OpenResponseParameters parameters)
        {
            _realSubject.OpenConnectionResponse(
                requestId,
                result,
                handle,
                parameters
            );
        }

        #endregion Public Methods
        #endregion ITransactionManagementClient Members

        #region Protected Methods

        /// <summary>
        /// Overwritten from base class: <see cref="CoDIA.Services.Implementation.ObjectBase.Dispose( bool )" />.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The base runs first, then the wrapped subject is released.
            base.Dispose(disposing);

            if (disposing)
            {
                // Only a subject that implements IDisposable is disposed; other subjects are just
                // dropped.
                if (_realSubject != null && _realSubject is System.IDisposable)
                {
                    ((System.IDisposable)_realSubject).Dispose();
                }

                // Clearing the reference lets a second Dispose call pass without disposing the
                // subject twice.
                _realSubject = null;
            }
        }

        #endregion Protected Methods
    }
}

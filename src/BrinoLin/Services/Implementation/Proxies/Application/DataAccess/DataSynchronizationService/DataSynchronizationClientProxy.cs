/*
 * Forwards each data-synchronization client callback (lock response, unlock response and
 * lock-state change) unchanged to a wrapped client object. On disposal, it disposes that object if
 * it implements IDisposable and then drops the reference.
 */
using System;

using ClientServer=BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Services.Implementation.Proxies.Application.DataAccess.DataSynchronizationService
{
    public class DataSynchronizationClientProxy : ServiceBase, ClientServer.IDataSynchronizationClient, Services.AbstractService.IAbstractClient
    {
        private ClientServer.IDataSynchronizationClient _realSubject;

        public DataSynchronizationClientProxy(ClientServer.IDataSynchronizationClient realSubject)
        {
            // A null subject is rejected here, so every forwarding method can call it without a
            // check until disposal.
            DbC.RequireParameterNotNull(this, realSubject);
            _realSubject = realSubject;
        }

        #region IDataSynchronizationClient

        public void LockDatasetResponse(Int32 requestId, CoDIAException result)
        {
            _realSubject.LockDatasetResponse(requestId, result);
        }

        public void UnlockDatasetResponse(Int32 requestId, CoDIAException result)
        {
            _realSubject.UnlockDatasetResponse(requestId, result);
        }

        public void LockStateChangedNotification(ClientServer.DatasetLockState oldLockState, ClientServer.DatasetLockState newLockState)
        {
            _realSubject.LockStateChangedNotification(oldLockState, newLockState);
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The cast through Object lets the interface-typed field be tested for
                // IDisposable. Afterwards the field is null, so the proxy must not be used after
                // disposal.
                if ((_realSubject != null) && ((Object)_realSubject is IDisposable))
                {
                    ((Object)_realSubject as IDisposable).Dispose();
                }
                _realSubject = null;
            }
        }
    }
}

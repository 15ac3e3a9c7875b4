/*
 * Answers to dataset lock and unlock requests, and a notification that gives the old and new lock
 * state when it changes.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.DataAccess.DataSynchronizationService
{
    public interface IDataSynchronizationClient : IAbstractClient
    {
        void LockDatasetResponse(int requestId, CoDIAException result);
        void UnlockDatasetResponse(int requestId, CoDIAException result);
        void LockStateChangedNotification(DatasetLockState oldLockState, DatasetLockState newLockState);
    }
}

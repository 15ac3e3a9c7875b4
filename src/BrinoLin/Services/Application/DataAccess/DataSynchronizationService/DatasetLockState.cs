/*
 * Lock states reported by IDataSynchronizationClient.LockStateChangedNotification as old and new.
 */
namespace BrinoLin.Services.Application.DataAccess.DataSynchronizationService
{
    public enum DatasetLockState
    {
        Locked,
        Unlocked
    }
}

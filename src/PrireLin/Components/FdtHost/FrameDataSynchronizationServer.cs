using System.Threading;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using Jigfdt.Fdt100;

namespace PrireLin.Components.FdtHost
{
    /// <summary>
    /// The host's dataset synchronization ("DataSync"): the DTM's data set is locked and unlocked
    /// with the frame (its LockDataSet/UnlockDataSet for the DTM's system tag); a frame without a
    /// data set lock lets the DTM change it at any time. Answers come after the request returns.
    /// </summary>
    public class FrameDataSynchronizationServer : IDataSynchronizationServer
    {
        private readonly IFdtContainer _frame;
        private readonly string _systemTag;
        private readonly IDataSynchronizationClient _client;

        public FrameDataSynchronizationServer(IFdtContainer frame, string systemTag, IDataSynchronizationClient client)
        {
            _frame = frame;
            _systemTag = systemTag;
            // a port that hands no client of its own gets the answers as sequence continuations
            _client = client ?? new BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService.DataSynchronizationClient();
        }

        public void LockDatasetRequest(int requestId)
        {
            IFdtContainerDataSet dataSet = _frame as IFdtContainerDataSet;
            bool locked = dataSet == null || dataSet.LockDataSet(_systemTag);
            ThreadPool.QueueUserWorkItem(delegate
            {
                if (locked)
                    _client.LockStateChangedNotification(DatasetLockState.Unlocked, DatasetLockState.Locked);
                _client.LockDatasetResponse(requestId, locked ? CoDIAException.Success : new CannotLockDatasetException("The frame refused to lock the data set of " + _systemTag));
            });
        }

        public void UnlockDatasetRequest(int requestId)
        {
            IFdtContainerDataSet dataSet = _frame as IFdtContainerDataSet;
            bool unlocked = dataSet == null || dataSet.UnlockDataSet(_systemTag);
            ThreadPool.QueueUserWorkItem(delegate
            {
                if (unlocked)
                    _client.LockStateChangedNotification(DatasetLockState.Locked, DatasetLockState.Unlocked);
                _client.UnlockDatasetResponse(requestId, unlocked ? CoDIAException.Success : new CannotUnlockDatasetException("The frame refused to unlock the data set of " + _systemTag));
            });
        }
    }
}

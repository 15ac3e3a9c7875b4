/*
 * Requests to lock or unlock the dataset; neither names a dataset, only a requestId.
 */
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.DataAccess.DataSynchronizationService
{
    public interface IDataSynchronizationServer : IAbstractServer
    {
        void LockDatasetRequest(int requestId);
        void UnlockDatasetRequest(int requestId);
    }
}

/*
 * Requests to choose an access mode, to read or write data objects, and to commit, roll back or
 * freeze changes; every call carries a requestId.
 */
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.DataAccess.DataAccessService
{
    public interface IDataAccessServer : IAbstractServer
    {
        void SetAccessModeRequest(int requestId, DataAccessMode accessMode);
        void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences);
        void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas);
        void CommitRequest(int requestId);
        void RollbackRequest(int requestId);
        void FreezeRequest(int requestId);
    }
}

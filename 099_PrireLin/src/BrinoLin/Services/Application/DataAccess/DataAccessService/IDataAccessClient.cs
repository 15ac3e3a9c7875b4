using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.DataAccess.DataAccessService
{
    /// <summary>
    /// Callbacks for data access requests. Each answers the request with the same request id.
    /// </summary>
    public interface IDataAccessClient : IAbstractClient
    {
        void SetAccessModeResponse(int requestId, BrinoLinException result);
        void ReadDataObjectsResponse(int requestId, BrinoLinException result, ReadResponseData[] dataObjects);
        /// <summary>
        /// clientReferences report which written objects the reply concerns.
        /// </summary>
        void WriteDataObjectsResponse(int requestId, BrinoLinException result, int[] clientReferences);
        void CommitResponse(int requestId, BrinoLinException result);
        void RollbackResponse(int requestId, BrinoLinException result);
        void FreezeResponse(int requestId, BrinoLinException result);
    }
}

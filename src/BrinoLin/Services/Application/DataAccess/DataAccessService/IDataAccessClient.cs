/*
 * Answers to data-access requests, each keyed by requestId with a CoDIAException result. Reads
 * return ReadResponseData entries and writes return client references, while commit, rollback,
 * freeze and mode changes return only the result.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.DataAccess.DataAccessService
{
    public interface IDataAccessClient : IAbstractClient
    {
        void SetAccessModeResponse(int requestId, CoDIAException result);
        void ReadDataObjectsResponse(int requestId, CoDIAException result, ReadResponseData[] dataObjects);
        void WriteDataObjectsResponse(int requestId, CoDIAException result, int[] clientReferences);
        void CommitResponse(int requestId, CoDIAException result);
        void RollbackResponse(int requestId, CoDIAException result);
        void FreezeResponse(int requestId, CoDIAException result);
    }
}

/*
 * Answers to persistence requests, plus a dirty notification with extra information. The get
 * answer returns raw bytes with their encoding version and format, the same triple that
 * SetPersistentDataRequest takes.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.DataPersistencyService
{
    public interface IDataPersistencyClient : IAbstractClient
    {
        void SetDefaultDataResponse(int requestId, CoDIAException result);
        void GetPersistentDataResponse(int requestId, CoDIAException result, byte[] data, int dataEncodingVersion, int dataEncodingFormat);
        void SetPersistentDataResponse(int requestId, CoDIAException result);
        void DirtyNotification(string additionalInfo);
    }
}

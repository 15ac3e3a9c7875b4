/*
 * Requests to set default data, read the stored bytes, or store bytes tagged with an encoding
 * version and format.
 */
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.DataPersistencyService
{
    public interface IDataPersistencyServer : IAbstractServer
    {
        void SetDefaultDataRequest(int requestId);
        void GetPersistentDataRequest(int requestId);
        void SetPersistentDataRequest(int requestId, byte[] data, int dataEncodingVersion, int dataEncodingFormat);
    }
}

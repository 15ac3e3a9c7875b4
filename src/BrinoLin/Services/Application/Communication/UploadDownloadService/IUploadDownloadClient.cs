/*
 * Callbacks for upload and download: start and cancel answers carry the requestId and an
 * UploadDownloadHandle. Finished and progress notifications identify the transfer by handle only,
 * and the finished ones report an error instead of a result.
 */
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Services.Application.Communication.UploadDownloadService
{
    public interface IUploadDownloadClient : IAbstractClient
    {
        void StartUploadResponse(int requestId, CoDIAException result, UploadDownloadHandle handle);
        void StartDownloadResponse(int requestId, CoDIAException result, UploadDownloadHandle handle);        
        void CancelResponse(int requestId, CoDIAException result, UploadDownloadHandle handle);
        void UploadFinishedNotification(CoDIAException error, UploadDownloadHandle handle);
        void DownloadFinishedNotification(CoDIAException error, UploadDownloadHandle handle);
        void ProgressNotification(UploadDownloadHandle handle, uint percent);        
    }
}

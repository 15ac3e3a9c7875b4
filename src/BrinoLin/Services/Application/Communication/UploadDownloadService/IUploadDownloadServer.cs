/*
 * Requests to start an upload or download, with or without parameters, and to cancel one by its
 * handle.
 */
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.Communication.UploadDownloadService
{
    public interface IUploadDownloadServer : IAbstractServer
    {
        void StartUploadRequest(int requestId);
        void StartDownloadRequest(int requestId);
        void StartUploadRequest(int requestId, UploadParameters parameters);
        void StartDownloadRequest(int requestId, DownloadParameters parameters);
        void CancelRequest(int requestId, UploadDownloadHandle handle);
    }
}

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.UserInteraction.ProgressInformationService
{
    /// <summary>
    /// CreateProgressResponse returns the handle used by update and close requests.
    /// </summary>
    public interface IProgressInformationClient : IAbstractClient
    {
        void CreateProgressResponse(int requestId, BrinoLinException result, ProgressInformationHandle handle);
        void UpdateProgressResponse(int requestId, BrinoLinException result);
        void CloseProgressResponse(int requestId, BrinoLinException result);
    }
}

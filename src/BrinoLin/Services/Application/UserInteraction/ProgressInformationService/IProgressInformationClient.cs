/*
 * Answers to progress requests; only the create answer returns a ProgressInformationHandle, which
 * the later update and close requests use.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.UserInteraction.ProgressInformationService
{
    public interface IProgressInformationClient : IAbstractClient
    {
        void CreateProgressResponse(int requestId, CoDIAException result, ProgressInformationHandle handle);
        void UpdateProgressResponse(int requestId, CoDIAException result);
        void CloseProgressResponse(int requestId, CoDIAException result);
    }
}

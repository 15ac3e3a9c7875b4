/*
 * Requests to create a named progress entry, update it with a percentage and close it, the last
 * two by handle.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.UserInteraction.ProgressInformationService
{
    public interface IProgressInformationServer : IAbstractServer
    {
        void CreateProgressRequest(int requestId, LocalizedStringValue name);
        void UpdateProgressRequest(int requestId, ProgressInformationHandle handle, uint percent);
        void CloseProgressRequest(int requestId, ProgressInformationHandle handle);
    }
}

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Infrastructure.ApplicationService;

namespace BrinoLin.Services.Infrastructure.Base.ModuleInitializationService
{
    /// <summary>
    /// One reply per step of the module lifecycle requests, matched by request id.
    /// </summary>
    public interface IModuleInitializationClient : IAbstractClient
    {
        /// <summary>
        /// Returns the application service client for the initialized module.
        /// </summary>
        void InitializeModuleResponse(int requestId, BrinoLinException result, IApplicationClient applicationServiceClient);
        void InitializeResponse(int requestId, BrinoLinException result);
        void ActivateResponse(int requestId, BrinoLinException result);
        void DeactivateResponse(int requestId, BrinoLinException result);
        void StopResponse(int requestId, BrinoLinException response);
        void ReleasePortsResponse(int requestId, BrinoLinException result);
        void ReleaseResponse(int requestId, BrinoLinException result);
    }
}

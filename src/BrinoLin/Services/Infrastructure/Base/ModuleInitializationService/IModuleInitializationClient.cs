/*
 * Answers to the module lifecycle requests, one for each request, each keyed by requestId with a
 * CoDIAException result. Only InitializeModuleResponse returns something more, an
 * IApplicationClient.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Infrastructure.ApplicationService;

namespace BrinoLin.Services.Infrastructure.Base.ModuleInitializationService
{
    public interface IModuleInitializationClient : IAbstractClient
    {
        void InitializeModuleResponse(int requestId, CoDIAException result, IApplicationClient applicationServiceClient);
        void InitializeResponse(int requestId, CoDIAException result);
        void ActivateResponse(int requestId, CoDIAException result);
        void DeactivateResponse(int requestId, CoDIAException result);
        void StopResponse(int requestId, CoDIAException response);
        void ReleasePortsResponse(int requestId, CoDIAException result);
        void ReleaseResponse(int requestId, CoDIAException result);
    }
}

/*
 * Answers to application-initialization requests. The control factory answer brings an
 * IControlFactory, which names the control class and its assembly.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService
{
    public interface IApplicationInitializationClient : IAbstractClient
    {
        void InitializeResponse (int requestId, CoDIAException result);
        void InitializeApplicationResponse (int requestId, CoDIAException result);
        void GetControlFactoryResponse(int requestId, CoDIAException result, IControlFactory factory);
        void ReleaseApplicationResponse(int requestId, CoDIAException result);
    }
}

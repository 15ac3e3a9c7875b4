using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService
{
    /// <summary>
    /// Replies to the application initialization requests, matched by request id.
    /// </summary>
    public interface IApplicationInitializationClient : IAbstractClient
    {
        void InitializeResponse (int requestId, BrinoLinException result);
        void InitializeApplicationResponse (int requestId, BrinoLinException result);
        /// <summary>
        /// The factory names a control class and assembly for the client to instantiate.
        /// </summary>
        void GetControlFactoryResponse(int requestId, BrinoLinException result, IControlFactory factory);
        void ReleaseApplicationResponse(int requestId, BrinoLinException result);
    }
}

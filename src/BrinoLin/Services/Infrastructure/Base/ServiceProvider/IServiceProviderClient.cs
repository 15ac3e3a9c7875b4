using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.ServiceProvider
{
    // The client represents the service provider: its the manager looking for services
    public interface IServiceProviderClient : IAbstractClient
    {
        /// <summary>
        /// portId returned here addresses the port in later service and close requests.
        /// </summary>
        void OpenPortResponse(int requestId, CoDIAException result, int portId);
        /// <summary>
        /// Returns the server of the requested service.
        /// </summary>
        void GetServiceResponse(int requestId, CoDIAException result, IAbstractServer serviceServer);
        void ReleaseServiceResponse(int requestId, CoDIAException result);
        void ClosePortResponse(int requestId, CoDIAException result);
    }
}

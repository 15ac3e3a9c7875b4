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
        void OpenPortResponse(int requestId, BrinoLinException result, int portId);
        /// <summary>
        /// Returns the server of the requested service.
        /// </summary>
        void GetServiceResponse(int requestId, BrinoLinException result, IAbstractServer serviceServer);
        void ReleaseServiceResponse(int requestId, BrinoLinException result);
        void ClosePortResponse(int requestId, BrinoLinException result);
    }
}

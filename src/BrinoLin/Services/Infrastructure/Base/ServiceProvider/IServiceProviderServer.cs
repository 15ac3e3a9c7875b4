using System;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.ServiceProvider
{
    // The server represents the service broker: he is the service provider looking for the requested service module
    public interface IServiceProviderServer : IAbstractServer
    {
        /// <summary>
        /// The overload without init data opens the port with no PortInitializationData.
        /// </summary>
        void OpenPortRequest(int requestId, string requesterModuleId, string portName);
        void OpenPortRequest(int requestId, string requesterModuleId, string portName, PortInitializationData portInitData);
        /// <summary>
        /// serviceClient is the caller's callback object for the requested service type.
        /// </summary>
        void GetServiceRequest(int requestId, int portId, string requesterModuleId, string portName, Type service, IAbstractClient serviceClient);
        void ReleaseServiceRequest(int requestId, int portId, string requesterModuleId, string portName, Type service);
        /// <summary>
        /// portId is the id from OpenPortResponse.
        /// </summary>
        void ClosePortRequest(int requestId, int portId);
    }
}

using BrinoLin.Services.Infrastructure.Base.DataPersistencyService;
using BrinoLin.Services.Infrastructure.Base.ModuleInitializationService;
using BrinoLin.Services.Infrastructure.Base.ServiceProvider;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;

namespace BrinoLin.Services.Infrastructure.ModuleLifetimeService
{
    /// <summary>
    /// The answers the application receives over a module's lifetime: ports and services,
    /// persistent data, initialization steps and fatal errors.
    /// </summary>
    public interface IModuleLifetimeClient : IServiceProviderClient, IDataPersistencyClient, IModuleInitializationClient, ISystemFailureClient
    {
    }
}

using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;
using BrinoLin.Services.Infrastructure.Base.DataPersistencyService;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;

namespace BrinoLin.Services.Infrastructure.ApplicationLifetimeService
{
    /// <summary>
    /// The answers the host receives over an application's lifetime: initialization, persistent
    /// data and fatal errors.
    /// </summary>
    public interface IApplicationLifetimeClient : IApplicationInitializationClient, IDataPersistencyClient, ISystemFailureClient
    {
    }
}

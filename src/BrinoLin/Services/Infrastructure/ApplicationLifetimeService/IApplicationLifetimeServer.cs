using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;
using BrinoLin.Services.Infrastructure.Base.DataPersistencyService;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;

namespace BrinoLin.Services.Infrastructure.ApplicationLifetimeService
{
    /// <summary>
    /// What a host asks of a device application over its lifetime: initialization, persistent data
    /// and the abort of its worker threads; the counterpart of <see cref="IApplicationLifetimeClient"/>.
    /// </summary>
    public interface IApplicationLifetimeServer : IApplicationInitializationServer, IDataPersistencyServer, ISystemFailureServer
    {
    }
}

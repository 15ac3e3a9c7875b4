using BrinoLin.Services.Infrastructure.Base.ServiceProvider;
using BrinoLin.Services.Infrastructure.Base.TimerService;

namespace BrinoLin.Services.Infrastructure.ApplicationService
{
    /// <summary>
    /// What the application offers a module it initializes: ports and services, and timers.
    /// </summary>
    public interface IApplicationServer : IServiceProviderServer, ITimerServer
    {
    }
}

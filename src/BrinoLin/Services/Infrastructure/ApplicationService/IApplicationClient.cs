using BrinoLin.Services.Infrastructure.Base.ServiceProvider;
using BrinoLin.Services.Infrastructure.Base.TimerService;

namespace BrinoLin.Services.Infrastructure.ApplicationService
{
    /// <summary>
    /// The answers a module receives from IApplicationServer.
    /// </summary>
    public interface IApplicationClient : IServiceProviderClient, ITimerClient
    {
    }
}

/*
 * Single request to abort the worker threads.
 */
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.SystemFailureService
{
    public interface ISystemFailureServer : IAbstractServer
    {
        void AbortWorkerThreads();
    }
}

using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Infrastructure.Threading;

namespace BrinoLin.Frameworks.DeviceApplicationModules
{
    /// <summary>
    /// The main port of a module that has nothing of its own to offer (e.g. a transaction server
    /// module): it only keeps the worker threads its dynamic ports start, so that the application
    /// can abort them when the module stops.
    /// </summary>
    public class EmptyStaticMainPort : MainPortBase
    {
        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        public void AddModuleWorkerThread(IModuleWorkerThread workerThread)
        {
            StatemachineContribution.AddModuleWorkerThread(workerThread);
        }

        public void RemoveModuleWorkerThread(IModuleWorkerThread workerThread)
        {
            StatemachineContribution.RemoveModuleWorkerThread(workerThread);
        }
    }
}

using System.Collections.Generic;
using PrireLin.Infrastructure.Threading;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// The main port's part in the module's state machine: the worker threads the module's ports
    /// start are registered here, so that the application can abort them when the module stops.
    /// </summary>
    public class ModuleStatemachineContribution
    {
        private readonly List<IModuleWorkerThread> _workerThreads = new List<IModuleWorkerThread>();

        public void AddModuleWorkerThread(IModuleWorkerThread workerThread)
        {
            lock (_workerThreads)
            {
                _workerThreads.Add(workerThread);
            }
        }

        public void RemoveModuleWorkerThread(IModuleWorkerThread workerThread)
        {
            lock (_workerThreads)
            {
                _workerThreads.Remove(workerThread);
            }
        }

        /// <summary>
        /// Aborts every registered worker thread (module stop).
        /// </summary>
        public void AbortModuleWorkerThreads()
        {
            IModuleWorkerThread[] workerThreads;
            lock (_workerThreads)
            {
                workerThreads = _workerThreads.ToArray();
            }
            foreach (IModuleWorkerThread workerThread in workerThreads)
            {
                workerThread.AbortWorkerThread();
            }
        }
    }
}

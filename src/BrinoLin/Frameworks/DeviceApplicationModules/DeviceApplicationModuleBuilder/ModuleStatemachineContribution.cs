using System.Collections.Generic;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Infrastructure.Threading;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// The main port's part in the module's state machine: the worker threads the module's ports
    /// start are registered here, so that the application can abort them when the module stops;
    /// and the module (de)activation, which the main port may take part in (a module without a
    /// subscriber to a request is (de)activated at once).
    /// </summary>
    public class ModuleStatemachineContribution
    {
        private readonly List<IModuleWorkerThread> _workerThreads = new List<IModuleWorkerThread>();

        public event StateChangeRequestDelegate ModuleActivateRequest;
        public event StateChangeRequestDelegate ModuleDeactivateRequest;

        /// <summary>
        /// Raised with each answer, for the module builder.
        /// </summary>
        public event PortConnectClient.StateChangeResponseDelegate ModuleActivated;
        public event PortConnectClient.StateChangeResponseDelegate ModuleDeactivated;

        /// <summary>
        /// Asks the module to activate.
        /// </summary>
        public void RequestModuleActivate(int requestId)
        {
            if (ModuleActivateRequest != null)
                ModuleActivateRequest(requestId);
            else
                ModuleActivateResponse(requestId, CoDIAException.Success);
        }

        /// <summary>
        /// Asks the module to deactivate.
        /// </summary>
        public void RequestModuleDeactivate(int requestId)
        {
            if (ModuleDeactivateRequest != null)
                ModuleDeactivateRequest(requestId);
            else
                ModuleDeactivateResponse(requestId, CoDIAException.Success);
        }

        public void ModuleActivateResponse(int requestId, CoDIAException result)
        {
            if (ModuleActivated != null)
                ModuleActivated(requestId, result);
        }

        public void ModuleDeactivateResponse(int requestId, CoDIAException result)
        {
            if (ModuleDeactivated != null)
                ModuleDeactivated(requestId, result);
        }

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

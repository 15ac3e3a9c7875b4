/*
 * Brokers port access for the modules of one device application. Each request is posted to the
 * inherited timer queue, so its work and its answer run on the timer thread in posting order, and
 * the answer resumes the asking sequence by its requestId. Opening a port resolves its name and
 * stores the port under a fresh integer id. Service lookups and closing then find the port by that
 * id in the shared, locked table.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation.Clients.Infrastructure.Base;
using BrinoLin.Services.Infrastructure.ApplicationService;
using BrinoLin.Services.Infrastructure.Base.ServiceProvider;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// The application server of a device application: its timer, and the broker that opens a port
    /// of one of its modules by name ("instance/port alias", or a module's instance name for its
    /// main port) for a requesting module and hands out the port's services. The answers continue
    /// the asking sequences on the timer's thread.
    /// </summary>
    public class ApplicationServer : ApplicationTimer, IApplicationServer
    {
        private readonly DeviceApplication _application;
        /// <summary>
        /// Filled on open and emptied on close; every access is locked.
        /// </summary>
        private readonly Dictionary<int, PortBase> _openPorts = new Dictionary<int, PortBase>();
        /// <summary>
        /// Ids start at 1, rise by one per open request and are never reused.
        /// </summary>
        private int _lastPortId;

        public ApplicationServer(DeviceApplication application)
        {
            _application = application;
        }

        private PortBase FindPort(string portName)
        {
            // For "CommServer/CommServer", the module instance is "CommServer" and the port alias
            // is "CommServer". A name without a slash passes null as the alias.
            string[] parts = portName.Split('/');
            return _application.GetModule(parts[0]).GetPort(parts.Length > 1 ? parts[1] : null);
        }

        public void OpenPortRequest(int requestId, string requesterModuleId, string portName)
        {
            OpenPortRequest(requestId, requesterModuleId, portName, null);
        }

        public void OpenPortRequest(int requestId, string requesterModuleId, string portName, PortInitializationData portInitData)
        {
            Post(delegate
            {
                int portId;
                lock (_openPorts)
                {
                    // The id is taken before FindPort. An unknown instance fails GetModule's
                    // requirement, the timer thread logs the exception and no entry is stored.
                    portId = ++_lastPortId;
                    _openPorts[portId] = FindPort(portName);
                }
                CoRoutine.ContinueSequence(requestId, new ServiceProviderClientData.OpenPortResponse(requestId, CoDIAException.Success, portId));
            });
        }

        public void GetServiceRequest(int requestId, int portId, string requesterModuleId, string portName, Type service, IAbstractClient serviceClient)
        {
            Post(delegate
            {
                PortBase port;
                lock (_openPorts)
                    _openPorts.TryGetValue(portId, out port);
                // An id that was never opened, or is already closed, gets an error response with a
                // null service.
                if (port == null)
                    CoRoutine.ContinueSequence(requestId, new ServiceProviderClientData.GetServiceResponse(requestId, new CoDIAException("Port not open: " + portId), null));
                else
                    CoRoutine.ContinueSequence(requestId, new ServiceProviderClientData.GetServiceResponse(requestId, CoDIAException.Success, port.GetService(service, serviceClient)));
            });
        }

        public void ReleaseServiceRequest(int requestId, int portId, string requesterModuleId, string portName, Type service)
        {
            // Answers success without touching the table, so the port stays open until
            // ClosePortRequest.
            Post(delegate { CoRoutine.ContinueSequence(requestId, new ServiceProviderClientData.ReleaseServiceResponse(requestId, CoDIAException.Success)); });
        }

        public void ClosePortRequest(int requestId, int portId)
        {
            Post(delegate
            {
                bool open;
                lock (_openPorts)
                    open = _openPorts.Remove(portId);
                // Remove returns false for an unknown id, so a second close of the same id gets an
                // error.
                CoRoutine.ContinueSequence(requestId, new ServiceProviderClientData.ClosePortResponse(requestId, open ? CoDIAException.Success : new CoDIAException("Port not open: " + portId)));
            });
        }
    }
}

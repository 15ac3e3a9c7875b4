using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// One device application module as the application drives it: its static main port (the
    /// class StaticMainPort in the module's namespace) and the ports the configuration adds by
    /// alias, all sharing the module's configuration and sequence domain. The application asks the
    /// ports for their clients and services, hands each port its required services
    /// (InitializeServicesRequest) and (de)activates them.
    /// </summary>
    public class ModuleAppWrapper : IDisposable
    {
        /// <summary>
        /// Alias of the module's main port.
        /// </summary>
        public const string MainPortAlias = "StaticMainPort";

        private readonly string _moduleName;
        private readonly string _sequenceDomain;
        private readonly Hashtable _moduleConfig;
        private readonly MainPortBase _mainPort;
        private readonly Dictionary<string, PortBase> _ports = new Dictionary<string, PortBase>();
        private readonly Dictionary<string, RequiredServices> _requiredServices = new Dictionary<string, RequiredServices>();

        public ModuleAppWrapper(string moduleName, string sequenceDomain, Hashtable moduleConfig)
            : this(moduleName, sequenceDomain, moduleConfig, null)
        {
        }

        public ModuleAppWrapper(string moduleName, string sequenceDomain, Hashtable moduleConfig, BrinoLin.Services.Infrastructure.Base.TimerService.ITimerServer applicationTimer)
            : this(moduleName, sequenceDomain, moduleConfig, applicationTimer, CreateMainPort(moduleName))
        {
        }

        /// <summary>
        /// A module whose main port the application brings itself (e.g. the host's own module).
        /// </summary>
        public ModuleAppWrapper(string moduleName, string sequenceDomain, Hashtable moduleConfig, BrinoLin.Services.Infrastructure.Base.TimerService.ITimerServer applicationTimer, MainPortBase mainPort)
        {
            ApplicationTimer = applicationTimer;
            DbC.RequireParameterNotNull(this, moduleName, sequenceDomain);
            _moduleName = moduleName;
            _sequenceDomain = sequenceDomain;
            _moduleConfig = moduleConfig ?? new Hashtable();
            _mainPort = mainPort;
            Add(MainPortAlias, _mainPort);
            TransactionalDataObjectContainerDatasetBase dataset = _mainPort.ModuleDataset as TransactionalDataObjectContainerDatasetBase;
            if (dataset != null)
                dataset.Initialize(moduleName, sequenceDomain, _moduleConfig);
        }

        private static MainPortBase CreateMainPort(string moduleName)
        {
            Type mainPortType = FindType(moduleName + "." + MainPortAlias);
            DbC.Require(typeof(ModuleAppWrapper), mainPortType != null, "Module has no StaticMainPort: " + moduleName);
            return (MainPortBase)Activator.CreateInstance(mainPortType);
        }

        public string ModuleName { get { return _moduleName; } }

        /// <summary>
        /// The application's timer the module's ports get.
        /// </summary>
        public BrinoLin.Services.Infrastructure.Base.TimerService.ITimerServer ApplicationTimer { get; set; }

        public string SequenceDomain { get { return _sequenceDomain; } }

        public MainPortBase MainPort { get { return _mainPort; } }

        /// <summary>
        /// The data the module's ports get with their required services (GetModuleData).
        /// </summary>
        public object ModuleData { get; set; }

        /// <summary>
        /// A type by its full name, from the loaded assemblies.
        /// </summary>
        public static Type FindType(string fullName)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(fullName, false);
                if (type != null)
                    return type;
            }
            return null;
        }

        /// <summary>
        /// Adds a port of the module under its alias (type named in full or in the module's namespace).
        /// </summary>
        public PortBase AddPort(string alias, string portTypeName)
        {
            Type portType = FindType(portTypeName) ?? FindType(_moduleName + "." + portTypeName);
            DbC.Require(this, portType != null, "Port type not found: " + portTypeName);
            PortBase port = (PortBase)Activator.CreateInstance(portType);
            Add(alias, port);
            return port;
        }

        private void Add(string alias, PortBase port)
        {
            DbC.Require(this, !_ports.ContainsKey(alias), "Port alias used twice: " + alias);
            port.SetModule(_mainPort, _sequenceDomain, _moduleConfig);
            port.ApplicationTimer = ApplicationTimer;
            _ports.Add(alias, port);
            _requiredServices.Add(alias, new RequiredServices());
        }

        /// <summary>
        /// The module's ports (the main port among them).
        /// </summary>
        public IEnumerable<PortBase> Ports
        {
            get { return _ports.Values; }
        }

        public PortBase GetPort(string alias)
        {
            PortBase port;
            DbC.Require(this, _ports.TryGetValue(alias ?? MainPortAlias, out port), "Module " + _moduleName + " has no port " + alias);
            return port;
        }

        /// <summary>
        /// The server of a service the port provides, for the client of the requiring port.
        /// </summary>
        public IAbstractServer GetService(string portAlias, Type serviceName, IAbstractClient client)
        {
            return GetPort(portAlias).GetService(serviceName, client);
        }

        /// <summary>
        /// The client the port hands the server of a service it requires through the alias.
        /// </summary>
        public IAbstractClient GetServiceClient(string portAlias, string requiredAlias, Type serviceName)
        {
            PortBase port = GetPort(portAlias);
            port.InitializeOnce();
            return port.GetServiceClient(requiredAlias, serviceName);
        }

        /// <summary>
        /// Binds a server to a service the port requires through the alias.
        /// </summary>
        public void BindRequiredService(string portAlias, string requiredAlias, Type serviceName, IAbstractServer server)
        {
            GetPort(portAlias);
            _requiredServices[portAlias ?? MainPortAlias].Bind(requiredAlias, serviceName, server);
        }

        /// <summary>
        /// Binds the way to the port providing a service the port requires through the alias
        /// (servers for other clients of the port, see RequiredServices.GetService with a client).
        /// </summary>
        public void BindRequiredServiceProvider(string portAlias, string requiredAlias, Type serviceName, Func<IAbstractClient, IAbstractServer> provider)
        {
            _requiredServices[portAlias ?? MainPortAlias].BindProvider(requiredAlias, serviceName, provider);
        }

        /// <summary>
        /// Initializes every port with the services bound to it (main port first); true when all
        /// of them answered.
        /// </summary>
        public bool InitializeServicesRequest()
        {
            bool all = true;
            foreach (KeyValuePair<string, PortBase> port in _ports)
            {
                InitializeServicesRequest(port.Key);
                all &= port.Value.ServicesInitialized;
            }
            return all;
        }

        private readonly List<string> _initializedPorts = new List<string>();

        /// <summary>
        /// Initializes the port with the services bound to it, unless it was already.
        /// </summary>
        public void InitializeServicesRequest(string portAlias)
        {
            if (_initializedPorts.Contains(portAlias))
                return;
            _initializedPorts.Add(portAlias);
            _requiredServices[portAlias].ModuleData = ModuleData;
            GetPort(portAlias).InitializePort(_requiredServices[portAlias]);
        }

        /// <summary>
        /// Activates every port; calls back with the first failure or success once all answered.
        /// </summary>
        public void Activate(Action<CoDIAException> done)
        {
            ChangeState(true, done);
        }

        /// <summary>
        /// Deactivates every port and then aborts the module's worker threads.
        /// </summary>
        public void Deactivate(Action<CoDIAException> done)
        {
            // a port whose last client left ends its deactivation first (its sequences wait on the module's timer)
            while (_deactivating.Count > 0)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // (the last answer may come on a worker thread of the module, e.g. a direct port's: a
            // thread of the pool aborts them, not the one to be aborted)
            ChangeState(false, result => System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                _mainPort.StatemachineContribution.AbortModuleWorkerThreads();
                if (done != null)
                    done(result);
            }));
        }

        private readonly List<PortBase> _connections = new List<PortBase>();

        /// <summary>
        /// A client (a GUI) connects to the port: a port activated on connection is activated with
        /// the first; <paramref name="activated"/> (if given) is told the activation's answer (at
        /// once where the port is not activated by this connection).
        /// </summary>
        public void ConnectPort(string portAlias, Action<CoDIAException> activated = null)
        {
            PortBase port = GetPort(portAlias);
            bool first = port.ActivatedOnConnect && !_connections.Contains(port);
            if (port.ActivatedOnConnect)
                _connections.Add(port);
            if (!first)
            {
                if (activated != null)
                    activated(CoDIAException.Success);
                return;
            }
            PortConnectClient.StateChangeResponseDelegate answered = null;
            answered = delegate(int id, CoDIAException result)
            {
                if (id != -1)
                    return;
                port.PortConnectClient.PortActivated -= answered;
                if (activated != null)
                    activated(result);
            };
            port.PortConnectClient.PortActivated += answered;
            port.PortConnectClient.RequestActivate(-1);
        }

        /// <summary>
        /// A client leaves the port: a port activated on connection is deactivated as the last leaves.
        /// </summary>
        public void DisconnectPort(string portAlias)
        {
            PortBase port = GetPort(portAlias);
            if (!_connections.Remove(port) || _connections.Contains(port))
                return;
            lock (_deactivating)
                _deactivating.Add(port);
            PortConnectClient.StateChangeResponseDelegate deactivated = null;
            deactivated = delegate(int id, CoDIAException result)
            {
                if (id != -1)
                    return;
                port.PortConnectClient.PortDeactivated -= deactivated;
                lock (_deactivating)
                    _deactivating.Remove(port);
            };
            port.PortConnectClient.PortDeactivated += deactivated;
            port.PortConnectClient.RequestDeactivate(-1);
        }

        /// <summary>The ports deactivating since their last client left (Deactivate waits for them).</summary>
        private readonly System.Collections.Generic.List<PortBase> _deactivating = new System.Collections.Generic.List<PortBase>();

        private void ChangeState(bool activate, Action<CoDIAException> done)
        {
            // a port activated on connection: deactivated with the module only while connected
            List<PortBase> ports = new List<PortBase>(_ports.Values).FindAll(p => !p.ActivatedOnConnect || (!activate && _connections.RemoveAll(c => c == p) > 0));
            // the ports and the main port's part in the module's state machine
            int pending = ports.Count + 1;
            CoDIAException first = CoDIAException.Success;
            object sync = new object();
            Action<CoDIAException> answer = delegate(CoDIAException result)
            {
                bool last;
                lock (sync)
                {
                    if (!result.IsSuccess() && first.IsSuccess())
                        first = result;
                    last = --pending == 0;
                }
                if (last && done != null)
                    done(first);
            };
            for (int i = 0; i < ports.Count; i++)
            {
                PortConnectClient connect = ports[i].PortConnectClient;
                int requestId = i;
                PortConnectClient.StateChangeResponseDelegate answered = null;
                answered = delegate(int id, CoDIAException result)
                {
                    if (id != requestId)
                        return;
                    if (activate)
                        connect.PortActivated -= answered;
                    else
                        connect.PortDeactivated -= answered;
                    answer(result);
                };
                if (activate)
                {
                    connect.PortActivated += answered;
                    connect.RequestActivate(requestId);
                }
                else
                {
                    connect.PortDeactivated += answered;
                    connect.RequestDeactivate(requestId);
                }
            }
            ModuleStatemachineContribution contribution = _mainPort.StatemachineContribution;
            int moduleRequestId = ports.Count;
            PortConnectClient.StateChangeResponseDelegate moduleAnswered = null;
            moduleAnswered = delegate(int id, CoDIAException result)
            {
                if (id != moduleRequestId)
                    return;
                if (activate)
                    contribution.ModuleActivated -= moduleAnswered;
                else
                    contribution.ModuleDeactivated -= moduleAnswered;
                answer(result);
            };
            if (activate)
            {
                contribution.ModuleActivated += moduleAnswered;
                contribution.RequestModuleActivate(moduleRequestId);
            }
            else
            {
                contribution.ModuleDeactivated += moduleAnswered;
                contribution.RequestModuleDeactivate(moduleRequestId);
            }
        }

        public void Dispose()
        {
            foreach (PortBase port in _ports.Values)
                port.Dispose();
        }
    }
}

using System;
using System.Collections;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Infrastructure.ApplicationService;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules
{
    /// <summary>
    /// What every port of a device application module shares: the module's configuration and
    /// sequence domain, its main port, the activation requests, the initialization handshake
    /// (InitializeServicesRequest answered by InitializeServicesResponse) and the services it
    /// provides (GetService) or requires (GetServiceClient).
    /// </summary>
    public abstract class PortBase : IDisposable
    {
        private readonly PortConnectClient _portConnectClient = new PortConnectClient();
        private Hashtable _moduleConfig = new Hashtable();
        private string _sequenceDomain;
        private MainPortBase _mainPort;
        private bool _servicesInitialized;
        protected bool _disposed;

        /// <summary>
        /// Joins the port to its module (done by the module builder before the port initializes).
        /// </summary>
        public void SetModule(MainPortBase mainPort, string sequenceDomain, Hashtable moduleConfig)
        {
            _mainPort = mainPort;
            _sequenceDomain = sequenceDomain;
            _moduleConfig = moduleConfig ?? new Hashtable();
            OnModuleSet();
        }

        /// <summary>
        /// Called once the port is joined to its module (its main port is known).
        /// </summary>
        protected virtual void OnModuleSet()
        {
        }

        /// <summary>
        /// The configuration attributes of the module (name to value).
        /// </summary>
        public Hashtable ModuleConfig { get { return _moduleConfig; } }

        /// <summary>
        /// The sequence domain of the module's co-routines.
        /// </summary>
        public string SequenceDomain { get { return _sequenceDomain; } }

        /// <summary>
        /// The sequence domain of the module's shutdown co-routines (deactivation), apart from
        /// SequenceDomain so that they neither wait for nor hold up the module's own co-routines.
        /// </summary>
        public string SequenceDomainShutdown { get { return _sequenceDomain + ".Shutdown"; } }

        /// <summary>
        /// The module's main port.
        /// </summary>
        public MainPortBase MainPort { get { return _mainPort; } }

        /// <summary>
        /// True for a port that is activated as a client (a GUI) connects to it and deactivated as
        /// the last leaves (ModuleAppWrapper.ConnectPort), not with its module.
        /// </summary>
        public virtual bool ActivatedOnConnect { get { return false; } }

        /// <summary>
        /// Activation and deactivation requests of this port.
        /// </summary>
        public PortConnectClient PortConnectClient { get { return _portConnectClient; } }

        /// <summary>
        /// The texts and images of the module (the device type named by the sequence domain unless
        /// the application sets the device application's own).
        /// </summary>
        public IResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    if (!CodiaResourceManager.IsDeviceTypeRegistered(_sequenceDomain))
                        CodiaResourceManager.RegisterDeviceType(_sequenceDomain, _sequenceDomain);
                    _resourceManager = CodiaResourceManager.GetResourceManager(_sequenceDomain, _sequenceDomain);
                }
                return _resourceManager;
            }
            set { _resourceManager = value; }
        }

        private IResourceManager _resourceManager;
        private RequiredServices _boundServices = new RequiredServices();
        private IModuleTimerServer _moduleTimerServer;

        /// <summary>
        /// The services bound to the port's required services (as handed to InitializeServicesRequest).
        /// </summary>
        public RequiredServices BoundServices { get { return _boundServices; } }

        /// <summary>
        /// The application's timer (set by the application).
        /// </summary>
        public ITimerServer ApplicationTimer { get; set; }

        /// <summary>
        /// The module's timer over the application's timer.
        /// </summary>
        public IModuleTimerServer ModuleTimerServer
        {
            get
            {
                if (_moduleTimerServer == null && ApplicationTimer != null)
                    _moduleTimerServer = new ModuleTimerServer(_sequenceDomain, _sequenceDomain, new ModuleTimerClient(), ApplicationTimer);
                return _moduleTimerServer;
            }
        }

        /// <summary>
        /// A timer of its own for a server the port creates (over the application's timer).
        /// </summary>
        protected IModuleTimerServer CreateTimer()
        {
            return new ModuleTimerServer(_sequenceDomain, _sequenceDomain, new ModuleTimerClient(), ApplicationTimer);
        }

        /// <summary>
        /// The application's server that the module's timers run on (the application timer), also
        /// the broker of the application's ports' services.
        /// </summary>
        public IApplicationServer ApplicationServer { get { return ApplicationTimer as IApplicationServer; } }

        /// <summary>
        /// The module's name (its instance, as its sequence domain and module timer name it).
        /// </summary>
        public string ModuleName { get { return _sequenceDomain; } }

        public bool GetBooleanConfigAttribute(string name)
        {
            return Convert.ToBoolean(GetConfigAttribute(name));
        }

        /// <summary>
        /// A configuration attribute of the module, or defaultValue where the configuration does not hold it.
        /// </summary>
        public string GetOptionalConfigAttribute(string name, string defaultValue)
        {
            return _moduleConfig.Contains(name) ? Convert.ToString(_moduleConfig[name]) : defaultValue;
        }

        public int GetOptionalInt32ConfigAttribute(string name, int defaultValue)
        {
            return _moduleConfig.Contains(name) ? Convert.ToInt32(_moduleConfig[name]) : defaultValue;
        }

        public uint GetOptionalUInt32ConfigAttribute(string name, uint defaultValue)
        {
            return _moduleConfig.Contains(name) ? Convert.ToUInt32(_moduleConfig[name]) : defaultValue;
        }

        public bool GetOptionalBooleanConfigAttribute(string name, bool defaultValue)
        {
            return _moduleConfig.Contains(name) ? Convert.ToBoolean(_moduleConfig[name]) : defaultValue;
        }

        /// <summary>
        /// True once the port has answered InitializeServicesRequest.
        /// </summary>
        public bool ServicesInitialized { get { return _servicesInitialized; } }

        /// <summary>
        /// A configuration attribute of the module; one the configuration does not hold breaks the contract.
        /// </summary>
        public string GetConfigAttribute(string name)
        {
            DbC.Require(this, _moduleConfig.Contains(name), "Module configuration attribute missing: " + name);
            return Convert.ToString(_moduleConfig[name]);
        }

        /// <summary>
        /// A configuration attribute of the module as a text (not translated; the configuration
        /// holds the text itself); one the configuration does not hold breaks the contract.
        /// </summary>
        public LocalizedString GetLocalizedConfigAttribute(string name)
        {
            return new UnlocalizedString(GetConfigAttribute(name));
        }

        /// <summary>
        /// The technical and the application name of the environment the device application runs
        /// in (the host's common module configuration).
        /// </summary>
        public string TechnicalFrameName { get { return Convert.ToString(_moduleConfig["TechnicalEnvironmentName"]); } }

        public string ApplicationFrameName { get { return Convert.ToString(_moduleConfig["ApplicationEnvironmentName"]); } }

        /// <summary>
        /// The module's dataset (held by its main port).
        /// </summary>
        public IModuleDataset ModuleDataset { get { return _mainPort == null || _mainPort == this ? _moduleDataset : _mainPort.ModuleDataset; } set { _moduleDataset = value; } }

        private IModuleDataset _moduleDataset;

        public uint GetUInt32ConfigAttribute(string name)
        {
            return Convert.ToUInt32(GetConfigAttribute(name));
        }

        public int GetInt32ConfigAttribute(string name)
        {
            return Convert.ToInt32(GetConfigAttribute(name));
        }

        /// <summary>
        /// Runs the port's own initialization, then hands it its required services.
        /// </summary>
        public void InitializePort(RequiredServices requiredServices)
        {
            _boundServices = requiredServices;
            InitializeOnce();
            InitializeServicesRequest(requiredServices);
        }

        private bool _initialized;

        /// <summary>
        /// Runs the port's own initialization unless it ran already (a port that hands out the
        /// clients of its required services is initialized before they are connected).
        /// </summary>
        public void InitializeOnce()
        {
            if (_initialized)
                return;
            _initialized = true;
            InitializeInternal();
            Initialize();
        }

        /// <summary>
        /// The initialization a port base does for its derived ports, before their Initialize.
        /// </summary>
        protected virtual void InitializeInternal()
        {
        }

        protected abstract void Initialize();

        protected abstract void InitializeServicesRequest(RequiredServices requiredServices);

        protected void InitializeServicesResponse()
        {
            _servicesInitialized = true;
        }

        /// <summary>
        /// The server of a service this port provides (see ProvidedServiceAttribute), for the
        /// requesting port's client. A port provides none unless it overrides this.
        /// </summary>
        public virtual IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            DbC.Fail(this, "Service not provided by this port: " + serviceName);
            return null;
        }

        /// <summary>
        /// The client this port hands to the server of a service it requires through the port
        /// alias; null when the port has none of its own.
        /// </summary>
        public virtual IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            return null;
        }

        /// <summary>
        /// Answers a deactivation request once no co-routine of the module's sequence domain runs.
        /// </summary>
        protected void DeactivateWhenNoRunningCoRoutines(int requestId)
        {
            if (CoRoutine.SequenceDomains.IsEmptyDomain(_sequenceDomain))
            {
                _portConnectClient.PortDeactivateResponse(requestId, CoDIAException.Success);
                return;
            }
            SequenceDomains.EmptyDomainEventHandler handler = null;
            handler = delegate(string domainName)
            {
                if (domainName == _sequenceDomain)
                {
                    CoRoutine.SequenceDomains.OnDomainEmpty -= handler;
                    _portConnectClient.PortDeactivateResponse(requestId, CoDIAException.Success);
                }
            };
            CoRoutine.SequenceDomains.OnDomainEmpty += handler;
        }

        /// <summary>
        /// Ends once no co-routine of the sequence domain runs (at once where none does).
        /// </summary>
        public void Sequence_WaitSequenceDomainEmpty(SequenceContext context, string sequenceDomain)
        {
            context.ContextInformation.SequenceFunction = Sequence_WaitSequenceDomainEmpty_Proxy;
            CoRoutine.ExecuteSequence(context, sequenceDomain);
        }

        [SequenceImplementationFound]
        private void Sequence_WaitSequenceDomainEmpty_Proxy(SequenceContext context)
        {
            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            string sequenceDomain = (string)context.SequenceParameters[0];
            if (context.ExecutionPosition == 0 && !CoRoutine.SequenceDomains.IsEmptyDomain(sequenceDomain))
            {
                int requestId = context.RequestIdentifier;
                SequenceDomains.EmptyDomainEventHandler handler = null;
                handler = delegate(string domainName)
                {
                    if (domainName == sequenceDomain)
                    {
                        CoRoutine.SequenceDomains.OnDomainEmpty -= handler;
                        CoRoutine.ContinueSequence(requestId);
                    }
                };
                CoRoutine.SequenceDomains.OnDomainEmpty += handler;
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// As DeactivateWhenNoRunningCoRoutines, the answer given on the application's timer thread.
        /// </summary>
        protected void DeactivateWhenNoRunningCoRoutinesSynchronized(int requestId)
        {
            ApplicationTimer timer = ApplicationTimer as ApplicationTimer;
            if (timer == null)
                DeactivateWhenNoRunningCoRoutines(requestId);
            else
                timer.Post(delegate { DeactivateWhenNoRunningCoRoutines(requestId); });
        }

        protected bool IsDisposed { get { return _disposed; } }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// A device application built from its configuration: the modules (by module name, each under
    /// an instance name that, prefixed with the application's own id, is also its sequence domain,
    /// with its configuration attributes and its ports) and the services that connect them:
    /// <code>
    /// &lt;DeviceApplication&gt;
    ///   &lt;Module instance="CommServer" name="Briririx.ZenraFenComm.DgwCommServer"&gt;
    ///     &lt;Attribute name="TransactionDelayMs" value="50" /&gt;
    ///     &lt;Port alias="CommServer" type="CommServerPort" /&gt;
    ///   &lt;/Module&gt;
    ///   &lt;Module instance="DMComm" name="Briririx.ZenraFenComm.DeviceModelCommunication"&gt;
    ///     &lt;Service port="StaticMainPort" alias="Default" type="...ITransactionManagementServer" module="CommServer" modulePort="CommServer" /&gt;
    ///   &lt;/Module&gt;
    /// &lt;/DeviceApplication&gt;
    /// </code>
    /// A module with no StaticMainPort class of its own names its main port's type (mainPort="...").
    /// A host adds the modules it provides itself (AddModule) before Start.
    /// </summary>
    public class DeviceApplication : IDisposable
    {
        private sealed class ServiceBinding
        {
            public string Module, Port, Alias, Provider, ProviderPort;
            public Type Service;
        }

        private readonly List<string> _order = new List<string>();
        private readonly Dictionary<string, ModuleAppWrapper> _modules = new Dictionary<string, ModuleAppWrapper>();
        private readonly List<ServiceBinding> _bindings = new List<ServiceBinding>();
        private readonly List<string> _ownModules = new List<string>();
        private readonly ApplicationTimer _timer;
        // the sequence domains are the process's: those of each application (e.g. of each DTM) are its own
        private readonly string _sequenceDomainPrefix = Guid.NewGuid() + ".";

        /// <summary>
        /// The application's timer.
        /// </summary>
        public ApplicationTimer Timer { get { return _timer; } }

        public DeviceApplication()
        {
            _timer = new ApplicationServer(this);
        }

        /// <summary>
        /// The application its configuration describes; each module's configuration starts from
        /// the host's common module configuration (e.g. SharedDataPath), if given.
        /// </summary>
        public static DeviceApplication Load(XmlDocument configuration, Hashtable commonModuleConfig = null)
        {
            DeviceApplication application = new DeviceApplication();
            foreach (XmlElement module in configuration.SelectNodes("/DeviceApplication/Module"))
            {
                string instance = module.GetAttribute("instance");
                Hashtable moduleConfig = new Hashtable(commonModuleConfig ?? new Hashtable());
                foreach (XmlElement attribute in module.SelectNodes("Attribute"))
                    moduleConfig[attribute.GetAttribute("name")] = attribute.GetAttribute("value");
                ModuleAppWrapper wrapper = module.HasAttribute("mainPort")
                    ? new ModuleAppWrapper(module.GetAttribute("name"), application._sequenceDomainPrefix + instance, moduleConfig, application._timer, (BasicBaseModules.MainPortBase)Activator.CreateInstance(ModuleAppWrapper.FindType(module.GetAttribute("mainPort"))))
                    : new ModuleAppWrapper(module.GetAttribute("name"), application._sequenceDomainPrefix + instance, moduleConfig, application._timer);
                application.AddModule(instance, wrapper);
                application._ownModules.Add(instance);
                foreach (XmlElement port in module.SelectNodes("Port"))
                    wrapper.AddPort(port.GetAttribute("alias"), port.GetAttribute("type"));
                application.AddServices(module, instance);
            }
            return application;
        }

        /// <summary>
        /// Adds the services that the Service elements of a module's element (or of the host's
        /// element, for the host's module) name for the module instance.
        /// </summary>
        public void AddServices(XmlElement module, string instance)
        {
            foreach (XmlElement service in module.SelectNodes("Service"))
            {
                Type serviceType = ModuleAppWrapper.FindType(service.GetAttribute("type"));
                DbC.Require(this, serviceType != null, "Service type not found: " + service.GetAttribute("type"));
                _bindings.Add(new ServiceBinding
                {
                    Module = instance,
                    Port = Attribute(service, "port", ModuleAppWrapper.MainPortAlias),
                    Alias = service.GetAttribute("alias"),
                    Service = serviceType,
                    Provider = service.GetAttribute("module"),
                    ProviderPort = Attribute(service, "modulePort", ModuleAppWrapper.MainPortAlias)
                });
            }
        }

        private static string Attribute(XmlElement element, string name, string defaultValue)
        {
            return element.HasAttribute(name) ? element.GetAttribute(name) : defaultValue;
        }

        /// <summary>
        /// Adds a module under its instance name (e.g. one of the host's).
        /// </summary>
        public void AddModule(string instance, ModuleAppWrapper module)
        {
            DbC.Require(this, !_modules.ContainsKey(instance), "Module instance used twice: " + instance);
            _modules.Add(instance, module);
            _order.Add(instance);
        }

        /// <summary>
        /// The modules in the order they were added.
        /// </summary>
        public IEnumerable<ModuleAppWrapper> Modules
        {
            get
            {
                foreach (string instance in _order)
                    yield return _modules[instance];
            }
        }

        /// <summary>
        /// Gives each module its part of a project saved before CoDIA (the transfer persistence a
        /// DTM's persistence converter makes of it): the part of a module name goes to the modules
        /// of that name; moduleAliases maps the names of earlier versions to the current ones (to
        /// null: the module is gone, its part is dropped). Once all parts are loaded, each module
        /// is told (OnPersistenceSet; a module without a part keeps its defaults).
        /// </summary>
        public void LoadPreCoDIAPersistence(byte[] transferPersistence, IDictionary moduleAliases)
        {
            PreCoDIATransferPersistence.PreCoDIATransferPersistence persistence = new PreCoDIATransferPersistence.Converter().FromByteArray(transferPersistence);
            if (persistence.PreCoDIAModulePersistence == null)
                return;
            foreach (PreCoDIATransferPersistence.PreCoDIATransferPersistencePreCoDIAModulePersistence part in persistence.PreCoDIAModulePersistence)
            {
                string moduleName = part.CoDIAModuleName;
                if (moduleAliases != null && moduleAliases.Contains(moduleName))
                    moduleName = moduleAliases[moduleName] as string;
                if (moduleName == null)
                    continue;
                foreach (ModuleAppWrapper module in Modules)
                    if (module.ModuleName == moduleName)
                        module.MainPort.LoadPreCoDIAPersistence(part.Data, part.Version, part.Format);
            }
            OnPersistenceSet(Modules);
        }

        /// <summary>
        /// Tells the modules that their datasets were given their data (a device model then starts
        /// its parameters adapter, which reads both datasets): after a project is loaded, or on
        /// InitNew (the defaults).
        /// </summary>
        public void OnPersistenceSet(IEnumerable<ModuleAppWrapper> modules)
        {
            foreach (ModuleAppWrapper module in new List<ModuleAppWrapper>(modules))
                module.MainPort.OnPersistenceSet();
        }

        /// <summary>
        /// The project data of the modules: the persistence of each module's dataset (its persistent
        /// data objects, see DataObjectPersistenceManager.Save) under the module's instance name:
        /// &lt;DeviceApplication&gt;&lt;Module instance="..."&gt;&lt;Dataset Version="..."&gt;...
        /// </summary>
        public XmlDocument SavePersistence()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("DeviceApplication"));
            foreach (string instance in _order)
            {
                PrireLin.Frameworks.BaseModules.DataObjectPersistenceManager persistence = PersistenceOf(_modules[instance]);
                if (persistence == null)
                    continue;
                XmlElement module = (XmlElement)root.AppendChild(doc.CreateElement("Module"));
                module.SetAttribute("instance", instance);
                module.AppendChild(doc.ImportNode(persistence.Save().DocumentElement, true));
            }
            return doc;
        }

        /// <summary>
        /// Takes the project data SavePersistence gave back into the modules' datasets (instances the
        /// application no longer holds are passed over); each module that took its part is told
        /// (OnPersistenceSet).
        /// </summary>
        public void LoadPersistence(XmlDocument doc)
        {
            List<ModuleAppWrapper> loaded = new List<ModuleAppWrapper>();
            foreach (XmlElement part in doc.DocumentElement.SelectNodes("Module"))
            {
                ModuleAppWrapper module;
                XmlElement dataset = part.SelectSingleNode("*") as XmlElement;
                if (!_modules.TryGetValue(part.GetAttribute("instance"), out module) || PersistenceOf(module) == null || dataset == null)
                    continue;
                XmlDocument datasetDoc = new XmlDocument();
                datasetDoc.AppendChild(datasetDoc.ImportNode(dataset, true));
                PersistenceOf(module).Load(datasetDoc);
                loaded.Add(module);
            }
            // told once all are loaded
            OnPersistenceSet(loaded);
        }

        private static PrireLin.Frameworks.BaseModules.DataObjectPersistenceManager PersistenceOf(ModuleAppWrapper module)
        {
            BasicBaseModules.TransactionalDataObjectContainerDatasetBase transactional = module.MainPort.ModuleDataset as BasicBaseModules.TransactionalDataObjectContainerDatasetBase;
            if (transactional != null)
                return transactional.DatasetManager.PersistenceManager;
            PrireLin.Frameworks.BaseModules.DataObjectContainerDatasetBase dataset = module.MainPort.ModuleDataset as PrireLin.Frameworks.BaseModules.DataObjectContainerDatasetBase;
            return dataset == null || dataset.DatasetManager == null ? null : dataset.DatasetManager.PersistenceManager;
        }

        public ModuleAppWrapper GetModule(string instance)
        {
            ModuleAppWrapper module;
            DbC.Require(this, _modules.TryGetValue(instance, out module), "No module instance " + instance);
            return module;
        }

        /// <summary>
        /// Connects the configured services (the requiring port's client to the providing port's
        /// server), initializes every module and activates it; the result of the activation. A
        /// providing port whose own services are all connected is initialized before it gives its
        /// server (the stand-alone host's ports build theirs from what their initialization gets).
        /// </summary>
        public CoDIAException Start()
        {
            List<ServiceBinding> open = new List<ServiceBinding>(_bindings);
            while (open.Count > 0)
            {
                ServiceBinding binding = open.Find(b => !open.Exists(w => w.Module == b.Provider && w.Port == b.ProviderPort)) ?? open[0];
                open.Remove(binding);
                if (!open.Exists(w => w.Module == binding.Provider && w.Port == binding.ProviderPort))
                {
                    // the module's main port first where it can be
                    if (!open.Exists(w => w.Module == binding.Provider && w.Port == ModuleAppWrapper.MainPortAlias))
                        GetModule(binding.Provider).InitializeServicesRequest(ModuleAppWrapper.MainPortAlias);
                    GetModule(binding.Provider).InitializeServicesRequest(binding.ProviderPort);
                }
                ModuleAppWrapper requirer = GetModule(binding.Module);
                IAbstractClient client = requirer.GetServiceClient(binding.Port, binding.Alias, binding.Service);
                IAbstractServer server = GetModule(binding.Provider).GetService(binding.ProviderPort, binding.Service, client);
                requirer.BindRequiredService(binding.Port, binding.Alias, binding.Service, server);
                ModuleAppWrapper provider = GetModule(binding.Provider);
                requirer.BindRequiredServiceProvider(binding.Port, binding.Alias, binding.Service, c => provider.GetService(binding.ProviderPort, binding.Service, c));
            }
            foreach (string instance in _order)
                DbC.Assert(this, _modules[instance].InitializeServicesRequest(), "Module did not initialize: " + instance);
            return ChangeState(true);
        }

        /// <summary>
        /// Deactivates the modules (last started first).
        /// </summary>
        public CoDIAException Stop()
        {
            return ChangeState(false);
        }

        private CoDIAException ChangeState(bool activate)
        {
            CoDIAException first = CoDIAException.Success;
            List<string> order = new List<string>(_order);
            if (!activate)
                order.Reverse();
            foreach (string instance in order)
            {
                CoDIAException result = null;
                ManualResetEvent answered = new ManualResetEvent(false);
                Action<CoDIAException> done = delegate(CoDIAException r) { result = r; answered.Set(); };
                if (activate)
                    _modules[instance].Activate(done);
                else
                    _modules[instance].Deactivate(done);
                // the modules' requests to the GUI thread (e.g. the host's messages) are served meanwhile
                while (!answered.WaitOne(20))
                    System.Windows.Forms.Application.DoEvents();
                if (!result.IsSuccess() && first.IsSuccess())
                    first = result;
            }
            return first;
        }

        public void Dispose()
        {
            foreach (string instance in _ownModules)
                _modules[instance].Dispose();
            _timer.Dispose();
        }
    }
}

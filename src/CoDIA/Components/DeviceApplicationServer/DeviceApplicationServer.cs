/*
 * Runs one device application for a stand-alone host and answers each lifetime request to the
 * client that InitializeRequest stores, so that request has to come first. Factory registers the
 * device type's texts and returns a server. InitializeApplicationRequest then builds the
 * application on a background thread: it loads the folder's configuration, wraps the Host element
 * into a host module served by a HostApplicationServer, adds that module and starts the
 * application. Control, persistence and release requests work on the application built there. Most
 * answers are queued on the thread pool, so they reach the client after the request method has
 * returned.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AssemblyUtils;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Infrastructure.ApplicationLifetimeService;
using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;
using BrinoLin.Services.Infrastructure.Base.DataPersistencyService;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;

namespace CoDIA.Components.DeviceApplicationServer
{
    /// <summary>
    /// Runs the device application of a stand-alone host: built from the configuration in its folder
    /// (DeviceApplication.xml, see DeviceApplication.Load) with the host's own module, whose Host
    /// element holds the module's attributes, ports and services and names its main port
    /// (mainPort) and dataset (dataset) types:
    /// <code>
    /// &lt;Host mainPort="...StandAloneBusinessObjectMainPort" dataset="...Dataset"&gt;
    ///   &lt;Attribute name="DtmInformation.SupportedLanguages" value="1033" /&gt;
    ///   &lt;Service alias="FunctionManager" type="...IFunctionExecutionServer" module="FunctionManager" /&gt;
    /// &lt;/Host&gt;
    /// </code>
    /// The answers go to the client of InitializeRequest.
    /// </summary>
    public class DeviceApplicationServer : IApplicationLifetimeServer
    {
        /// <summary>
        /// LoadConfiguration joins this name to the device application folder to find the
        /// configuration file.
        /// </summary>
        public const string ConfigurationFileName = "DeviceApplication.xml";

        /// <summary>
        /// Creates the server of a device application (and registers the device type's texts).
        /// </summary>
        public static class Factory
        {
            public static IApplicationLifetimeServer Create(AssemblyResolver resolver, string deviceType, string instanceId, string deviceApplicationPath, string frameworkPath, string resourcesPath, Hashtable commonModuleConfig, ISynchronizeInvoke invoke)
            {
                // The device type is registered before the server exists, so that Start can look
                // up its resource manager under the same device type and instance id.
                CodiaResourceManager.RegisterDeviceType(deviceType, instanceId);
                foreach (EmbeddedResXAttribute resource in typeof(DeviceApplicationServer).Assembly.GetCustomAttributes(typeof(EmbeddedResXAttribute), true))
                    CodiaResourceManager.RegisterResourceFile(deviceType, typeof(DeviceApplicationServer).Assembly.ToString(), resource.ResourceNamespace);
                return new DeviceApplicationServer(deviceApplicationPath, commonModuleConfig, deviceType, instanceId);
            }
        }

        private readonly string _deviceApplicationPath;
        private readonly Hashtable _commonModuleConfig;
        private readonly string _deviceType;
        private readonly string _instanceId;
        private HostApplicationServer _hostApplicationServer;
        private IApplicationLifetimeClient _client;
        private DeviceApplication _application;
        /// <summary>
        /// Starts empty rather than null, so a GetPersistentDataRequest that comes before any set
        /// answers zero bytes with version 0 and format 0.
        /// </summary>
        private byte[] _persistentData = new byte[0];
        private int _dataEncodingVersion;
        private int _dataEncodingFormat;

        private DeviceApplicationServer(string deviceApplicationPath, Hashtable commonModuleConfig, string deviceType, string instanceId)
        {
            _deviceType = deviceType;
            _instanceId = instanceId;
            _deviceApplicationPath = deviceApplicationPath;
            // A null table becomes an empty one, because Start copies it with the
            // Hashtable(IDictionary) constructor, which throws on null.
            _commonModuleConfig = commonModuleConfig ?? new Hashtable();
        }

        public void InitializeRequest(int requestId, IApplicationInitializationClient client, IDictionary moduleAliases)
        {
            // The cast throws when the client is not a lifetime client. Every later answer goes
            // through _client, so any request that comes before this one fails on a null
            // reference.
            _client = (IApplicationLifetimeClient)client;
            Answer(delegate { _client.InitializeResponse(requestId, CoDIAException.Success); });
        }

        /// <summary>
        /// Builds and starts the application on a thread of its own (the modules' activation
        /// answers may need the GUI thread of the caller).
        /// </summary>
        public void InitializeApplicationRequest(int requestId, string hostModuleName, object hostModuleInitializationData)
        {
            // Every exception from Start becomes the result. The response is sent from this
            // thread, not queued. As a background thread it does not keep the process alive.
            new Thread(delegate()
            {
                CoDIAException result;
                try
                {
                    result = Start(hostModuleName, hostModuleInitializationData);
                }
                catch (Exception ex)
                {
                    Log.Error(this, "Device application cannot be started", ex);
                    // A CoDIAException is passed on as it is; any other exception is wrapped by
                    // its message only.
                    result = ex as CoDIAException ?? new CoDIAException(ex.Message);
                }
                _client.InitializeApplicationResponse(requestId, result);
            }) { IsBackground = true, Name = "DeviceApplicationStart" }.Start();
        }

        private CoDIAException Start(string hostModuleName, object hostModuleInitializationData)
        {
            // The contract check throws when the configuration file is missing, and the thread's
            // catch turns that into the result.
            XmlDocument configuration = ApplicationInformation.ApplicationInformation.LoadConfiguration(_deviceApplicationPath);
            _application = DeviceApplication.Load(configuration, _commonModuleConfig);
            // Without a Host element, a detached empty element stands in. Attribute, port and
            // service lookups then find nothing, and the main port falls back to its default name.
            XmlElement hostElement = (XmlElement)configuration.SelectSingleNode("/DeviceApplication/Host") ?? configuration.CreateElement("Host");
            // Host attributes overlay a copy of the common configuration, so a Host attribute wins
            // on the same name. For example, common X=a with a Host attribute X=b gives X=b.
            Hashtable hostConfig = new Hashtable(_commonModuleConfig);
            foreach (XmlElement attribute in hostElement.SelectNodes("Attribute"))
                hostConfig[attribute.GetAttribute("name")] = attribute.GetAttribute("value");
            // Without a mainPort attribute, a host module named "Host" looks for the type "Host."
            // followed by the main port alias.
            string mainPortName = hostElement.HasAttribute("mainPort") ? hostElement.GetAttribute("mainPort") : hostModuleName + "." + ModuleAppWrapper.MainPortAlias;
            Type mainPortType = ModuleAppWrapper.FindType(mainPortName);
            DbC.Require(this, mainPortType != null, "Host main port type not found: " + mainPortName);
            // Finds the first Service element whose type is the function execution server. Its
            // module attribute names the function manager instance, or null when there is none.
            XmlElement functionManager = (XmlElement)hostElement.SelectSingleNode("Service[@type='" + typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer).FullName + "']");
            _hostApplicationServer = new HostApplicationServer(_application, hostConfig, CodiaResourceManager.GetResourceManager(_deviceType, _instanceId),
                functionManager == null ? null : functionManager.GetAttribute("module"));
            // The host module uses its module name as its instance name. The main port comes from
            // a parameterless constructor, and the cast throws when the type is no MainPortBase.
            ModuleAppWrapper host = new ModuleAppWrapper(hostModuleName, hostModuleName, hostConfig, _hostApplicationServer, (MainPortBase)Activator.CreateInstance(mainPortType));
            host.ModuleData = hostModuleInitializationData;
            // The dataset is optional, but when it is named its type has to resolve.
            if (hostElement.HasAttribute("dataset"))
            {
                Type datasetType = ModuleAppWrapper.FindType(hostElement.GetAttribute("dataset"));
                DbC.Require(this, datasetType != null, "Host dataset type not found: " + hostElement.GetAttribute("dataset"));
                host.MainPort.ModuleDataset = (IModuleDataset)Activator.CreateInstance(datasetType);
            }
            foreach (XmlElement port in hostElement.SelectNodes("Port"))
                host.AddPort(port.GetAttribute("alias"), port.GetAttribute("type"));
            // The host module is added before its services are wired from the Host element and
            // before Start.
            _application.AddModule(hostModuleName, host);
            _application.AddServices(hostElement, hostModuleName);
            return _application.Start();
        }

        /// <summary>
        /// The control of a GUI module: the GUI form whose namespace is the module's name, where
        /// the host's configuration names the port the module works on (see HostApplicationServer).
        /// </summary>
        public void GetControlFactoryRequest(int requestId, string moduleName)
        {
            // The search runs only after Start has created the host server and only when the host
            // configuration maps the module to a port. Otherwise the client gets an error answer.
            Type controlType = null;
            if (_hostApplicationServer != null && _hostApplicationServer.GetGuiPort(moduleName) != null)
                controlType = FindControlType(moduleName);
            if (controlType == null)
                Answer(delegate { _client.GetControlFactoryResponse(requestId, new CoDIAException("No control module " + moduleName), null); });
            else
                Answer(delegate { _client.GetControlFactoryResponse(requestId, CoDIAException.Success, new ControlFactory(controlType)); });
        }

        private static Type FindControlType(string moduleName)
        {
            // The first matching type in assembly enumeration order wins.
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                    continue;
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException exception)
                {
                    // A partial load still yields the types that did load. Those that failed are
                    // null entries, which the loop skips.
                    types = exception.Types;
                }
                foreach (Type type in types)
                    if (type != null && type.Namespace == moduleName && !type.IsAbstract && typeof(PrireLin.Frameworks.GUIBase.BaseControls.BaseForm).IsAssignableFrom(type))
                        return type;
            }
            return null;
        }

        /// <summary>
        /// Stops the application on a thread of its own, as it is started: a module's deactivation
        /// waits for its sequences to end, among them those of the asking host's own sequence that
        /// goes on meanwhile (a GUI whose closing terminates its host).
        /// </summary>
        public void ReleaseApplicationRequest(int requestId)
        {
            new Thread(delegate()
            {
                // A release with no running application still answers success.
                CoDIAException result = CoDIAException.Success;
                if (_application != null)
                {
                    result = _application.Stop();
                    // The application is disposed and dropped even when Stop failed; Stop's result
                    // is what the client receives.
                    _application.Dispose();
                    _application = null;
                }
                _client.ReleaseApplicationResponse(requestId, result);
            }) { IsBackground = true, Name = "DeviceApplicationStop" }.Start();
        }

        /// <summary>
        /// Disposes without stopping and sends no answer.
        /// </summary>
        public void ReleaseNotification()
        {
            if (_application != null)
                _application.Dispose();
            _application = null;
        }

        /// <summary>
        /// The answer comes after the request has returned (the asking sequence has yielded), from
        /// another thread, as from a server of its own.
        /// </summary>
        private static void Answer(WaitCallback answer)
        {
            // The pool thread runs the callback later with a null state, so the response can
            // arrive after the request method has returned.
            ThreadPool.QueueUserWorkItem(answer);
        }

        public void SetLanguage(int lcid)
        {
            // Only the calling thread's UI culture changes. An unknown lcid makes CultureInfo
            // throw.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lcid);
        }

        /// <summary>
        /// The modules' data are set: each main port is told.
        /// </summary>
        private void PersistenceSet()
        {
            // This reads _application directly, so the data requests that call it need a loaded
            // application.
            foreach (ModuleAppWrapper module in _application.Modules)
                module.MainPort.OnPersistenceSet();
        }

        public void SetDefaultDataRequest(int requestId)
        {
            // Default data only empties the stored bytes; the encoding version and format keep
            // their last values.
            _persistentData = new byte[0];
            PersistenceSet();
            Answer(delegate { _client.SetDefaultDataResponse(requestId, CoDIAException.Success); });
        }

        public void GetPersistentDataRequest(int requestId)
        {
            // The local copy makes the queued answer send the bytes held at request time. The
            // version and format fields are read only when the answer runs.
            byte[] data = _persistentData;
            Answer(delegate { _client.GetPersistentDataResponse(requestId, CoDIAException.Success, data, _dataEncodingVersion, _dataEncodingFormat); });
        }

        public void SetPersistentDataRequest(int requestId, byte[] data, int dataEncodingVersion, int dataEncodingFormat)
        {
            // The caller's array is stored by reference, not copied.
            _persistentData = data;
            _dataEncodingVersion = dataEncodingVersion;
            _dataEncodingFormat = dataEncodingFormat;
            PersistenceSet();
            Answer(delegate { _client.SetPersistentDataResponse(requestId, CoDIAException.Success); });
        }

        public void AbortWorkerThreads()
        {
            // Does nothing before the application is started or after it is released.
            if (_application != null)
                foreach (ModuleAppWrapper module in _application.Modules)
                    module.MainPort.StatemachineContribution.AbortModuleWorkerThreads();
        }
    }
}

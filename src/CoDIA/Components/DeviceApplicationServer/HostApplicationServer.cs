using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation.Clients.Infrastructure.Base;
using BrinoLin.Services.Infrastructure.ApplicationService;
using BrinoLin.Services.Infrastructure.Base.ServiceProvider;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace CoDIA.Components.DeviceApplicationServer
{
    /// <summary>
    /// The application server the stand-alone host's own module works with: the device
    /// application's server, where the host opens the control port of a GUI module it created
    /// (ControlPort, with the control in its initialization data) binds the control to the port of
    /// a module that the host's configuration names for the GUI module ("instance/port", e.g.
    /// Briririx.Fdh1.Gui.Licensing = DeviceModel/LicensingGui): the GUI module gets that port's
    /// subscription and data access servers and the port is connected until the control port is
    /// closed. A function the GUI module invokes (e.g. the online GUI's Check Segment) goes to the
    /// function manager the host works with, which has the host open its GUI in turn.
    /// </summary>
    public class HostApplicationServer : IApplicationServer
    {
        private readonly DeviceApplication _application;
        private readonly IDictionary _hostConfig;
        private readonly IResourceManager _resourceManager;
        private readonly Dictionary<int, string[]> _controlPorts = new Dictionary<int, string[]>();
        private int _lastControlPortId = 1000000;
        private readonly string _functionManager;
        private IFunctionExecutionServer _functionExecution;
        private int _requestId;

        /// <summary>
        /// The function manager's answers to the functions the GUI modules invoke: the function
        /// runs on by itself (its GUI is the host's).
        /// </summary>
        private sealed class FunctionClient : IFunctionExecutionClient
        {
            public void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
            {
                if (!result.IsSuccess())
                    BrinoLin.Infrastructure.Logging.Log.Warn(this, "Function invoked by a GUI module failed", result);
            }

            public void FunctionFinishedNotification(CoDIAException error, FunctionInstanceHandle functionHandle, FunctionResult functionResult)
            {
            }

            public void CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
            {
            }

            public void ProgressNotification(FunctionInstanceHandle functionHandle, uint percent)
            {
            }
        }

        /// <param name="functionManager">The module instance that executes the host's functions.</param>
        public HostApplicationServer(DeviceApplication application, IDictionary hostConfig, IResourceManager resourceManager, string functionManager)
        {
            _application = application;
            _hostConfig = hostConfig;
            _resourceManager = resourceManager;
            _functionManager = functionManager;
        }

        private void InvokeFunction(object sender, DtmFunctionInvokedEventArgs e)
        {
            if (_functionManager == null)
                return;
            if (_functionExecution == null)
                _functionExecution = (IFunctionExecutionServer)_application.GetModule(_functionManager).GetService(null, typeof(IFunctionExecutionServer), new FunctionClient());
            _functionExecution.InvokeFunctionRequest(Interlocked.Increment(ref _requestId), new FunctionIdentifier(e.FunctionName), null);
        }

        private IApplicationServer Server
        {
            get { return (IApplicationServer)_application.Timer; }
        }

        /// <summary>
        /// The module instance and port the configuration names for a GUI module; null where it
        /// names none.
        /// </summary>
        public string[] GetGuiPort(string moduleName)
        {
            string port = moduleName == null ? null : _hostConfig[moduleName] as string;
            return port == null ? null : port.Split('/');
        }

        public void OpenPortRequest(int requestId, string requesterModuleId, string portName)
        {
            Server.OpenPortRequest(requestId, requesterModuleId, ParametersPort(portName));
        }

        /// <summary>
        /// A port of the host's own that its configuration names as ports of modules ("instance/port",
        /// several separated by ';'; e.g. OfflineParameters, whose data access the host form gives an
        /// offline GUI's segment and reads its results by): the one of them a GUI module's control
        /// was bound to last, else the first.
        /// </summary>
        private string ParametersPort(string portName)
        {
            string ports = _hostConfig[portName] as string;
            if (ports == null)
                return portName;
            string[] candidates = ports.Split(';');
            lock (_controlPorts)
            {
                for (int id = _lastControlPortId; id > 1000000; id--)
                {
                    string[] open;
                    if (_controlPorts.TryGetValue(id, out open) && Array.IndexOf(candidates, open[0] + "/" + open[1]) >= 0)
                        return open[0] + "/" + open[1];
                }
            }
            return candidates[0];
        }

        public void OpenPortRequest(int requestId, string requesterModuleId, string portName, PortInitializationData portInitData)
        {
            ControlPortInitializationData control = portInitData as ControlPortInitializationData;
            if (portName != WellKnownPortNames.ControlPort || control == null)
            {
                Server.OpenPortRequest(requestId, requesterModuleId, portName, portInitData);
                return;
            }
            CoDIAException result = CoDIAException.Success;
            int portId = 0;
            string[] port = GetGuiPort(control.ProviderModuleName);
            BaseForm gui = control.Control as BaseForm;
            if (port == null || port.Length != 2 || gui == null)
            {
                result = new CoDIAException("No port for the control module " + control.ProviderModuleName);
            }
            else
            {
                // the control is the host's, made on its GUI thread: it is bound here, on that thread
                ModuleAppWrapper module = _application.GetModule(port[0]);
                IExtendedBaseSubscriptionServer subscriptions = (IExtendedBaseSubscriptionServer)module.GetService(port[1], typeof(IExtendedBaseSubscriptionServer), gui.GuiManager);
                IDataAccessServer dataAccess = (IDataAccessServer)module.GetService(port[1], typeof(IDataAccessServer), gui.GuiManager);
                module.ConnectPort(port[1]);
                gui.Initialize(_resourceManager, subscriptions, dataAccess);
                InteractionManager interaction = gui.GuiManager.InteractionManager as InteractionManager;
                if (interaction != null)
                    interaction.DtmFunctionInvoked += InvokeFunction;
                lock (_controlPorts)
                {
                    portId = ++_lastControlPortId;
                    _controlPorts[portId] = port;
                }
            }
            Answer(delegate { CoRoutine.ContinueSequence(requestId, new ServiceProviderClientData.OpenPortResponse(requestId, result, portId)); });
        }

        public void ClosePortRequest(int requestId, int portId)
        {
            string[] port;
            lock (_controlPorts)
            {
                if (_controlPorts.TryGetValue(portId, out port))
                    _controlPorts.Remove(portId);
            }
            if (port == null)
            {
                Server.ClosePortRequest(requestId, portId);
                return;
            }
            _application.GetModule(port[0]).DisconnectPort(port[1]);
            Answer(delegate { CoRoutine.ContinueSequence(requestId, new ServiceProviderClientData.ClosePortResponse(requestId, CoDIAException.Success)); });
        }

        /// <summary>The answer comes after the request has returned, as the server's do.</summary>
        private static void Answer(WaitCallback answer)
        {
            ThreadPool.QueueUserWorkItem(answer);
        }

        public void GetServiceRequest(int requestId, int portId, string requesterModuleId, string portName, Type service, IAbstractClient serviceClient)
        {
            Server.GetServiceRequest(requestId, portId, requesterModuleId, portName, service, serviceClient);
        }

        public void ReleaseServiceRequest(int requestId, int portId, string requesterModuleId, string portName, Type service)
        {
            Server.ReleaseServiceRequest(requestId, portId, requesterModuleId, portName, service);
        }

        public void DelayRequest(int requestId, string moduleName, TimeSpan delay)
        {
            Server.DelayRequest(requestId, moduleName, delay);
        }

        public void SynchronizeRequest(int requestId, string moduleName)
        {
            Server.SynchronizeRequest(requestId, moduleName);
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace PrireLin.Components.FdtHost
{
    /// <summary>
    /// The module an FDT host (the DTM) adds to its device application as "Host": it shows the
    /// modules' messages to the user and opens their GUI functions (the developers' Crash DTM fails
    /// the DTM, as in the stand-alone host). A GUI module is the BaseForm
    /// class in the namespace of the module's name; it works on the port that the module
    /// configuration names for it (key: the GUI module, value: "instance/port alias") and is
    /// handed to the host's owner (GuiOpened) until it is disposed, which ends the function.
    /// The host works on the thread that created it (the frame's GUI thread): a request of
    /// another thread (a module's worker) is handed to that thread and served there. The DTM's
    /// dataset synchronization and topology management are the frame's (FrameDataSynchronizationServer,
    /// FrameTopologyManagementServer).
    /// </summary>
    [ProvidedService(typeof(IMessagingServer), typeof(IMessagingClient))]
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    [ProvidedService(typeof(IDataSynchronizationServer), typeof(IDataSynchronizationClient))]
    [ProvidedService(typeof(ITopologyManagementServer), typeof(ITopologyManagementClient))]
    public class StaticMainPort : MainPortBase
    {
        [Serializable]
        private sealed class GuiFunctionHandle : FunctionInstanceHandle
        {
            public readonly int Key;
            public readonly string ModuleName;

            public GuiFunctionHandle(int key, string moduleName)
            {
                Key = key;
                ModuleName = moduleName;
            }

            protected override void OnGetHashData(ArrayList customHashFields)
            {
                customHashFields.Add(Key);
                customHashFields.Add(ModuleName);
            }
        }

        private sealed class Messaging : IMessagingServer
        {
            private readonly StaticMainPort _port;
            private readonly IMessagingClient _client;

            public Messaging(StaticMainPort port, IMessagingClient client)
            {
                _port = port;
                _client = client;
            }

            public void ShowErrorMessageRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description)
            {
                if (_port.OnGuiThread(delegate { ShowErrorMessageRequest(requestId, title, description); }))
                    return;
                MessageBox.Show(Text(description), Text(title), MessageBoxButtons.OK, MessageBoxIcon.Error);
                _client.ShowErrorMessageResponse(requestId, CoDIAException.Success);
            }

            public void ShowInputDialogRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton)
            {
                if (_port.OnGuiThread(delegate { ShowInputDialogRequest(requestId, title, description, icon, buttons, defaultButton); }))
                    return;
                MessageBoxButtons shown = buttons == InputDialogButtons.Ok ? MessageBoxButtons.OK
                    : buttons == InputDialogButtons.OkCancel ? MessageBoxButtons.OKCancel
                    : (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), buttons.ToString());
                MessageBoxIcon shownIcon = icon == InputDialogIcon.Information ? MessageBoxIcon.Information
                    : icon == InputDialogIcon.Exclamation ? MessageBoxIcon.Exclamation
                    : icon == InputDialogIcon.Error ? MessageBoxIcon.Error : MessageBoxIcon.Question;
                DialogResult answer = MessageBox.Show(Text(description), Text(title), shown, shownIcon);
                InputDialogButton pressed = answer == DialogResult.OK ? InputDialogButton.Ok
                    : answer == DialogResult.None ? InputDialogButton.NoButton
                    : (InputDialogButton)Enum.Parse(typeof(InputDialogButton), answer.ToString());
                _client.ShowInputDialogResponse(requestId, CoDIAException.Success, pressed);
            }

            private static string Text(LocalizedStringValue text)
            {
                return text == null || text.Value == null ? string.Empty : text.Value.ToString();
            }
        }

        private sealed class GuiFunctions : IFunctionExecutionServer
        {
            private readonly StaticMainPort _port;
            private readonly IFunctionExecutionClient _client;
            private readonly Dictionary<FunctionInstanceHandle, BaseForm> _running = new Dictionary<FunctionInstanceHandle, BaseForm>();

            public GuiFunctions(StaticMainPort port, IFunctionExecutionClient client)
            {
                _port = port;
                _client = client;
            }

            public void InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
            {
                if (_port.OnGuiThread(delegate { InvokeFunctionRequest(requestId, functionIdentifier, parameters); }))
                    return;
                // the developers' function of the function managers, run by the host (as the stand-alone host does)
                if (functionIdentifier.FunctionName == PrireLin.Frameworks.FunctionManager.PrireLinFunctionDescriptor.CrashDtmFunctionName)
                    DbC.Fail(this, "DTM crashed by host function \"Crash DTM\"");
                GuiFunctionHandle handle = new GuiFunctionHandle(++_port._key, functionIdentifier.ModuleName);
                BaseForm gui = _port.CreateGui(functionIdentifier.ModuleName, parameters as FunctionOpenParameters);
                if (gui == null)
                {
                    _client.InvokeFunctionResponse(requestId, new CoDIAException("The host opens no function " + functionIdentifier.FunctionName + " (GUI module: " + functionIdentifier.ModuleName + ")"), handle);
                    return;
                }
                _running.Add(handle, gui);
                gui.Disposed += delegate
                {
                    if (_running.Remove(handle))
                        _client.FunctionFinishedNotification(CoDIAException.Success, handle, null);
                };
                _client.InvokeFunctionResponse(requestId, CoDIAException.Success, handle);
                if (_port.GuiOpened != null)
                    _port.GuiOpened(gui, functionIdentifier.FunctionName);
            }

            public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
            {
                if (_port.OnGuiThread(delegate { CancelRequest(requestId, functionHandle); }))
                    return;
                BaseForm gui;
                if (!_running.TryGetValue(functionHandle, out gui))
                {
                    _client.CancelResponse(requestId, new CoDIAException("The function is not running"), functionHandle);
                    return;
                }
                _client.CancelResponse(requestId, CoDIAException.Success, functionHandle);
                gui.Dispose();
            }
        }

        private int _key;
        private EUserCapabilities _userCapabilities;
        private readonly List<BaseForm> _guis = new List<BaseForm>();
        // a control of the GUI thread (the thread that created the host), whose handle marshals
        private readonly Control _guiThread = new Control();

        public StaticMainPort()
        {
            // the handle is made on this thread now; InvokeRequired compares against it
            GC.KeepAlive(_guiThread.Handle);
        }

        /// <summary>
        /// Hands the call to the GUI thread and gives true where the current thread is another one;
        /// false: the caller is on the GUI thread and goes on itself.
        /// </summary>
        private bool OnGuiThread(MethodInvoker call)
        {
            if (!_guiThread.InvokeRequired)
                return false;
            _guiThread.BeginInvoke(call);
            return true;
        }

        /// <summary>
        /// The frame the DTM is in and the DTM's system tag there (set by the host).
        /// </summary>
        public Jigfdt.Fdt100.IFdtContainer Frame { get; set; }

        public string SystemTag { get; set; }

        /// <summary>
        /// The application whose modules serve the GUI modules (set by the host).
        /// </summary>
        public DeviceApplication Application { get; set; }

        /// <summary>
        /// Raised with each GUI module the host opened and the name of its function, to be shown
        /// by the host's owner.
        /// </summary>
        public event Action<Control, string> GuiOpened;

        /// <summary>
        /// The user capabilities the host hands on to the GUI modules it opens and has open
        /// (e.g. the service level while the DTM's service mode is switched on).
        /// </summary>
        public EUserCapabilities UserCapabilities
        {
            get { return _userCapabilities; }
            set
            {
                _userCapabilities = value;
                foreach (BaseForm gui in _guis.ToArray())
                    gui.GuiManager.UserCapabilities = value;
            }
        }

        /// <summary>
        /// The DTM's functions (set by the host), told to each GUI module the host opens, whose
        /// function controls they enable.
        /// </summary>
        public FunctionDescriptor[] DtmFunctions { get; set; }

        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IMessagingServer))
                return new Messaging(this, (IMessagingClient)client);
            if (serviceName == typeof(IFunctionExecutionServer))
                return new GuiFunctions(this, (IFunctionExecutionClient)client);
            if (serviceName == typeof(IDataSynchronizationServer))
                return new FrameDataSynchronizationServer(Frame, SystemTag, (IDataSynchronizationClient)client);
            if (serviceName == typeof(ITopologyManagementServer))
                return new FrameTopologyManagementServer(Frame, SystemTag, (ITopologyManagementClient)client);
            return base.GetService(serviceName, client);
        }

        /// <summary>
        /// The GUI module, bound to the port the configuration names for it and opened with the
        /// function's arguments (GuiOpenArgs); null where there is no such module or port.
        /// </summary>
        private BaseForm CreateGui(string moduleName, FunctionOpenParameters parameters)
        {
            if (moduleName == null || Application == null || !ModuleConfig.Contains(moduleName))
                return null;
            Type guiType = null;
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
                    types = exception.Types;
                }
                foreach (Type type in types)
                    if (type != null && type.Namespace == moduleName && typeof(BaseForm).IsAssignableFrom(type) && !type.IsAbstract)
                        guiType = type;
            }
            if (guiType == null)
                return null;
            string[] port = GetConfigAttribute(moduleName).Split('/');
            DbC.Assert(this, port.Length == 2, "GUI port must be given as instance/port: " + moduleName);
            ModuleAppWrapper module = Application.GetModule(port[0]);
            BaseForm gui = (BaseForm)Activator.CreateInstance(guiType);
            IExtendedBaseSubscriptionServer subscriptions = (IExtendedBaseSubscriptionServer)module.GetService(port[1], typeof(IExtendedBaseSubscriptionServer), gui.GuiManager);
            IDataAccessServer dataAccess = (IDataAccessServer)module.GetService(port[1], typeof(IDataAccessServer), gui.GuiManager);
            foreach (FunctionDescriptor function in DtmFunctions ?? new FunctionDescriptor[0])
                gui.GuiManager.SetDtmFunction(function);
            // the GUI works on the port's session once the port is active (an online port is activated
            // by its first GUI); the modules' requests to the GUI thread are served meanwhile
            System.Threading.ManualResetEvent active = new System.Threading.ManualResetEvent(false);
            module.ConnectPort(port[1], delegate { active.Set(); });
            while (!active.WaitOne(20))
                System.Windows.Forms.Application.DoEvents();
            if (parameters != null)
                gui.GuiManager.GuiOpenArgs = parameters.FunctionParams;
            gui.Initialize(ResourceManager, subscriptions, dataAccess);
            gui.GuiManager.UserCapabilities = _userCapabilities;
            _guis.Add(gui);
            gui.Disposed += delegate { _guis.Remove(gui); module.DisconnectPort(port[1]); };
            return gui;
        }
    }
}

/*
 * Runs a device application's functions for its clients and publishes its menus and functions to
 * subscribers. Each started function gets a Running record kept in a list until it finishes. The
 * service mode function is finished at once. Every other function is forwarded to an executor
 * port: the host for GUI functions, or the port bound under the function's module name. A request
 * id links the executor's start answer back to its record. From then on the executor's handle
 * routes progress, finish and cancel messages. InitializeServicesRequest must run before a
 * forwarded function starts, because the executor is looked up in the services it stores.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.DataTypes;
using PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Frameworks.FunctionManager
{
    /// <summary>
    /// Main port of a device application's function manager module: it lists the functions and
    /// menus of its hooks and executes them for its clients (function execution service): a GUI
    /// function is opened by the host ("HostFunctionExecution", with the GUI module as the
    /// function's module), a print function by the port bound under the function's alias, the
    /// service mode function switches the service mode. The hooks hear of every start and end.
    /// </summary>
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    [ProvidedService(typeof(IBaseSubscriptionServer), typeof(IBaseSubscriptionClient))]
    public abstract class FunctionManagerStaticMainPortBase : MainPortBase
    {
        /// <summary>
        /// The menus and functions of the device application ("Menus", "Functions") for a
        /// subscribing host: published once subscribed, and when asked.
        /// </summary>
        private sealed class MenuDataServer : IBaseSubscriptionServer
        {
            private readonly FunctionManagerStaticMainPortBase _port;
            private readonly IBaseSubscriptionClient _client;
            /// <summary>
            /// Maps each subscription id to the data references that subscription asked for.
            /// </summary>
            private readonly Dictionary<int, DataReference[]> _subscriptions = new Dictionary<int, DataReference[]>();
            /// <summary>
            /// Counts subscriptions, so the first id handed out is 1.
            /// </summary>
            private int _subscriptionId;

            public MenuDataServer(FunctionManagerStaticMainPortBase port, IBaseSubscriptionClient client)
            {
                _port = port;
                _client = client;
            }

            /// <summary>
            /// The id must be one that SubscribeRequest handed out and that has not been removed,
            /// or the dictionary lookup throws. Menus and functions are read from the port at each
            /// call, so every publish shows the hooks' current lists; references named neither
            /// "Menus" nor "Functions" add nothing.
            /// </summary>
            private PublishNotificationData[] Data(int subscriptionId)
            {
                List<SubscriptionData> data = new List<SubscriptionData>();
                foreach (DataReference reference in _subscriptions[subscriptionId])
                {
                    string name = reference.DataObjectReference.ToString();
                    if (name == "Menus")
                        data.Add(new SubscriptionData(null, reference.ClientReference, new GenericListValue<MenuDescriptor>(_port.GetMenus()), true, false, name));
                    else if (name == "Functions")
                        data.Add(new SubscriptionData(null, reference.ClientReference, new GenericListValue<PrireLin.DataTypes.FunctionDescriptor>(_port.GetFunctions()), true, false, name));
                }
                return new[] { new PublishNotificationData(subscriptionId, data.ToArray()) };
            }

            /// <summary>
            /// The response, which echoes the client references, goes out before the first
            /// notification, so the client knows the subscription id before data arrives under it.
            /// </summary>
            public void SubscribeRequest(int requestId, DataReference[] dataReferences)
            {
                int subscriptionId = ++_subscriptionId;
                _subscriptions[subscriptionId] = dataReferences;
                _client.SubscribeResponse(requestId, CoDIAException.Success, Array.ConvertAll(dataReferences, r => r.ClientReference), subscriptionId);
                _client.PublishNotification(Data(subscriptionId));
            }

            public void PublishRequest(int requestId, int subscriptionId)
            {
                _client.PublishResponse(requestId, CoDIAException.Success, Data(subscriptionId));
            }

            /// <summary>
            /// An unknown id removes nothing and is still answered with success.
            /// </summary>
            public void UnsubscribeRequest(int requestId, int subscriptionId)
            {
                _subscriptions.Remove(subscriptionId);
                _client.UnsubscribeResponse(requestId, CoDIAException.Success);
            }
        }

        public const string HostFunctionExecutionAlias = "HostFunctionExecution";

        /// <summary>
        /// The Server and Handle fields are the client's side of a function; Executor and
        /// ExecutorHandle are the forwarded side. ExecutorHandle stays null until the executor
        /// answers the invoke request.
        /// </summary>
        private sealed class Running
        {
            public FunctionExecutionServer Server;
            public FunctionInstanceHandle Handle;
            public PrireLinFunctionDescriptor Descriptor;
            public IFunctionExecutionServer Executor;
            public FunctionInstanceHandle ExecutorHandle;
            public Action Cancelled;
        }

        /// <summary>
        /// The client on which the host and the print ports answer the functions they execute.
        /// </summary>
        private sealed class ExecutorClient : IFunctionExecutionClient
        {
            private readonly FunctionManagerStaticMainPortBase _port;

            public ExecutorClient(FunctionManagerStaticMainPortBase port)
            {
                _port = port;
            }

            /// <summary>
            /// Matches the answer to its function through the request id that Start registered.
            /// </summary>
            public void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
            {
                _port.Started(requestId, result, functionHandle);
            }

            /// <summary>
            /// An unknown handle gives null, which Finished ignores.
            /// </summary>
            public void FunctionFinishedNotification(CoDIAException error, FunctionInstanceHandle functionHandle, FunctionResult functionResult)
            {
                _port.Finished(_port.ByExecutorHandle(functionHandle), error, functionResult);
            }

            public void CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
            {
            }

            /// <summary>
            /// Passes the progress on to the client that started the function, under that client's
            /// handle; progress for an unknown handle is dropped.
            /// </summary>
            public void ProgressNotification(FunctionInstanceHandle functionHandle, uint percent)
            {
                Running running = _port.ByExecutorHandle(functionHandle);
                if (running != null)
                    running.Server.ProgressNotification(running.Handle, percent);
            }
        }

        /// <summary>
        /// The function execution server a client gets: the host cancels a GUI function with the
        /// handle it gave the function (the executor's), which names the function manager's own.
        /// A function another client started (one a GUI module invoked) is cancelled for this
        /// client too, which hears of its end under the handle it gave.
        /// </summary>
        private sealed class Server : FunctionExecutionServer, IFunctionExecutionServer
        {
            private readonly FunctionManagerStaticMainPortBase _port;
            private readonly IFunctionExecutionClient _client;

            public Server(FunctionManagerStaticMainPortBase port, IFunctionExecutionClient client) : base(port.SequenceDomain)
            {
                _port = port;
                _client = client;
            }

            /// <summary>
            /// The handle is first read as an executor handle. If it belongs to a function that
            /// another server started, the cancel is answered at once and the executor is told to
            /// cancel. This client then hears of the end through Cancelled once Finished runs.
            /// Cancelled is set before Cancel is called so that an executor finishing inside its
            /// cancel call still reaches it. In every other case the base server cancels under the
            /// manager's own handle, or under the handle as given.
            /// </summary>
            void IFunctionExecutionServer.CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
            {
                Running running = _port.ByExecutorHandle(functionHandle);
                if (running != null && running.Server != this)
                {
                    running.Cancelled = () => _client.FunctionFinishedNotification(CoDIAException.Success, functionHandle, null);
                    _client.CancelResponse(requestId, CoDIAException.Success, functionHandle);
                    _port.Cancel(running);
                    return;
                }
                CancelRequest(requestId, running != null ? running.Handle : functionHandle);
            }
        }

        private readonly ExecutorClient _executorClient;
        /// <summary>
        /// Holds functions between their invoke request and the executor's answer. Its lock also
        /// guards _requestId.
        /// </summary>
        private readonly Dictionary<int, Running> _starting = new Dictionary<int, Running>();
        /// <summary>
        /// Holds every function started and not yet finished; each access is locked.
        /// </summary>
        private readonly List<Running> _running = new List<Running>();
        /// <summary>
        /// Stays null until InitializeServicesRequest.
        /// </summary>
        private RequiredServices _requiredServices;
        /// <summary>
        /// One counter serves both invoke and cancel requests.
        /// </summary>
        private int _requestId;
        private bool _serviceMode;

        protected FunctionManagerStaticMainPortBase()
        {
            _executorClient = new ExecutorClient(this);
        }

        /// <summary>
        /// The hooks of the device application.
        /// </summary>
        protected abstract IFunctionManagerHooks GetHooks();

        private IFunctionManagerHooks _hooks;

        /// <summary>
        /// The hooks, asked for once: the functions they enable and disable (e.g. while a firmware
        /// update runs) are the ones this port lists and starts.
        /// </summary>
        private IFunctionManagerHooks Hooks
        {
            // GetHooks is called again only while it returns null.
            get { return _hooks ?? (_hooks = GetHooks()); }
        }

        /// <summary>
        /// The functions the device application offers.
        /// </summary>
        public PrireLinFunctionDescriptor[] GetFunctions()
        {
            return Hooks.GetFunctions();
        }

        public MenuDescriptor[] GetMenus()
        {
            return Hooks.GetMenus();
        }

        /// <summary>
        /// True while the service mode is switched on.
        /// </summary>
        public bool ServiceMode { get { return _serviceMode; } }

        /// <summary>
        /// Raised each time the service mode is switched, for the host to hand it on to its GUIs.
        /// </summary>
        public event EventHandler ServiceModeChanged;

        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            _requiredServices = requiredServices;
            InitializeServicesResponse();
        }

        /// <summary>
        /// Every port bound for function execution shares one client, so answers from the host and
        /// from print ports all come back to Started and Finished.
        /// </summary>
        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            if (requestedService == typeof(IFunctionExecutionServer))
                return _executorClient;
            return base.GetServiceClient(portAliasName, requestedService);
        }

        /// <summary>
        /// Each client gets its own server. Its function list is a snapshot taken here, so
        /// functions the hooks add later are not in servers created earlier.
        /// </summary>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IBaseSubscriptionServer))
                return new MenuDataServer(this, (IBaseSubscriptionClient)client);
            if (serviceName != typeof(IFunctionExecutionServer))
                return base.GetService(serviceName, client);
            FunctionExecutionServer server = new Server(this, (IFunctionExecutionClient)client);
            server.SetClient((IFunctionExecutionClient)client);
            foreach (PrireLinFunctionDescriptor function in GetFunctions())
            {
                // A copy per iteration, so each delegate keeps its own descriptor.
                PrireLinFunctionDescriptor descriptor = function;
                // The Running object that Start returns is the reference the cancel delegate casts
                // back.
                server.AddFunctionDescriptor(new Services.Implementation.Application.UserInteraction.FunctionExecutionService.FunctionDescriptor(descriptor.InternalName,
                    delegate(FunctionInstanceHandle handle, FunctionParameters parameters) { return Start(server, handle, descriptor, parameters); },
                    delegate(object reference) { return Cancel((Running)reference); }));
            }
            return server;
        }

        private RunningFunctionDescriptor[] RunningFunctions()
        {
            lock (_running)
            {
                // An array copy, so the hooks never see the live list.
                return _running.ConvertAll(r => new RunningFunctionDescriptor(r.Handle, r.Descriptor)).ToArray();
            }
        }

        /// <summary>
        /// The record is added before the hooks are told, so the new function appears in the
        /// running list passed to FunctionStarted.
        /// </summary>
        private object Start(FunctionExecutionServer server, FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, FunctionParameters parameters)
        {
            Running running = new Running { Server = server, Handle = handle, Descriptor = descriptor };
            lock (_running)
            {
                _running.Add(running);
            }
            Hooks.FunctionStarted(handle, descriptor, RunningFunctions());
            // The service mode switch needs no executor. It finishes before Start returns, so the
            // hooks get FunctionTerminated right after FunctionStarted. Its Executor stays null,
            // so Cancel refuses it.
            if (descriptor.InternalName == PrireLinFunctionDescriptor.ToggleServiceModeFunctionName)
            {
                _serviceMode = !_serviceMode;
                if (ServiceModeChanged != null)
                    ServiceModeChanged(this, EventArgs.Empty);
                Finished(running, CoDIAException.Success, null);
                return running;
            }
            FunctionIdentifier identifier;
            // A GUI function goes to the host, with the identifier naming the GUI module. Any
            // other function goes to the port bound under its module name.
            if (descriptor.IsGuiFunction)
            {
                running.Executor = (IFunctionExecutionServer)_requiredServices.GetService(HostFunctionExecutionAlias, typeof(IFunctionExecutionServer));
                identifier = new FunctionIdentifier(descriptor.InternalName, descriptor.ModuleName);
            }
            else
            {
                running.Executor = (IFunctionExecutionServer)_requiredServices.GetService(descriptor.ModuleName, typeof(IFunctionExecutionServer));
                identifier = new FunctionIdentifier(descriptor.InternalName);
            }
            int requestId;
            // The request id is registered before the invoke is sent, so an answer that comes back
            // synchronously still finds its function.
            lock (_starting)
            {
                requestId = ++_requestId;
                _starting.Add(requestId, running);
            }
            running.Executor.InvokeFunctionRequest(requestId, identifier, parameters);
            return running;
        }

        /// <summary>
        /// An unknown or repeated request id is ignored. The executor handle is stored even on
        /// failure, and a failed start is finished with the executor's result.
        /// </summary>
        private void Started(int requestId, CoDIAException result, FunctionInstanceHandle executorHandle)
        {
            Running running;
            lock (_starting)
            {
                if (!_starting.TryGetValue(requestId, out running))
                    return;
                _starting.Remove(requestId);
            }
            running.ExecutorHandle = executorHandle;
            if (!result.IsSuccess())
                Finished(running, result, null);
        }

        private Running ByExecutorHandle(FunctionInstanceHandle executorHandle)
        {
            lock (_running)
            {
                // Functions still waiting for their start answer have no handle and never match.
                return _running.Find(r => r.ExecutorHandle != null && r.ExecutorHandle.Equals(executorHandle));
            }
        }

        /// <summary>
        /// The first call removes the record and reports; any later call for the same function
        /// returns at the remove. The order of reporting is the client first, then the cancel
        /// callback, then the hooks, whose list no longer holds the function.
        /// </summary>
        private void Finished(Running running, CoDIAException result, FunctionResult functionResult)
        {
            if (running == null)
                return;
            lock (_running)
            {
                if (!_running.Remove(running))
                    return;
            }
            running.Server.FunctionExecutionFinishedNotification(running.Handle, result, functionResult);
            if (running.Cancelled != null)
                running.Cancelled();
            Hooks.FunctionTerminated(running.Handle, running.Descriptor, RunningFunctions());
        }

        /// <summary>
        /// Returns false while there is nothing to address: for the service mode function, or
        /// before the executor has answered. The cancel request id is not registered, and the
        /// executor's CancelResponse is ignored.
        /// </summary>
        private bool Cancel(Running running)
        {
            if (running.Executor == null || running.ExecutorHandle == null)
                return false;
            int requestId;
            lock (_starting)
            {
                requestId = ++_requestId;
            }
            running.Executor.CancelRequest(requestId, running.ExecutorHandle);
            return true;
        }
    }
}

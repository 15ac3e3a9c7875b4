/*
 * A fake host module supplies the function execution service that the function manager's
 * configuration binds under two aliases. The host records each FunctionIdentifier it is asked to
 * open and sends the start response and the finish notification at once, on the calling thread, so
 * the test can check results right after InvokeFunctionRequest. The test loads and starts the
 * device application from XML, lists the manager's functions, and then invokes three functions
 * through the manager's own server, using a client that records what it receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.FunctionManager;
using Xunit;

namespace Suite.Tests.ZenraFenComm.Host
{
    /// <summary>
    /// The host's function execution: records the functions it is asked to open and finishes
    /// them at once.
    /// </summary>
    public class StaticMainPort : MainPortBase
    {
        /// <summary>
        /// Instances are told apart by Id in the hash data. The server numbers them from Opened's
        /// count after adding, so the first handle has Id 1.
        /// </summary>
        private sealed class Handle : FunctionInstanceHandle
        {
            public readonly int Id;

            public Handle(int id)
            {
                Id = id;
            }

            protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
            {
                customHashFields.Add(Id);
            }
        }

        /// <summary>
        /// A new server is made for each GetService call and answers only the client it was created
        /// for.
        /// </summary>
        private sealed class Server : IFunctionExecutionServer
        {
            private readonly StaticMainPort _port;
            private readonly IFunctionExecutionClient _client;

            public Server(StaticMainPort port, IFunctionExecutionClient client)
            {
                _port = port;
                _client = client;
            }

            /// <summary>
            /// The call is recorded before answering, and the start response goes out before the
            /// finish notification, so clients see "started" before "finished".
            /// </summary>
            public void InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
            {
                _port.Opened.Add(functionIdentifier);
                Handle handle = new Handle(_port.Opened.Count);
                _client.InvokeFunctionResponse(requestId, CoDIAException.Success, handle);
                _client.FunctionFinishedNotification(CoDIAException.Success, handle, null);
            }

            public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
            {
            }
        }

        /// <summary>
        /// Every Server of this port adds to this one list, so calls through both service aliases
        /// end up here in order.
        /// </summary>
        public readonly List<FunctionIdentifier> Opened = new List<FunctionIdentifier>();

        protected override void Initialize()
        {
        }

        /// <summary>
        /// The host needs no services of its own, so it completes service initialization at once
        /// and the application start can go on.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        /// <summary>
        /// The requested type is ignored and a function execution server is returned for any
        /// request. The cast throws if the client is not an IFunctionExecutionClient.
        /// </summary>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            return new Server(this, (IFunctionExecutionClient)client);
        }
    }
}

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The ZenraFenComm function manager (049) in its device application: it lists its
    /// functions, has the host open the offline GUI module and switches the service mode.
    /// </summary>
    public class FunctionManagerTests
    {
        /// <summary>
        /// Both service aliases point at the Host module, so opening the GUI and printing are both
        /// recorded in Host's Opened list.
        /// </summary>
        private const string Configuration =
            "<DeviceApplication>" +
            "  <Module instance='Host' name='Suite.Tests.ZenraFenComm.Host' />" +
            "  <Module instance='FunctionManager' name='Briririx.ZenraFenComm.FunctionManager'>" +
            "    <Service alias='HostFunctionExecution' type='BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer' module='Host' />" +
            "    <Service alias='OfflinePrint' type='BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer' module='Host' />" +
            "  </Module>" +
            "</DeviceApplication>";

        /// <summary>
        /// Answers are kept as "started &lt;requestId&gt; &lt;success&gt;" and "finished
        /// &lt;success&gt;"; cancel and progress are ignored.
        /// </summary>
        private sealed class Client : IFunctionExecutionClient
        {
            public readonly List<string> Answers = new List<string>();

            public void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
            {
                Answers.Add("started " + requestId + " " + result.IsSuccess());
            }

            public void FunctionFinishedNotification(CoDIAException error, FunctionInstanceHandle functionHandle, FunctionResult functionResult)
            {
                Answers.Add("finished " + error.IsSuccess());
            }

            public void CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
            {
            }

            public void ProgressNotification(FunctionInstanceHandle functionHandle, uint percent)
            {
            }
        }

        [Fact]
        public void TheOfflineGuiIsOpenedByTheHostAndTheServiceModeSwitches()
        {
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml(Configuration);
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                Assert.True(application.Start().IsSuccess());
                FunctionManagerStaticMainPortBase functionManager = (FunctionManagerStaticMainPortBase)application.GetModule("FunctionManager").MainPort;
                Host.StaticMainPort host = (Host.StaticMainPort)application.GetModule("Host").MainPort;

                // The expected order of the internal names matters, because Equal compares the
                // sequences element by element.
                Assert.Equal(new[] { "OfflineGui", "OfflineGui-print", "ToggleServiceMode" }, functionManager.GetFunctions().Select(f => f.InternalName));

                Client client = new Client();
                // The manager's main port serves this client directly; its answers come back
                // through the client's callbacks.
                IFunctionExecutionServer server = (IFunctionExecutionServer)functionManager.GetService(typeof(IFunctionExecutionServer), client);
                server.InvokeFunctionRequest(1, new FunctionIdentifier("OfflineGui"), null);

                // Assert.Single fails unless exactly one call reached the host and returns that
                // call.
                FunctionIdentifier opened = Assert.Single(host.Opened);
                Assert.Equal("OfflineGui", opened.FunctionName);
                Assert.Equal("Briririx.ZenraFenComm.Gui.OfflineGui", opened.ModuleName);
                // The manager passes on the host's start and finish to this client under the
                // client's own request id 1.
                Assert.Equal(new[] { "started 1 True", "finished True" }, client.Answers);

                server.InvokeFunctionRequest(2, new FunctionIdentifier("OfflineGui-print"), null);
                Assert.Equal(2, host.Opened.Count);
                // The print function reaches the host with no module name, unlike the GUI call.
                Assert.Null(host.Opened[1].ModuleName);
                Assert.Equal("OfflineGui-print", host.Opened[1].FunctionName);

                Assert.False(functionManager.ServiceMode);
                // Toggling is handled inside the manager: the host's count stays at 2, yet the
                // client still gets a successful finish.
                server.InvokeFunctionRequest(3, new FunctionIdentifier("ToggleServiceMode"), null);
                Assert.True(functionManager.ServiceMode);
                Assert.Equal(2, host.Opened.Count);
                Assert.Equal("finished True", client.Answers.Last());
            }
        }
    }
}

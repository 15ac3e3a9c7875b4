/*
 * Loads the DTM's device application from the XML configuration embedded in its assembly, adds a
 * host module whose main port is StaticMainPort, starts the application and invokes the OfflineGui
 * function through the FunctionManager module. StaticMainPort returns a messaging server that does
 * nothing for IMessagingServer, and for any other service a function server that records the
 * module name of each function it is asked to open. The test then compares that record. The
 * application is stopped before the using block disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Frameworks.FunctionManager;
using Xunit;

namespace Suite.Tests.ZenraFenComm.FrameHost
{
    /// <summary>
    /// What a frame gives the DTM's device application: messaging (shows nothing) and the opening
    /// of GUI functions (recorded).
    /// </summary>
    public class StaticMainPort : MainPortBase
    {
        /// <summary>
        /// Takes error messages and input dialogs without showing them or sending any response.
        /// </summary>
        private sealed class Messaging : IMessagingServer
        {
            public void ShowErrorMessageRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description)
            {
            }

            public void ShowInputDialogRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton)
            {
            }
        }

        /// <summary>
        /// Adds the module name of every invoked function to the owning port's Opened list without
        /// sending a response; cancels are ignored.
        /// </summary>
        private sealed class Functions : IFunctionExecutionServer
        {
            private readonly StaticMainPort _port;

            public Functions(StaticMainPort port)
            {
                _port = port;
            }

            public void InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
            {
                _port.Opened.Add(functionIdentifier.ModuleName);
            }

            public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
            {
            }
        }

        /// <summary>
        /// Kept in invocation order; the test expects exactly one entry.
        /// </summary>
        public readonly List<string> Opened = new List<string>();

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Reports initialization as done at once, without looking at the required services.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        /// <summary>
        /// Any service type other than IMessagingServer gets a Functions server, each call creates
        /// a new instance, and the client argument is not kept.
        /// </summary>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IMessagingServer))
                return new Messaging();
            return new Functions(this);
        }
    }
}

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The ZenraFenComm DTM's device application from the configuration it ships: its modules
    /// start in a frame's host, and its offline GUI function asks the host to open the GUI module.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class DeviceApplicationTests
    {
        /// <summary>
        /// Function execution client whose answers the test does not inspect; the outcome is read
        /// from the host's Opened list instead.
        /// </summary>
        private sealed class Client : IFunctionExecutionClient
        {
            public void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
            {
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

        [Fact]
        public void TheShippedApplicationStartsAndOpensTheOfflineGui()
        {
            XmlDocument configuration = new XmlDocument();
            // The resource name must match a resource embedded in the assembly that defines
            // DeviceApplication.
            using (var stream = typeof(DeviceApplication).Assembly.GetManifestResourceStream("Briririx.ZenraFenComm.Dtm.DeviceApplication.xml"))
                configuration.Load(stream);
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                // The host is built from this test assembly's FrameHost namespace with the
                // application's timer, and it is added before Start so it is part of the
                // application when its modules start.
                ModuleAppWrapper host = new ModuleAppWrapper("Suite.Tests.ZenraFenComm.FrameHost", "Host", null, application.Timer);
                application.AddModule("Host", host);
                Assert.True(application.Start().IsSuccess());

                FunctionManagerStaticMainPortBase functionManager = (FunctionManagerStaticMainPortBase)application.GetModule("FunctionManager").MainPort;
                // The function execution server comes from the FunctionManager module's main port;
                // its answers go to the client that ignores them.
                IFunctionExecutionServer functions = (IFunctionExecutionServer)functionManager.GetService(typeof(IFunctionExecutionServer), new Client());
                functions.InvokeFunctionRequest(1, new FunctionIdentifier("OfflineGui"), null);
                // Invoking OfflineGui must produce exactly one open request, for the GUI module's
                // name.
                Assert.Equal(new[] { "Briririx.ZenraFenComm.Gui.OfflineGui" }, ((FrameHost.StaticMainPort)host.MainPort).Opened);

                // Stop has to succeed before the using block disposes the application.
                Assert.True(application.Stop().IsSuccess());
            }
        }
    }
}

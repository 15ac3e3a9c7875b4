/*
 * Creates the ALVATEC DTM the way a frame does, with the service running on a port set through the
 * registry, and exercises its functions that have no GUI. WithDtm does the setup and teardown
 * around each test. Invoke calls a function through InvokeFunctionRequest and waits until the
 * frame's OnInvokedFunctionFinished records it. Execute goes past the DTM: it reads the device
 * application by reflection and runs a named online function as a sequence on the device model's
 * main port. Both wait through Pump, which services this thread's message loop, because the DTM's
 * windows belong to the thread that created it. Pump's timer closes every window that is shown,
 * which is how the configuration question is answered.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALVATEC;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using Briririx.Alvatec.DeviceModel;
using Briririx.Alvatec.DeviceModel.OnlineHelperFunctions;
using Briririx.DataTypes;
using Briririx.Services;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;
using Suite.Tests.Alvatec;
using Xunit;
using Settings = Briririx.Services.Implementation.Communication.DeviceModelCommunicationService.AlvatecCommunicationContext;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC DTM's functions without a GUI (074 as the frame creates it) against the ALVATEC
    /// server stand-in, which the device model reaches at the port of its registry override: the
    /// first function takes the device model online through the comm server's configuration check
    /// (its question is answered by closing it: the server keeps its configuration), and ends. The
    /// functions that take parameters run as the device model's online commands start them.
    /// </summary>
    [Collection("Alvatec")]
    public class DtmOnlineFunctionsTests
    {
        /// <summary>
        /// Two ports, each with one ADM. After the first function, the file is compared with this
        /// exact text to show that the service kept its configuration.
        /// </summary>
        private const string ServerConfig = "<config><tagALVATEC>PLANT-F</tagALVATEC><nConfigRevision>3</nConfigRevision><pArrConfig>" +
            "<item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item>" +
            "<item><portHandle><name>COM5</name><tag>P-SOUTH</tag></portHandle><dmaHandle><dmaAddress>9</dmaAddress></dmaHandle></item></pArrConfig></config>";

        /// <summary>
        /// Records only completed invoked functions; the other events are ignored.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            /// <summary>
            /// Keyed by invoke id, with the success flag as the value; Invoke waits until its key
            /// appears.
            /// </summary>
            public readonly ConcurrentDictionary<string, bool> Finished = new ConcurrentDictionary<string, bool>();
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished[invokeId] = success; }
        }

        /// <summary>
        /// The file the service is started with, read back afterwards to see whether a function
        /// changed it.
        /// </summary>
        private static string ConfigFile
        {
            get { return Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"); }
        }

        /// <summary>
        /// The DTM created and initialized as the frame does it, with the server running.
        /// </summary>
        private static void WithDtm(Action<global::Briririx.Alvatec.Dtm.Alvatec, Frame> run)
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH))
                {
                    // The DTM reaches the service through this port override, so it must be
                    // written before InitNew.
                    key.SetValue("IpPort", AlvatecTestSetup.Port.ToString());
                }
                // The configuration is written before the service starts.
                File.WriteAllText(ConfigFile, ServerConfig);
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                Frame frame = new Frame();
                global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
                // The finally block releases the DTM and removes the registry override even when
                // the test body throws; a key that is already gone is not an error.
                try
                {
                    Assert.True(dtm.Environment("Tests_1", frame));
                    Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
                    run(dtm, frame);
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                    Registry.CurrentUser.DeleteSubKeyTree(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH, false);
                }
            }
        }

        /// <summary>
        /// Serves the DTM's windows (on this thread, which created it) until done; each window shown
        /// meanwhile is closed (a timer: it ticks in their modal loops) and its title kept.
        /// </summary>
        private static void Pump(Func<bool> done, List<string> shown)
        {
            // A Windows Forms timer is dispatched by whichever message loop is running, including
            // a modal dialog's, so it can close dialogs that would otherwise block Pump.
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    // Snapshotted with ToArray because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                    {
                        shown.Add(window.Text);
                        window.Close();
                    }
                };
                closer.Start();
                // The wait is limited to 60 seconds; past that the test fails with "no answer".
                DateTime end = DateTime.Now.AddSeconds(60);
                while (!done())
                {
                    Assert.True(DateTime.Now < end, "no answer");
                    // DoEvents lets the DTM's work, queued on this thread, progress between
                    // checks.
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
        }

        private static bool Invoke(global::Briririx.Alvatec.Dtm.Alvatec dtm, Frame frame, string functionId, List<string> shown)
        {
            // The function id also serves as the invoke id, so the frame's Finished dictionary is
            // keyed by the function id.
            Assert.True(dtm.InvokeFunctionRequest(functionId, "<FDT><FunctionCall functionId=\"" + functionId + "\" /></FDT>"));
            Pump(() => frame.Finished.ContainsKey(functionId), shown);
            return frame.Finished[functionId];
        }

        /// <summary>
        /// Runs a function of the device model's online helper port as its online commands do (the
        /// configuration check left out) and gives its result (a function without one: null).
        /// </summary>
        private static T Execute<T>(global::Briririx.Alvatec.Dtm.Alvatec dtm, string function, FunctionParameters parameters) where T : FunctionResult
        {
            // Reads the private _application field declared on DTMTransparentProxyBase from the
            // DTM instance.
            DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
            StaticMainPortBase deviceModel = (StaticMainPortBase)application.GetModule("DeviceModel").MainPort;
            AsyncResult result = null;
            SequenceContext context = new SequenceContext(deviceModel.ModuleName);
            // The result arrives through this event; Pump waits until it is set.
            context.OnExecutionFinished += c => result = c.ExecutionResult.Result;
            deviceModel.Sequence_ExecuteOnlineFunction(context, function, parameters, true);
            // Windows shown while executing are closed, and their titles are dropped.
            Pump(() => result != null, new List<string>());
            Assert.True(result.ResponseCode.IsSuccess(), result.ResponseCode.ToString());
            FunctionResult functionResult = ((FunctionExecutionResultData)result).FunctionResult;
            // With T as FunctionResult the result is returned unchecked, possibly null; any other
            // T must match the result's exact type, so a null result fails there.
            return typeof(T) == typeof(FunctionResult) ? (T)functionResult : Assert.IsType<T>(functionResult);
        }

        [Fact]
        public void TheFramesFunctionsGoOnlineThroughTheConfigurationCheckAndEnd()
        {
            WithDtm((dtm, frame) =>
            {
                List<string> shown = new List<string>();
                // The first function takes the DTM online and brings up the configuration
                // question, which Pump closes.
                Assert.True(Invoke(dtm, frame, "GetPorts", shown));
                // the project's empty topology differs from the server's: asked once, not answered Yes
                Assert.Equal(new[] { "Configuration is different" }, shown);
                // The file is unchanged, so closing the question left the service's configuration
                // in place.
                Assert.Equal(ServerConfig, File.ReadAllText(ConfigFile));

                Assert.True(Invoke(dtm, frame, "GetTopology", shown));
                // Once online, the second function shows no further window.
                Assert.Single(shown);
            });
        }

        [Fact]
        public void ThePortFunctionsAnswerWithTheServersPorts()
        {
            WithDtm((dtm, frame) =>
            {
                // The ports from ServerConfig, one entry for each.
                Assert.Equal(new[] { "COM4", "COM5" }, Execute<GetPortsResult>(dtm, "GetPorts", null).Ports);

                global::AlleLix.ALVATECConfig scanned = Execute<ScanPortResult>(dtm, "ScanPort",
                    new ScanPortParameters(new[] { new Settings.ScanPortSettings("COM5", 1, 5) })).Result;
                Assert.Equal("COM5", Assert.Single(scanned.Config).Port.Name);
                Assert.Empty(scanned.Config[0].Dmas);

                // One timeout for each port asked: two ports give two entries.
                Assert.Equal(new uint[] { 2500, 2500 }, Execute<GetMaxRequestTimeoutResult>(dtm, "GetMaxRequestTimeout",
                    new GetMaxRequestTimeoutParameters(new Settings.MaxRequestTimeoutSettings(new[] { "COM4", "COM5" }))).MaxRequestTimeouts);
            });
        }

        [Fact]
        public void SetTopologyDownloadsTheConfigurationThatGetTopologyReadsBack()
        {
            WithDtm((dtm, frame) =>
            {
                // Tag PLANT-G, revision 4, one port COM6 with ADM 3 and four segment tags.
                global::AlleLix.ALVATECConfig config = new global::AlleLix.ALVATECConfig("PLANT-G", 4, global::AlleLix.ConfigType.Default,
                    new[] { new global::AlleLix.ConfigPort(new global::AlleLix.PortHandle("COM6", "P-EAST"), new[] { new global::AlleLix.DmaHandle(3, "ADM-3", new[] { "S1", "S2", "S3", "S4" }) }) });
                Execute<FunctionResult>(dtm, "SetTopology", new SetTopologyParameters(new AlvatecConfigValue(config)));
                // The download is written into the service's configuration file.
                Assert.Contains("COM6", File.ReadAllText(ConfigFile));

                global::AlleLix.ALVATECConfig read = Execute<GetTopologyResult>(dtm, "GetTopology", null).Config.Value;
                Assert.Equal("PLANT-G", read.AlvatecTag.Trim());
                // Reading back gives one port with one ADM at address 3, as downloaded.
                Assert.Equal(3, Assert.Single(Assert.Single(read.Config).Dmas).DmaAddress);
            });
        }

        [Fact]
        public void TheGatewayFunctionsFindNoNeighboursAndLocateNone()
        {
            WithDtm((dtm, frame) =>
            {
                // Asks for one subnet besides the local one.
                global::AlleLix.FindNeighboursStatus neighbours = Execute<FindNeighboursResult>(dtm, "FindNeighbours",
                    new FindNeighboursParameters(new Settings.FindNeighboursSettings(new[] { "127.0.0.9" }))).Result;
                // the local subnet and the one asked for, no gateway answering on either
                Assert.Equal(new[] { "127.0.0.1", "127.0.0.9" }, neighbours.Subnets.Select(net => net.Name));
                Assert.All(neighbours.Subnets, net => Assert.Empty(net.DiagGateways));

                // One result for the single address asked.
                Assert.Equal(new uint[] { 11001 }, Execute<LocateDiagGatewaysResult>(dtm, "LocateDiagGateways",
                    new LocateDiagGatewaysParameters(new Settings.LocateDiagGatewaysSettings(new[] { "127.0.0.9" }, true))).Results);
            });
        }
    }
}

/*
 * Drives the FDT adapter's single-device data access through the sequence runtime and checks the
 * item list and the device status read under different frames and server states. Each test builds
 * a fresh adapter through WithAdapter. It writes the comm server's port to the registry and, if
 * asked, writes the server configuration, starts the service and polls GetStatus until it reports
 * OK. It then wires a comm server and a topology server into an AlvatecOnlineAccess. Requests go
 * through Run, which hands a sequence call to Sequence_Request_Proxy and blocks until the proxy
 * stores the result. Because _request, _response and _finished are shared fields, only one request
 * can be in flight at a time.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml;
using ALVATEC;
using ALVATEC.NorleRix;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.Alvatec.CommServer;
using Briririx.Alvatec.FdtAdapter;
using Briririx.Services.Application.Topology;
using PrireLin.DataTypes;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using Microsoft.Win32;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC FDT adapter's single-device data access (075): the frame's item list and read of
    /// the device status, which the adapter's topology server works out from the alarms and the
    /// configuration that the ALVATEC comm server (009) reads from the ALVATEC server (the stand-in
    /// started as the service, at the address the comm server's ALVATEC client names).
    /// </summary>
    [Collection("Alvatec")]
    public class FdtAdapterDataAccessTests
    {
        /// <summary>
        /// Names the sequence contexts and the frame's timer server. The comm server and its timer
        /// server take the same name with ".Comm" appended, giving
        /// "AlvatecFdtAdapterDataAccessTests.Comm".
        /// </summary>
        private const string Domain = "AlvatecFdtAdapterDataAccessTests";

        /// <summary>
        /// Rebuilt by each WithAdapter call. The proxy synchronizes on it before any other step, so
        /// Run only works inside WithAdapter's callback.
        /// </summary>
        private ModuleTimerServer _synchronizer;
        /// <summary>
        /// Set by Run before the sequence starts and read by the proxy at position 1.
        /// </summary>
        private Action<SequenceContext> _request;
        /// <summary>
        /// Written by the proxy just before it signals _finished, so Run reads it only after the
        /// wait has succeeded.
        /// </summary>
        private AsyncResult _response;
        /// <summary>
        /// Starts unsignaled. Run resets it before each sequence, and the proxy sets it once the
        /// child call's result is stored.
        /// </summary>
        private readonly ManualResetEvent _finished = new ManualResetEvent(false);

        /// <summary>
        /// A resumable sequence keyed on ExecutionPosition. At position 0 it synchronizes the
        /// request identifier with the frame's timer server. At position 1 it runs the stored call
        /// as a child context. After that it takes the child's result. Each stage returns as soon
        /// as WaitForResponse reports true, and the position checks let a later call pick up at the
        /// next stage instead of repeating earlier ones.
        /// </summary>
        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_Request_Proxy(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0)
            {
                _synchronizer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
            }
            if (context.ExecutionPosition == 1)
            {
                _request(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(2))
                    return;
            }
            // The result here belongs to the child started at position 1. It must be stored before
            // _finished.Set, or Run could return the previous request's value.
            _response = context.ExecutionResult.Result;
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            _finished.Set();
        }

        /// <summary>
        /// Turns one asynchronous adapter call into a blocking one. It stores the call, builds a
        /// context in Domain whose sequence function is the proxy, starts it and waits up to 60
        /// seconds for the signal. On a timeout the test fails with "no answer"; otherwise the
        /// proxy's stored AsyncResult is returned.
        /// </summary>
        private AsyncResult Run(Action<SequenceContext> request)
        {
            _request = request;
            // Reset before starting, so a signal left over from an earlier Run cannot release this
            // wait before the new result exists.
            _finished.Reset();
            SequenceContext context = new SequenceContext(Domain);
            context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
            CoRoutine.ExecuteSequence(context);
            Assert.True(_finished.WaitOne(60000), "no answer");
            return _response;
        }

        /// <summary>
        /// The adapter's online access in the named frame, its topology server reading through the
        /// comm server; serverRunning: the ALVATEC server is started with configXml first.
        /// </summary>
        private void WithOnlineAccess(string frame, bool serverRunning, string configXml, Action<AlvatecOnlineAccess> reads)
        {
            // Discards the topology server for tests that only use the online access.
            WithAdapter(frame, serverRunning, configXml, (access, topology) => reads(access));
        }

        /// <summary>
        /// Everything is created inside the AlvatecTestSetup and ApplicationTimer scopes and
        /// disposed when reads returns, so every request must finish inside reads. The order
        /// matters: the registry port and, if wanted, a running server come first. Then the comm
        /// server is built, handed to the topology server, and that server is handed to the access
        /// together with the frame name.
        /// </summary>
        private void WithAdapter(string frame, bool serverRunning, string configXml, Action<AlvatecOnlineAccess, AlvatecFcdTopologyServer> reads)
        {
            using (new AlvatecTestSetup())
            using (ApplicationTimer timer = new ApplicationTimer())
            {
                // the comm server's ALVATEC client talks to the server at its default port
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS))
                {
                    key.SetValue("Port", 25061);
                }
                if (serverRunning)
                {
                    // Written before Start so the service finds this configuration. With
                    // serverRunning false nothing is written or started, and the comm server finds
                    // no server.
                    File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"), configXml);
                    new AlvatecServiceCtrl().Start();
                    ALVATECServer.ALVATEC client = new ALVATECServer.ALVATEC();
                    client.Url = "http://127.0.0.1:25061";
                    // Polls the port also written to the registry. A WebException while the
                    // service is still coming up counts as not ready instead of failing the test.
                    Assert.True(AlvatecTestSetup.WaitFor(() =>
                    {
                        try { return client.GetStatus() == ALVATECServer.ALVATECStatus.OK; }
                        catch (System.Net.WebException) { return false; }
                    }, 10000));
                }
                // Kept in _synchronizer for the proxy. The comm server gets a timer server of its
                // own on the same ApplicationTimer.
                _synchronizer = new ModuleTimerServer(Domain, "Frame", new ModuleTimerClient(), timer);
                AlvatecCommunicationServer comm = new AlvatecCommunicationServer(Domain + ".Comm",
                    new ModuleTimerServer(Domain + ".Comm", "CommServer", new ModuleTimerClient(), timer), new AlvatecCommClient(), false);
                // The topology server shares Domain with the frame's timer server and reads only
                // through the comm server it is given next.
                AlvatecFcdTopologyServer topology = new AlvatecFcdTopologyServer(Domain);
                topology.SetAlvatecCommServer(comm);
                AlvatecOnlineAccess access = new AlvatecOnlineAccess();
                access.SetFrame(frame);
                access.SetTopologyServer(topology);
                reads(access, topology);
            }
        }

        /// <summary>
        /// Extracts the device status byte from a read answer. The first response parameter is an
        /// XML document, searched for the NumberData of the DtmItem with id 1. Its value attribute
        /// is parsed as a byte, so a value of 0 yields (byte)0. The test fails if the read did not
        /// succeed or the element is missing.
        /// </summary>
        private static byte DeviceStatus(AsyncResult read)
        {
            Assert.True(read.ResponseCode.IsSuccess(), read.ResponseCode.ToString());
            XmlDocument items = (XmlDocument)read.ResponseParameters[0];
            XmlNamespaceManager ns = new XmlNamespaceManager(items.NameTable);
            // XPath cannot match elements in a default namespace without a prefix, so "d" is bound
            // to whatever namespace the root element uses.
            ns.AddNamespace("d", items.DocumentElement.NamespaceURI);
            XmlElement data = (XmlElement)items.SelectSingleNode("//d:DtmItem[@id='1']/d:NumberData", ns);
            Assert.NotNull(data);
            return byte.Parse(data.GetAttribute("value"));
        }

        /// <summary>
        /// With one configured port and no ADM, the item list must name item 1, and reading item 1
        /// must give the NAMUR Ok value as a byte.
        /// </summary>
        [Fact]
        public void TheFrameReadsTheDeviceStatusOfTheAlvatecsAlarms()
        {
            // a port without ADMs: the server has no alarm
            WithOnlineAccess("Pactware", true, "<config><tagALVATEC>PLANT-S</tagALVATEC><pArrConfig>" +
                "<item><portHandle><name>COM4</name><tag>P-1</tag></portHandle></item>" +
                "</pArrConfig></config>", access =>
            {
                // The item list is requested before the read, through the same access and frame.
                AsyncResult list = Run(context => access.Sequence_IDtmSingleDeviceDataAccessItemListRequest(context));
                Assert.Contains("id=\"1\"", ((XmlDocument)list.ResponseParameters[0]).OuterXml);

                // no alarm on any port: the status of a device without alarms (NAMUR Ok)
                Assert.Equal((byte)ENamurStatus.Ok,
                    DeviceStatus(Run(context => access.Sequence_IDtmSingleDeviceDataAccessReadRequest(context, new[] { "1" }))));
            });
        }

        /// <summary>
        /// The status of one ADM or port: an ADM of the configuration that the server does not reach
        /// (its alarm "ADM not available") fails, the module and its four segments, and so does its
        /// port; a port not in the configuration (an external switch) is Ok.
        /// </summary>
        [Fact]
        public void AnAdmNotReachedFailsWithItsPortAndAPortNotConfiguredIsOk()
        {
            // The configuration puts an ADM with address 7 on COM4, tag P-1. The status is asked
            // of the topology server directly rather than through the access.
            WithAdapter("Pactware", true, "<config><tagALVATEC>PLANT-S</tagALVATEC><pArrConfig>" +
                "<item><portHandle><name>COM4</name><tag>P-1</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item>" +
                "</pArrConfig></config>", (access, topology) =>
            {
                // Name and tag match the configured port. A new Guid is created for each parameter
                // object.
                FcdPortParameters com4 = new FcdPortParameters(Guid.NewGuid(), "P-1", "COM4");
                FcdDeviceStatus adm = Status(Run(context => topology.Sequence_GetDeviceStatusRequestImpl(context, com4,
                    new FcdAdmParameters(Guid.NewGuid(), "ADM-7", 7, new[] { "S1", "S2", "S3", "S4" }))));
                Assert.Equal(ENamurStatus.Failure, adm.DeviceStatus);
                Assert.All(adm.SegmentStati, segment => Assert.Equal(ENamurStatus.Failure, segment));

                // the port: its ADM's
                Assert.Equal(ENamurStatus.Failure, Status(Run(context => topology.Sequence_GetDeviceStatusRequestImpl(context, com4, null))).DeviceStatus);
                // COM9 with tag P-9 appears nowhere in the configuration.
                Assert.Equal(ENamurStatus.Ok, Status(Run(context => topology.Sequence_GetDeviceStatusRequestImpl(context,
                    new FcdPortParameters(Guid.NewGuid(), "P-9", "COM9"), null))).DeviceStatus);
            });
        }

        /// <summary>
        /// Unwraps a topology status answer. It fails on an unsuccessful response code, then
        /// asserts that ToObject gives an FcdDeviceStatus and returns it.
        /// </summary>
        private static FcdDeviceStatus Status(AsyncResult read)
        {
            Assert.True(read.ResponseCode.IsSuccess(), read.ResponseCode.ToString());
            return Assert.IsType<FcdDeviceStatus>(read.ToObject());
        }

        /// <summary>
        /// No configuration is written and no service is started. The read itself still has to
        /// succeed, since DeviceStatus asserts success, but the value is NAMUR None.
        /// </summary>
        [Fact]
        public void WithoutTheServerTheDeviceStatusIsNone()
        {
            WithOnlineAccess("Pactware", false, null, access =>
            {
                Assert.Equal((byte)ENamurStatus.None,
                    DeviceStatus(Run(context => access.Sequence_IDtmSingleDeviceDataAccessReadRequest(context, new[] { "1" }))));
            });
        }

        /// <summary>
        /// The frame stand-in playing the PACTware frame (FDTFRAME_APPLICATION) asks the ALVATEC
        /// DTM it created for its items and reads the device status: the server's ADM that is not
        /// reached fails the ALVATEC.
        /// </summary>
        [Fact]
        public void TheFrameNamedPactwareListsAndReadsTheDtmsDeviceStatus()
        {
            // The caller's FDTFRAME_APPLICATION and console writer are saved so the finally block
            // can restore them even when an assertion fails.
            string application = Environment.GetEnvironmentVariable("FDTFRAME_APPLICATION");
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            using (new AlvatecTestSetup())
            {
                // Same port and configuration steps as WithAdapter, done inline because here the
                // frame creates the DTM instead of the adapter being wired by hand.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS))
                {
                    key.SetValue("Port", 25061);
                }
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"), "<config><tagALVATEC>PLANT-S</tagALVATEC><pArrConfig>" +
                    "<item><portHandle><name>COM4</name><tag>P-1</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item></pArrConfig></config>");
                new AlvatecServiceCtrl().Start();
                FdtFrame.Frame frame = new FdtFrame.Frame();
                try
                {
                    // Set before the DTM is created and added as node "FdtFrame_1", so the frame
                    // runs under the name Pactware.
                    Environment.SetEnvironmentVariable("FDTFRAME_APPLICATION", "Pactware");
                    Jigfdt.Fdt100.IDtm dtm = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
                    Assert.True(frame.AddNode("FdtFrame_1", dtm, null, "ALVATECCommMain.GenericFDTMain"));
                    Assert.True(AlvatecTestSetup.WaitFor(() =>
                    {
                        try { return new ALVATECServer.ALVATEC { Url = "http://127.0.0.1:25061" }.GetStatus() == ALVATECServer.ALVATECStatus.OK; }
                        catch (System.Net.WebException) { return false; }
                    }, 10000));
                    // Console output is captured only from here on, so the frame's answers to
                    // RequestItemList and Read are the only lines expected in it.
                    Console.SetOut(output);
                    Assert.True(frame.RequestItemList(dtm));
                    Assert.True(frame.Read(dtm, new[] { "1" }));
                }
                finally
                {
                    // Restored before ReleaseAll, so output written during release goes to the
                    // real console and not into the captured answers.
                    Console.SetOut(console);
                    Environment.SetEnvironmentVariable("FDTFRAME_APPLICATION", application);
                    frame.ReleaseAll();
                }
            }
            // Empty lines are dropped, so answers[0] holds the item-list answer and answers[1] the
            // read answer. A correct read line starts with "read read: " and contains the
            // NumberData carrying the Failure byte.
            string[] answers = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Contains("<DtmItemInfo id=\"1\" name=\"DeviceStatus\" access=\"read\" dataType=\"byte\">", answers[0]);
            Assert.StartsWith("read read: ", answers[1]);
            Assert.Contains("<NumberData dataType=\"byte\" value=\"" + (byte)ENamurStatus.Failure + "\" />", answers[1]);
        }

        /// <summary>
        /// Two adapters in turn, neither with a running server. Under Pactware, reading item "2"
        /// fails. Under the frame name FdtFrame, the item list holds no DtmItemInfo and even item 1
        /// cannot be read.
        /// </summary>
        [Fact]
        public void OnlyTheDeviceStatusItemIsReadAndOnlyInItsFrame()
        {
            WithOnlineAccess("Pactware", false, null, access =>
            {
                Assert.False(Run(context => access.Sequence_IDtmSingleDeviceDataAccessReadRequest(context, new[] { "2" })).ResponseCode.IsSuccess());
            });
            WithOnlineAccess("FdtFrame", false, null, access =>
            {
                AsyncResult list = Run(context => access.Sequence_IDtmSingleDeviceDataAccessItemListRequest(context));
                Assert.DoesNotContain("DtmItemInfo ", ((XmlDocument)list.ResponseParameters[0]).OuterXml);
                Assert.False(Run(context => access.Sequence_IDtmSingleDeviceDataAccessReadRequest(context, new[] { "1" })).ResponseCode.IsSuccess());
            });
        }
    }
}

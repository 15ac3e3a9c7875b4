/*
 * Runs the device model communication over the ALVATEC comm server against a locally started
 * ALVATEC service, and checks what the device model reads back from the configuration the test
 * writes. Online writes the service's configuration file, starts the service and builds the stack:
 * a comm master adapter, a transaction management server over it, the device model comm master on
 * top and a multi-client wrapper kept in _server. It then opens a connection and hands its handle
 * to the test's reads. Each request goes through Run, which starts a coroutine sequence, blocks
 * the test thread until that sequence signals _finished, and returns the typed answer. _server,
 * _synchronizer, _request and _response are shared between Run and the sequence, so requests must
 * be made one at a time and only after Online has set _server and _synchronizer.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using ALVATEC;
using ALVATEC.NorleRix;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using Briririx.Alvatec.CommServer;
using Briririx.Alvatec.DeviceModelCommunication;
using Briririx.DataTypes;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC device model communication (072) over the ALVATEC comm server (009), as the DTM's
    /// device application joins them, online at the ALVATEC server (the stand-in started as the
    /// service).
    /// </summary>
    [Collection("Alvatec")]
    public class CommServerTests
    {
        /// <summary>
        /// Names the sequence context and the frame's timer server, and with ".Comm" appended, the
        /// comm adapter and its timer server and transaction server.
        /// </summary>
        private const string Domain = "AlvatecCommServerTests";

        private IDeviceModelCommunicationServer _server;
        private ModuleTimerServer _synchronizer;
        private Action<int> _request;
        private AsyncResult _response;
        /// <summary>
        /// Starts unsignaled; Run resets it before each request and the sequence sets it once the
        /// answer is stored in _response.
        /// </summary>
        private readonly ManualResetEvent _finished = new ManualResetEvent(false);

        /// <summary>
        /// Makes the request on the application's timer thread, where the frame's requests and the
        /// comm server's answers meet (as on the device application's thread), and waits for the answer.
        /// </summary>
        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_Request_Proxy(SequenceContext context)
        {
            // The sequence is re-entered after each wait, and ExecutionPosition says which step to
            // resume: 0 on the first entry, then the position passed to WaitForResponse.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0)
            {
                // Step 0 first synchronizes on the frame's timer server so that the request in
                // step 1 is made on the timer thread, not on the test thread.
                _synchronizer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                // When WaitForResponse returns true the method returns, and the next entry
                // continues at the position given here.
                if (context.WaitForResponse(1))
                    return;
            }
            if (context.ExecutionPosition == 1)
            {
                // The request gets the context's identifier, which is how its answer is routed
                // back to this sequence.
                _request(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(2))
                    return;
            }
            // The last response is stored untyped; Run checks its type.
            _response = context.GetResult<AsyncResult>();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            // Set only after the state is Finished, so the waiting test thread never reads a
            // half-filled _response.
            _finished.Set();
        }

        /// <summary>
        /// Drives one request through Sequence_Request_Proxy and returns its answer as T, for
        /// example Run&lt;OpenConnectionResponse&gt;. An answer of another type, or no answer
        /// within 30 seconds, fails the test.
        /// </summary>
        private T Run<T>(Action<int> request) where T : AsyncResult
        {
            _request = request;
            // Without the reset, a signal left over from the previous request would release the
            // wait at once and return the old answer.
            _finished.Reset();
            SequenceContext context = new SequenceContext(Domain);
            context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
            CoRoutine.ExecuteSequence(context);
            Assert.True(_finished.WaitOne(30000), "no answer");
            return Assert.IsType<T>(_response);
        }

        /// <summary>
        /// Starts the server with the configuration kept, opens the device model communication to
        /// it and runs the reads.
        /// </summary>
        private void Online(string configXml, Action<ConnectionHandle> reads)
        {
            // Both timer servers share this ApplicationTimer; it is disposed before the test setup
            // is.
            using (new AlvatecTestSetup())
            using (ApplicationTimer timer = new ApplicationTimer())
            {
                // The file is written before the service starts, and the tests' reads expect the
                // values given in configXml.
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"), configXml);
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());

                // The adapter gets its timer server and servers before Activate is called.
                AlvatecCommMasterAdapter comm = new AlvatecCommMasterAdapter(AlvatecTestSetup.Resources(), Domain + ".Comm");
                comm.SetTimerServer(new ModuleTimerServer(Domain + ".Comm", "CommServer", new ModuleTimerClient(), timer));
                comm.SetServers(null, null, null);
                comm.Activate();
                // Each request in Sequence_Request_Proxy synchronizes on this timer server, which
                // runs on the same ApplicationTimer as the comm adapter's.
                _synchronizer = new ModuleTimerServer(Domain, "Frame", new ModuleTimerClient(), timer);
                try
                {
                    // The chain is built from the bottom up: the master's lower server is the
                    // transaction server over the comm adapter, and its answers come back through
                    // master.LowerClient.
                    AlvatecDMCommMasterServer master = new AlvatecDMCommMasterServer(Domain, new AlvatecTransactionErrorUserInteraction());
                    master.SetLowerServer(new TransactionManagementServer(Domain + ".Comm", comm, master.LowerClient));
                    _server = new DeviceModelCommunicationMultiClientServerWrapper(Domain, master, new DeviceModelCommunicationClient());

                    // Opens connection 1 to the service on this host at the test port, with no
                    // proxy; the returned handle is used for every read.
                    var opened = Run<CommunicationManagementClientData.OpenConnectionResponse>(id => _server.OpenConnectionRequest(id, 1, "ALVATEC",
                        new AlvatecOpenRequestParameters("127.0.0.1", AlvatecTestSetup.Port, "", 0, enumSoapProxy.NoProxy)));
                    Assert.True(opened.ResponseCode.IsSuccess(), opened.ResponseCode.ToString());
                    reads(opened.Handle);
                }
                finally
                {
                    // Runs even when a read assertion throws, so the comm worker thread is stopped
                    // before the timer and the test setup are disposed.
                    comm.AbortWorkerThread();
                }
            }
        }

        /// <summary>
        /// Reads without a communication context, so every description gets null.
        /// </summary>
        private DeviceModelCommunicationClientData.ReadDeviceParametersResponse Read(ConnectionHandle handle, params string[] parameters)
        {
            return Read(handle, null, parameters);
        }

        private DeviceModelCommunicationClientData.ReadDeviceParametersResponse Read(ConnectionHandle handle, System.Collections.IDictionary context, params string[] parameters)
        {
            // Descriptions are numbered from 1 in the order given: "PROTOCOL_REVISION",
            // "PROTOCOL_SUBREVISION", "CONFIGURATION" get 1, 2, 3. They all share the one context.
            DeviceParameterDescription[] descriptions = new DeviceParameterDescription[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                descriptions[i] = new DeviceParameterDescription(parameters[i], context, i + 1);
            }
            // All parameters go in a single request, and the tests index DeviceParameters in the
            // order the names were passed.
            var read = Run<DeviceModelCommunicationClientData.ReadDeviceParametersResponse>(id => _server.ReadDeviceParametersRequest(id, handle, 1, descriptions));
            Assert.True(read.ResponseCode.IsSuccess(), read.ResponseCode.ToString());
            return read;
        }

        [Fact]
        public void TheDeviceModelReadsTheServersIdentificationAndConfigurationOnline()
        {
            // Tag PLANT-B, revision 4, and one port COM3 with no ADM.
            Online("<config><tagALVATEC>PLANT-B</tagALVATEC><nConfigRevision>4</nConfigRevision><pArrConfig>" +
                "<item><portHandle><name>COM3</name><tag>PORT-3</tag></portHandle></item></pArrConfig></config>", handle =>
            {
                var read = Read(handle, "PROTOCOL_REVISION", "PROTOCOL_SUBREVISION", "CONFIGURATION");
                Assert.Equal((ushort)2, ((U16Value)read.DeviceParameters[0].Data).Value);
                Assert.Equal((ushort)7, ((U16Value)read.DeviceParameters[1].Data).Value);
                global::AlleLix.ALVATECConfig config = ((AlvatecConfigValue)read.DeviceParameters[2].Data).Value;
                // The tag is compared after trimming, so surrounding padding in the read value
                // does not fail the check.
                Assert.Equal("PLANT-B", config.AlvatecTag.Trim());
                Assert.Equal("COM3", config.Config[0].Port.Name);
            });
        }

        /// <summary>
        /// The scan of a port for ADMs (the topology import's port scan, the DTM's ScanPort
        /// function): the server's answer for the port scanned, no ADM found (none is attached).
        /// </summary>
        [Fact]
        public void TheDeviceModelScansAPortOfTheServerForAdms()
        {
            // The service knows only COM6, which has no ADM.
            Online("<config><tagALVATEC>PLANT-C</tagALVATEC><pArrConfig>" +
                "<item><portHandle><name>COM6</name><tag>P-EAST</tag></portHandle></item></pArrConfig></config>", handle =>
            {
                System.Collections.Hashtable context = new System.Collections.Hashtable();
                // The scan settings travel in the description's context under KeyScanPortSettings,
                // naming COM6 as the port to scan.
                context[AlvatecCommunicationContext.KeyScanPortSettings] = new[] { new AlvatecCommunicationContext.ScanPortSettings("COM6", 1, 5) };
                global::AlleLix.ALVATECConfig scan = ((AlvatecConfigValue)Read(handle, context, "SCAN_PORT").DeviceParameters[0].Data).Value;
                Assert.Equal("COM6", Assert.Single(scan.Config).Port.Name);
                Assert.Empty(scan.Config[0].Dmas);
            });
        }

        [Fact]
        public void TheDeviceModelReadsTheServersPortsAndAlarmsOnline()
        {
            // COM4 appears twice, with ADMs 7 and 8, and COM5 appears without an ADM.
            Online("<config><tagALVATEC>PLANT-A</tagALVATEC><pArrConfig>" +
                "<item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item>" +
                "<item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle><dmaHandle><dmaAddress>8</dmaAddress></dmaHandle></item>" +
                "<item><portHandle><name>COM5</name><tag>P-SOUTH</tag></portHandle></item></pArrConfig></config>", handle =>
            {
                var read = Read(handle, "AVAILABLE_PORTS", "ALARMS");
                // one entry a port, though the configuration names COM4 once a module
                Assert.Equal(new[] { "COM4", "COM5" }, ((StringArrayValue)read.DeviceParameters[0].Data).Value);
                // one alarm a module the server does not reach: ADM not available
                global::AlleLix.Alarm[] alarms = ((GenericListValue<global::AlleLix.Alarm>)read.DeviceParameters[1].Data).Value;
                // COM5, configured without an ADM, gives no alarm, so only the two COM4 modules
                // appear, in configuration order.
                Assert.Equal(new[] { "COM4:7", "COM4:8" }, alarms.Select(a => a.Port.Name + ":" + a.Dma.DmaAddress));
                // Every alarm carries the same status value.
                Assert.All(alarms, a => Assert.Equal(0x10000u, a.Status));
            });
        }
    }
}

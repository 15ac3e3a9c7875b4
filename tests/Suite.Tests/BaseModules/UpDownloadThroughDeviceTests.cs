/*
 * Runs upload and download against a real communication path: an ALVATEC service started locally
 * from a temporary configuration file. It is reached through a comm master adapter, a transaction
 * management server and a device model communication server. Requests to that path meet their
 * answers on the application timer thread. OnTimerThread therefore runs each request there inside
 * a sequence synchronized by _synchronizer, and Invoke uses it to start a port function, then
 * waits on the client's event for the end. The first test opens the connection and brings the main
 * port online itself. The second test binds the communication server and lets the upload open the
 * connection.
 */
using System.IO;
using System.Threading;
using System.Xml;
using ALVATEC;
using ALVATEC.NorleRix;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using Briririx.Alvatec.CommServer;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.Alvatec.DeviceModelCommunication;
using Briririx.DataTypes;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.BaseModules.ServerDevice
{
    public class OfflineModel : OfflineDeviceModelBase
    {
        /// <summary>
        /// Writable device parameter: the first test reads it by upload and writes it back by
        /// download.
        /// </summary>
        [DeviceParameterWritable]
        public AlvatecConfigObject CONFIGURATION;
        /// <summary>
        /// Read-only device parameter. The first test expects 2 here after an upload.
        /// </summary>
        [DeviceParameter]
        public U16DataObject PROTOCOL_REVISION;
    }

    public class OnlineModel : OnlineDeviceModelBase
    {
    }

    public class Session : OnlineSessionBase
    {
        /// <summary>
        /// Session mirrors OfflineModel's two parameters by name, type and attribute.
        /// </summary>
        [DeviceParameterWritable]
        public AlvatecConfigObject CONFIGURATION;
        [DeviceParameter]
        public U16DataObject PROTOCOL_REVISION;
    }

    public class Dataset : DataObjectContainerDatasetBase
    {
        public Dataset() : base(new OfflineModel(), 1) { }
    }

    public class StaticMainPort : StaticMainPortBase
    {
        public StaticMainPort() : base(typeof(OnlineModel)) { }
        protected override void Initialize() { }
        protected override void InitializeServicesRequest(RequiredServices requiredServices) { InitializeServicesResponse(); }

        /// <summary>
        /// The device model is online on the connection.
        /// </summary>
        public void Online(IDeviceModelCommunicationServer communication, ConnectionHandle handle)
        {
            // Setting this server is what the first test shows bringing the model online. A
            // pending Sequence_WaitOnline ends, the dataset reports Connected, and the port
            // session has communication enabled.
            ExplicitDataObjectCommunicationServer = new ExplicitDataObjectCommunicationServer(communication, handle);
        }
    }

    public class UploadPort : UploadPortBase
    {
        public UploadPort() : base(new Session()) { }
        protected override void Initialize() { }
        protected override void InitializeServicesRequest(RequiredServices requiredServices) { InitializeServicesResponse(); }
        /// <summary>
        /// The hooks come from the Device namespace, so their log holds the calls of both test
        /// files and is cleared by each test.
        /// </summary>
        protected override void Sequence_PreUploadHook(SequenceContext context) { Device.Hooks.Done(context, "PreUpload"); }
        protected override void Sequence_PostUploadHook(SequenceContext context) { Device.Hooks.Done(context, "PostUpload"); }
    }

    public class DownloadPort : DownloadPortBase
    {
        public DownloadPort() : base(new Session()) { }
        protected override void Initialize() { }
        protected override void InitializeServicesRequest(RequiredServices requiredServices) { InitializeServicesResponse(); }
        /// <summary>
        /// Download hooks log into the same shared list, after any upload entries.
        /// </summary>
        protected override void Sequence_PreDownloadHook(SequenceContext context) { Device.Hooks.Done(context, "PreDownload"); }
        protected override void Sequence_PostDownloadHook(SequenceContext context) { Device.Hooks.Done(context, "PostDownload"); }
    }
}

namespace Suite.Tests.BaseModules.OpeningServerDevice
{
    /// <summary>
    /// Same dataset as ServerDevice; only the main port differs.
    /// </summary>
    public class Dataset : ServerDevice.Dataset
    {
    }

    /// <summary>
    /// The device model opens its communication by itself, with the ALVATEC's address as its context holds it.
    /// </summary>
    public class StaticMainPort : ServerDevice.StaticMainPort
    {
        public override DeviceModelCommunicationOpenRequestParameters GetOpenRequestParameters(BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters originalParameters)
        {
            PrireLin.DataTypes.ContextDictionary context = new PrireLin.DataTypes.ContextDictionary();
            context.Add("ALVATEC", new AlvatecOpenRequestParameters("127.0.0.1", AlvatecTestSetup.Port, "", 0, enumSoapProxy.NoProxy));
            return new DeviceModelCommunicationOpenRequestParameters(context);
        }
    }
}

namespace Suite.Tests.BaseModules
{
    using Suite.Tests.BaseModules.ServerDevice;

    /// <summary>
    /// Upload and download through the device: the ports' device steps go through the explicit
    /// data object communication over the ALVATEC device model communication (072) to the ALVATEC
    /// server stand-in (its configuration is the device parameter CONFIGURATION).
    /// </summary>
    [Collection("Alvatec")]
    public class UpDownloadThroughDeviceTests
    {
        /// <summary>
        /// Names the sequence contexts and the frame timer server. With ".Comm" appended, it also
        /// names the communication side.
        /// </summary>
        private const string Domain = "UpDownloadThroughDeviceTests";

        private sealed class Client : IFunctionExecutionClient
        {
            /// <summary>
            /// Set by FunctionFinishedNotification. Invoke resets it before each request and then
            /// waits on it.
            /// </summary>
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public CoDIAException Finished;
            public void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle) { }
            public void FunctionFinishedNotification(CoDIAException error, FunctionInstanceHandle functionHandle, FunctionResult functionResult) { Finished = error; Done.Set(); }
            public void CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle) { }
            public void ProgressNotification(FunctionInstanceHandle functionHandle, uint percent) { }
        }

        /// <summary>
        /// Each test creates this anew on its own timer. The proxy sequence uses it to move onto
        /// the timer thread.
        /// </summary>
        private ModuleTimerServer _synchronizer;
        /// <summary>
        /// Together with _response, _answered and _ran, this holds the state of one OnTimerThread
        /// call at a time, so such calls must not overlap.
        /// </summary>
        private System.Action _onTimerThread;
        private AsyncResult _response;
        /// <summary>
        /// Signalled when the proxy sequence finishes; OnTimerThread resets it first.
        /// </summary>
        private readonly ManualResetEvent _ran = new ManualResetEvent(false);

        /// <summary>
        /// Runs the action on the application's timer thread, where the frame's requests and the
        /// communication's answers meet, and keeps the answer the action waited for.
        /// </summary>
        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_OnTimerThread_Proxy(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // Position 0 asks the timer server to resume this request on the timer thread, then
            // gives up control until that answer comes.
            if (context.ExecutionPosition == 0)
            {
                _synchronizer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                // While the wait is pending the method returns. The later entry at position 1 runs
                // the action on the timer thread.
                if (context.WaitForResponse(1))
                    return;
            }
            if (context.ExecutionPosition == 1)
            {
                // Runs on the timer thread. Requests the action makes with this context's
                // RequestIdentifier are answered back to this sequence.
                _onTimerThread();
                // Waits only when the action's request answers on this context. A function
                // invocation reports to the Client instead, so Invoke passes false and the
                // sequence ends right after the action.
                if (_answered)
                {
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                }
            }
            // With answered true, this is the answer to the action's request, such as the
            // OpenConnectionResponse that the first test casts to.
            _response = context.ExecutionResult.Result;
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            // Releases the test thread waiting in OnTimerThread.
            _ran.Set();
        }

        /// <summary>
        /// Set by each OnTimerThread call and read by the proxy at position 1.
        /// </summary>
        private bool _answered;

        private AsyncResult OnTimerThread(System.Action<SequenceContext> action, bool answered = true)
        {
            _answered = answered;
            _ran.Reset();
            SequenceContext context = new SequenceContext(Domain);
            // The closure hands the action the very context the proxy runs on, so its requests
            // carry that context's RequestIdentifier.
            _onTimerThread = delegate { action(context); };
            context.ContextInformation.SequenceFunction = Sequence_OnTimerThread_Proxy;
            CoRoutine.ExecuteSequence(context);
            // Allows up to 30 seconds for the sequence to finish; otherwise the test fails with
            // "no answer".
            Assert.True(_ran.WaitOne(30000), "no answer");
            return _response;
        }

        private readonly System.Collections.Generic.Dictionary<string, Client> _clients = new System.Collections.Generic.Dictionary<string, Client>();
        private readonly System.Collections.Generic.Dictionary<string, IFunctionExecutionServer> _servers = new System.Collections.Generic.Dictionary<string, IFunctionExecutionServer>();

        private Client Invoke(ModuleAppWrapper module, string port)
        {
            // Client and server are made once per port alias and reused, so the second Upload in
            // the first test goes through the same client and server.
            if (!_clients.ContainsKey(port))
            {
                _clients[port] = new Client();
                _servers[port] = (IFunctionExecutionServer)module.GetService(port, typeof(IFunctionExecutionServer), _clients[port]);
            }
            Client client = _clients[port];
            IFunctionExecutionServer server = _servers[port];
            // Reset before the request, so a Done left set by an earlier call on the same port is
            // not taken as this call's end.
            client.Done.Reset();
            // The function name is the port alias. Passing false means the proxy does not wait for
            // an answer on its context; the end arrives by FunctionFinishedNotification.
            OnTimerThread(context => server.InvokeFunctionRequest(1, new FunctionIdentifier(port), null), false);
            // Allows up to 30 seconds for the function to end.
            Assert.True(client.Done.WaitOne(30000), port + " did not end");
            return client;
        }

        [Fact]
        public void UploadReadsTheDevicesConfigurationIntoTheDatasetAndDownloadWritesTheDatasetsBack()
        {
            // The hooks are static and shared with UpDownloadPortTests, so they are reset here.
            Device.Hooks.Run.Clear();
            Device.Hooks.Fail = null;
            using (new AlvatecTestSetup())
            using (ApplicationTimer timer = new ApplicationTimer())
            {
                // The configuration file is written before the service is started. Its tag PLANT-B
                // and port name COM3 are what the upload is expected to read.
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"),
                    "<config><tagALVATEC>PLANT-B</tagALVATEC><nConfigRevision>4</nConfigRevision><pArrConfig>" +
                    "<item><portHandle><name>COM3</name><tag>PORT-3</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item></pArrConfig></config>");
                new AlvatecServiceCtrl().Start();
                // Fails the test if the server does not come up.
                Assert.True(AlvatecTestSetup.WaitForServer());

                AlvatecCommMasterAdapter comm = new AlvatecCommMasterAdapter(AlvatecTestSetup.Resources(), Domain + ".Comm");
                // The communication side gets its own timer server on the same ApplicationTimer.
                comm.SetTimerServer(new ModuleTimerServer(Domain + ".Comm", "CommServer", new ModuleTimerClient(), timer));
                comm.SetServers(null, null, null);
                comm.Activate();
                // The frame's timer server, on the same timer, which the proxy sequence
                // synchronizes with.
                _synchronizer = new ModuleTimerServer(Domain, "Frame", new ModuleTimerClient(), timer);
                XmlDocument configuration = new XmlDocument();
                configuration.LoadXml("<DeviceApplication><Module instance='Device' name='Suite.Tests.BaseModules.ServerDevice'>"
                    + "<Port alias='Upload' type='UploadPort' /><Port alias='Download' type='DownloadPort' /></Module></DeviceApplication>");
                try
                {
                    // The path from top to bottom is the multi-client wrapper, the ALVATEC device
                    // model master, then the transaction management server over the comm adapter.
                    AlvatecDMCommMasterServer master = new AlvatecDMCommMasterServer(Domain, new AlvatecTransactionErrorUserInteraction());
                    master.SetLowerServer(new TransactionManagementServer(Domain + ".Comm", comm, master.LowerClient));
                    IDeviceModelCommunicationServer server = new DeviceModelCommunicationMultiClientServerWrapper(Domain, master, new DeviceModelCommunicationClient());
                    // The connection is opened on the timer thread and its answer kept. Its Handle
                    // is what Online needs later.
                    var opened = (CommunicationManagementClientData.OpenConnectionResponse)OnTimerThread(context => server.OpenConnectionRequest(context.RequestIdentifier, 1, "ALVATEC",
                        new AlvatecOpenRequestParameters("127.0.0.1", AlvatecTestSetup.Port, "", 0, enumSoapProxy.NoProxy)));
                    // The response code's text serves as the failure message.
                    Assert.True(opened.ResponseCode.IsSuccess(), opened.ResponseCode.ToString());

                    using (DeviceApplication application = DeviceApplication.Load(configuration))
                    {
                        Assert.True(application.Start().IsSuccess());
                        ModuleAppWrapper module = application.GetModule("Device");
                        StaticMainPort main = (StaticMainPort)module.MainPort;
                        // a port that waits for the device model to go online goes on when it does
                        SequenceContext waiting = new SequenceContext(Domain);
                        ((UploadPort)module.GetPort("Upload")).Sequence_WaitOnline(waiting);
                        // Before Online, the wait is still pending and the upload session has
                        // communication disabled.
                        Assert.False(waiting.IsFinished());
                        Assert.False(((UploadPort)module.GetPort("Upload")).SessionDataObjectContainer.CommunicationInformation.CommunicationEnabled.Value);
                        // Putting the model online with the opened handle ends the pending wait.
                        main.Online(server, opened.Handle);
                        Assert.True(waiting.IsFinished());
                        // the dataset and the ports' sessions know the device model is online
                        Assert.Equal(PrireLin.DataTypes.EConnectionState.Connected, main.Dataset.CommunicationInformation.ConnectionState.Value);
                        Assert.True(((UploadPort)module.GetPort("Upload")).SessionDataObjectContainer.CommunicationInformation.CommunicationEnabled.Value);
                        OfflineModel dataset = (OfflineModel)main.Dataset;

                        // The upload reads the device through the explicit data object
                        // communication set by Online.
                        Client upload = Invoke(module, "Upload");
                        Assert.True(upload.Finished.IsSuccess(), upload.Finished.ToString());
                        // The tag is compared after Trim.
                        Assert.Equal("PLANT-B", dataset.CONFIGURATION.Value.AlvatecTag.Trim());
                        Assert.Equal("COM3", dataset.CONFIGURATION.Value.Config[0].Port.Name);
                        Assert.Equal((ushort)2, dataset.PROTOCOL_REVISION.Value);

                        // The uploaded configuration has its tag changed, and the value is
                        // assigned back through Value before the download.
                        global::AlleLix.ALVATECConfig changed = dataset.CONFIGURATION.Value;
                        changed.AlvatecTag = "PLANT-C";
                        dataset.CONFIGURATION.Value = changed;
                        // The download writes CONFIGURATION to the device.
                        Client download = Invoke(module, "Download");
                        Assert.True(download.Finished.IsSuccess(), download.Finished.ToString());

                        // the device holds the dataset's configuration now: a second upload reads it back
                        changed.AlvatecTag = "OTHER";
                        // Gives the dataset a value other than PLANT-C, so the next upload shows
                        // what the device holds.
                        dataset.CONFIGURATION.Value = changed;
                        Assert.True(Invoke(module, "Upload").Finished.IsSuccess());
                        // PLANT-C comes back from the device, not OTHER from the dataset.
                        Assert.Equal("PLANT-C", dataset.CONFIGURATION.Value.AlvatecTag.Trim());
                        // Six hook calls in order, two per function: upload, download, upload.
                        Assert.Equal(new[] { "PreUpload", "PostUpload", "PreDownload", "PostDownload", "PreUpload", "PostUpload" }, Device.Hooks.Run);
                        Assert.True(application.Stop().IsSuccess());
                    }
                }
                finally
                {
                    // Runs even when an assertion fails, so the comm adapter's worker thread is
                    // aborted in every case.
                    comm.AbortWorkerThread();
                }
            }
        }

        [Fact]
        public void UploadTakesTheDeviceModelOnlineThroughItsCommunicationFirst()
        {
            Device.Hooks.Run.Clear();
            Device.Hooks.Fail = null;
            using (new AlvatecTestSetup())
            using (ApplicationTimer timer = new ApplicationTimer())
            {
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"),
                    "<config><tagALVATEC>PLANT-D</tagALVATEC><nConfigRevision>2</nConfigRevision><pArrConfig>" +
                    "<item><portHandle><name>COM6</name><tag>PORT-6</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item></pArrConfig></config>");
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                AlvatecCommMasterAdapter comm = new AlvatecCommMasterAdapter(AlvatecTestSetup.Resources(), Domain + ".Comm");
                comm.SetTimerServer(new ModuleTimerServer(Domain + ".Comm", "CommServer", new ModuleTimerClient(), timer));
                comm.SetServers(null, null, null);
                comm.Activate();
                _synchronizer = new ModuleTimerServer(Domain, "Frame", new ModuleTimerClient(), timer);
                XmlDocument configuration = new XmlDocument();
                // The module comes from OpeningServerDevice, which has no UploadPort of its own,
                // so the port type names the ServerDevice class in full. There is no Download
                // port.
                configuration.LoadXml("<DeviceApplication><Module instance='Device' name='Suite.Tests.BaseModules.OpeningServerDevice'>"
                    + "<Port alias='Upload' type='Suite.Tests.BaseModules.ServerDevice.UploadPort' /></Module></DeviceApplication>");
                try
                {
                    AlvatecDMCommMasterServer master = new AlvatecDMCommMasterServer(Domain, new AlvatecTransactionErrorUserInteraction());
                    master.SetLowerServer(new TransactionManagementServer(Domain + ".Comm", comm, master.LowerClient));
                    // Same path as the first test, but this test opens no connection.
                    IDeviceModelCommunicationServer server = new DeviceModelCommunicationMultiClientServerWrapper(Domain, master, new DeviceModelCommunicationClient());
                    using (DeviceApplication application = DeviceApplication.Load(configuration))
                    {
                        ModuleAppWrapper module = application.GetModule("Device");
                        // Bound before Start as the module's "Communication" service. The upload
                        // uses it to open the connection.
                        module.BindRequiredService(null, "Communication", typeof(IDeviceModelCommunicationServer), server);
                        Assert.True(application.Start().IsSuccess());
                        OfflineModel dataset = (OfflineModel)((OpeningServerDevice.StaticMainPort)module.MainPort).Dataset;

                        // nothing has put the device model online: the upload does, then reads the device
                        Client upload = Invoke(module, "Upload");
                        Assert.True(upload.Finished.IsSuccess(), upload.Finished.ToString());
                        // PLANT-D, from this test's configuration file, shows the device was read.
                        Assert.Equal("PLANT-D", dataset.CONFIGURATION.Value.AlvatecTag.Trim());
                        // Only the upload's two hooks ran.
                        Assert.Equal(new[] { "PreUpload", "PostUpload" }, Device.Hooks.Run);
                        Assert.True(application.Stop().IsSuccess());
                    }
                }
                finally
                {
                    // As in the first test, the worker thread is aborted whatever the outcome.
                    comm.AbortWorkerThread();
                }
            }
        }
    }
}

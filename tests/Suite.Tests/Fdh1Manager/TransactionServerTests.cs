/*
 * Starts the FDH-1 Manager's device application through the stand-alone host's device application
 * server and drives it the way the host does. The test object itself plays the host: it supplies
 * the host callbacks and acts as the lifetime client and the transaction client. Requests reach
 * the application through Sequence_Request_Proxy, which runs on a frame sequence kept in step with
 * the application's timer. Answers come back through the explicit client callbacks, which store
 * their result in fields and signal _answered, while Answered pumps Windows messages until then.
 * Device state is given as text files written before Start into a per-instance folder named by
 * WIN32_STANDIN_DIR. Tests that take the device model online run in a separate AppDomain and
 * return their outcome as a single string.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AlleLix;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Infrastructure.ApplicationLifetimeService;
using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using CoDIA.Components.DeviceApplicationServer;
using PrireLin.Components.StandAloneHost;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using PrireLin.DataTypes;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using Briririx.Fdh1.Gui.Licensing;
using Briririx.Fdh1.Gui.Management;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 Manager's device application (programs/FDH1Manager/DeviceApplications/Device.Fdh1),
    /// created and started by the stand-alone host's device application server as the host does:
    /// the function manager (057) hands the host its functions, and the transaction server (069)
    /// opens the FDH-1 on USB (the device stand-in of stubs/SiUSBXp) and asks it.
    /// </summary>
    public class TransactionServerTests : ITransactionManagementClient, IApplicationLifetimeClient, IHostCallbacks, IDisposable
    {
        /// <summary>
        /// Port name used in two places: the open request of the firmware test and the CommPort the
        /// host hands the application in Identify. The serial F0004711 inside it is the one the
        /// device files list and the online test expects back.
        /// </summary>
        private const string Port = "USB_VID=10C4_PID=8862_SERNR=F0004711";
        /// <summary>
        /// Unique per instance, so each test, including the one each child AppDomain creates for
        /// itself, gets its own device files.
        /// </summary>
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-usb-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Auto-reset, so one Set releases exactly one wait, and each answer is consumed once by
        /// Answered or by a polling loop.
        /// </summary>
        private readonly AutoResetEvent _answered = new AutoResetEvent(false);
        /// <summary>
        /// Result of the latest answering callback. Answered asserts success on it, and the control
        /// factory test reads its message.
        /// </summary>
        private CoDIAException _result;
        /// <summary>
        /// Set by OpenConnectionResponse and passed to the following ExecuteTransactionsRequest, so
        /// the open must be answered before the transaction request is built.
        /// </summary>
        private ConnectionHandle _handle;
        private TransactionResponseBase[] _responses;
        /// <summary>
        /// Filled only by RaiseMenuDataChanged, which does not signal _answered, so the firmware
        /// test polls this field for null instead.
        /// </summary>
        private FunctionDescriptor[] _functions;
        /// <summary>
        /// Must be assigned before any request goes through Sequence_Request_Proxy, because the
        /// proxy synchronizes on it at its first step.
        /// </summary>
        private ModuleTimerServer _synchronizer;
        /// <summary>
        /// The action the proxy runs once synchronized; each test assigns it just before starting a
        /// frame sequence.
        /// </summary>
        private Action _request;
        /// <summary>
        /// Set by GetControlFactoryResponse. It becomes null again when a later request is refused
        /// with a null factory.
        /// </summary>
        private BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService.IControlFactory _factory;

        public TransactionServerTests()
        {
            // The folder has to exist before the device files are written into it and before the
            // application starts reading it.
            Directory.CreateDirectory(_stateDir);
            // Environment variables are process-wide, so the variable also reaches the application
            // the host loads in this process.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", _stateDir);
        }

        public void Dispose()
        {
            // Cleared before the folder is deleted, so no later start in the process is pointed at
            // a removed folder.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
            // Recursive delete, which removes the device files the test wrote along with any the
            // application left there.
            Directory.Delete(_stateDir, true);
        }

        /// <summary>
        /// Makes the request on the application's timer thread, where the device application's
        /// requests and the server's answers meet.
        /// </summary>
        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_Request_Proxy(SequenceContext context)
        {
            // Marked as executing on every entry, including the re-entry after the wait.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // Position 0 is the first entry. On a later entry with a nonzero position, the
            // synchronization step is skipped and control goes straight to the request.
            if (context.ExecutionPosition == 0)
            {
                // Asks the timer server to synchronize this sequence's request with the
                // application's timer; the frame context's request identifier ties the answer back
                // to it.
                _synchronizer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                // If WaitForResponse returns true, the method returns without running the request
                // and is entered again later at a new position.
                if (context.WaitForResponse(1))
                    return;
            }
            // Runs the request only after synchronizing, so the device application's services are
            // called on its timer thread.
            _request();
            // Marked finished only after the request call has returned.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private void Request(Action request)
        {
            // Stored before the sequence starts, because the proxy reads _request when it runs.
            _request = request;
            // The domain name matches the one given to _synchronizer, so the proxy's sequence and
            // the timer server share a domain.
            SequenceContext context = new SequenceContext("Fdh1TransactionServerTests.Frame");
            context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
            // The request's answer arrives later through one of the explicit client callbacks, not
            // through this call.
            CoRoutine.ExecuteSequence(context);
            // Blocks until that callback signals, so two Request calls never overlap and the
            // handle from the first is set before the second is built.
            Answered();
        }

        /// <summary>
        /// Waits for the answer on the host's GUI thread (this one), handling its messages.
        /// </summary>
        private void Answered()
        {
            // A 20-second overall limit; waits are made in 20 ms slices.
            DateTime end = DateTime.Now.AddSeconds(20);
            // WaitOne returns true as soon as a callback has called Set, which also resets the
            // event for the next request.
            while (!_answered.WaitOne(20))
            {
                // Callbacks marshalled to this GUI thread run only while its message queue is
                // pumped, so without DoEvents the answer could never arrive.
                Application.DoEvents();
                Assert.True(DateTime.Now < end, "no answer");
            }
            // Reaching this line means the event was set. The result is then checked for success,
            // with its text shown on failure.
            Assert.True(_result.IsSuccess(), _result.ToString());
        }

        /// <summary>
        /// Starts the program's device application through the stand-alone host's device
        /// application server, as the host does.
        /// </summary>
        private IApplicationLifetimeServer Start(string commPort = null, string initData = null)
        {
            // Also used as the shared data path and both working folders handed to the server.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Goes up three levels from the test output folder to reach
            // programs/FDH1Manager/DeviceApplications/Device.Fdh1.
            string deviceApplication = Path.GetFullPath(Path.Combine(folder, "..", "..", "..", "programs", "FDH1Manager", "DeviceApplications", "Device.Fdh1"));
            GuiThreadProxyFactory.Initialize();
            // With no commPort, only SharedDataPath is passed. With one, CommPort, FieldbusType
            // "1" and InitData are added, which is how Identify starts the application on the
            // device port with its snapshot.
            IApplicationLifetimeServer server = DeviceApplicationServer.Factory.Create(null, "Fdh1", "1", deviceApplication, folder, folder,
                commPort == null ? new Hashtable { { "SharedDataPath", folder } } : new Hashtable { { "SharedDataPath", folder }, { "CommPort", commPort }, { "FieldbusType", "1" }, { "InitData", initData } }, null);
            // Request 1 initializes the server with this object as client; it is awaited before
            // the application is initialized.
            server.InitializeRequest(1, this, null);
            Answered();
            // Request 2 hands over the stand-alone business object with this object as host
            // callbacks. Start returns only after both answers succeeded.
            server.InitializeApplicationRequest(2, StandAloneBusinessObjectImpl.ModuleName, new StandAloneBusinessObjectImpl(
                new HostRuntimeInformation(folder, deviceApplication, this, "1.0", DateTime.Now, typeof(DeviceApplicationServer).Assembly)));
            Answered();
            return server;
        }

        private static DeviceApplication RunningApplication(IApplicationLifetimeServer server)
        {
            // Reads the server's private _application field by reflection; if the field is
            // renamed, GetField returns null and the call throws.
            return (DeviceApplication)typeof(DeviceApplicationServer).GetField("_application", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(server);
        }

        [Fact]
        public void TheFdh1ManagersDeviceApplicationOpensTheFdh1OnUsbAndReadsItsFirmwareRevision()
        {
            // One tab-separated line, serial then revision text, written before Start so the
            // application finds it when it opens the device.
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-usb"), "F0004711\tFW 3.02\n");
            IApplicationLifetimeServer server = Start();
            try
            {
                // the host got the function manager's functions
                DateTime end = DateTime.Now.AddSeconds(20);
                // The menu data arrive on their own after start; the loop ends when they do or
                // after 20 seconds, and Assert.Contains fails if they never came.
                while (_functions == null && DateTime.Now < end)
                    Application.DoEvents();
                // Checks that the function manager's function list contains the service-mode
                // toggle function.
                Assert.Contains(_functions, f => f.InternalName == PrireLin.Frameworks.FunctionManager.PrireLinFunctionDescriptor.ToggleServiceModeFunctionName);

                DeviceApplication application = RunningApplication(server);
                // The transaction service is requested from the TransactionServer module with this
                // object as client, so its answers reach the explicit callbacks below.
                ITransactionManagementServer transactions = (ITransactionManagementServer)application.GetModule("TransactionServer").GetService("Transaction", typeof(ITransactionManagementServer), this);
                // Bound to the running application's timer. This is what Sequence_Request_Proxy
                // synchronizes with.
                _synchronizer = new ModuleTimerServer("Fdh1TransactionServerTests.Frame", "Frame", new ModuleTimerClient(), application.Timer);

                // Request 1 opens the connection; its answer sets _handle for the next request.
                Request(() => transactions.OpenConnectionRequest(1, 1, "FDH-1", new ModbusOpenRequestParameters(Port, 1, 2)));
                // Request 2 runs one encapsulated read on that handle. Answered inside Request
                // asserts that the exchange succeeded.
                Request(() => transactions.ExecuteTransactionsRequest(2, _handle, null, new TransactionRequestBase[]
                {
                    new ModbusTransactionRequest(Port, new MBReadEncapsulatedReq(1, 0, 1, 197, new byte[] { 0 }))
                }));
                // Exactly one response is expected, and it must carry an encapsulated read result.
                MBReadEncapsulatedRes revision = Assert.IsType<MBReadEncapsulatedRes>(((ModbusTransactionResponse)Assert.Single(_responses)).ModbusProtocolItem);
                // The first byte 7 is the length of the seven-character text "FW 3.02" from the
                // device file, which follows it byte for byte.
                Assert.Equal(new byte[] { 7, (byte)'F', (byte)'W', (byte)' ', (byte)'3', (byte)'.', (byte)'0', (byte)'2' }, revision.MeiData);
            }
            finally
            {
                ((DeviceApplicationServer)server).AbortWorkerThreads();
                // Worker threads are aborted before the server is released, and this also happens
                // when an assertion above failed.
                server.ReleaseNotification();
            }
        }

        /// <summary>
        /// The FDH-1 device model goes online on the FDH-1 at the USB port the host names (CommPort)
        /// through its communication (056 Communication, on the transaction server): it identifies
        /// the device and reads its tag and the layouts of its answers. In a domain of its own: the
        /// online GUI ports' connected work leaves the domain's sequences as they are.
        /// </summary>
        [Fact]
        public void TheDeviceModelGoesOnlineOnTheFdh1AtTheHostsPortAndIdentifiesIt()
        {
            // The child domain copies this domain's setup, so it resolves the same assemblies and
            // base folder.
            AppDomain domain = AppDomain.CreateDomain("Fdh1Online", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Runs the static GoOnline inside the child domain; the outcome comes back only as
                // the string it stores under "identified".
                domain.DoCallBack(GoOnline);
                // Tag, software revision and serial come from the device file's second line, and
                // the two numbers come from the device model's mapping and out-of-service limits.
                Assert.Equal("TANK-3, 2.14, F0004711, node basic size 49, voltage min 9", domain.GetData("identified"));
            }
            finally
            {
                // Unloading ends whatever the child domain's application still has running, even
                // when the assertion failed.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Static, so the cross-domain delegate carries no instance. Its own instance is created
        /// inside the child domain and disposed there.
        /// </summary>
        private static void GoOnline()
        {
            // The using block clears the environment variable and deletes that instance's folder
            // after Identify returns or throws.
            using (TransactionServerTests test = new TransactionServerTests())
                AppDomain.CurrentDomain.SetData("identified", test.Identify());
        }

        private string Identify(Func<global::Briririx.Fdh1.DeviceModel.StaticMainPort, string> online = null)
        {
            // Two devices are listed. The expected answer is the one whose serial F0004711 matches
            // the port, not the first line.
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-usb"), "F0004700\tOTHER\t1.00\nF0004711\tTANK-3\t2.14\n");
            // as the host form starts the online host: the segment's base snapshot as init data
            global::Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore segment = global::Briririx.Services.Snapshot.Fdh1SnapshotHelper.CreateEmptyDatastore(global::Briririx.DataTypes.FieldbusTypeEnum.PA, "Segment 1", Guid.NewGuid());
            // Init data is one serialized write of an empty PA segment snapshot named "Segment 1",
            // wrapped as the base snapshot value and written to the BaseSnapshot reference.
            string initData = global::Briririx.Services.CommonLibrary.SerializationHelper.Serialize(new[] { new WriteRequestData(new BrinoLin.BasicDataTypes.DataObjectReferenceValue("BaseSnapshot"), 1000,
                new BrinoLin.BasicDataTypes.GenericValue<global::Briririx.DataTypes.Fdh1.Fdh1BaseSnapshotValue>(new global::Briririx.DataTypes.Fdh1.Fdh1BaseSnapshotValue(global::Briririx.Services.Snapshot.Fdh1SnapshotHelper.SerializeSnapshotStore(segment), 1))) });
            // Starts with the port and init data, so the host passes CommPort, FieldbusType and
            // InitData.
            IApplicationLifetimeServer server = Start(Port, initData);
            try
            {
                DeviceApplication application = RunningApplication(server);
                // The DeviceModel module's main port is cast to the FDH-1 static main port; the
                // other FDH-1 containers used below are reached through it.
                global::Briririx.Fdh1.DeviceModel.StaticMainPort deviceModel = (global::Briririx.Fdh1.DeviceModel.StaticMainPort)application.GetModule("DeviceModel").MainPort;
                _synchronizer = new ModuleTimerServer("Fdh1TransactionServerTests.Frame", "Frame", new ModuleTimerClient(), application.Timer);
                // a request of the device model takes it online
                _request = () => deviceModel.Sequence_WaitOnline(new SequenceContext(deviceModel.SequenceDomain));
                SequenceContext context = new SequenceContext("Fdh1TransactionServerTests.Frame");
                context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
                // Not awaited through _answered: going online reports through the device model's
                // state rather than through this object's client callbacks.
                CoRoutine.ExecuteSequence(context);
                DateTime end = DateTime.Now.AddSeconds(20);
                // Online is detected by the explicit data object communication server being set;
                // after 20 seconds the code goes on regardless.
                while (deviceModel.ExplicitDataObjectCommunicationServer == null && DateTime.Now < end)
                    Application.DoEvents();
                // The other tests pass a function that runs its own step on the online model, so
                // they reuse this start, online and shutdown sequence.
                if (online != null)
                    return online(deviceModel);
                // The voltage minimum is formatted with the invariant culture, so it reads "9" and
                // any fraction would use a point whatever the thread culture is.
                return deviceModel.OnlineDeviceModel.DEVICE_TAG.Value + ", " + deviceModel.OnlineDeviceModel.DeviceIdentification.SW_REVISION.Value + ", "
                    + deviceModel.OnlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value + ", node basic size " + deviceModel.DeviceMapping.SNAPSHOT_NODE_BASIC_SIZE
                    + ", voltage min " + deviceModel.OosLimits.SEGMENT_VOLTAGE_MIN_OOS.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            finally
            {
                ((DeviceApplicationServer)server).AbortWorkerThreads();
                // Runs after the online callback too, so each callback's step has finished or
                // timed out before the server stops.
                server.ReleaseNotification();
            }
        }

        /// <summary>
        /// Once online, the upload (056 UploadContainer, started by the online GUI port's connected
        /// work) reads the FDH-1's FRAM directory: the records the device holds are listed.
        /// </summary>
        [Fact]
        public void TheUploadListsTheRecordsTheFdh1HoldsInItsFram()
        {
            // Same child-domain pattern as the online test, with the result under "fram".
            AppDomain domain = AppDomain.CreateDomain("Fdh1Upload", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(ReadFram);
                // A single record from the device file is expected, shown as its section type and
                // segment UUID.
                Assert.Equal("SECTION_TYPE_SNAPSHOT 00112233-4455-6677-8899-aabbccddeeff", domain.GetData("fram"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Writes the non-volatile file before Identify, which rewrites only fdh1-usb, so this file
        /// is still there when the upload reads it.
        /// </summary>
        private static void ReadFram()
        {
            using (TransactionServerTests test = new TransactionServerTests())
            {
                // One tab-separated record for serial F0004711.
                File.WriteAllText(Path.Combine(test._stateDir, "fdh1-nv"), "F0004711\t0\t3\t12\t5\t33221100554477668899AABBCCDDEEFF\tTANK-3\t0102\n");
                // Goes online through Identify, then runs the upload from the callback in the same
                // domain and server.
                AppDomain.CurrentDomain.SetData("fram", test.Identify(deviceModel =>
                {
                    // as the online GUI port's connected work hands the connection to the upload
                    global::Briririx.Fdh1.DeviceModel.Upload.UploadContainer upload = deviceModel.OnlineDeviceModel.Upload;
                    // Hands the upload what the online GUI port's connected work would hand it:
                    // the online model, mapping, merged parent communication, connection handle,
                    // out-of-service limits, fieldbus type, name and tag.
                    test._request = () => upload.Sequence_ConnectionIndication(new SequenceContext(deviceModel.SequenceDomain), deviceModel.OnlineDeviceModel, deviceModel.DeviceMapping,
                        deviceModel.GetMergingDeviceModelParentCommunication(new PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClient()),
                        deviceModel.DeviceModelCommunicationManager.ConnectionHandle, deviceModel.OosLimits, deviceModel.FieldbusType, deviceModel.DeviceName, deviceModel.DeviceTag);
                    SequenceContext context = new SequenceContext("Fdh1TransactionServerTests.Frame");
                    context.ContextInformation.SequenceFunction = test.Sequence_Request_Proxy;
                    CoRoutine.ExecuteSequence(context);
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // The upload's result shows up in FramData. An empty array counts as not yet
                    // read, so the loop keeps pumping until a record appears or 20 seconds pass.
                    while ((upload.FramData.Value == null || upload.FramData.Value.Length == 0) && DateTime.Now < end)
                        Application.DoEvents();
                    // Each record becomes "section type UUID", joined with "; ", so several
                    // records would form one line.
                    return string.Join("; ", upload.FramData.Value.Select(i => i.SectionType + " " + i.SegmentUuid));
                }));
            }
        }

        /// <summary>
        /// The licence management of the connected FDH-1 (056 LicenseManagement, which the licensing
        /// GUI's Associate and the licence check start from): the FDH-1's key is read as it is
        /// identified (the stand-in holds none) and the licensing server is asked for the free keys:
        /// it has none.
        /// </summary>
        [Fact]
        public void TheLicenceManagementReadsTheFdh1sKeyAndFindsNoFreeLicence()
        {
            // Same child-domain pattern, with the result under "licensing".
            AppDomain domain = AppDomain.CreateDomain("Fdh1Licensing", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(AskLicensingServer);
                // The 32-byte key prints as empty quotes once NUL padding is trimmed. There are no
                // unused keys, and the update sequence must have finished successfully.
                Assert.Equal("key '' (32 bytes), free 0, asked", domain.GetData("licensing"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Goes online, then starts the licensing data update from the timer sequence and reports
        /// what it read.
        /// </summary>
        private static void AskLicensingServer()
        {
            using (TransactionServerTests test = new TransactionServerTests())
            {
                AppDomain.CurrentDomain.SetData("licensing", test.Identify(deviceModel =>
                {
                    global::Briririx.Fdh1.DeviceModel.Licensing.LicenseManagement licensing = deviceModel.LicenseManagement;
                    // Written by the finished handler and read by the loop below. It stays false
                    // when the update fails, and the result then says "not asked".
                    bool asked = false;
                    test._request = () =>
                    {
                        SequenceContext update = new SequenceContext(deviceModel.SequenceDomain);
                        // The handler is attached before the sequence starts, so a finish that
                        // happens immediately is not missed.
                        update.OnExecutionFinished += delegate { asked = update.ExecutionResult.IsSuccessful(); };
                        licensing.Sequence_UpdateLicensingData(update);
                    };
                    SequenceContext context = new SequenceContext("Fdh1TransactionServerTests.Frame");
                    context.ContextInformation.SequenceFunction = test.Sequence_Request_Proxy;
                    CoRoutine.ExecuteSequence(context);
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // The loop ends on a successful finish or after 20 seconds.
                    while (!asked && DateTime.Now < end)
                        Application.DoEvents();
                    byte[] key = deviceModel.OnlineDeviceModel.LICENSING_DATA.Value;
                    // Trim('\0') removes NUL characters at both ends, so the length is reported
                    // separately to show the 32-byte value was read.
                    return "key '" + System.Text.Encoding.ASCII.GetString(key).Trim('\0') + "' (" + key.Length + " bytes), free " + licensing.UnusedLicensingKeyInRegistry.Count + (asked ? ", asked" : ", not asked");
                }));
            }
        }

        /// <summary>
        /// Once online, the segment management (the online GUI port's connected work) reads the
        /// FDH-1's flash directory and its customized segments counter, and lists the customized
        /// segment first, with the revision its data was written with (none written: 0).
        /// </summary>
        [Fact]
        public void TheSegmentManagementListsTheCustomizedSegmentWithItsRevision()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1Customized", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(ReadConfiguredSegments);
                Assert.Equal("customized segment, revision 0; 1 segment(s)", domain.GetData("segments"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs the segment management's connection indication on the online model, then lists what
        /// it read.
        /// </summary>
        private static void ReadConfiguredSegments()
        {
            using (TransactionServerTests test = new TransactionServerTests())
            {
                AppDomain.CurrentDomain.SetData("segments", test.Identify(deviceModel =>
                {
                    // Used both as the sequence target and as the source of ConfiguredSegments.
                    global::Briririx.Fdh1.DeviceModel.Management.SegmentManagementContainer management = deviceModel.OnlineDeviceModel.SegmentManagement;
                    test._request = () => management.Sequence_ConnectionIndication(new SequenceContext(deviceModel.SequenceDomain), deviceModel.OnlineDeviceModel, deviceModel.DeviceMapping,
                        deviceModel.GetMergingDeviceModelParentCommunication(new PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClient()),
                        deviceModel.DeviceModelCommunicationManager.ConnectionHandle);
                    SequenceContext context = new SequenceContext("Fdh1TransactionServerTests.Frame");
                    context.ContextInformation.SequenceFunction = test.Sequence_Request_Proxy;
                    CoRoutine.ExecuteSequence(context);
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // An empty array counts as not yet read; the loop ends once at least one
                    // segment appears or after 20 seconds.
                    while ((management.ConfiguredSegments.Value == null || management.ConfiguredSegments.Value.Length == 0) && DateTime.Now < end)
                        Application.DoEvents();
                    // On a timeout the value may still be null; the empty array then gives "; 0
                    // segment(s)".
                    global::Briririx.DataTypes.Fdh1.ConfiguredSegment[] segments = management.ConfiguredSegments.Value ?? new global::Briririx.DataTypes.Fdh1.ConfiguredSegment[0];
                    // The customized segment is recognised by its fixed UUID and named
                    // generically; any other segment shows its label. The revision is the
                    // segment's device revision.
                    return string.Join(", ", segments.Select(c => (c.Uuid == global::Briririx.Services.Fdh1Const.CustomizedSegmentUuid ? "customized segment" : c.Label) + ", revision " + c.DeviceRevision))
                        + "; " + segments.Length + " segment(s)";
                }));
            }
        }

        /// <summary>
        /// The configured segments' download as the management GUI's Start hands it to the device
        /// model (the segments the user keeps, each with its base snapshot; the project's ident): a
        /// segment the FDH-1 holds in its flash that the user removed is freed, and the FDH-1 no
        /// longer lists it when its segments are read again (the USB stand-in keeps the change).
        /// </summary>
        [Fact]
        public void TheDownloadRemovesASegmentTheUserDeletedFromTheFdh1()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1Download", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(DownloadSegments);
                Assert.Equal("PUMP-7 listed; Success; customized segment, revision 0; 1 segment(s)", domain.GetData("download"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Lists the segments, starts a download keeping none of them, then reads the list the
        /// segment management holds afterwards.
        /// </summary>
        private static void DownloadSegments()
        {
            using (TransactionServerTests test = new TransactionServerTests())
            {
                // an operational segment (section type 3) in the FDH-1's flash (storage type 3), section 0
                File.WriteAllText(Path.Combine(test._stateDir, "fdh1-nv"), "F0004711\t3\t0\t3\t0\t33221100554477668899AABBCCDDEEFF\tPUMP-7\t0102\n");
                AppDomain.CurrentDomain.SetData("download", test.Identify(deviceModel =>
                {
                    global::Briririx.Fdh1.DeviceModel.Management.SegmentManagementContainer management = deviceModel.OnlineDeviceModel.SegmentManagement;
                    test._request = () => management.Sequence_ConnectionIndication(new SequenceContext(deviceModel.SequenceDomain), deviceModel.OnlineDeviceModel, deviceModel.DeviceMapping,
                        deviceModel.GetMergingDeviceModelParentCommunication(new PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClient()),
                        deviceModel.DeviceModelCommunicationManager.ConnectionHandle);
                    // Like Request, but without Answered, because the result is read from the
                    // segment management's state.
                    test.RunOnTimer();
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while ((management.ConfiguredSegments.Value == null || management.ConfiguredSegments.Value.Length == 0) && DateTime.Now < end)
                        Application.DoEvents();
                    // Recorded before the download, so the result shows that PUMP-7 existed first
                    // and was then removed.
                    string listed = management.ConfiguredSegments.Value.Any(c => c.Label == "PUMP-7") ? "PUMP-7 listed" : "PUMP-7 not listed";
                    // the user deleted PUMP-7 from the FDH-1's list and started the download
                    string kept = global::Briririx.Services.CommonLibrary.SerializationHelper.Serialize(new global::Briririx.DataTypes.Fdh1.BaseSnapshotWrapper[0]);
                    // The serialized empty wrapper array means no segment is kept; "project-1" is
                    // passed as the project's ident.
                    test._request = () => management.DownloadConfiguredSegments.StartCommand(kept, "project-1");
                    test.RunOnTimer();
                    end = DateTime.Now.AddSeconds(30);
                    // A 30-second limit. The loop waits while the command is still enabled or not
                    // yet ready, that is until it has left Enabled and is ready again.
                    while ((management.DownloadConfiguredSegments.State == ECommandState.Enabled || !management.DownloadConfiguredSegments.IsReady) && DateTime.Now < end)
                        Application.DoEvents();
                    // After the download, the list holds only the customized segment, and PUMP-7
                    // is gone from it.
                    global::Briririx.DataTypes.Fdh1.ConfiguredSegment[] segments = management.ConfiguredSegments.Value;
                    return listed + "; " + (management.DownloadConfiguredSegments.State == ECommandState.Success ? "Success" : management.DownloadConfiguredSegments.State.ToString()) + "; " + string.Join(", ", segments.Select(c => (c.Uuid == global::Briririx.Services.Fdh1Const.CustomizedSegmentUuid ? "customized segment" : c.Label) + ", revision " + c.DeviceRevision))
                        + "; " + segments.Length + " segment(s)";
                }));
            }
        }

        /// <summary>
        /// Runs the current _request on the application's timer through the proxy, without waiting
        /// for a client callback.
        /// </summary>
        private void RunOnTimer()
        {
            SequenceContext context = new SequenceContext("Fdh1TransactionServerTests.Frame");
            context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
            CoRoutine.ExecuteSequence(context);
        }

        /// <summary>
        /// The host's device application server names the control of a GUI module whose port the
        /// host's configuration names (the GUI form of the module's namespace), and refuses one it
        /// names none for (the ADM monitoring GUI: no port of the FDH-1 device model serves it).
        /// </summary>
        [Fact]
        public void TheServerNamesTheControlOfAGuiModuleWithAPortOnly()
        {
            IApplicationLifetimeServer server = Start();
            try
            {
                // Request 3 asks for the check-segment GUI's control factory; Answered asserts
                // success.
                server.GetControlFactoryRequest(3, "Briririx.Fdh1.Gui.CheckSegment");
                Answered();
                // The factory names the GUI's class and the assembly it comes from.
                Assert.Equal(typeof(global::Briririx.Fdh1.Gui.CheckSegment.CheckSegmentGui).FullName, _factory.GetControlClass());
                Assert.Equal(typeof(global::Briririx.Fdh1.Gui.CheckSegment.CheckSegmentGui).Assembly.FullName, _factory.GetControlAssembly());

                // Request 4 asks for a module that no port serves. Answered is not used here
                // because it would assert success.
                server.GetControlFactoryRequest(4, "Briririx.Adm.Gui.Monitoring");
                DateTime end = DateTime.Now.AddSeconds(20);
                // Stops on the answer or after 20 seconds. If the answer never comes, _result
                // still holds request 3's result and the message check fails.
                while (!_answered.WaitOne(20) && DateTime.Now < end)
                    Application.DoEvents();
                // The refusal comes back as a failed result carrying this message.
                Assert.Equal("No control module Briririx.Adm.Gui.Monitoring", _result.Message);
                // The refusing callback overwrote the factory from request 3 with null.
                Assert.Null(_factory);
            }
            finally
            {
                ((DeviceApplicationServer)server).AbortWorkerThreads();
                server.ReleaseNotification();
            }
        }

        /// <summary>
        /// The management GUI (064) on the FDH-1 device model's management port, bound as the host
        /// binds a GUI module to its port: with no FDH-1 connected the download of the configured
        /// segments cannot be started, and the wizard's action area tells why.
        /// </summary>
        [Fact]
        public void TheManagementGuiOnTheDeviceModelCannotStartADownloadWithoutAnFdh1()
        {
            IApplicationLifetimeServer server = Start();
            try
            {
                // The GUI is bound to the DeviceModel module's services under the port name
                // ManagementGui, with the GUI's own manager as client.
                ModuleAppWrapper deviceModel = RunningApplication(server).GetModule("DeviceModel");
                using (Form form = new Form())
                using (ManagementGui gui = new ManagementGui())
                {
                    gui.Dock = DockStyle.Fill;
                    form.Controls.Add(gui);
                    gui.Initialize(CodiaResourceManager.GetResourceManager("Fdh1", "1"),
                        (IExtendedBaseSubscriptionServer)deviceModel.GetService("ManagementGui", typeof(IExtendedBaseSubscriptionServer), gui.GuiManager),
                        (IDataAccessServer)deviceModel.GetService("ManagementGui", typeof(IDataAccessServer), gui.GuiManager));
                    form.Show();
                    // Reads the private wizard field by reflection; renaming it breaks the test.
                    Wizard wizard = (Wizard)typeof(ManagementGui).GetField("wizardDownload", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(gui);
                    // The Start button is searched two control levels deep by its text; Single
                    // throws if there are none or several.
                    Button start = wizard.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == "Start");
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // The action area message is set only once the GUI has received the device
                    // model's state, so the loop pumps until it appears.
                    while (wizard.ActionAreaMessage == null && DateTime.Now < end)
                        System.Windows.Forms.Application.DoEvents();
                    Assert.NotNull(wizard.ActionAreaMessage);
                    // With no device connected, the download cannot be started.
                    Assert.False(start.Enabled);
                }
            }
            finally
            {
                ((DeviceApplicationServer)server).AbortWorkerThreads();
                server.ReleaseNotification();
            }
        }

        /// <summary>
        /// The licensing GUI (063) on the FDH-1 device model's licensing port, bound as the host
        /// binds a GUI module to its port: without a licence key nothing is licensed, and a licence
        /// cannot be added (no activation tool is installed).
        /// </summary>
        [Fact]
        public void TheLicensingGuiOnTheDeviceModelShowsNoLicenceAndAddsNone()
        {
            IApplicationLifetimeServer server = Start();
            try
            {
                ModuleAppWrapper deviceModel = RunningApplication(server).GetModule("DeviceModel");
                using (Form form = new Form())
                using (LicensingGui gui = new LicensingGui())
                {
                    gui.Dock = DockStyle.Fill;
                    form.Controls.Add(gui);
                    gui.Initialize(CodiaResourceManager.GetResourceManager("Fdh1", "1"),
                        (IExtendedBaseSubscriptionServer)deviceModel.GetService("LicensingGui", typeof(IExtendedBaseSubscriptionServer), gui.GuiManager),
                        (IDataAccessServer)deviceModel.GetService("LicensingGui", typeof(IDataAccessServer), gui.GuiManager));
                    form.Show();
                    // Reflection reaches the free-licences label inside the GUI, and then its
                    // inner _label control, whose text is what is compared.
                    UniversalLabel freeLicencesLabel = (UniversalLabel)typeof(LicensingGui).GetField("universalLabelFreeLic", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(gui);
                    Control freeLicences = (Control)typeof(UniversalLabel).GetField("_label", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(freeLicencesLabel);
                    // The add-licence command button, also read from a private field.
                    CommandButton addLicence = (CommandButton)typeof(LicensingGui).GetField("commandButtonAddLicense", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(gui);
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // The GUI fills in the count after subscribing, so the loop waits for "0".
                    while (freeLicences.Text != "0" && DateTime.Now < end)
                        System.Windows.Forms.Application.DoEvents();
                    Assert.Equal("0", freeLicences.Text);

                    // The click runs through the button's own handler, as a user click would.
                    addLicence.PerformClick();
                    end = DateTime.Now.AddSeconds(5);
                    // Pumps messages for a fixed 5 seconds so that any change the click caused has
                    // time to show.
                    while (DateTime.Now < end)
                        System.Windows.Forms.Application.DoEvents();
                    // The count is unchanged, so no licence was added.
                    Assert.Equal("0", freeLicences.Text);
                }
            }
            finally
            {
                ((DeviceApplicationServer)server).AbortWorkerThreads();
                server.ReleaseNotification();
            }
        }

        void ICommunicationManagementClient.OpenConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, OpenResponseParameters parameters)
        {
            // Both fields are stored before Set, so the waiting thread reads this answer's values.
            _result = result;
            _handle = handle;
            _answered.Set();
        }

        void ITransactionManagementClient.ExecuteTransactionsResponse(int requestId, CoDIAException result, ConnectionHandle handle, TransactionResponseBase[] transactionResponses)
        {
            // The responses are kept for the firmware test's check on the single encapsulated read
            // result.
            _result = result;
            _responses = transactionResponses;
            _answered.Set();
        }

        /// <summary>
        /// Answers Start's request 1; Answered checks the result.
        /// </summary>
        void IApplicationInitializationClient.InitializeResponse(int requestId, CoDIAException result)
        {
            _result = result;
            _answered.Set();
        }

        void IApplicationInitializationClient.InitializeApplicationResponse(int requestId, CoDIAException result)
        {
            _result = result;
            _answered.Set();
        }

        /// <summary>
        /// Does not signal _answered; the firmware test polls _functions instead.
        /// </summary>
        void IHostCallbacks.RaiseMenuDataChanged(MenuDescriptor[] descriptor, FunctionDescriptor[] functions)
        {
            _functions = functions;
        }

        /// <summary>
        /// The callbacks below, up to the GUI callbacks, are accepted and ignored, since no test
        /// waits on them.
        /// </summary>
        void ICommunicationManagementClient.AbortConnectionResponse(int requestId, CoDIAException result, AbortResponseParameters parameters) { }
        void ICommunicationManagementClient.CloseConnectionResponse(int requestId, CoDIAException result, CloseResponseParameters parameters) { }
        void ICommunicationManagementClient.ConnectionAbortedNotification(ConnectionHandle handle, AbortResponseParameters parameters) { }
        void ITransactionManagementClient.LockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, string lockReference) { }
        void ITransactionManagementClient.LockStateChangedNotification(ConnectionHandle handle, bool newLockState) { }
        void ITransactionManagementClient.UnlockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle) { }
        /// <summary>
        /// Answers both control factory requests. A refusal stores its failed result and the
        /// factory it carries, which the test expects to be null.
        /// </summary>
        void IApplicationInitializationClient.GetControlFactoryResponse(int requestId, CoDIAException result, BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService.IControlFactory factory)
        {
            _result = result;
            _factory = factory;
            _answered.Set();
        }
        void IApplicationInitializationClient.ReleaseApplicationResponse(int requestId, CoDIAException result) { }
        void BrinoLin.Services.Infrastructure.Base.DataPersistencyService.IDataPersistencyClient.SetDefaultDataResponse(int requestId, CoDIAException result) { }
        void BrinoLin.Services.Infrastructure.Base.DataPersistencyService.IDataPersistencyClient.GetPersistentDataResponse(int requestId, CoDIAException result, byte[] data, int dataEncodingVersion, int dataEncodingFormat) { }
        void BrinoLin.Services.Infrastructure.Base.DataPersistencyService.IDataPersistencyClient.SetPersistentDataResponse(int requestId, CoDIAException result) { }
        void BrinoLin.Services.Infrastructure.Base.DataPersistencyService.IDataPersistencyClient.DirtyNotification(string additionalInfo) { }
        void BrinoLin.Services.Infrastructure.Base.SystemFailureService.ISystemFailureClient.FatalErrorNotification(string moduleId, CoDIAException fatalError) { }
        void IHostCallbacks.RaiseUserCapabilitiesChanged(EUserCapabilities caps) { }
        void IHostCallbacks.RaiseHideProgress() { }
        void IHostCallbacks.RaiseShowProgress(string title, int min, int max, int current) { }
        void IHostCallbacks.RaiseFunctionFinished(FunctionInstanceHandle functionHandle, FunctionResult functionResult) { }
        void IHostCallbacks.Sequence_CreateControlModule(SequenceContext context, FunctionIdentifier function, FunctionInstanceHandle handle, FunctionParameters parameter) { }
        void IHostCallbacks.Sequence_CloseControlModule(SequenceContext context, FunctionInstanceHandle handle) { }
        /// <summary>
        /// The user closes each message the device application shows.
        /// </summary>
        void IHostCallbacks.Sequence_ShowInputDialog(SequenceContext context, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Completes the dialog step with an empty sequence function, without returning any
            // button choice.
            CoRoutine.ExecuteSequenceFunction(context, delegate { });
        }
        void IHostCallbacks.Sequence_ShowErrorMessage(SequenceContext context, string text, string caption, MessageBoxIcon icon) { }
        void IHostCallbacks.Sequence_OpenGui(SequenceContext context, ControlInformation controlInfo, FunctionInstanceHandle handle) { }
        void IHostCallbacks.Sequence_CloseGui(SequenceContext context, ControlInformation controlInfo, FunctionInstanceHandle handle) { }
    }
}

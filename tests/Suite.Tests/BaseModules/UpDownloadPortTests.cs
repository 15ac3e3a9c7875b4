/*
 * Builds a minimal device model module in process and checks its "Upload" and "Download" port
 * functions. Load's XML names the classes under Suite.Tests.BaseModules.Device, and
 * DeviceApplication.Load creates the main port, dataset and both ports from them. Each test asks
 * the module for the IFunctionExecutionServer of a port alias and invokes a function through it.
 * It then compares same-named fields of a port's Session and the dataset's OfflineModel. Hooks
 * logs each pre and post hook call in order and can fail one hook by name. Its state is static, so
 * every test resets it before loading.
 */
using System.Collections.Generic;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using Xunit;

namespace Suite.Tests.BaseModules.Device
{
    public class OfflineModel : OfflineDeviceModelBase
    {
        /// <summary>
        /// Tag, Address and Mode have the same names and types as the Session fields, and the tests
        /// read values moved between these pairs.
        /// </summary>
        public StringDataObject Tag;
        public StringDataObject Address;
        public ModeRecord Mode;
    }

    /// <summary>
    /// A record: its value is its members'.
    /// </summary>
    public class ModeRecord : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// The second test moves these members one at a time: Target by upload, Actual by download.
        /// </summary>
        public U8DataObject Target;
        public U8DataObject Actual;
        /// <summary>
        /// The record's device value is read from and written to VariantValue as it is, with no
        /// conversion.
        /// </summary>
        public override BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue { get { return VariantValue; } set { VariantValue = value; } }
    }

    public class OnlineModel : OnlineDeviceModelBase
    {
    }

    public class Session : OnlineSessionBase
    {
        /// <summary>
        /// These mirror OfflineModel's fields. Each port constructor creates its own Session, so
        /// the upload and download sessions are separate objects.
        /// </summary>
        public StringDataObject Tag;
        public StringDataObject Address;
        public ModeRecord Mode;
    }

    public class Dataset : DataObjectContainerDatasetBase
    {
        public Dataset() : base(new OfflineModel(), 1) { }
    }

    public class StaticMainPort : StaticMainPortBase
    {
        /// <summary>
        /// The main port is typed with OnlineModel, which adds no members.
        /// </summary>
        public StaticMainPort() : base(typeof(OnlineModel)) { }
        protected override void Initialize() { }
        /// <summary>
        /// Answers its own service request at once, so initialization waits on no bound service.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices) { InitializeServicesResponse(); }
    }

    /// <summary>
    /// Hooks that end at once, failing where the test says so.
    /// </summary>
    public static class Hooks
    {
        /// <summary>
        /// Both test files' ports log into this list, one entry per hook call, in the order the
        /// hooks run. It is static and is never cleared here, so each test clears it first.
        /// </summary>
        public static readonly List<string> Run = new List<string>();
        /// <summary>
        /// Name of the hook to fail. Null lets every hook succeed, because each hook name passed to
        /// Done is a non-null literal.
        /// </summary>
        public static string Fail;

        public static void Done(SequenceContext context, string hook)
        {
            // The hook is logged before its sequence runs, so a failing hook still shows in the
            // log, as the pre-hook failure test expects.
            Run.Add(hook);
            // The hook's own context is rerun with Finish as its function, so the port sees the
            // hook end on that context with Finish's result.
            context.ContextInformation.SequenceFunction = Finish;
            // The hook name becomes SequenceParameters[0], which Finish compares with Fail.
            CoRoutine.ExecuteSequence(context, new object[] { hook });
        }

        [SequenceImplementationFound]
        private static void Finish(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // Example: with Fail = "PreUpload", only the PreUpload call gets the CoDIAException
            // result; every other hook ends with no result set.
            if ((string)context.SequenceParameters[0] == Fail)
                context.SetSequenceResult(new CoDIAException("hook failed"));
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
    }

    public class UploadPort : UploadPortBase
    {
        /// <summary>
        /// Each UploadPort builds a new Session as its session container.
        /// </summary>
        public UploadPort() : base(new Session()) { }
        protected override void Initialize() { }
        protected override void InitializeServicesRequest(RequiredServices requiredServices) { InitializeServicesResponse(); }
        protected override void Sequence_PreUploadHook(SequenceContext context) { Hooks.Done(context, "PreUpload"); }
        protected override void Sequence_PostUploadHook(SequenceContext context) { Hooks.Done(context, "PostUpload"); }
    }

    public class DownloadPort : DownloadPortBase
    {
        /// <summary>
        /// Each DownloadPort also builds its own Session, apart from the upload port's.
        /// </summary>
        public DownloadPort() : base(new Session()) { }
        protected override void Initialize() { }
        protected override void InitializeServicesRequest(RequiredServices requiredServices) { InitializeServicesResponse(); }
        /// <summary>
        /// Both hooks go through Hooks.Done, so their names land in the shared log after the upload
        /// hooks.
        /// </summary>
        protected override void Sequence_PreDownloadHook(SequenceContext context) { Hooks.Done(context, "PreDownload"); }
        protected override void Sequence_PostDownloadHook(SequenceContext context) { Hooks.Done(context, "PostDownload"); }

        /// <summary>
        /// The tag stays out of the download.
        /// </summary>
        protected override IDataObjectBase[] GetDataObjects()
        {
            // Starts from the base list, so every other data object still goes down. Editing the
            // copy leaves the array the base returned untouched.
            List<IDataObjectBase> objects = new List<IDataObjectBase>(base.GetDataObjects());
            // Removes the dataset's Tag object by reference. List.Remove returns false instead of
            // throwing if the object is absent. The first test shows the download session's Tag
            // keeping "TT-1".
            objects.Remove(((OfflineModel)OfflineSessionDataObjectContainer).Tag);
            return objects.ToArray();
        }
    }
}

namespace Suite.Tests.BaseModules
{
    using Suite.Tests.BaseModules.Device;

    /// <summary>
    /// The upload and download ports of a device model module (PrireLin.Frameworks.BaseModules):
    /// the "Upload" function takes the device's values (the online session) into the dataset, the
    /// "Download" function gives the device the dataset's values, each between its hooks.
    /// </summary>
    [Collection("UpDownloadPortTests")]
    public class UpDownloadPortTests
    {
        /// <summary>
        /// Records what the server reports for one invocation. The tests read it right after
        /// InvokeFunctionRequest returns, so they expect the function to have ended by then.
        /// </summary>
        private sealed class Client : IFunctionExecutionClient
        {
            public CoDIAException Invoked;
            public CoDIAException Finished;
            /// <summary>
            /// Gets one entry per progress notification. The first test checks only the last entry,
            /// 100.
            /// </summary>
            public readonly List<uint> Progress = new List<uint>();
            public void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle) { Invoked = result; }
            public void FunctionFinishedNotification(CoDIAException error, FunctionInstanceHandle functionHandle, FunctionResult functionResult) { Finished = error; }
            public void CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle) { }
            public void ProgressNotification(FunctionInstanceHandle functionHandle, uint percent) { Progress.Add(percent); }
        }

        private static DeviceApplication Load()
        {
            XmlDocument configuration = new XmlDocument();
            // The module name is this file's device namespace, and the port types are given there
            // without a namespace. "Upload" and "Download" are the aliases that Invoke and GetPort
            // use.
            configuration.LoadXml("<DeviceApplication><Module instance='Device' name='Suite.Tests.BaseModules.Device'>"
                + "<Port alias='Upload' type='UploadPort' /><Port alias='Download' type='DownloadPort' /></Module></DeviceApplication>");
            return DeviceApplication.Load(configuration);
        }

        private static Client Invoke(ModuleAppWrapper module, string port, string function)
        {
            Client client = new Client();
            // The service is looked up by port alias, and the client is passed along to receive
            // the responses.
            IFunctionExecutionServer server = (IFunctionExecutionServer)module.GetService(port, typeof(IFunctionExecutionServer), client);
            // Uses request id 1 on every call. In all tests here the function name is the same
            // string as the port alias.
            server.InvokeFunctionRequest(1, new FunctionIdentifier(function), null);
            return client;
        }

        [Fact]
        public void UploadTakesTheDevicesValuesAndDownloadGivesTheDatasetsButTheExcludedOnes()
        {
            // Hooks is static, so its log and failure name are reset before the application is
            // loaded.
            Hooks.Run.Clear();
            Hooks.Fail = null;
            using (DeviceApplication application = Load())
            {
                Assert.True(application.Start().IsSuccess());
                ModuleAppWrapper module = application.GetModule("Device");
                OfflineModel dataset = (OfflineModel)((StaticMainPort)module.MainPort).Dataset;
                // Values set in the upload port's session are the device values that the upload
                // brings into the dataset.
                Session uploadSession = (Session)((UploadPort)module.GetPort("Upload")).SessionDataObjectContainer;
                uploadSession.Tag.Value = "TT-100";
                uploadSession.Address.Value = "COM4";

                Client upload = Invoke(module, "Upload", "Upload");
                Assert.True(upload.Invoked.IsSuccess());
                Assert.True(upload.Finished.IsSuccess());
                // Both hooks ran, PreUpload before PostUpload.
                Assert.Equal(new[] { "PreUpload", "PostUpload" }, Hooks.Run);
                Assert.Equal("TT-100", dataset.Tag.Value);
                Assert.Equal("COM4", dataset.Address.Value);
                // The last progress notification reports 100 percent. An empty list would throw
                // here.
                Assert.Equal(100u, upload.Progress[upload.Progress.Count - 1]);

                // New dataset values, plus a session Tag of "TT-1", let the test tell which
                // objects the download wrote.
                dataset.Tag.Value = "TT-200";
                dataset.Address.Value = "COM5";
                Session downloadSession = (Session)((DownloadPort)module.GetPort("Download")).SessionDataObjectContainer;
                downloadSession.Tag.Value = "TT-1";
                Client download = Invoke(module, "Download", "Download");
                Assert.True(download.Finished.IsSuccess());
                // Address went down to the session. Tag did not, because
                // DownloadPort.GetDataObjects removed it.
                Assert.Equal("COM5", downloadSession.Address.Value);
                Assert.Equal("TT-1", downloadSession.Tag.Value);
                Assert.True(application.Stop().IsSuccess());
            }
        }

        [Fact]
        public void UploadAndDownloadCarryRecordsByTheirMembers()
        {
            Hooks.Run.Clear();
            Hooks.Fail = null;
            using (DeviceApplication application = Load())
            {
                Assert.True(application.Start().IsSuccess());
                ModuleAppWrapper module = application.GetModule("Device");
                OfflineModel dataset = (OfflineModel)((StaticMainPort)module.MainPort).Dataset;
                ((Session)((UploadPort)module.GetPort("Upload")).SessionDataObjectContainer).Mode.Target.Value = 4;
                // Only Target was set in the upload session, and the upload copies it into the
                // dataset's record member.
                Assert.True(Invoke(module, "Upload", "Upload").Finished.IsSuccess());
                Assert.Equal((byte)4, dataset.Mode.Target.Value);

                dataset.Mode.Actual.Value = 8;
                // Actual, set in the dataset, reaches the download session's record through the
                // download.
                Assert.True(Invoke(module, "Download", "Download").Finished.IsSuccess());
                Assert.Equal((byte)8, ((Session)((DownloadPort)module.GetPort("Download")).SessionDataObjectContainer).Mode.Actual.Value);
                Assert.True(application.Stop().IsSuccess());
            }
        }

        [Fact]
        public void TheMainPortRunsAFunctionOfItsPortsAndEndsWithItsResult()
        {
            Hooks.Run.Clear();
            Hooks.Fail = null;
            using (DeviceApplication application = Load())
            {
                Assert.True(application.Start().IsSuccess());
                ModuleAppWrapper module = application.GetModule("Device");
                StaticMainPort main = (StaticMainPort)module.MainPort;
                ((Session)((UploadPort)module.GetPort("Upload")).SessionDataObjectContainer).Tag.Value = "TT-300";

                // The function is run straight through the main port, with no function execution
                // client involved.
                SequenceContext upload = new SequenceContext("UpDownloadPortTests");
                main.Sequence_ExecuteFunction(upload, "Upload", null);
                // The function ended within the Sequence_ExecuteFunction call.
                Assert.True(upload.IsFinished());
                Assert.Equal("TT-300", ((OfflineModel)main.Dataset).Tag.Value);

                CoDIAException unknown = null;
                SequenceContext missing = new SequenceContext("UpDownloadPortTests");
                // The handler is attached before the call, because the sequence can end inside
                // that call. It keeps the response code.
                missing.OnExecutionFinished += c => unknown = c.ExecutionResult.Result.ResponseCode;
                main.Sequence_ExecuteFunction(missing, "Calibrate", null);
                // No port offers "Calibrate", so the result is a FunctionNotFoundException.
                Assert.IsType<FunctionNotFoundException>(unknown);
                Assert.True(application.Stop().IsSuccess());
            }
        }

        [Fact]
        public void AFailingPreHookEndsTheFunctionWithItsErrorAndMovesNothing()
        {
            Hooks.Run.Clear();
            // Only the PreUpload hook is set to fail.
            Hooks.Fail = "PreUpload";
            using (DeviceApplication application = Load())
            {
                Assert.True(application.Start().IsSuccess());
                ModuleAppWrapper module = application.GetModule("Device");
                OfflineModel dataset = (OfflineModel)((StaticMainPort)module.MainPort).Dataset;
                // Dataset and session hold different addresses, so any copy between them would
                // show.
                dataset.Address.Value = "COM1";
                ((Session)((UploadPort)module.GetPort("Upload")).SessionDataObjectContainer).Address.Value = "COM9";

                Client upload = Invoke(module, "Upload", "Upload");
                // The hook's error ends the whole function as a failure.
                Assert.False(upload.Finished.IsSuccess());
                // PostUpload never ran, so the log stops after the pre-hook.
                Assert.Equal(new[] { "PreUpload" }, Hooks.Run);
                // The dataset keeps "COM1", so nothing was taken from the session's "COM9".
                Assert.Equal("COM1", dataset.Address.Value);
                Assert.True(application.Stop().IsSuccess());
            }
        }
    }
}

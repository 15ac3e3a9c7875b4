using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Xml;
using AlleLix;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 transaction server module (069: TransactionPort on EmptyStaticMainPort) in a
    /// device application beside the stand-alone host's ports, talking to an FDH-1 on USB (the
    /// device stand-in of stubs/SiUSBXp).
    /// </summary>
    public class TransactionServerTests : ITransactionManagementClient, IDisposable
    {
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-usb-" + Guid.NewGuid().ToString("N"));
        private readonly AutoResetEvent _answered = new AutoResetEvent(false);
        private CoDIAException _result;
        private ConnectionHandle _handle;
        private TransactionResponseBase[] _responses;

        public TransactionServerTests()
        {
            Directory.CreateDirectory(_stateDir);
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", _stateDir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
            Directory.Delete(_stateDir, true);
        }

        private const string Port = "USB_VID=10C4_PID=8862_SERNR=F0004711";
        private ModuleTimerServer _synchronizer;
        private Action _request;

        /// <summary>
        /// Makes the request on the application's timer thread, where the device application's
        /// requests and the server's answers meet.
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
            _request();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private void Request(Action request)
        {
            _request = request;
            SequenceContext context = new SequenceContext("Fdh1TransactionServerTests.Frame");
            context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
            CoRoutine.ExecuteSequence(context);
            Assert.True(_answered.WaitOne(20000), "no answer");
            Assert.True(_result.IsSuccess(), _result.ToString());
        }

        private static XmlElement Services(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        [Fact]
        public void TheTransactionServerAsksTheFdh1OnUsbAndGetsItsAnswer()
        {
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-usb"), "F0004711\tFW 3.02\n");
            using (DeviceApplication application = new DeviceApplication())
            {
                Hashtable config = new Hashtable { { "SharedDataPath", AppDomain.CurrentDomain.BaseDirectory } };
                ModuleAppWrapper server = new ModuleAppWrapper("Briririx.Fdh1.TransactionServer", "Fdh1TransactionServerTests", config, application.Timer, new EmptyStaticMainPort());
                server.AddPort("Transaction", "Briririx.Fdh1.TransactionServer.TransactionPort");
                application.AddModule("TransactionServer", server);
                ModuleAppWrapper host = new ModuleAppWrapper("Host", "Fdh1TransactionServerTests.Host", null, application.Timer, new EmptyStaticMainPort());
                // the stand-alone host's module, as the FDH-1 Manager's host form gives it
                string folder = AppDomain.CurrentDomain.BaseDirectory;
                host.ModuleData = new StandAloneBusinessObjectImpl(new HostRuntimeInformation(folder, folder, null, "1.0", DateTime.Now, typeof(EmptyStaticMainPort).Assembly));
                host.AddPort("DummyParentCommunication", "PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports.DummyParentCommunicationPort");
                application.AddModule("Host", host);
                application.AddServices(Services(
                    "<Module><Service port='Transaction' alias='DummyParentCommunication' type='BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer' module='Host' modulePort='DummyParentCommunication' /></Module>"), "TransactionServer");
                // the host's messaging service (its port builds it only once initialized, after the
                // application has bound the services)
                StandAloneBusinessObjectImpl hostObject = (StandAloneBusinessObjectImpl)host.ModuleData;
                server.BindRequiredService("Transaction", "Messaging", typeof(IMessagingServer), new MessagingServiceImplementation("Fdh1TransactionServerTests.Host", hostObject,
                    (IMessagingClient)server.GetServiceClient("Transaction", "Messaging", typeof(IMessagingServer)), host.MainPort.ResourceManager));
                Assert.True(application.Start().IsSuccess());
                try
                {
                    ITransactionManagementServer transactions = (ITransactionManagementServer)server.GetService("Transaction", typeof(ITransactionManagementServer), this);

                    _synchronizer = new ModuleTimerServer("Fdh1TransactionServerTests.Frame", "Frame", new ModuleTimerClient(), application.Timer);

                    Request(() => transactions.OpenConnectionRequest(1, 1, "FDH-1", new ModbusOpenRequestParameters(Port, 1, 2)));
                    Request(() => transactions.ExecuteTransactionsRequest(2, _handle, null, new TransactionRequestBase[]
                    {
                        new ModbusTransactionRequest(Port, new MBReadEncapsulatedReq(1, 0, 1, 197, new byte[] { 0 }))
                    }));
                    MBReadEncapsulatedRes revision = Assert.IsType<MBReadEncapsulatedRes>(((ModbusTransactionResponse)Assert.Single(_responses)).ModbusProtocolItem);
                    Assert.Equal(new byte[] { 7, (byte)'F', (byte)'W', (byte)' ', (byte)'3', (byte)'.', (byte)'0', (byte)'2' }, revision.MeiData);
                }
                finally
                {
                    server.MainPort.StatemachineContribution.AbortModuleWorkerThreads();
                }
            }
        }

        void ICommunicationManagementClient.OpenConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, OpenResponseParameters parameters)
        {
            _result = result;
            _handle = handle;
            _answered.Set();
        }

        void ITransactionManagementClient.ExecuteTransactionsResponse(int requestId, CoDIAException result, ConnectionHandle handle, TransactionResponseBase[] transactionResponses)
        {
            _result = result;
            _responses = transactionResponses;
            _answered.Set();
        }

        void ICommunicationManagementClient.AbortConnectionResponse(int requestId, CoDIAException result, AbortResponseParameters parameters) { }
        void ICommunicationManagementClient.CloseConnectionResponse(int requestId, CoDIAException result, CloseResponseParameters parameters) { }
        void ICommunicationManagementClient.ConnectionAbortedNotification(ConnectionHandle handle, AbortResponseParameters parameters) { }
        void ITransactionManagementClient.LockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, string lockReference) { }
        void ITransactionManagementClient.LockStateChangedNotification(ConnectionHandle handle, bool newLockState) { }
        void ITransactionManagementClient.UnlockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle) { }
    }
}

/*
 * Loads a two-module device application from an inline XML configuration, in which the device
 * model communication module gets its Default transaction management service from the gateway comm
 * server module's CommServer port. A sequence run by CoRoutine opens a connection on the device
 * model communication server, reads one object through an Ethernet tunnel transaction, closes,
 * keeps each answer in a field and signals an event when it ends. One test runs it against a
 * gateway on the loopback address that holds the object. The other starts no gateway and checks
 * the error from the open.
 */
using System.Collections;
using System.Threading;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using PrireLin.DataTypes;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.ProtocolSpecific.Ethernet;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The device model communication module (045) over the gateway comm server module (046), as a
    /// device application configuration joins them: the device model's open (the Ethernet tunnel
    /// parameters in its context) reaches the gateway, and its tunnelled transactions pass through.
    /// </summary>
    [Collection("ZenraFenGateway")]
    public class DeviceModelCommunicationTests
    {
        /// <summary>
        /// The Service element binds DMComm's Default transaction management service to
        /// DgwCommServer's CommServer port, which is how the two modules are joined.
        /// </summary>
        private const string Configuration =
            "<DeviceApplication>" +
            "  <Module instance='DgwCommServer' name='Briririx.ZenraFenComm.DgwCommServer'>" +
            "    <Attribute name='TransactionDelayMs' value='0' />" +
            "    <Port alias='CommServer' type='CommServerPort' />" +
            "  </Module>" +
            "  <Module instance='DMComm' name='Briririx.ZenraFenComm.DeviceModelCommunication'>" +
            "    <Attribute name='CyclicTransactionsMinimumDelayMS' value='0' />" +
            "    <Service alias='Default' type='BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer' module='DgwCommServer' modulePort='CommServer' />" +
            "  </Module>" +
            "</DeviceApplication>";

        /// <summary>
        /// Set in GoOnline before the sequence starts; the sequence sends all its requests to it.
        /// </summary>
        private IDeviceModelCommunicationServer _server;
        /// <summary>
        /// Set at either end of the sequence, early after a failed open or normally after the
        /// close, so the wait in GoOnline returns in both cases.
        /// </summary>
        private readonly ManualResetEvent _finished = new ManualResetEvent(false);
        /// <summary>
        /// Filled at position 1; the tests read its ResponseCode and ResponseData, and after a
        /// failed open _read and _close are never set.
        /// </summary>
        private CommunicationManagementClientData.OpenConnectionResponse _open;
        private TransactionManagementClientData.ExecuteTransactionsResponse _read;
        private CommunicationManagementClientData.CloseConnectionResponse _close;

        /// <summary>
        /// Puts the tunnel parameters into a ContextDictionary under the key EthernetTunnel, the
        /// form the open and close parameters here take.
        /// </summary>
        private static IDictionary Tunnel(object parameters)
        {
            ContextDictionary context = new ContextDictionary();
            context.Add("EthernetTunnel", parameters);
            return context;
        }

        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_Online_Proxy(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // The sequence is entered again after each answer, and ExecutionPosition says where to
            // continue: 0 sends the open, 1 the read, 2 the close, and after that the close answer
            // is stored.
            if (context.ExecutionPosition == 0)
            {
                _server.OpenConnectionRequest(context.RequestIdentifier, 1, "DeviceModel",
                    new DeviceModelCommunicationOpenRequestParameters(Tunnel(new EthernetTunnelOpenRequestParameters("127.0.0.1", null))));
                context.Yield();
                // A true return leaves the sequence, which is entered again later; a false return
                // falls through to the next position's block in the same call.
                if (context.WaitForResponse(1))
                    return;
            }
            if (context.ExecutionPosition == 1)
            {
                _open = context.GetResult<CommunicationManagementClientData.OpenConnectionResponse>();
                // After a failed open nothing more is sent, and the event is set at once.
                if (!_open.ResponseCode.IsSuccess())
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    _finished.Set();
                    return;
                }
                _server.ExecuteTransactionsRequest(context.RequestIdentifier, _open.Handle, null,
                    new TransactionRequestBase[] { new EthernetTunnelTransactionRequest("127.0.0.1", new FFFmsReadRequest(5, false, 0x2000, 1)) });
                context.Yield();
                if (context.WaitForResponse(2))
                    return;
            }
            if (context.ExecutionPosition == 2)
            {
                _read = context.GetResult<TransactionManagementClientData.ExecuteTransactionsResponse>();
                // The close carries the same tunnel address in its context as the open.
                _server.CloseConnectionRequest(context.RequestIdentifier, _open.Handle,
                    new DeviceModelCommunicationCloseRequestParameters(Tunnel(new EthernetTunnelCloseRequestParameters("127.0.0.1", null))));
                context.Yield();
                if (context.WaitForResponse(3))
                    return;
            }
            _close = context.GetResult<CommunicationManagementClientData.CloseConnectionResponse>();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            _finished.Set();
        }

        /// <summary>
        /// Builds and starts the application, runs the sequence, waits up to 10 seconds for it and
        /// stops the application; the using block disposes it even if an assertion fails.
        /// </summary>
        private void GoOnline()
        {
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml(Configuration);
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                Assert.True(application.Start().IsSuccess());
                // The server is taken from DMComm's main port with a new
                // DeviceModelCommunicationClient as its client.
                _server = (IDeviceModelCommunicationServer)application.GetModule("DMComm")
                    .GetService(ModuleAppWrapper.MainPortAlias, typeof(IDeviceModelCommunicationServer), new DeviceModelCommunicationClient());
                SequenceContext context = new SequenceContext("DeviceModelCommunicationTests");
                context.ContextInformation.SequenceFunction = Sequence_Online_Proxy;
                // Completion is signalled through _finished, and the next line waits on it.
                CoRoutine.ExecuteSequence(context);
                Assert.True(_finished.WaitOne(10000), "sequence did not finish");
                Assert.True(application.Stop().IsSuccess());
            }
        }

        [Fact]
        public void TheDeviceModelReachesTheGatewayThroughItsCommunicationModules()
        {
            // Disposing the gateway at the end of the using block ends it after the checks.
            using (ZenraFenGateway.Gateway gateway = new ZenraFenGateway.Gateway(System.Net.IPAddress.Loopback, "GW-1", "40001234"))
            {
                // The gateway holds object 0x2000.1, the one the sequence reads, and its bytes are
                // compared unchanged below.
                gateway.SetObject(0x2000, 1, new byte[] { 0x00, 0x20, 0x01 });
                gateway.Start();
                GoOnline();

                Assert.True(_open.ResponseCode.IsSuccess());
                Assert.True(_read.ResponseCode.IsSuccess());
                // There must be exactly one response, and it must be a read response, not an error
                // response.
                FFFmsReadResponse response = Assert.IsType<FFFmsReadResponse>(Assert.Single(_read.TransactionResponses));
                Assert.Equal(new byte[] { 0x00, 0x20, 0x01 }, response.Data);
                Assert.True(_close.ResponseCode.IsSuccess());
            }
        }

        [Fact]
        public void WithoutAGatewayTheOpenFailsWithTheGatewaysErrorText()
        {
            // No gateway is started, so the sequence ends right after position 1.
            GoOnline();

            // The check is on the type of the response code, not only on its failure; the
            // gateway's text comes in the FF open response parameters.
            Assert.IsType<CannotOpenConnectionException>(_open.ResponseCode);
            FFOpenResponseParameters parameters = Assert.IsType<FFOpenResponseParameters>(_open.ResponseData);
            Assert.StartsWith("Connection to DGW failed", parameters.ErrorDescription.DefaultText);
        }
    }
}

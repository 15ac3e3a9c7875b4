/*
 * Builds the gateway comm server's CommServerPort by hand next to a StaticMainPort, with a
 * transaction delay of 0, and takes its transaction management server. A sequence opens a
 * connection through an Ethernet tunnel to the address in _address, sends the one request in
 * _request, closes and signals _finished. The test thread waits on that event and then aborts the
 * module's worker threads. The tests run this against a gateway on loopback that holds one object:
 * a good read, reads of a missing object with and without the flag that lets them fail, and an
 * empty open address.
 */
using System;
using System.Collections;
using System.Threading;
using Briririx.ZenraFenComm.DgwCommServer;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.Ethernet;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The gateway comm server module (046) as the module framework joins it: its CommServerPort
    /// hands out the transaction management server, on which a sequence opens the connection to the
    /// gateway, reads an object over Hessian and closes again.
    /// </summary>
    [Collection("ZenraFenGateway")]
    public class DgwCommServerTests
    {
        private ITransactionManagementServer _server;
        private TransactionRequestBase _request;
        /// <summary>
        /// Used only by the open; the last test sets it to empty, and its open then reports an
        /// autodetect failure.
        /// </summary>
        private string _address = "127.0.0.1";
        /// <summary>
        /// Shared by the runs within one test, so it is Reset between them.
        /// </summary>
        private readonly ManualResetEvent _finished = new ManualResetEvent(false);
        private CommunicationManagementClientData.OpenConnectionResponse _open;
        private TransactionManagementClientData.ExecuteTransactionsResponse _read;
        private CommunicationManagementClientData.CloseConnectionResponse _close;

        /// <summary>
        /// Both ports are tied to the same main port, name and config, then initialized main port
        /// first, before the service is asked for.
        /// </summary>
        private ITransactionManagementServer CreateServer(StaticMainPort mainPort)
        {
            Hashtable config = new Hashtable();
            // The config table holds only the transaction delay, set to "0".
            config[CommServerPort.TransactionDelayKey] = "0";
            CommServerPort port = new CommServerPort();
            mainPort.SetModule(mainPort, "DgwCommServerTests", config);
            port.SetModule(mainPort, "DgwCommServerTests", config);
            mainPort.InitializePort(new RequiredServices());
            port.InitializePort(new RequiredServices());
            // Answers reach the sequence as client data results, which it reads with GetResult.
            return (ITransactionManagementServer)port.GetService(typeof(ITransactionManagementServer), new TransactionManagementClient());
        }

        // the comm server answers from its comm thread
        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_OpenReadClose_Proxy(SequenceContext context)
        {
            // The proxy carries the synchronization attribute and hands each entry to the
            // implementation.
            Sequence_OpenReadClose_Impl(context);
        }

        private void Sequence_OpenReadClose_Impl(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // Positions 0, 1 and 2 send the open, the read and the close; after each send the
            // sequence returns if the answer is still pending and otherwise falls through.
            if (context.ExecutionPosition == 0)
            {
                // The open uses the current _address, while the tunnelled transaction in _request
                // always targets 127.0.0.1.
                _server.OpenConnectionRequest(context.RequestIdentifier, 1, "Gateway", new EthernetTunnelOpenRequestParameters(_address, null));
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
            }
            if (context.ExecutionPosition == 1)
            {
                _open = context.GetResult<CommunicationManagementClientData.OpenConnectionResponse>();
                // A failed open ends the sequence and leaves _read and _close as they were.
                if (!_open.ResponseCode.IsSuccess())
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    _finished.Set();
                    return;
                }
                _server.ExecuteTransactionsRequest(context.RequestIdentifier, _open.Handle, null, new TransactionRequestBase[] { _request });
                context.Yield();
                if (context.WaitForResponse(2))
                    return;
            }
            if (context.ExecutionPosition == 2)
            {
                _read = context.GetResult<TransactionManagementClientData.ExecuteTransactionsResponse>();
                // The close is sent without parameters.
                _server.CloseConnectionRequest(context.RequestIdentifier, _open.Handle, null);
                context.Yield();
                if (context.WaitForResponse(3))
                    return;
            }
            _close = context.GetResult<CommunicationManagementClientData.CloseConnectionResponse>();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            _finished.Set();
        }

        /// <summary>
        /// Each call makes a new main port and server, so two runs in one test share no connection;
        /// the module worker threads are aborted at the end.
        /// </summary>
        private void OpenReadClose(FFFmsReadRequest read)
        {
            StaticMainPort mainPort = new StaticMainPort();
            _server = CreateServer(mainPort);
            // The FMS read is wrapped in an Ethernet tunnel transaction for 127.0.0.1.
            _request = new EthernetTunnelTransactionRequest("127.0.0.1", read);
            SequenceContext context = new SequenceContext("DgwCommServerTests");
            context.ContextInformation.SequenceFunction = Sequence_OpenReadClose_Proxy;
            CoRoutine.ExecuteSequence(context);
            // Waits up to 10 seconds, so a hung sequence fails with this message instead of
            // blocking the run.
            Assert.True(_finished.WaitOne(10000), "sequence did not finish");
            // Ends the module's worker threads once the sequence has finished.
            mainPort.StatemachineContribution.AbortModuleWorkerThreads();
        }

        /// <summary>The gateway stand-in on 127.0.0.1, holding object 0x1234.2.</summary>
        private static ZenraFenGateway.Gateway StartGateway()
        {
            ZenraFenGateway.Gateway gateway = new ZenraFenGateway.Gateway(System.Net.IPAddress.Loopback, "GW-1", "40001234");
            // Object index 0x1234, subindex 2, whose four bytes the read test expects unchanged.
            gateway.SetObject(0x1234, 2, new byte[] { 0x34, 0x12, 0x02, 0x5A });
            gateway.Start();
            return gateway;
        }

        [Fact]
        public void ReadsAnObjectOfTheGatewayOverHessian()
        {
            using (StartGateway())
            {
                // The read uses reference 7, which the response must carry back.
                OpenReadClose(new FFFmsReadRequest(7, false, 0x1234, 2));

                Assert.True(_open.ResponseCode.IsSuccess());
                Assert.True(_read.ResponseCode.IsSuccess());
                FFFmsReadResponse response = Assert.IsType<FFFmsReadResponse>(Assert.Single(_read.TransactionResponses));
                Assert.Equal(7u, response.Reference);
                Assert.Equal(new byte[] { 0x34, 0x12, 0x02, 0x5A }, response.Data);
                Assert.True(_close.ResponseCode.IsSuccess());
            }
        }

        [Fact]
        public void AGatewayErrorStatusFailsTheReadUnlessItMayFail()
        {
            // the gateway holds no object 0x10.0 and answers with error status 1
            using (StartGateway())
            {
                // Index 0x10, subindex 0 is not set on the gateway.
                OpenReadClose(new FFFmsReadRequest(8, false, 0x10, 0));

                Assert.True(_open.ResponseCode.IsSuccess());
                Assert.False(_read.ResponseCode.IsSuccess());
                FFErrorResponse error = Assert.IsType<FFErrorResponse>(Assert.Single(_read.TransactionResponses));
                // The error response keeps the request's reference 8.
                Assert.Equal(8u, error.Reference);
                Assert.Equal((sbyte)1, error.ErrorCode);

                // Without this reset the second wait would return at once on the event set by the
                // first run.
                _finished.Reset();
                // With the second argument true, the same failing read leaves the overall result
                // successful, though its only response is still an FFErrorResponse.
                OpenReadClose(new FFFmsReadRequest(9, true, 0x10, 0));

                Assert.True(_read.ResponseCode.IsSuccess());
                Assert.IsType<FFErrorResponse>(Assert.Single(_read.TransactionResponses));
            }
        }
    
        [Fact]
        public void AnEmptyAddressIsAutodetectedAndFailsWithTheCodesMessageWhenNoGatewayAnswers()
        {
            // the tests' network namespace has no interface to broadcast on: no gateway answers
            using (StartGateway())
            {
                _address = string.Empty;
                OpenReadClose(new FFFmsReadRequest(7, false, 0x1234, 2));

                Assert.IsType<CannotOpenConnectionException>(_open.ResponseCode);
                FFOpenResponseParameters parameters = Assert.IsType<FFOpenResponseParameters>(_open.ResponseData);
                // The message text reaches the caller as the default text of the error
                // description.
                Assert.Equal("IP autodetect failed (either no device or more than one device found)", parameters.ErrorDescription.DefaultText);
            }
        }
    }
}

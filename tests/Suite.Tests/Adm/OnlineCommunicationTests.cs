/*
 * Exercises the device model communication server end to end against a local server and the module
 * at COM4, address 7. Online prepares the environment (the registry port, a one-port configuration
 * and the attached-modules file), starts the service and waits for its status. It then chains the
 * master server through OnPort and a transaction management server to the comm adapter, and wraps
 * the master for clients. Every request goes through Run, which drives a two-step coroutine
 * sequence: it first synchronizes with the frame's timer server, then issues the request, then
 * stores the response for the waiting test thread. Tests open a connection, then read or write
 * parameters through the wrapper one request at a time.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using ALVATEC;
using ALVATEC.NorleRix;
using AlleLix;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using Briririx.Adm.DeviceModelCommunication;
using Briririx.Alvatec.CommServer;
using Briririx.Services;
using Briririx.Services.Communication.AlvatecCommunicationService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Adm
{
    /// <summary>
    /// The ADM's device model communication (007) with its own transaction configuration, over the
    /// ALVATEC comm server (009) to the ALVATEC server stand-in and the ADM on its port (stubs/AdmDevice).
    /// </summary>
    [Collection("Alvatec")]
    public class OnlineCommunicationTests
    {
        /// <summary>
        /// Domain of the test's sequences and timers; the comm adapter and its timer server use
        /// Domain + ".Comm".
        /// </summary>
        private const string Domain = "AdmOnlineCommunicationTests";

        private IDeviceModelCommunicationServer _server;
        private ModuleTimerServer _synchronizer;
        /// <summary>
        /// Set by Run, and called by the sequence in its second step with the sequence's request
        /// id.
        /// </summary>
        private Action<int> _request;
        /// <summary>
        /// Written by the sequence before it signals _finished, and read by Run afterwards.
        /// </summary>
        private AsyncResult _response;
        private readonly ManualResetEvent _finished = new ManualResetEvent(false);

        /// <summary>
        /// Resumable sequence. Each WaitForResponse that returns true ends this call, and the
        /// coroutine runs the method again at the next ExecutionPosition once the response has
        /// arrived.
        /// </summary>
        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_Request_Proxy(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0)
            {
                // Position 0 synchronizes the request with the frame's timer server and waits on
                // response 1 before continuing at position 1.
                _synchronizer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
            }
            if (context.ExecutionPosition == 1)
            {
                // Position 1 issues the test's request under the same request id and waits on
                // response 2.
                _request(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(2))
                    return;
            }
            // Reached once the response for position 2 is in: it stores that response and wakes
            // Run.
            _response = context.GetResult<AsyncResult>();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            _finished.Set();
        }

        /// <summary>
        /// Request and response travel through shared fields, so only one Run may be outstanding at
        /// a time; the tests call it one after another.
        /// </summary>
        private T Run<T>(Action<int> request) where T : AsyncResult
        {
            _request = request;
            _finished.Reset();
            SequenceContext context = new SequenceContext(Domain);
            context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
            CoRoutine.ExecuteSequence(context);
            // Allows up to 30 seconds per request. IsType then fails if the response is not of
            // type T, and otherwise returns it cast.
            Assert.True(_finished.WaitOne(30000), "no answer: " + typeof(T).Name);
            return Assert.IsType<T>(_response);
        }

        /// <summary>
        /// The ADM's parent on the way to the ALVATEC comm server, as the AlvatecPort device model
        /// passes its child's MODBUS transactions on: each on the parent's COM port, and a MODBUS
        /// open or close that names no port on it.
        /// </summary>
        private sealed class OnPort : ITransactionManagementServer
        {
            private readonly ITransactionManagementServer _comm;
            private readonly string _port;

            public OnPort(ITransactionManagementServer comm, string port)
            {
                _comm = comm;
                _port = port;
            }

            /// <summary>
            /// Rebuilds every transaction as a MODBUS transaction on _port, keeping its protocol
            /// item and MayFail flag; a transaction of any other type throws InvalidCastException.
            /// </summary>
            public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
            {
                _comm.ExecuteTransactionsRequest(requestId, handle, lockReference, Array.ConvertAll(transactions,
                    t => (TransactionRequestBase)new ModbusTransactionRequest(_port, ((ModbusTransactionRequest)t).ModbusProtocolItem, ((ModbusTransactionRequest)t).MayFail)));
            }

            /// <summary>
            /// Lock, unlock and abort pass through unchanged.
            /// </summary>
            public void LockConnectionRequest(int requestId, ConnectionHandle handle) { _comm.LockConnectionRequest(requestId, handle); }
            public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference) { _comm.UnlockConnectionRequest(requestId, handle, lockReference); }
            public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters) { _comm.AbortConnectionRequest(requestId, handle, parameters); }
            public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
            {
                ModbusCloseRequestParameters modbus = parameters as ModbusCloseRequestParameters;
                // Only MODBUS close parameters with an empty port name are replaced, by ones
                // naming _port with the same address; all others pass through unchanged.
                _comm.CloseConnectionRequest(requestId, handle, modbus != null && modbus.ComPortName == "" ? new ModbusCloseRequestParameters(_port, modbus.ModbusAddress) : parameters);
            }

            public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
            {
                ModbusOpenRequestParameters modbus = parameters as ModbusOpenRequestParameters;
                // Same rule as for close: an empty port name gets _port, keeping the address and
                // the connect type.
                _comm.OpenConnectionRequest(requestId, clientReference, connectionName, modbus != null && modbus.ComPortName == "" ? new ModbusOpenRequestParameters(_port, modbus.ModbusAddress, modbus.ConnectType) : parameters);
            }
        }

        /// <summary>
        /// The ADM at COM4:7 of the server's configuration (attached), the master server opened
        /// to the module at the address given.
        /// </summary>
        private void Online(byte address, Action<CommunicationManagementClientData.OpenConnectionResponse> jobs, bool asDeviceModel = false)
        {
            // The test setup and the application timer are disposed when the jobs are done, after
            // the finally block below.
            using (new AlvatecTestSetup())
            using (ApplicationTimer timer = new ApplicationTimer())
            {
                // (the server at the default ALVATEC port, which the comm server opens where the request names none)
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(ALVATEC.NorleRix.AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS))
                    key.SetValue("Port", (int)global::Briririx.Services.AlvatecConst.DefaultPort);
                // Configuration with one port, COM4, and one module at address 7.
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"), "<config><tagALVATEC>PLANT-A</tagALVATEC><pArrConfig>" +
                    "<item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item></pArrConfig></config>");
                string attached = Path.Combine(Path.GetTempPath(), "AdmDevice.attached");
                // Lists COM4:7 as attached; address 8 is not listed, which the test for a module
                // that does not answer relies on.
                File.WriteAllText(attached, "COM4:7\n");
                new AlvatecServiceCtrl().Start();
                ALVATECServer.ALVATEC server = new ALVATECServer.ALVATEC { Url = "http://127.0.0.1:" + global::Briririx.Services.AlvatecConst.DefaultPort };
                // Polls the server's status for up to 20 seconds; a WebException counts as not yet
                // listening.
                Assert.True(AlvatecTestSetup.WaitFor(() => { try { return server.GetStatus() == ALVATECServer.ALVATECStatus.OK; } catch (System.Net.WebException) { return false; } }, 20000));

                AlvatecCommMasterAdapter comm = new AlvatecCommMasterAdapter(AlvatecTestSetup.Resources(), Domain + ".Comm");
                comm.SetTimerServer(new ModuleTimerServer(Domain + ".Comm", "CommServer", new ModuleTimerClient(), timer));
                comm.SetServers(null, null, null);
                comm.Activate();
                // The timer server that the sequence synchronizes each request with in its first
                // step.
                _synchronizer = new ModuleTimerServer(Domain, "Frame", new ModuleTimerClient(), timer);
                try
                {
                    CodiaResourceManager.RegisterDeviceType(Domain, "1");
                    AdmModbusUserInteraction ui = new AdmModbusUserInteraction(Domain, CodiaResourceManager.GetResourceManager(Domain, "1"), DmaConst.EProduct.HD2_DM_A);
                    AdmDMCommMasterServer master = new AdmDMCommMasterServer(Domain, ui);
                    // Chain for the master's lower calls: OnPort puts them on COM4, then the
                    // transaction management server hands them to the comm adapter.
                    master.SetLowerServer(new OnPort(new TransactionManagementServer(Domain + ".Comm", comm, master.LowerClient), "COM4"));
                    // Clients, including the tests, talk to this wrapper around the master.
                    _server = new DeviceModelCommunicationMultiClientServerWrapper(Domain, master, new DeviceModelCommunicationClient());

                    Hashtable context = new Hashtable();
                    // The module address that the device model's own open reads from its context.
                    context["Adm.ModbusAddress"] = new U8Value(address);
                    OpenRequestParameters open = asDeviceModel ? (OpenRequestParameters)new DeviceModelCommunicationOpenRequestParameters(context)
                        : new AlvatecOpenRequestParameters("COM4", address, (uint)ModbusConnectType.Normal, "127.0.0.1", global::Briririx.Services.AlvatecConst.DefaultPort, "", 0, enumSoapProxy.NoProxy);
                    var opened = Run<CommunicationManagementClientData.OpenConnectionResponse>(id => _server.OpenConnectionRequest(id, 1, "ADM", open));
                    // The jobs get the response whether or not the open succeeded.
                    jobs(opened);
                }
                finally
                {
                    // Stops the comm adapter's worker thread and removes the attached list, even
                    // when a job's assertion fails.
                    comm.AbortWorkerThread();
                    File.Delete(attached);
                }
            }
        }

        [Fact]
        public void ASegmentsVoltageLimitWrittenToTheAdmIsReadBack()
        {
            Online(7, opened =>
            {
                Assert.True(opened.ResponseCode.IsSuccess(), opened.ResponseCode.ToString());
                Hashtable segment = new Hashtable();
                // Segment 2 and address 7 select which segment's parameter, on which module, the
                // request addresses.
                segment["Segment"] = new U32Value(2);
                segment["Adm.ModbusAddress"] = new U8Value(7);
                // Writes 305 to the C_H1_U_MAX parameter of segment 2.
                var written = Run<DeviceModelCommunicationClientData.WriteDeviceParametersResponse>(id => _server.WriteDeviceParametersRequest(id, opened.Handle, 1,
                    new[] { new DeviceParameterValue("C_H1_U_MAX", segment, 1, new U16Value(305)) }));
                Assert.True(written.ResponseCode.IsSuccess(), written.ResponseCode.ToString());

                var read = Run<DeviceModelCommunicationClientData.ReadDeviceParametersResponse>(id => _server.ReadDeviceParametersRequest(id, opened.Handle, 1,
                    new[] { new DeviceParameterDescription("C_H1_U_MAX", segment, 1), new DeviceParameterDescription("C_H1_U_MIN", segment, 2) }));
                Assert.True(read.ResponseCode.IsSuccess(), read.ResponseCode.ToString());
                // Parameters come back in request order: the written maximum as 305, and the
                // minimum, which was not written here, as 0.
                Assert.Equal((ushort)305, ((U16Value)read.DeviceParameters[0].Data).Value);
                Assert.Equal((ushort)0, ((U16Value)read.DeviceParameters[1].Data).Value);
            });
        }

        /// <summary>
        /// The device identification the device model checks as it goes online: the ADM's product
        /// code and software revision (its basic identification objects) and its protocol revision
        /// and serial number (its private objects).
        /// </summary>
        [Fact]
        public void TheAdmIdentifiesItself()
        {
            Online(7, opened =>
            {
                Hashtable system = new Hashtable();
                system["Adm.ModbusAddress"] = new U8Value(7);
                var read = Run<DeviceModelCommunicationClientData.ReadDeviceParametersResponse>(id => _server.ReadDeviceParametersRequest(id, opened.Handle, 1,
                    new[] { new DeviceParameterDescription("PRODUCT_CODE", system, 1), new DeviceParameterDescription("SW_REVISION", system, 2),
                        new DeviceParameterDescription("PROTOCOL_REVISION", system, 3), new DeviceParameterDescription("SERIAL_NUMBER", system, 4) }));
                Assert.True(read.ResponseCode.IsSuccess(), read.ResponseCode.ToString());
                // Each value is a byte array decoded as ASCII, in the order requested.
                Assert.Equal(new[] { "HD2-DM-A", "1.00", "0006", "00000001" },
                    read.DeviceParameters.Select(p => System.Text.Encoding.ASCII.GetString(((ByteArrayValue)p.Data).Value)).ToArray());
            });
        }

        /// <summary>
        /// The device model opens by itself with its context (its MODBUS address): the ADM at that
        /// address is connected, and a read whose context names no address goes to it.
        /// </summary>
        [Fact]
        public void TheDeviceModelsOwnOpenConnectsTheAdmOfItsAddress()
        {
            Online(7, opened =>
            {
                Assert.True(opened.ResponseCode.IsSuccess(), opened.ResponseCode.ToString());
                // An empty context names no address, yet the read still reaches the module at
                // address 7 that the device model's own open connected.
                var read = Run<DeviceModelCommunicationClientData.ReadDeviceParametersResponse>(id => _server.ReadDeviceParametersRequest(id, opened.Handle, 1,
                    new[] { new DeviceParameterDescription("PRODUCT_CODE", new Hashtable(), 1) }));
                Assert.True(read.ResponseCode.IsSuccess(), read.ResponseCode.ToString());
                Assert.Equal("HD2-DM-A", System.Text.Encoding.ASCII.GetString(((ByteArrayValue)read.DeviceParameters[0].Data).Value));
            }, true);
        }

        /// <summary>
        /// A module of the configuration that does not answer (no ADM attached at COM4:8): the
        /// connection is refused.
        /// </summary>
        [Fact]
        public void AnAdmThatDoesNotAnswerIsNotConnected()
        {
            // COM4:8 is neither configured nor listed as attached, so the open must not succeed.
            Online(8, opened => Assert.False(opened.ResponseCode.IsSuccess()));
        }
    }
}

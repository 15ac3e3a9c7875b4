/*
 * Runs the ADM's device parameter reads and writes end to end through its device model
 * communication stack, with an in-memory Modbus connection at the bottom. A configured master
 * server turns named parameters into Modbus register transactions and sends them to that
 * connection, which records writes in a register map and queues its answer instead of replying
 * inline. Each test issues its request from inside a coroutine sequence through `Run`, which then
 * delivers the queued answers until none remain and waits for the sequence to capture the
 * response. The constructor wires the connection and master to each other before any request is
 * made. `Dispose` removes the device type registration.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AlleLix;
using Briririx.Adm.DeviceModelCommunication;
using Briririx.Services;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.Exceptions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using CoDIA.DeviceCommunication.Contract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using Xunit;
using Command = CoDIA.DeviceCommunication.Contract.Command;

namespace Suite.Tests.AdmComm
{
    /// <summary>
    /// The ADM's device parameters read and written through its device model communication (007)
    /// as a device model client reaches it: Modbus register transactions built from the device
    /// communication configuration, down to the Modbus connection below it (here one that holds
    /// the ADM's holding registers).
    /// </summary>
    public class AdmDeviceModelCommunicationTests : IDisposable
    {
        /// <summary>
        /// Namespace prefix joined with short class names to form the full type names given in the
        /// configuration's "type" and "registerBaseAddressFilterClass" commands.
        /// </summary>
        private const string Modbus = "Briririx.Adm.DeviceModelCommunication.Modbus.";

        /// <summary>
        /// The ADM master server with a device communication configuration: a segment's voltage, a
        /// float at sub-register 4 of the segment's register block, read and written.
        /// </summary>
        private sealed class ConfiguredAdmServer : AdmDMCommMasterServer
        {
            /// <summary>
            /// The device type name must match the one registered in the test constructor, because
            /// the user interaction and resource manager are looked up under it.
            /// </summary>
            public ConfiguredAdmServer(ITransactionErrorUserInteraction ui) : base("AdmCommTests", ui)
            {
                DeviceParameter voltage = new DeviceParameter("SEGMENT_VOLTAGE", new ParameterClass(typeof(FloatValue), typeof(ConvertFloatValueBE), 1));
                // Both transactions share these two commands. The tests expect the voltage at
                // register 4096 * (segment + 1) + 4: segment 1 gives 8196 and segment 0 gives
                // 4100.
                Command[] segmentRegister = { new Command("subregisterAddress", "4"), new Command("registerBaseAddressFilterClass", Modbus + "ConvertSegmentRegisterAddress") };
                DeviceCommunication configuration = new DeviceCommunication();
                // One read and one write transaction carry the same parameter, so a read request
                // and a write request for SEGMENT_VOLTAGE each resolve to their own Modbus
                // function.
                configuration.Transactions = new[]
                {
                    new Transaction { id = "READ_SEGMENT_VOLTAGE", direction = TransactionEntry.TransactionDirection.Read,
                        Command = new[] { new Command("type", Modbus + "ModbusReadHoldingRegisters"), segmentRegister[0], segmentRegister[1] },
                        Parameters = new[] { new TransactionParameter(voltage) } },
                    new Transaction { id = "WRITE_SEGMENT_VOLTAGE", direction = TransactionEntry.TransactionDirection.Write,
                        Command = new[] { new Command("type", Modbus + "ModbusWriteMultipleRegisters"), segmentRegister[0], segmentRegister[1] },
                        Parameters = new[] { new TransactionParameter(voltage) } },
                };
                // Runs only after the configuration is fully built, so the server sees both
                // transactions.
                Initialize(configuration);
            }
        }

        /// <summary>
        /// The Modbus connection to the ADM: holding registers by address; a register listed in
        /// Failing answers with a Modbus exception.
        /// </summary>
        private sealed class AdmConnection : ITransactionManagementServer
        {
            /// <summary>
            /// Every register a test reads must be seeded here first, because the dictionary
            /// indexer throws for a missing address.
            /// </summary>
            public readonly Dictionary<ushort, ushort> Registers = new Dictionary<ushort, ushort>();
            /// <summary>
            /// Checked only against a read's starting address; writes to a listed register still
            /// succeed.
            /// </summary>
            public readonly List<ushort> Failing = new List<ushort>();
            /// <summary>
            /// Set by the test constructor to the master's lower client, which receives the queued
            /// responses.
            /// </summary>
            public ITransactionManagementClient Client;
            /// <summary>
            /// Holds the delivery of the last batch of responses until `Run` invokes it, so answers
            /// arrive after the request call has returned.
            /// </summary>
            public Action Pending;

            public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
            {
                List<TransactionResponseBase> responses = new List<TransactionResponseBase>();
                // Each request is cast to a Modbus transaction; requests that are not reads are
                // handled as multiple-register writes.
                foreach (ModbusTransactionRequest request in transactions)
                {
                    ModbusRequest modbus = request.ModbusProtocolItem;
                    ModbusResponse response;
                    MBReadHoldingRegistersReq read = modbus as MBReadHoldingRegistersReq;
                    MBWriteMultipleRegistersReq write = modbus as MBWriteMultipleRegistersReq;
                    // a failing register: the device does not answer
                    if (read != null && Failing.Contains(read.StartingAddress))
                        response = new MBExceptionRes(modbus.ModbusAddress, modbus.Reference, (ushort)AlvatecErrorCode.Device, (uint)AlvatecExceptionCode.System_ErrorTimeout, 0, modbus.FunctionCode);
                    else if (read != null)
                    {
                        // Returns Quantity consecutive registers from StartingAddress; the segment
                        // 1 float reads 8196 and 8197.
                        ushort[] data = new ushort[read.Quantity];
                        for (int i = 0; i < data.Length; i++)
                            data[i] = Registers[(ushort)(read.StartingAddress + i)];
                        response = new MBReadHoldingRegistersRes(modbus.ModbusAddress, modbus.Reference, data);
                    }
                    else
                    {
                        // Stores the values at consecutive addresses; writing -2f to segment 0
                        // fills 4100 and 4101.
                        for (int i = 0; i < write.Quantity; i++)
                            Registers[(ushort)(write.StartingAddress + i)] = write.RegisterValues[i];
                        response = new MBWriteMultipleRegistersRes(modbus.ModbusAddress, modbus.Reference, write.StartingAddress, write.Quantity);
                    }
                    responses.Add(new ModbusTransactionResponse(response));
                }
                // Responses keep the order of the requests. A second call before `Run` drains
                // `Pending` would replace the first call's delivery.
                Pending = delegate { Client.ExecuteTransactionsResponse(requestId, CoDIAException.Success, handle, responses.ToArray()); };
            }

            /// <summary>
            /// The remaining requests are accepted and never answered; none of the tests depends on
            /// them.
            /// </summary>
            public void LockConnectionRequest(int requestId, ConnectionHandle handle) { }
            public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference) { }
            public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters) { }
            public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters) { }
            public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters) { }
        }

        /// <summary>
        /// What the user is shown (the host's messaging).
        /// </summary>
        private sealed class Messaging : IMessagingServer
        {
            /// <summary>
            /// Collects each error description's default text so a test can check what the user
            /// would be shown.
            /// </summary>
            public readonly List<string> Shown = new List<string>();

            public void ShowErrorMessageRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description)
            {
                Shown.Add(description.DefaultText);
            }

            /// <summary>
            /// Input dialogs are ignored and get no answer.
            /// </summary>
            public void ShowInputDialogRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton)
            {
            }
        }

        private readonly Messaging _messaging = new Messaging();
        private readonly AdmConnection _connection = new AdmConnection();
        /// <summary>
        /// The multi-client wrapper around the configured master; every test request enters here.
        /// </summary>
        private readonly IDeviceModelCommunicationServer _server;
        private readonly ConnectionHandle _handle = new ConnectionHandle("ADM", 1);
        /// <summary>
        /// The call `Run` hands to the sequence, which calls it with the sequence's request
        /// identifier.
        /// </summary>
        private Action<int> _request;
        private AsyncResult _response;
        /// <summary>
        /// Signalled by the sequence when it finishes; `Run` waits on it.
        /// </summary>
        private readonly ManualResetEvent _finished = new ManualResetEvent(false);

        public AdmDeviceModelCommunicationTests()
        {
            // Registered before the user interaction is created, because that needs the resource
            // manager for this device type.
            CodiaResourceManager.RegisterDeviceType("AdmCommTests", "1");
            AdmModbusUserInteraction ui = new AdmModbusUserInteraction("AdmCommTests",
                CodiaResourceManager.GetResourceManager("AdmCommTests", "1"), DmaConst.EProduct.HD2_DM_A);
            ui.SetMessagingServer(_messaging);
            ConfiguredAdmServer master = new ConfiguredAdmServer(ui);
            // Wires both directions: the connection answers the master's lower client, and the
            // master sends its transactions to the connection.
            _connection.Client = master.LowerClient;
            master.SetLowerServer(_connection);
            _server = new DeviceModelCommunicationMultiClientServerWrapper("AdmCommTests", master, new DeviceModelCommunicationClient());
        }

        /// <summary>
        /// Undoes the registration made in the constructor; xUnit runs the constructor and
        /// `Dispose` around each test.
        /// </summary>
        public void Dispose()
        {
            CodiaResourceManager.UnregisterDeviceType("AdmCommTests", "1");
        }

        /// <summary>
        /// Coroutine body. On its first entry (position 0) it issues the request, yields, and waits
        /// for one response. If `WaitForResponse` returns true the body returns and is entered
        /// again at a later position, where it collects the result.
        /// </summary>
        [SequenceImplementationFound(SequenceSynchronizationType.Required)]
        private void Sequence_Request_Proxy(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0)
            {
                _request(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
            }
            // The response for the request is taken as an `AsyncResult`; `Run` then checks its
            // concrete type.
            _response = context.GetResult<AsyncResult>();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            _finished.Set();
        }

        /// <summary>
        /// Starts a new sequence for one request and then answers the connection's queued batches
        /// in a loop, because an answer can lead to a further request that queues another batch. It
        /// fails if the sequence has not finished within 10 seconds, or if the captured response is
        /// not of type T.
        /// </summary>
        private T Run<T>(Action<int> request) where T : AsyncResult
        {
            _request = request;
            _finished.Reset();
            SequenceContext context = new SequenceContext("AdmCommTests");
            context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
            CoRoutine.ExecuteSequence(context);
            while (_connection.Pending != null)
            {
                Action answer = _connection.Pending;
                // Cleared before the answer runs, so a batch queued during that answer is picked
                // up by the next turn of the loop.
                _connection.Pending = null;
                answer();
            }
            Assert.True(_finished.WaitOne(10000), "sequence did not finish");
            return Assert.IsType<T>(_response);
        }

        /// <summary>
        /// The "Segment" entry is the context the register address filter uses to choose the
        /// segment's register block.
        /// </summary>
        private static ContextDictionary Segment(uint index)
        {
            ContextDictionary context = new ContextDictionary();
            context.Add("Segment", new U32Value(index));
            return context;
        }

        [Fact]
        public void ASegmentsParameterIsReadAndWrittenInItsRegisterBlock()
        {
            // segment 1's block starts at 4096 * 2; 24.5f is 0x41C4 0x0000
            _connection.Registers[8196] = 0x41C4;
            _connection.Registers[8197] = 0x0000;

            var read = Run<DeviceModelCommunicationClientData.ReadDeviceParametersResponse>(id =>
                _server.ReadDeviceParametersRequest(id, _handle, 7, new[] { new DeviceParameterDescription("SEGMENT_VOLTAGE", Segment(1), 1) }));
            Assert.True(read.ResponseCode.IsSuccess(), read.ResponseCode.ToString());
            // The read response holds exactly one parameter, decoded as a big-endian float.
            Assert.Equal(24.5f, ((FloatValue)Assert.Single(read.DeviceParameters).Data).Value);

            var written = Run<DeviceModelCommunicationClientData.WriteDeviceParametersResponse>(id =>
                _server.WriteDeviceParametersRequest(id, _handle, 8, new[] { new DeviceParameterValue("SEGMENT_VOLTAGE", Segment(0), 2, new FloatValue(-2f), CoDIAException.Success) }));
            Assert.True(written.ResponseCode.IsSuccess(), written.ResponseCode.ToString());
            // segment 0's block starts at 4096; -2f is 0xC000 0x0000
            Assert.Equal((ushort)0xC000, _connection.Registers[4100]);
            Assert.Equal((ushort)0x0000, _connection.Registers[4101]);
        }

        [Fact]
        public void AModbusExceptionOfTheDeviceFailsTheParameterWithItsCodes()
        {
            // Segment 1's voltage register, so the read below gets the timeout exception response.
            _connection.Failing.Add(8196);

            var read = Run<DeviceModelCommunicationClientData.ReadDeviceParametersResponse>(id =>
                _server.ReadDeviceParametersRequest(id, _handle, 7, new[] { new DeviceParameterDescription("SEGMENT_VOLTAGE", Segment(1), 1) }));

            // The whole response fails, the parameter has no data, and its result carries the
            // device's exception code.
            Assert.False(read.ResponseCode.IsSuccess());
            DeviceParameterValue value = Assert.Single(read.DeviceParameters);
            Assert.Null(value.Data);
            AdmModbusCommunicationException error = Assert.IsType<AdmModbusCommunicationException>(value.Result);
            Assert.Equal((uint)AlvatecExceptionCode.System_ErrorTimeout, error.ExceptionCode);
        }

        [Fact]
        public void ADeviceFailureOfATransactionIsShownToTheUserUnlessTheRequestMayFail()
        {
            // Raw transactions go straight to the server and skip the configuration; this address
            // matches the read below.
            _connection.Failing.Add(0x100);

            // With the trailing true argument, the exception response is returned to the caller
            // and nothing is shown to the user.
            var mayFail = Run<TransactionManagementClientData.ExecuteTransactionsResponse>(id => _server.ExecuteTransactionsRequest(id, _handle, null,
                new TransactionRequestBase[] { new ModbusTransactionRequest("COM3", new MBReadHoldingRegistersReq(7, 1, 0, 0x100, 1), true) }));
            Assert.IsType<MBExceptionRes>(((ModbusTransactionResponse)Assert.Single(mayFail.TransactionResponses)).ModbusProtocolItem);
            Assert.Empty(_messaging.Shown);

            // The same failing read without that argument shows one message that names the failure
            // and then the port.
            Run<TransactionManagementClientData.ExecuteTransactionsResponse>(id => _server.ExecuteTransactionsRequest(id, _handle, null,
                new TransactionRequestBase[] { new ModbusTransactionRequest("COM3", new MBReadHoldingRegistersReq(7, 2, 0, 0x100, 1)) }));
            Assert.StartsWith("Communication with the device failed: the device does not answer." + Environment.NewLine + "Port: COM3",
                Assert.Single(_messaging.Shown));
        }

        /// <summary>
        /// A monitored node address whose context changes keeps its client id: the ADM's node list
        /// filter answers it for the new context.
        /// </summary>
        [Fact]
        public void AMonitoredNodeAddressFollowsAContextChangeWithTheSameClientId()
        {
            FilterReadCNodeAddressFromList filter = new FilterReadCNodeAddressFromList();
            // The old and new contexts differ in both segment and node index; the test expects the
            // answer to follow the new index.
            ContextDictionary oldContext = Segment(0), newContext = Segment(1);
            oldContext.Add("Adm.NodeIndex", new U32Value(3));
            newContext.Add("Adm.NodeIndex", new U32Value(4));
            DeviceParameterDescription monitored = new DeviceParameterDescription("C_NODE_ADDRESS", oldContext, 5);
            filter.FilterMonitorRequest(new[] { monitored });

            DeviceParameterDescription[] newParameters = { new DeviceParameterDescription("C_NODE_ADDRESS", newContext, 5) };
            // The context change renames the new parameter, so the node list is requested in place
            // of the node address.
            filter.FilterMoitoredContextChangedRequest(new[] { monitored }, newParameters);
            Assert.Equal("CONFIGURED_NODES_LIST_DEVICE", newParameters[0].DeviceParameterName);

            DeviceParameterValue[] values = { new DeviceParameterValue("CONFIGURED_NODES_LIST_DEVICE", newParameters[0].Context, 5, new ByteArrayValue(new byte[] { 0x14, 0x03, 0x17, 0x04 }, false), CoDIAException.Success) };
            // The notification for the list is mapped back to the monitored name, carries the new
            // context object itself, and holds the 16-bit value picked for node index 4.
            filter.FilterDeviceParameterNotification(values);
            Assert.Equal("C_NODE_ADDRESS", values[0].DeviceParameterName);
            Assert.Same(newContext, values[0].Context);
            Assert.Equal((ushort)0x0117, ((U16Value)values[0].Data).Value);
        }
    }
}

/*
 * Wires a configured FF master server over a scripted channel, wraps it in the multi-client device
 * model server and drives a read and a write from inside a coroutine sequence. Run starts the
 * sequence, which issues the request and yields while it waits for one response. The channel logs
 * each FF request and parks its answer in Pending; Run delivers that answer on the test thread
 * until none is left, after which the sequence collects the result and signals _finished. The
 * fields _request, _response and _finished hold a single call at a time, so calls to Run must not
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using CoDIA.DeviceCommunication.Contract;
using PrireLin.Components.FFDMComm;
using PrireLin.DataTypes;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;
using Command = CoDIA.DeviceCommunication.Contract.Command;

namespace Suite.Tests.FF
{
    /// <summary>
    /// An FF device's parameters read and written through the FF device model communication (013)
    /// as a device model client reaches it, down to the communication channel below it (here a
    /// channel that holds the device's objects by index).
    /// </summary>
    public class FFDeviceModelCommunicationTests
    {
        /// <summary>
        /// The FF master server with a device communication configuration: the block's object 2
        /// holds two floats (PV, SCALE), SCALE is written alone at subindex 2.
        /// </summary>
        private sealed class ConfiguredFFServer : FFDMCommMasterServer
        {
            /// <summary>
            /// Both transactions address object 2. The read gets PV and then SCALE from that
            /// object, and the write addresses SCALE alone at subindex 2, so the test can check how
            /// parameter names map onto one object and its subindex.
            /// </summary>
            public ConfiguredFFServer() : base("FFTests", null, 1, new FFTransactionErrorUserInteraction())
            {
                // Both parameters use the big-endian float converter, which is why the channel's
                // objects are built with FloatBE.
                ParameterClass floatBE = new ParameterClass(typeof(FloatValue), typeof(ConvertFloatValueBE), 1);
                DeviceParameter pv = new DeviceParameter("PV", floatBE);
                DeviceParameter scale = new DeviceParameter("SCALE", floatBE);
                DeviceCommunication configuration = new DeviceCommunication();
                configuration.Transactions = new[]
                {
                    new Transaction { id = "READ_PV", direction = TransactionEntry.TransactionDirection.Read,
                        Command = new[] { new Command("index", "2") },
                        Parameters = new[] { new TransactionParameter(pv), new TransactionParameter(scale) } },
                    new Transaction { id = "WRITE_SCALE", direction = TransactionEntry.TransactionDirection.Write,
                        Command = new[] { new Command("index", "2"), new Command("subIndex", "2") },
                        Parameters = new[] { new TransactionParameter(scale) } },
                };
                Initialize(configuration);
            }
        }

        /// <summary>
        /// The channel: objects by index; a read answers the object's bytes, a write is taken.
        /// </summary>
        private sealed class Channel : ITransactionManagementServer
        {
            public readonly Dictionary<ushort, byte[]> Objects = new Dictionary<ushort, byte[]>();
            public readonly List<FFRequest> Requests = new List<FFRequest>();
            /// <summary>
            /// Must be set to the master's lower client before any request, since the parked answer
            /// calls it.
            /// </summary>
            public ITransactionManagementClient Client;
            /// <summary>
            /// The answer to the last request, given once the requesting sequence waits for it.
            /// </summary>
            public Action Pending;

            /// <summary>
            /// Every request is logged first. Writes get a plain standard response and reads get
            /// the stored bytes, so reading an index missing from Objects throws
            /// KeyNotFoundException.
            /// </summary>
            public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
            {
                List<TransactionResponseBase> responses = new List<TransactionResponseBase>();
                foreach (FFRequest request in transactions)
                {
                    Requests.Add(request);
                    if (request is FFFmsWriteRequest)
                        responses.Add(new FFFmsStandardResponse(request.Reference));
                    else
                        responses.Add(new FFFmsReadResponse(request.Reference, request.Index, request.SubIndex, Objects[request.Index]));
                }
                // The answer is kept as a delegate rather than sent, so it reaches the client only
                // after the sequence has yielded and is waiting. A later request replaces an
                // unsent earlier answer.
                Pending = delegate { Client.ExecuteTransactionsResponse(requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, handle, responses.ToArray()); };
            }

            public void LockConnectionRequest(int requestId, ConnectionHandle handle) { }
            public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference) { }
            public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters) { }
            public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters) { }
            public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters) { }
        }

        private IDeviceModelCommunicationServer _server;
        private Func<int, bool> _request;
        private DeviceModelCommunicationClientData _response;
        private readonly ManualResetEvent _finished = new ManualResetEvent(false);

        /// <summary>
        /// At position 0 the sequence sends the request and returns if WaitForResponse says it must
        /// wait for one response; when it is resumed it skips the send and takes the result.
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
            // The result type is checked by the caller in Run, not here.
            _response = context.GetResult<DeviceModelCommunicationClientData>();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            _finished.Set();
        }

        /// <summary>
        /// Sets the request, resets the event and starts the sequence, then pumps the channel's
        /// parked answers on the calling thread.
        /// </summary>
        private T Run<T>(Channel channel, Func<int, bool> request) where T : DeviceModelCommunicationClientData
        {
            _request = request;
            _finished.Reset();
            SequenceContext context = new SequenceContext("FFDeviceModelCommunicationTests");
            context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
            CoRoutine.ExecuteSequence(context);
            // Pending is cleared before the answer runs, so an answer parked during that call is
            // kept and the loop picks it up.
            while (channel.Pending != null)
            {
                Action answer = channel.Pending;
                channel.Pending = null;
                answer();
            }
            // The ten-second wait turns a sequence that never receives its response into a failed
            // assert rather than a hang.
            Assert.True(_finished.WaitOne(10000), "sequence did not finish");
            return Assert.IsType<T>(_response);
        }

        /// <summary>
        /// BitConverter uses machine byte order; reversing it gives the big-endian bytes expected
        /// by ConvertFloatValueBE on a little-endian host.
        /// </summary>
        private static byte[] FloatBE(float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            return bytes;
        }

        [Fact]
        public void ParametersAreReadAndWrittenAsTheBlocksObjects()
        {
            ConfiguredFFServer master = new ConfiguredFFServer();
            Channel channel = new Channel { Client = master.LowerClient };
            master.SetLowerServer(channel);
            // The wrapper sits between the device model client and the master: requests go into
            // _server, and answers come back to the waiting sequence.
            _server = new DeviceModelCommunicationMultiClientServerWrapper("FFTests", master, new DeviceModelCommunicationClient());
            ConnectionHandle handle = new ConnectionHandle("FF", 1);
            ContextDictionary block = new ContextDictionary();
            // The block's index offset of 1000 plus the configured object 2 gives FF index 1002,
            // where the object is stored below and which the asserts check.
            block.Add("FFBlockIndexOffset", new U32Value(1000));
            // The object holds PV 21.5 followed by SCALE 2.0, each as four big-endian bytes.
            List<byte> pvObject = new List<byte>(FloatBE(21.5f));
            pvObject.AddRange(FloatBE(2f));
            channel.Objects[1002] = pvObject.ToArray();

            // Three parameters are asked for in one request. SCALE and PV both resolve to READ_PV,
            // and TAG is not configured at all.
            DeviceModelCommunicationClientData.ReadDeviceParametersResponse read = Run<DeviceModelCommunicationClientData.ReadDeviceParametersResponse>(channel,
                id => { _server.ReadDeviceParametersRequest(id, handle, 7, new[] { new DeviceParameterDescription("SCALE", block, 1), new DeviceParameterDescription("PV", block, 2), new DeviceParameterDescription("TAG", block, 3) }); return true; });

            // Assert.Single shows that SCALE and PV were served by a single read of index 1002.
            FFFmsReadRequest sent = Assert.IsType<FFFmsReadRequest>(Assert.Single(channel.Requests));
            Assert.Equal(1002, sent.Index);
            // Results come back in request order, SCALE first, not in the order of the object's
            // layout.
            Assert.Equal(2f, ((FloatValue)read.DeviceParameters[0].Data).Value);
            Assert.Equal(21.5f, ((FloatValue)read.DeviceParameters[1].Data).Value);
            // The unknown TAG fails on its own entry and also sets the overall ResponseCode, even
            // though the other two parameters were read.
            Assert.IsType<ParameterNotFoundException>(read.DeviceParameters[2].Result);
            Assert.IsType<ParameterNotFoundException>(read.ResponseCode);

            // Writing SCALE as 4.0 goes out as the channel's second logged request.
            DeviceModelCommunicationClientData.WriteDeviceParametersResponse written = Run<DeviceModelCommunicationClientData.WriteDeviceParametersResponse>(channel,
                id => { _server.WriteDeviceParametersRequest(id, handle, 8, new[] { new DeviceParameterValue("SCALE", block, 1, new FloatValue(4f)) }); return true; });

            Assert.True(written.ResponseCode.IsSuccess());
            FFFmsWriteRequest write = Assert.IsType<FFFmsWriteRequest>(channel.Requests[1]);
            Assert.Equal(1002, write.Index);
            // Subindex 2 comes from WRITE_SCALE, and the data bytes come from the big-endian
            // converter.
            Assert.Equal(2, write.SubIndex);
            Assert.Equal(FloatBE(4f), write.Data);
        }
    }
}

/*
 * Runs a parent server for the FDT topology over stub topology, data-sync and child-parameter
 * servers, asking it once for the child descriptions and once for the children's private
 * parameters. Every stub queues its answer in _pending instead of answering, and each test drains
 * the queue in a loop after its request, so the server's sequence advances one reply at a time on
 * the test thread. The topology stub reports one channel for the current DTM and the children on
 * that channel, allocating instances that expose each child's parameters. It counts allocations,
 * and the data-sync stub counts locks; both counts must be back at zero once the queue is empty.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using Briririx.Services.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;
using PrireLin.Frameworks.DataObjects;
using Xunit;

namespace Suite.Tests.FF
{
    /// <summary>
    /// The FDT topology adapter's parent server (093) builds the list of its children: the DTMs
    /// on its first channel in the frame's topology, each typed by its own private parameters.
    /// </summary>
    public class TopologyAdapterTests
    {
        /// <summary>
        /// Answers given once the asking sequence waits for them.
        /// </summary>
        private readonly Queue<Action> _pending = new Queue<Action>();

        /// <summary>
        /// The server accepts every child type and ignores parameter changes, so only the base
        /// class's child handling is exercised.
        /// </summary>
        private sealed class ParentServer : FcdParentServerBase
        {
            public ParentServer(IUuid2DtmReferenceCache cache) : base("TopologyAdapterTests", cache, true, false) { }
            protected override bool IsChildTypeSupported(EnumFcdChildDescription childType) { return true; }
            protected override void Sequence_ExecutePrivateParametersChanged(SequenceContext context, Guid oldUuid, FcdDtmParameters newParameters) { }
        }

        /// <summary>
        /// Stores only the results of the two calls under test and ignores the other responses.
        /// </summary>
        private sealed class Client : IFcdParentClient
        {
            public CoDIAException Result;
            public EnumFcdChildDescription[] Children;
            public FcdDtmParameters[] ChildParameters;
            public void GetChildrenResponse(int requestId, CoDIAException result, EnumFcdChildDescription[] children) { Result = result; Children = children; }
            public void GetChildPrivateParametersResponse(int requestId, CoDIAException result, FcdDtmParameters[] childParameters) { Result = result; ChildParameters = childParameters; }
            public void SetChildPrivateParametersResponse(int requestId, CoDIAException result) { }
            public void AddChildResponse(int requestId, CoDIAException result) { }
            public void RemoveChildResponse(int requestId, CoDIAException result) { }
            public void ChangeParametersResponse(int requestId, CoDIAException result) { }
            public void ExecuteFunctionResponse(int requestId, CoDIAException result) { }
        }

        private sealed class DataSync : IDataSynchronizationServer
        {
            public TopologyAdapterTests Test;
            private readonly DataSynchronizationClient _client = new DataSynchronizationClient();
            public int Locked;
            /// <summary>
            /// Lock and unlock move a single counter, so a balanced run ends at zero; each answer
            /// waits in the queue like the rest.
            /// </summary>
            public void LockDatasetRequest(int requestId) { Locked++; Test._pending.Enqueue(() => _client.LockDatasetResponse(requestId, CoDIAException.Success)); }
            public void UnlockDatasetRequest(int requestId) { Locked--; Test._pending.Enqueue(() => _client.UnlockDatasetResponse(requestId, CoDIAException.Success)); }
        }

        /// <summary>
        /// A child DTM's private parameters.
        /// </summary>
        private sealed class ChildParameters : IFcdParametersServer
        {
            public TopologyAdapterTests Test;
            public IFcdParametersClient Client;
            public FcdDtmParameters Parameters;
            /// <summary>
            /// Answers with the parameters it was built with, through the queue like every other
            /// answer.
            /// </summary>
            public void GetPrivateParametersRequest(int requestId) { Test._pending.Enqueue(() => Client.GetPrivateParametersResponse(requestId, CoDIAException.Success, Parameters)); }
            public void SetPrivateParametersRequest(int requestId, FcdDtmParameters parameters) { }
        }

        /// <summary>
        /// The frame's topology: this DTM with one channel, on it the children given.
        /// </summary>
        private sealed class Topology : ITopologyManagementServer
        {
            public TopologyAdapterTests Test;
            /// <summary>
            /// Each child reference maps to the parameters its instance will report, and the keys
            /// form the child list.
            /// </summary>
            public readonly Dictionary<DtmReference, FcdDtmParameters> Children = new Dictionary<DtmReference, FcdDtmParameters>();
            /// <summary>
            /// The single channel returned for the current DTM; GetChildDtmsRequest asserts that it
            /// receives this same instance back.
            /// </summary>
            public readonly DtmChannel Channel = new DtmChannel();
            public int Allocated;
            private readonly TopologyManagementClient _client = new TopologyManagementClient();

            private void Answer(Action answer) { Test._pending.Enqueue(answer); }

            /// <summary>
            /// The instance's factory hands out a ChildParameters server only for
            /// IFcdParametersServer and only for a known child; any other service or child gets
            /// null.
            /// </summary>
            public void AllocateDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm)
            {
                // The count goes up here and down on release, so the tests can see whether every
                // allocated instance was released.
                Allocated++;
                FcdDtmParameters parameters;
                // TryGetValue leaves parameters null for an unknown reference, which makes the
                // factory return null.
                Children.TryGetValue(dtm, out parameters);
                DtmInstance instance = new DtmInstance(dtm, (type, client) => type == typeof(IFcdParametersServer) && parameters != null
                    ? new ChildParameters { Test = Test, Client = (IFcdParametersClient)client, Parameters = parameters } : null);
                Answer(() => _client.AllocateDtmInstanceResponse(requestId, CoDIAException.Success, instance));
            }

            public void ReleaseDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance)
            {
                Allocated--;
                Answer(() => _client.ReleaseDtmInstanceResponse(requestId, CoDIAException.Success));
            }

            public void GetDtmChannelsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance)
            {
                // The server must ask for its own channels through CurrentDtmReference.
                Assert.Same(DtmReference.CurrentDtmReference, dtmInstance.DtmReference);
                Answer(() => _client.GetDtmChannelsResponse(requestId, CoDIAException.Success, new[] { Channel }));
            }

            public void GetChildDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel)
            {
                Assert.Same(Channel, channel);
                // The child references are copied out of the dictionary's keys into an array.
                Answer(() => _client.GetChildDtmsResponse(requestId, CoDIAException.Success, new List<DtmReference>(Children.Keys).ToArray()));
            }

            /// <summary>
            /// Calls the server is not expected to make throw NotSupportedException, so an
            /// unexpected path fails the test.
            /// </summary>
            public void GetParentDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm) { throw new NotSupportedException(); }
            public void GetDtmParametersRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance, string filter) { throw new NotSupportedException(); }
            public void GetDtmTypesRequest(int requestId, NestedCallHandle nestedCallHandle) { throw new NotSupportedException(); }
            public void CreateChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel, DtmType dtmType) { throw new NotSupportedException(); }
            public void DeleteChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm, DtmChannel channel) { throw new NotSupportedException(); }
        }

        [Fact]
        public void TheChildListHoldsTheTypeOfEachDtmOnTheChannel()
        {
            Topology topology = new Topology { Test = this };
            // A port child and an ADM child with different parameter types; the expected answer of
            // Port followed by Adm shows that each child's description comes from its own
            // parameters.
            topology.Children.Add(new DtmReference("PORT1"), new FcdPortParameters(Guid.NewGuid(), "Port 1", "COM1"));
            topology.Children.Add(new DtmReference("ADM1"), new FcdAdmParameters(Guid.NewGuid(), "ADM 1", 3, new string[0]));
            DataSync dataSync = new DataSync { Test = this };
            Client client = new Client();
            // The cache is given empty selected frames and a frame name before the server is built
            // with it.
            Uuid2DtmReferenceCache cache = new Uuid2DtmReferenceCache(new Uuid2DtmReferenceDataObject(), new StringDataObject());
            cache.SetSelectedFrames("");
            cache.SetFrameName("FdtFrame");
            ParentServer server = new ParentServer(cache);
            // The client, the data-sync server and the topology server are all set before any
            // request is sent.
            server.SetClient(client);
            server.SetDataSyncServer(dataSync);
            server.SetTopologyManagementServer(topology);

            ((IFcdParentServer)server).GetChildrenRequest(1);
            // Each dequeued answer can queue the answer to the server's next request, so the loop
            // runs until nothing is left and the whole sequence completes on this thread.
            while (_pending.Count > 0)
                _pending.Dequeue()();

            Assert.True(client.Result.IsSuccess());
            Assert.Equal(new[] { EnumFcdChildDescription.Port, EnumFcdChildDescription.Adm }, client.Children);
            // No allocations or locks are left, so the server released every child instance and
            // unlocked the dataset.
            Assert.Equal(0, topology.Allocated);
            Assert.Equal(0, dataSync.Locked);
        }

        [Fact]
        public void TheChildParametersAreThoseOfEachDtmOnTheChannel()
        {
            Topology topology = new Topology { Test = this };
            // The same setup as the previous test, but the parameter objects are kept in locals so
            // the answer can be compared with them.
            FcdPortParameters port = new FcdPortParameters(Guid.NewGuid(), "Port 1", "COM1");
            FcdAdmParameters adm = new FcdAdmParameters(Guid.NewGuid(), "ADM 1", 3, new string[0]);
            topology.Children.Add(new DtmReference("PORT1"), port);
            topology.Children.Add(new DtmReference("ADM1"), adm);
            DataSync dataSync = new DataSync { Test = this };
            Client client = new Client();
            Uuid2DtmReferenceCache cache = new Uuid2DtmReferenceCache(new Uuid2DtmReferenceDataObject(), new StringDataObject());
            cache.SetSelectedFrames("");
            cache.SetFrameName("FdtFrame");
            ParentServer server = new ParentServer(cache);
            server.SetClient(client);
            server.SetDataSyncServer(dataSync);
            server.SetTopologyManagementServer(topology);

            ((IFcdParentServer)server).GetChildPrivateParametersRequest(1);
            while (_pending.Count > 0)
                _pending.Dequeue()();

            Assert.True(client.Result.IsSuccess());
            // The returned parameters equal those each child reported, in the order of the child
            // list.
            Assert.Equal(new FcdDtmParameters[] { port, adm }, client.ChildParameters);
            Assert.Equal(0, topology.Allocated);
            // As with the child list, every instance must be released and the dataset unlocked by
            // the time the answer is given.
            Assert.Equal(0, dataSync.Locked);
        }
    }
}

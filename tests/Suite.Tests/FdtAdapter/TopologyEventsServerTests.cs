/*
 * Tests adding and then removing a child DTM through a TopologyEventsServerBase subclass, with
 * fakes for the dataset lock, the topology management and the child's parameters. No fake answers
 * inline: each one queues its response on _pending, and the server's sequence moves on only when
 * RunPending drains that queue. The Locked and Allocated counters go up on each request and down
 * on each release, so a final zero shows the calls were balanced. The add is checked by the
 * child's new UUID, both in its parameters and in the cache; the remove is checked by the UUID the
 * server received and by the cache entry being gone.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;
using PrireLin.Frameworks.DataObjects;
using Xunit;

namespace Suite.Tests.FdtAdapter
{
    /// <summary>
    /// The topology events server of the FDT topology adapter (093): the frame adds a child DTM
    /// (the derived server gives it its parameters, which go back to the child, its UUID into the
    /// cache) and removes it again, each under the dataset lock with the child's instance released.
    /// </summary>
    public class TopologyEventsServerTests
    {
        /// <summary>
        /// One FIFO queue shared by all the fakes through their Test field, so responses run in the
        /// order they were requested.
        /// </summary>
        private readonly Queue<Action> _pending = new Queue<Action>();

        /// <summary>
        /// Drains until empty, including any actions that running responses enqueue, so one call
        /// carries a whole add or remove to its end.
        /// </summary>
        private void RunPending()
        {
            while (_pending.Count > 0)
                _pending.Dequeue()();
        }

        /// <summary>
        /// Accepts only Port children, which never have sub-children; every override finishes its
        /// sequence at once through Done.
        /// </summary>
        private sealed class EventsServer : TopologyEventsServerBase
        {
            /// <summary>
            /// A fresh UUID per server instance, which the test compares against the child's
            /// parameters, the cache and the removed list.
            /// </summary>
            public readonly Guid NewUuid = Guid.NewGuid();
            public readonly List<Guid> Removed = new List<Guid>();

            public EventsServer(IUuid2DtmReferenceCache cache) : base("TopologyEventsServerTests", cache) { }
            protected override bool IsChildTypeSupported(EnumFcdChildDescription childType) { return childType == EnumFcdChildDescription.Port; }
            protected override bool CanChildTypeHaveSubChildren(EnumFcdChildDescription childType) { return false; }
            /// <summary>
            /// Both finish with a null result, so Finish leaves the sequence's result unset.
            /// </summary>
            protected override void Sequence_ExecuteCanAddChildRequest(SequenceContext context, EnumFcdChildDescription[] children, NestedCallHandle nestedCallHandle) { Done(context, null); }
            protected override void Sequence_ExecutePrivateParametersChangedRequest(SequenceContext context, FcdDtmParameters newParameters) { Done(context, null); }

            /// <summary>
            /// Answers with new port parameters that keep the child's tag and address but carry
            /// NewUuid. The cast holds here because the child's parameters are FcdPortParameters.
            /// </summary>
            protected override void Sequence_ExecuteChildAddedRequest(SequenceContext context, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters parameters, NestedCallHandle nestedCallHandle)
            {
                FcdPortParameters port = (FcdPortParameters)parameters;
                // The response reuses context.RequestIdentifier, so it belongs to the request
                // being executed.
                Done(context, new FcdTopologyClientData.ChildAddedResponse(context.RequestIdentifier, CoDIAException.Success, new FcdPortParameters(NewUuid, port.Tag, port.Address)));
            }

            /// <summary>
            /// Records the UUID the base class hands in; the test expects exactly NewUuid, once.
            /// </summary>
            protected override void Sequence_ExecuteChildRemovedRequest(SequenceContext context, Guid childUuid, NestedCallHandle nestedCallHandle)
            {
                Removed.Add(childUuid);
                Done(context, null);
            }

            /// <summary>
            /// Points the sequence at Finish and runs it at once with the result as its only
            /// parameter, so each override completes without a queued step.
            /// </summary>
            private static void Done(SequenceContext context, AsyncResult result)
            {
                context.ContextInformation.SequenceFunction = Finish;
                CoRoutine.ExecuteSequence(context, new object[] { result });
            }

            [SequenceImplementationFound]
            private static void Finish(SequenceContext context)
            {
                // Moves the sequence from Executing to Finished within this one call, setting a
                // result only when Done was given one.
                context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
                AsyncResult result = (AsyncResult)context.SequenceParameters[0];
                if (result != null)
                    context.SetSequenceResult(result);
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }
        }

        /// <summary>
        /// Records only the final add and remove results; the validate and parameters-changed
        /// responses are discarded.
        /// </summary>
        private sealed class Client : ITopologyEventsClient
        {
            public CoDIAException Added, Removed;
            public void ValidateAddChildDtmResponse(int requestId, CoDIAException result) { }
            public void AddChildDtmResponse(int requestId, CoDIAException result) { Added = result; }
            public void ValidateRemoveChildDtmResponse(int requestId, CoDIAException result) { }
            public void RemoveChildDtmResponse(int requestId, CoDIAException result) { Removed = result; }
            public void ChildDtmParametersChangedResponse(int requestId, CoDIAException result) { }
        }

        /// <summary>
        /// Locked rises on each lock and falls on each unlock; the test expects zero after each
        /// operation. Each response is queued rather than sent at once.
        /// </summary>
        private sealed class DataSync : IDataSynchronizationServer
        {
            public TopologyEventsServerTests Test;
            private readonly DataSynchronizationClient _client = new DataSynchronizationClient();
            public int Locked;
            public void LockDatasetRequest(int requestId) { Locked++; Test._pending.Enqueue(() => _client.LockDatasetResponse(requestId, CoDIAException.Success)); }
            public void UnlockDatasetRequest(int requestId) { Locked--; Test._pending.Enqueue(() => _client.UnlockDatasetResponse(requestId, CoDIAException.Success)); }
        }

        /// <summary>
        /// The child DTM's private parameters.
        /// </summary>
        private sealed class Child : IFcdParametersServer
        {
            public TopologyEventsServerTests Test;
            public IFcdParametersClient Client;
            public FcdDtmParameters Parameters;
            /// <summary>
            /// Copies Client into a local first, so the queued response goes to the client set at
            /// request time, even if Client is replaced before the queue drains.
            /// </summary>
            public void GetPrivateParametersRequest(int requestId) { IFcdParametersClient client = Client; Test._pending.Enqueue(() => client.GetPrivateParametersResponse(requestId, CoDIAException.Success, Parameters)); }
            /// <summary>
            /// Stores the parameters immediately, which is where the test later reads the child's
            /// new UUID.
            /// </summary>
            public void SetPrivateParametersRequest(int requestId, FcdDtmParameters parameters) { Parameters = parameters; IFcdParametersClient client = Client; Test._pending.Enqueue(() => client.SetPrivateParametersResponse(requestId, CoDIAException.Success)); }
        }

        /// <summary>
        /// Allocated counts allocations minus releases. All the other requests throw
        /// NotSupportedException, so the add and remove here must use allocation and release only.
        /// </summary>
        private sealed class Topology : ITopologyManagementServer
        {
            public TopologyEventsServerTests Test;
            public Child Child;
            public int Allocated;
            private readonly TopologyManagementClient _client = new TopologyManagementClient();

            public void AllocateDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm)
            {
                Allocated++;
                // The instance's factory stores the caller's client on the child on every call,
                // but returns the child only when IFcdParametersServer is asked for, and null for
                // any other type.
                DtmInstance instance = new DtmInstance(dtm, (type, client) =>
                {
                    Child.Client = (IFcdParametersClient)client;
                    return type == typeof(IFcdParametersServer) ? Child : null;
                });
                Test._pending.Enqueue(() => _client.AllocateDtmInstanceResponse(requestId, CoDIAException.Success, instance));
            }

            public void ReleaseDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance)
            {
                Allocated--;
                Test._pending.Enqueue(() => _client.ReleaseDtmInstanceResponse(requestId, CoDIAException.Success));
            }

            public void GetDtmChannelsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance) { throw new NotSupportedException(); }
            public void GetChildDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel) { throw new NotSupportedException(); }
            public void GetParentDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm) { throw new NotSupportedException(); }
            public void GetDtmParametersRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance, string filter) { throw new NotSupportedException(); }
            public void GetDtmTypesRequest(int requestId, NestedCallHandle nestedCallHandle) { throw new NotSupportedException(); }
            public void CreateChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel, DtmType dtmType) { throw new NotSupportedException(); }
            public void DeleteChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm, DtmChannel channel) { throw new NotSupportedException(); }
        }

        [Fact]
        public void AnAddedChildGetsItsUuidAndIsRemovedByIt()
        {
            // The child starts with an empty UUID, so any non-empty UUID seen later was set during
            // the add.
            Topology topology = new Topology { Test = this, Child = new Child { Test = this, Parameters = new FcdPortParameters(Guid.Empty, "PORT1", "COM1") } };
            DataSync dataSync = new DataSync { Test = this };
            // The cache starts from fresh data objects and gets its frame settings before the
            // server is created with it.
            Uuid2DtmReferenceCache cache = new Uuid2DtmReferenceCache(new Uuid2DtmReferenceDataObject(), new StringDataObject());
            cache.SetSelectedFrames("");
            cache.SetFrameName("FdtFrame");
            EventsServer server = new EventsServer(cache);
            Client client = new Client();
            // Client, dataset lock and topology management are all wired in before the first
            // request.
            server.SetClient(client);
            server.SetDataSyncServer(dataSync);
            server.SetTopologyManagementServer(topology);
            // This reference is the key that the cache maps to the child's UUID.
            DtmReference child = new DtmReference("PORT1");

            ((ITopologyEventsServer)server).AddChildDtmRequest(1, null, new DtmChannel(), child);
            // Nothing completes until the queue is drained; the add's allocation, parameter read
            // and write, and lock responses all run here.
            RunPending();
            Assert.True(client.Added.IsSuccess());
            Assert.Equal(server.NewUuid, topology.Child.Parameters.Uuid);
            Assert.Equal(server.NewUuid, ((IUuid2DtmReferenceCache)cache).GetUuid(child));
            // Zero allocations and zero locks show the child's instance was released and the
            // dataset unlocked once the add finished.
            Assert.Equal(0, topology.Allocated);
            Assert.Equal(0, dataSync.Locked);

            ((ITopologyEventsServer)server).RemoveChildDtmRequest(2, null, new DtmChannel(), child);
            RunPending();
            Assert.True(client.Removed.IsSuccess());
            // The server received the UUID the add had stored, exactly once.
            Assert.Equal(new[] { server.NewUuid }, server.Removed);
            // After the remove, the cache returns an empty UUID for the reference.
            Assert.Equal(Guid.Empty, ((IUuid2DtmReferenceCache)cache).GetUuid(child));
            Assert.Equal(0, dataSync.Locked);
        }
    }
}

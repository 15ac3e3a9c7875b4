/*
 * Checks the parent server of the FDT topology adapter against a fake frame and fake child DTMs,
 * all of which answer later through _pending. The scenarios are: adding a child of a given type
 * and removing it by UUID; changing the parameters of a child found on the channel by UUID; and
 * running a function on a child or passing it on to that child's own child. A
 * UUID-to-DTM-reference cache is shared with the events server, so a UUID stored when a child is
 * added is found again when it is removed. Each test also checks that instances and dataset locks
 * were given back.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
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
    /// The parent server of the FDT topology adapter (093) adds a child DTM of a given type: the
    /// frame creates it on the DTM's channel, the DTM's own events server gives it the requested
    /// parameters and caches its UUID; then the child is removed by that UUID. Every answer comes
    /// asynchronously, each sequence resuming where it waits.
    /// </summary>
    public class FcdParentServerTests
    {
        /// <summary>
        /// Holds the fakes' queued answers until RunPending runs them.
        /// </summary>
        private readonly Queue<Action> _pending = new Queue<Action>();

        /// <summary>
        /// Runs queued answers in FIFO order until the queue is empty, including answers that queue
        /// further ones.
        /// </summary>
        private void RunPending()
        {
            while (_pending.Count > 0)
                _pending.Dequeue()();
        }

        private sealed class ParentServer : FcdParentServerBase
        {
            /// <summary>
            /// Only the AlvatecPort child type is accepted. Private parameter changes are not
            /// exercised here and throw.
            /// </summary>
            public ParentServer(IUuid2DtmReferenceCache cache) : base("FcdParentServerTests", cache, true, false) { }
            protected override bool IsChildTypeSupported(EnumFcdChildDescription childType) { return childType == EnumFcdChildDescription.AlvatecPort; }
            protected override void Sequence_ExecutePrivateParametersChanged(SequenceContext context, Guid oldUuid, FcdDtmParameters newParameters) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The DTM's events server: a new child keeps the parameters it is given.
        /// </summary>
        private sealed class EventsServer : TopologyEventsServerBase
        {
            public EventsServer(IUuid2DtmReferenceCache cache) : base("FcdParentServerTests", cache) { }
            protected override bool IsChildTypeSupported(EnumFcdChildDescription childType) { return childType == EnumFcdChildDescription.AlvatecPort; }
            protected override bool CanChildTypeHaveSubChildren(EnumFcdChildDescription childType) { return false; }
            /// <summary>
            /// Each handled request finishes at once through Done. Only child added gives a result.
            /// </summary>
            protected override void Sequence_ExecuteCanAddChildRequest(SequenceContext context, EnumFcdChildDescription[] children, NestedCallHandle nestedCallHandle) { Done(context, null); }
            protected override void Sequence_ExecutePrivateParametersChangedRequest(SequenceContext context, FcdDtmParameters newParameters) { Done(context, null); }
            protected override void Sequence_ExecuteChildRemovedRequest(SequenceContext context, Guid childUuid, NestedCallHandle nestedCallHandle) { Done(context, null); }

            protected override void Sequence_ExecuteChildAddedRequest(SequenceContext context, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters parameters, NestedCallHandle nestedCallHandle)
            {
                // Child added succeeds and echoes the parameters it was given back to the frame.
                Done(context, new FcdTopologyClientData.ChildAddedResponse(context.RequestIdentifier, CoDIAException.Success, parameters));
            }

            /// <summary>
            /// Sets Finish as the sequence's next function and resumes the sequence with result as
            /// its only parameter.
            /// </summary>
            private static void Done(SequenceContext context, AsyncResult result)
            {
                context.ContextInformation.SequenceFunction = Finish;
                CoRoutine.ExecuteSequence(context, new object[] { result });
            }

            /// <summary>
            /// Finish marks the sequence as executing, sets the result only when one was passed,
            /// and then marks it finished. A null result leaves the sequence's result untouched.
            /// </summary>
            [SequenceImplementationFound]
            private static void Finish(SequenceContext context)
            {
                context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
                AsyncResult result = (AsyncResult)context.SequenceParameters[0];
                if (result != null)
                    context.SetSequenceResult(result);
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }
        }

        private sealed class Client : IFcdParentClient
        {
            /// <summary>
            /// Each field holds the last result of one request kind, so tests read it after
            /// RunPending.
            /// </summary>
            public CoDIAException Added, Removed, Changed, Executed;
            public void GetChildrenResponse(int requestId, CoDIAException result, EnumFcdChildDescription[] children) { }
            public void GetChildPrivateParametersResponse(int requestId, CoDIAException result, FcdDtmParameters[] childParameters) { }
            public void SetChildPrivateParametersResponse(int requestId, CoDIAException result) { }
            public void AddChildResponse(int requestId, CoDIAException result) { Added = result; }
            public void RemoveChildResponse(int requestId, CoDIAException result) { Removed = result; }
            public void ChangeParametersResponse(int requestId, CoDIAException result) { Changed = result; }
            public void ExecuteFunctionResponse(int requestId, CoDIAException result) { Executed = result; }
        }

        /// <summary>
        /// The frame's answer to the DTM's creation of a child comes once the DTM's events server
        /// has handled the child added.
        /// </summary>
        private sealed class EventsClient : ITopologyEventsClient
        {
            /// <summary>
            /// OnAdded is set by Topology.CreateChildDtmRequest before it queues the child added
            /// request.
            /// </summary>
            public Action OnAdded;
            public void ValidateAddChildDtmResponse(int requestId, CoDIAException result) { }
            /// <summary>
            /// The child added answer must be a success. OnAdded then queues the frame's answer to
            /// the creation.
            /// </summary>
            public void AddChildDtmResponse(int requestId, CoDIAException result) { Assert.True(result.IsSuccess()); OnAdded(); }
            public void ValidateRemoveChildDtmResponse(int requestId, CoDIAException result) { }
            public void RemoveChildDtmResponse(int requestId, CoDIAException result) { }
            public void ChildDtmParametersChangedResponse(int requestId, CoDIAException result) { }
        }

        private sealed class DataSync : IDataSynchronizationServer
        {
            public FcdParentServerTests Test;
            private readonly DataSynchronizationClient _client = new DataSynchronizationClient();
            /// <summary>
            /// The current lock depth. Tests expect it to be back at 0 once their requests are
            /// finished.
            /// </summary>
            public int Locked;
            public void LockDatasetRequest(int requestId) { Locked++; Test._pending.Enqueue(() => _client.LockDatasetResponse(requestId, CoDIAException.Success)); }
            public void UnlockDatasetRequest(int requestId) { Locked--; Test._pending.Enqueue(() => _client.UnlockDatasetResponse(requestId, CoDIAException.Success)); }
        }

        /// <summary>
        /// A child DTM: its private parameters, its functions, and its own children's functions.
        /// </summary>
        private sealed class Child : IFcdParametersServer, IFunctionExecutionServer, IFcdParentServer
        {
            public FcdParentServerTests Test;
            public IFcdParametersClient Client;
            public IFunctionExecutionClient FunctionClient;
            public IFcdParentClient ParentClient;
            public readonly List<string> Invoked = new List<string>();
            /// <summary>
            /// The client is copied into a local before queueing, so the answer goes to the client
            /// set at request time even if a later allocation replaces the field.
            /// </summary>
            public void InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters) { Invoked.Add(functionIdentifier.FunctionName); IFunctionExecutionClient client = FunctionClient; Test._pending.Enqueue(() => client.InvokeFunctionResponse(requestId, CoDIAException.Success, null)); }
            public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle) { throw new NotSupportedException(); }
            public void ExecuteFunctionRequest(int requestId, Guid parentUuid, Guid childUuid, string functionName, FunctionParameters parameters)
            {
                // The parent server is expected to forward with an empty parent UUID, naming the
                // child's own child directly.
                Assert.Equal(Guid.Empty, parentUuid);
                // Records "uuid name" and always answers with the failure "no such child", so the
                // test can check that the message reaches the client.
                Invoked.Add(childUuid + " " + functionName);
                IFcdParentClient client = ParentClient;
                Test._pending.Enqueue(() => client.ExecuteFunctionResponse(requestId, new CoDIAException("no such child")));
            }
            public void GetChildrenRequest(int requestId) { throw new NotSupportedException(); }
            public void GetChildPrivateParametersRequest(int requestId) { throw new NotSupportedException(); }
            public void SetChildPrivateParametersRequest(int requestId, FcdDtmParameters[] childParameters) { throw new NotSupportedException(); }
            public void AddChildRequest(int requestId, Guid parentUuid, EnumFcdChildDescription childType, FcdDtmParameters parameters) { throw new NotSupportedException(); }
            public void RemoveChildRequest(int requestId, Guid parentUuid, Guid childUuid) { throw new NotSupportedException(); }
            public void ChangeParametersRequest(int requestId, Guid parentUuid, Guid childUuid, FcdDtmParameters newParameters) { throw new NotSupportedException(); }
            /// <summary>
            /// Until it is set, a child holds an empty-UUID port with empty tag and address.
            /// </summary>
            public FcdDtmParameters Parameters = new FcdPortParameters(Guid.Empty, "", "");
            public void GetPrivateParametersRequest(int requestId) { IFcdParametersClient client = Client; Test._pending.Enqueue(() => client.GetPrivateParametersResponse(requestId, CoDIAException.Success, Parameters)); }
            public void SetPrivateParametersRequest(int requestId, FcdDtmParameters parameters) { Parameters = parameters; IFcdParametersClient client = Client; Test._pending.Enqueue(() => client.SetPrivateParametersResponse(requestId, CoDIAException.Success)); }
        }

        /// <summary>
        /// The frame: this DTM with one channel, its catalogue of DTM types, the children created
        /// and deleted there.
        /// </summary>
        private sealed class Topology : ITopologyManagementServer
        {
            public FcdParentServerTests Test;
            public ITopologyEventsServer Events;
            public readonly EventsClient EventsClient = new EventsClient();
            public readonly DtmChannel Channel = new DtmChannel();
            /// <summary>
            /// Maps each reference to its fake child. Allocation looks children up here, and
            /// GetChildDtmsRequest lists the keys.
            /// </summary>
            public readonly Dictionary<DtmReference, Child> Children = new Dictionary<DtmReference, Child>();
            public readonly List<DtmReference> Deleted = new List<DtmReference>();
            /// <summary>
            /// Created numbers the new children, and Allocated counts allocations minus releases.
            /// </summary>
            public int Created, Allocated;
            private readonly TopologyManagementClient _client = new TopologyManagementClient();

            /// <summary>
            /// Queues an answer, so every frame reply arrives only when RunPending runs.
            /// </summary>
            private void Answer(Action answer) { Test._pending.Enqueue(answer); }

            public void AllocateDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm)
            {
                Allocated++;
                Child child;
                // For an unknown reference child stays null, and the instance then returns null
                // for every server type.
                Children.TryGetValue(dtm, out child);
                DtmInstance instance = new DtmInstance(dtm, (type, client) =>
                {
                    if (child == null) return null;
                    // The client is stored in the field for the requested server type. Any other
                    // type is treated as the parent server. The child implements all three, so it
                    // is returned itself.
                    if (type == typeof(IFcdParametersServer)) child.Client = (IFcdParametersClient)client;
                    else if (type == typeof(IFunctionExecutionServer)) child.FunctionClient = (IFunctionExecutionClient)client;
                    else child.ParentClient = (IFcdParentClient)client;
                    return child;
                });
                Answer(() => _client.AllocateDtmInstanceResponse(requestId, CoDIAException.Success, instance));
            }

            public void ReleaseDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance)
            {
                Allocated--;
                Answer(() => _client.ReleaseDtmInstanceResponse(requestId, CoDIAException.Success));
            }

            public void GetDtmChannelsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance)
            {
                Answer(() => _client.GetDtmChannelsResponse(requestId, CoDIAException.Success, new[] { Channel }));
            }

            public void GetDtmTypesRequest(int requestId, NestedCallHandle nestedCallHandle)
            {
                // A catalogue with two device types. The create request below expects the second
                // entry's name.
                Answer(() => _client.GetDtmTypesResponse(requestId, CoDIAException.Success,
                    "<FDT xmlns='x-schema:DTMInformationSchema.xml' xmlns:fdt='x-schema:FDTDataTypesSchema.xml'>"
                    + "<fdt:DtmDeviceType><fdt:VersionInformation name='DM-AM' vendor='OBNEREL GmbH' version='1.0'/></fdt:DtmDeviceType>"
                    + "<fdt:DtmDeviceType><fdt:VersionInformation name='ALVATEC Port' vendor='OBNEREL GmbH' version='2.0'/></fdt:DtmDeviceType></FDT>"));
            }

            public void CreateChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel, DtmType dtmType)
            {
                Assert.Same(Channel, channel);
                Assert.Equal("ALVATEC Port", dtmType.Name);
                Created++;
                // References are numbered from Created, so the first child is PORT1.
                DtmReference child = new DtmReference("PORT" + Created);
                Children.Add(child, new Child { Test = Test });
                // the frame tells the parent DTM of its new child, then answers the creation
                EventsClient.OnAdded = () => Answer(() => _client.CreateChildDtmResponse(requestId, CoDIAException.Success, child));
                Answer(() => Events.AddChildDtmRequest(100 + Created, null, channel, child));
            }

            /// <summary>
            /// Records each deleted reference so the test can compare the list.
            /// </summary>
            public void DeleteChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm, DtmChannel channel)
            {
                Assert.Same(Channel, channel);
                Deleted.Add(dtm);
                Answer(() => _client.DeleteChildDtmResponse(requestId, CoDIAException.Success));
            }

            public void GetChildDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel)
            {
                Answer(() => _client.GetChildDtmsResponse(requestId, CoDIAException.Success, new List<DtmReference>(Children.Keys).ToArray()));
            }

            public void GetParentDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm) { throw new NotSupportedException(); }
            public void GetDtmParametersRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance, string filter) { throw new NotSupportedException(); }
        }

        [Fact]
        public void AChildDtmIsCreatedOnceWithItsParametersAndRemovedByItsUuid()
        {
            Topology topology = new Topology { Test = this };
            DataSync dataSync = new DataSync { Test = this };
            // The cache starts from fresh data objects, and its selected frames and frame name are
            // set before use.
            Uuid2DtmReferenceCache cache = new Uuid2DtmReferenceCache(new Uuid2DtmReferenceDataObject(), new StringDataObject());
            cache.SetSelectedFrames("");
            cache.SetFrameName("FdtFrame");
            EventsServer events = new EventsServer(cache);
            events.SetClient(topology.EventsClient);
            events.SetDataSyncServer(dataSync);
            events.SetTopologyManagementServer(topology);
            // The events server and the frame fake refer to each other: the frame sends the child
            // added request to it.
            topology.Events = events;
            ParentServer server = new ParentServer(cache);
            Client client = new Client();
            server.SetClient(client);
            server.SetDataSyncServer(dataSync);
            server.SetTopologyManagementServer(topology);
            // The parent server gets the same events server that the frame calls, and both share
            // the cache.
            server.SetOwnTopologyEventsServer(events);
            FcdPortParameters port = new FcdPortParameters(Guid.NewGuid(), "PORT1", "COM1");

            ((IFcdParentServer)server).AddChildRequest(1, Guid.Empty, EnumFcdChildDescription.AlvatecPort, port);
            // RunPending completes the whole chain of queued answers started by the add request.
            RunPending();
            Assert.True(client.Added.IsSuccess());
            Assert.Equal(1, topology.Created);
            DtmReference child = new List<DtmReference>(topology.Children.Keys)[0];
            // The new child's parameters were set to port through its parameters server.
            Assert.Equal(port, topology.Children[child].Parameters);
            // The cache now maps the created reference to the port's UUID.
            Assert.Equal(port.Uuid, ((IUuid2DtmReferenceCache)cache).GetUuid(child));
            Assert.Equal(0, topology.Allocated);
            Assert.Equal(0, dataSync.Locked);

            ((IFcdParentServer)server).RemoveChildRequest(2, Guid.Empty, port.Uuid);
            RunPending();
            Assert.True(client.Removed.IsSuccess());
            Assert.Equal(new[] { child }, topology.Deleted);
            // After removal the UUID is no longer in the cache.
            Assert.False(((IUuid2DtmReferenceCache)cache).Contains(port.Uuid));
            Assert.Equal(0, dataSync.Locked);
        }

        [Fact]
        public void AChildNotYetCachedIsFoundOnTheChannelByItsUuidAndGetsNewParameters()
        {
            Topology topology = new Topology { Test = this };
            FcdPortParameters port1 = new FcdPortParameters(Guid.NewGuid(), "PORT1", "COM1");
            FcdPortParameters port2 = new FcdPortParameters(Guid.NewGuid(), "PORT2", "COM2");
            DtmReference child1 = new DtmReference("PORT1"), child2 = new DtmReference("PORT2");
            // Both children are on the channel but not in the cache. The test expects port2's UUID
            // to be found by reading each child's private parameters.
            topology.Children.Add(child1, new Child { Test = this, Parameters = port1 });
            topology.Children.Add(child2, new Child { Test = this, Parameters = port2 });
            DataSync dataSync = new DataSync { Test = this };
            Uuid2DtmReferenceCache cache = new Uuid2DtmReferenceCache(new Uuid2DtmReferenceDataObject(), new StringDataObject());
            cache.SetSelectedFrames("");
            cache.SetFrameName("FdtFrame");
            ParentServer server = new ParentServer(cache);
            Client client = new Client();
            server.SetClient(client);
            server.SetDataSyncServer(dataSync);
            server.SetTopologyManagementServer(topology);
            // The changed parameters carry a new UUID for the same tag.
            FcdPortParameters changed = new FcdPortParameters(Guid.NewGuid(), "PORT2", "COM3");

            ((IFcdParentServer)server).ChangeParametersRequest(1, Guid.Empty, port2.Uuid, changed);
            RunPending();
            Assert.True(client.Changed.IsSuccess());
            Assert.Equal(port1, topology.Children[child1].Parameters);
            Assert.Equal(changed, topology.Children[child2].Parameters);
            // The cache follows the change: child2 maps to the new UUID and the old one is gone.
            Assert.Equal(changed.Uuid, ((IUuid2DtmReferenceCache)cache).GetUuid(child2));
            Assert.False(((IUuid2DtmReferenceCache)cache).Contains(port2.Uuid));
            Assert.Equal(0, topology.Allocated);
            Assert.Equal(0, dataSync.Locked);

            Guid unknown = Guid.NewGuid();
            ((IFcdParentServer)server).ChangeParametersRequest(2, Guid.Empty, unknown, changed);
            RunPending();
            Assert.Equal("ChildUuid not found: " + unknown, client.Changed.Message);
            Assert.Equal(0, topology.Allocated);
            Assert.Equal(0, dataSync.Locked);
        }

        [Fact]
        public void AFunctionRunsOnTheChildNamedOrIsPassedToItsParent()
        {
            Topology topology = new Topology { Test = this };
            FcdPortParameters port = new FcdPortParameters(Guid.NewGuid(), "PORT1", "COM1");
            DtmReference child = new DtmReference("PORT1");
            topology.Children.Add(child, new Child { Test = this, Parameters = port });
            DataSync dataSync = new DataSync { Test = this };
            Uuid2DtmReferenceCache cache = new Uuid2DtmReferenceCache(new Uuid2DtmReferenceDataObject(), new StringDataObject());
            cache.SetSelectedFrames("");
            cache.SetFrameName("FdtFrame");
            ParentServer server = new ParentServer(cache);
            Client client = new Client();
            server.SetClient(client);
            server.SetDataSyncServer(dataSync);
            server.SetTopologyManagementServer(topology);

            ((IFcdParentServer)server).ExecuteFunctionRequest(1, Guid.Empty, port.Uuid, "Diagnostics", null);
            RunPending();
            Assert.True(client.Executed.IsSuccess());
            Guid grandChild = Guid.NewGuid();
            ((IFcdParentServer)server).ExecuteFunctionRequest(2, port.Uuid, grandChild, "Locate", null);
            RunPending();
            Assert.Equal("no such child", client.Executed.Message);
            Assert.Equal(new[] { "Diagnostics", grandChild + " Locate" }, topology.Children[child].Invoked);
            Assert.Equal(0, topology.Allocated);
            Assert.Equal(0, dataSync.Locked);

            Guid unknown = Guid.NewGuid();
            ((IFcdParentServer)server).ExecuteFunctionRequest(3, unknown, grandChild, "Locate", null);
            RunPending();
            Assert.Equal("parentUuid not found in cache: " + unknown, client.Executed.Message);
            Assert.Equal(2, topology.Children[child].Invoked.Count);
            Assert.Equal(0, dataSync.Locked);
        }
    }
}

using System;
using System.Diagnostics;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Services.Implementation.Application.NodeTagRepositoryService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using PrireLin.Services.Extensions.Fdt.Implementation;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;

namespace Briririx.Shared.FdtTopologyAdapter
{
    /// <summary>
    /// Base and default implementation of Briririx.Services.Application.NodeTagRepositoryService.INodeTagRepositoryServer.
    /// </summary>
    /// <remarks>This class is generated based on IDL file declaration</remarks>
    public abstract class NodeTagRepositoryProxyBase : ServiceBase
        , INodeTagRepositoryServer
    {
        readonly string _sequenceDomain;
        INodeTagRepositoryClient _client;
        ITopologyManagementServer _topologyManagementServer;
        DirectClientFactory _directClientFactory;

        /// <summary>
        /// Translates the port identifier into the one used by the parent DTM.
        /// </summary>
        protected abstract Guid ExchangePortId(Guid portId);

        /// <summary>
        /// Translates the ADM identifier into the one used by the parent DTM.
        /// </summary>
        protected abstract Guid ExchangeAdmId(Guid admId);

        protected NodeTagRepositoryProxyBase(string sequenceDomain)
        {
            _sequenceDomain = sequenceDomain;
        }

        /// <summary>
        /// This function must be called before the first server request
        /// to properly connect client and this server.
        /// </summary>
        /// <param name="client">Client interface to use.</param>
        public void SetClient( INodeTagRepositoryClient client
             )
        {
            DbC.RequireParameterNotNull(this, client);
            DbC.Require(this, _client == null, "there is already a client connected to me!");
            _client = client;
        }

        /// <summary>
        /// This function must be called before the first server
        /// request to enable subordinate server creations from this server.
        /// </summary>
        /// <param name="topologyManagementServer">Topology manager.</param>
        public void SetTopologyManagementServer(ITopologyManagementServer topologyManagementServer)
        {
            DbC.RequireParameterNotNull(this, topologyManagementServer);
            _topologyManagementServer = topologyManagementServer;
            _directClientFactory = new DirectClientFactory(_sequenceDomain, topologyManagementServer);
            _directClientFactory.RegisterAssemblyForSerialization(typeof(NodeTagInfo).Assembly);
        }

        private INodeTagRepositoryServer CreateDirectNodeTagRepositoryServerProxy(DtmInstance childDtmInstance, NestedCallHandle nestedCallHandle)
        {
            DbC.RequireMemberNotNull(this, _directClientFactory);
            DbC.RequireParameterNotNull(this, childDtmInstance);

            var newDirectClient
                    = _directClientFactory.CreateServerProxy(typeof(INodeTagRepositoryServer), new NodeTagRepositoryClient(), childDtmInstance, nestedCallHandle);

            return newDirectClient as INodeTagRepositoryServer;
        }


        /// <summary>
        /// Method interface which must be used by caller or client.
        /// </summary>
        /// <param name="requestId">Request identifier which the response must match.</param>
        void INodeTagRepositoryServer.GetAvailableSourcesRequest
         ( int requestId
         )
        {
            LogTrace.Method.Enter(this, "GetAvailableSourcesRequest", requestId);
            _client.GetAvailableSourcesResponse(requestId, CoDIAException.Success, new String[0]);
            LogTrace.Method.TerminateNormally(this, "GetAvailableSourcesRequest");
        }

        /// <summary>
        /// Method interface which must be used by caller or client.
        /// </summary>
        /// <param name="requestId">Request identifier which the response must match.</param>
        void INodeTagRepositoryServer.GetNodeTagsRequest
         ( int requestId
         , String source
         , Guid portId
         , Guid admId
         , Int32 segmentIndex
         )

        {
            Sequence_GetNodeTagsRequest(
                  new SequenceContext(_sequenceDomain)
                , requestId
                , source
                , portId
                , admId
                , segmentIndex
                );
        }

        /// <summary>
        /// Sequence implementing the GetNodeTagsRequest server method
        /// </summary>
        /// <remarks>
        /// <para>
        /// This implementation get called within some sequence and thus has the
        /// ability to execute asynchronous operations. This has the syntactic
        /// capabilities of some microthreading library (as yield, breakpoint,
        /// conditional branches, method calls, etc. statements) but without
        /// the memory and starting overhead that some microthreading resp.
        /// threading library has. Additionally execution break points at
        /// yield instruction can be stored and sequence execution can be
        /// resumed later.
        /// </para>
        /// <para>
        /// Will get invoked within the sequence context. Will get resumed when framework receives response message.
        /// </para>
        /// <para>
        /// Provided context can be used to transport information across an implementation
        /// break point. Thus the context can be used for storing local variables. Each time
        /// when an operation is called this local variables has to be fetched from
        /// the sequence context and on completion push it back to allow server resuming with
        /// correct data.</para>
        /// </remarks>
        /// <param name="context">
        /// The sequence context is the responsibility for store partly result values across
        /// break point. Will be provided by service user.</param>
        /// <param name="requestId">Request identifier which the response must match.</param>
        private void Sequence_GetNodeTagsRequest_Impl_8EAB4A43(SequenceContext context, int requestId, String source, Guid portId, Guid admId, Int32 segmentIndex)
        {
            CoDIAException responseCode = default(CoDIAException);
            NodeTagInfo[] nodeTags = default(NodeTagInfo[]);
            BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse getParentDtmsResponse = default(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse);
            DtmReference parentDtmReference = default(DtmReference);
            BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse allocateDtmInstanceResponse = default(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse);
            DtmInstance parentDtmInstance = default(DtmInstance);
            INodeTagRepositoryServer nodeTagRepositoryServerProxy = default(INodeTagRepositoryServer);
            Guid directPortId = default(Guid), directAdmId = default(Guid);
            Briririx.Services.Implementation.Application.NodeTagRepositoryService.NodeTagRepositoryClientData.GetNodeTagsResponse getNodeTagsResponse = default(Briririx.Services.Implementation.Application.NodeTagRepositoryService.NodeTagRepositoryClientData.GetNodeTagsResponse);
            object[] sequenceParameters = default(object[]);

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Waiting;

            if (0 < context.ExecutionPosition)
            {
                sequenceParameters = (Object[]) context.PopObject();
                getNodeTagsResponse = (Briririx.Services.Implementation.Application.NodeTagRepositoryService.NodeTagRepositoryClientData.GetNodeTagsResponse)context.PopObject();
                directAdmId = (Guid) context.PopObject();
                directPortId = (Guid) context.PopObject();
                nodeTagRepositoryServerProxy = (INodeTagRepositoryServer) context.PopObject();
                parentDtmInstance = (DtmInstance) context.PopObject();
                allocateDtmInstanceResponse = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse) context.PopObject();
                parentDtmReference = (DtmReference) context.PopObject();
                getParentDtmsResponse = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse) context.PopObject();
                nodeTags = (NodeTagInfo[]) context.PopObject();
                responseCode = (CoDIAException) context.PopObject();
            }

            switch (context.ExecutionPosition)
            {
                case 0:
                    #if !RELEASE
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            Debugger.Break();
                    #endif

                    DbC.RequireMemberNotNull(this, _topologyManagementServer);
                    DbC.RequireMemberNotNull(this, _directClientFactory);
                    LogTrace.Method.Enter(this, "GetNodeTagsRequest", requestId);

                    nodeTags = new NodeTagInfo[0]; // in case of error send no information

                    _topologyManagementServer.GetParentDtmsRequest(context.RequestIdentifier, null, DtmReference.CurrentDtmReference);
                    context.Yield();

                    if (context.WaitForResponse( 1 ))
                         goto suspendSequence;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    #if !RELEASE
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            Debugger.Break();
                    #endif

                    DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse));
                    responseCode = context.ExecutionResult.Result.ResponseCode;

                    if (!responseCode.IsSuccess())
                        goto sendResponse;
                    getParentDtmsResponse = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse;
                    parentDtmReference = getParentDtmsResponse.ParentDtm;
                    _topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, null, parentDtmReference);
                    context.Yield();

                    if (context.WaitForResponse( 2 ))
                         goto suspendSequence;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    #if !RELEASE
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            Debugger.Break();
                    #endif

                    DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse));
                    responseCode = context.ExecutionResult.Result.ResponseCode;

                    if (!responseCode.IsSuccess())
                        goto sendResponse;
                    allocateDtmInstanceResponse = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse;
                    parentDtmInstance = allocateDtmInstanceResponse.DtmInstance;

                    nodeTagRepositoryServerProxy = CreateDirectNodeTagRepositoryServerProxy(parentDtmInstance, null);
                    directPortId = ExchangePortId(portId);
                    directAdmId = ExchangeAdmId(admId);

                    nodeTagRepositoryServerProxy.GetNodeTagsRequest(context.RequestIdentifier, source, directPortId, directAdmId, segmentIndex);
                    context.Yield();

                    if (context.WaitForResponse( 3 ))
                         goto suspendSequence;
                    context.BreakAfterYield = true;
                    goto case 3;
                case 3:
                    #if !RELEASE
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            Debugger.Break();
                    #endif

                    DbC.AssertResponseType(this, context, typeof(Briririx.Services.Implementation.Application.NodeTagRepositoryService.NodeTagRepositoryClientData.GetNodeTagsResponse));
                    getNodeTagsResponse = context.ExecutionResult.Result as Briririx.Services.Implementation.Application.NodeTagRepositoryService.NodeTagRepositoryClientData.GetNodeTagsResponse;

                    responseCode = getNodeTagsResponse.ResponseCode;
                    nodeTags = getNodeTagsResponse.NodeTags;

                    _topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, null, parentDtmInstance);
                    context.Yield();

                    if (context.WaitForResponse( 4 ))
                         goto suspendSequence;
                    context.BreakAfterYield = true;
                    goto case 4;
                case 4:
                    #if !RELEASE
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            Debugger.Break();
                    #endif

                    DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.ReleaseDtmInstanceResponse));
                    DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
                    sendResponse: ;
                    _client.GetNodeTagsResponse(requestId, responseCode, nodeTags);

                    LogTrace.Method.TerminateNormally(this, "GetNodeTagsRequest");
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;

                    suspendSequence: ;
                    context.PushObject(responseCode);
                    context.PushObject(nodeTags);
                    context.PushObject(getParentDtmsResponse);
                    context.PushObject(parentDtmReference);
                    context.PushObject(allocateDtmInstanceResponse);
                    context.PushObject(parentDtmInstance);
                    context.PushObject(nodeTagRepositoryServerProxy);
                    context.PushObject(directPortId);
                    context.PushObject(directAdmId);
                    context.PushObject(getNodeTagsResponse);
                    context.PushObject(sequenceParameters);

                    context.SequenceParameters[0] = requestId;
                    context.SequenceParameters[1] = source;
                    context.SequenceParameters[2] = portId;
                    context.SequenceParameters[3] = admId;
                    context.SequenceParameters[4] = segmentIndex;

                    break;
                default:
                    throw new ExecutionFinishedException();
            }
        }

        [SequenceImplementationFoundAttribute]
        [SynchronousExecutionAllowed] // the node tag server answers before the yield
        private void Sequence_GetNodeTagsRequest_Proxy_8EAB4A43(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;

            Sequence_GetNodeTagsRequest_Impl_8EAB4A43(context, (Int32) sequenceParameters[0], (String) sequenceParameters[1], (Guid) sequenceParameters[2], (Guid) sequenceParameters[3], (Int32) sequenceParameters[4]);
        }

        private void Sequence_GetNodeTagsRequest(SequenceContext context, int requestId, String source, Guid portId, Guid admId, Int32 segmentIndex)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_GetNodeTagsRequest_Proxy_8EAB4A43);

            if (null == context)
                context = new SequenceContext();

            if( context.IsDisposed() )
                throw new ObjectDisposedException( "SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again." );

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, 
                  requestId
                , source
                , portId
                , admId
                , segmentIndex
                );
        }
    }
}

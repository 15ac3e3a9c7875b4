/*
 * Forwards FDT device-status and private-parameter-change requests from a child to this DTM's
 * parent DTM, and passes the parent's answer back to the client. Setup goes through three setters:
 * SetServer builds the direct client factory from the topology server, SetClient sets where
 * answers go, and SetDataset supplies the port parameters sent with device-status requests. All
 * three must have run before a request arrives. Each supported request runs as a resumable
 * coroutine sequence: find the parent, reserve its instance, call it through a direct proxy,
 * release the instance, then answer the client. Every other topology request throws
 * NotImplementedException.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using System;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.Services.Application.Topology;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;

namespace Briririx.AlvatecPort.FdtAdapter
{
    /// <summary>
    /// Acts as the topology server that child DTMs call. It answers only the two requests that can
    /// be passed up to the parent DTM.
    /// </summary>
    public class PortForwardingFcdTopologyServer : ServiceBase, IFcdTopologyServer
    {
        /// <summary>
        /// The sequence domain is handed to every SequenceContext built for a request, and to the
        /// DirectClientFactory created in SetServer.
        /// </summary>
        public PortForwardingFcdTopologyServer(string sequenceDomain)
        {
            this._sequenceDomain = sequenceDomain;
        }

        /// <summary>
        /// Answers from both sequences go to this client. It can be set only once, and a null
        /// client fails the DbC check.
        /// </summary>
        public void SetClient(IFcdTopologyClient client)
        {
            DbC.RequireParameterNotNull(this, client);
            DbC.Require(this, _client == null, "Cannot set client twice");
            _client = client;
        }

        /// <summary>
        /// Can be set only once. Both sequences call the server stored here, and it also feeds the
        /// proxy factory, so this must run before any request arrives.
        /// </summary>
        public void SetServer(ITopologyManagementServer topology)
        {
            DbC.RequireParameterNotNull(this, topology);
            DbC.Require(this, _topology == null, "Cannot set TopologyManagementServer twice");
            _topology = topology;
            // The factory is bound to the sequence domain and the topology server. It turns an
            // allocated DTM instance into a callable IFcdTopologyServer proxy at step 2 of each
            // sequence.
            _directClientFactory = new DirectClientFactory(_sequenceDomain, _topology);
            // Registers the assemblies of the FCD parameter types and of ExtendedNamurStatus, so
            // the factory can serialize these types when calling through the proxy.
            _directClientFactory.RegisterAssemblyForSerialization(typeof(IFcdParametersServer).Assembly);
            _directClientFactory.RegisterAssemblyForSerialization(typeof(Briririx.DataTypes.ExtendedNamurStatus).Assembly);
        }

        /// <summary>
        /// There is no null or repeat check here. The dataset is read only at step 2 of the
        /// device-status sequence, to build the port parameters that are forwarded.
        /// </summary>
        public void SetDataset(AlvatecPortFdtParametersAdapterDataset dataset)
        {
            _dataset = dataset;
        }

        #region IFcdTopologyServer Members

        /// <summary>
        /// Child DTMs must not call this one, or the next two, on this adapter. Each of them
        /// throws.
        /// </summary>
        void IFcdTopologyServer.CanAddChildRequest(int requestId, EnumFcdChildDescription[] childTypes, Guid parentUuid)
        {
            throw new NotImplementedException("Not implemented in ALVATEC Port, must not be called by child DTMs");
        }

        void IFcdTopologyServer.ChildAddedRequest(int requestId, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters oldParameters)
        {
            throw new NotImplementedException("Not implemented in ALVATEC Port, must not be called by child DTMs");
        }

        void IFcdTopologyServer.ChildRemovedRequest(int requestId, Guid uuid)
        {
            throw new NotImplementedException("Not implemented in ALVATEC Port, must not be called by child DTMs");
        }

        void IFcdTopologyServer.GetDeviceStatusRequest(int requestId, FcdPortParameters port, FcdAdmParameters adm)
        {
            // The child must send no port parameters. The adapter fills them in itself from the
            // dataset before forwarding, so a non-null port fails this check.
            DbC.Require(this, port == null, "AlvatecPort got GetDeviceStatusRequest with port parameter != null");
            // Each request gets its own context, bound to the sequence domain. Concurrent requests
            // therefore keep their positions and saved locals apart.
            Sequence_GetDeviceStatusRequest(new SequenceContext(_sequenceDomain), requestId, adm);
        }

        /// <summary>
        /// Runs as a coroutine, one step for each answer: position 0 asks for the parent, 1 takes
        /// the parent and reserves its instance, 2 takes the instance and forwards the request, 3
        /// takes the parent's device status and releases the instance, 4 answers the client. A step
        /// whose request is not sent (an unsuccessful answer) goes on to the next step at once.
        /// </summary>
        private void Sequence_GetDeviceStatusRequest_Impl(SequenceContext context, int requestId, FcdAdmParameters adm)
        {
            // These locals must live across the yields. They are pushed onto the context stack at
            // ExitFunction and popped back, in reverse order, when the sequence resumes.
            FcdTopologyClientData.GetDeviceStatusResponse gdsResp = null;
            FcdDeviceStatus status = null;
            CoDIAException responseCode = null;
            TopologyManagementClientData.GetParentDtmsResponse gpdResp = null;
            TopologyManagementClientData.AllocateDtmInstanceResponse adiResp = null;
            FcdPortParameters fcdParameters = null;
            IFcdTopologyServer topologyServer = null;

            // Positions run from 0 to 4. A position outside that range means the context was never
            // started or has already finished.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 4)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // Position 0 is the first entry and has nothing saved. On every resume, the pops here
            // must mirror the pushes at ExitFunction in reverse: topologyServer was pushed last,
            // so it comes off first.
            if (context.ExecutionPosition != 0)
            {
                topologyServer = (IFcdTopologyServer)context.PopObject();
                fcdParameters = (FcdPortParameters)context.PopObject();
                adiResp = (TopologyManagementClientData.AllocateDtmInstanceResponse)context.PopObject();
                gpdResp = (TopologyManagementClientData.GetParentDtmsResponse)context.PopObject();
                responseCode = (CoDIAException)context.PopObject();
                status = (FcdDeviceStatus)context.PopObject();
                gdsResp = (FcdTopologyClientData.GetDeviceStatusResponse)context.PopObject();
            }
            // Each case sends one request. If WaitForResponse reports that the answer is pending,
            // the method saves its locals and returns. Otherwise it falls straight into the next
            // case and handles a result that is already available.
            switch (context.ExecutionPosition)
            {
                case 0:
                    // Asks the topology server for the parents of the current DTM. The second
                    // argument is passed as null.
                    _topology.GetParentDtmsRequest(context.RequestIdentifier, null, DtmReference.CurrentDtmReference);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetParentDtmsResponse));
                    // responseCode is overwritten at each step that reads a result. The value
                    // reported to the client at step 4 is the last one recorded, which comes from
                    // step 3.
                    responseCode = context.ExecutionResult.Result.ResponseCode;
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        gpdResp = context.ExecutionResult.Result as TopologyManagementClientData.GetParentDtmsResponse;
                        _topology.AllocateDtmInstanceRequest(context.RequestIdentifier, null, gpdResp.ParentDtm);
                        context.Yield();
                        if (context.WaitForResponse(2))
                            goto ExitFunction;
                        context.BreakAfterYield = true;
                    }
                    goto case 2;
                case 2:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
                    responseCode = context.ExecutionResult.Result.ResponseCode;
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        adiResp = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
                        // The proxy is created for the allocated parent instance, with a fresh
                        // FcdTopologyClient as the receiver of its answers.
                        topologyServer = _directClientFactory.CreateServerProxy(typeof(IFcdTopologyServer), new FcdTopologyClient(), adiResp.DtmInstance, null) as IFcdTopologyServer;
                        // The dataset supplies the port parameters in place of the null port that
                        // the child sent.
                        fcdParameters = _dataset.CreateFcdPortParameters();
                        topologyServer.GetDeviceStatusRequest(context.RequestIdentifier, fcdParameters, adm);
                        context.Yield();
                        if (context.WaitForResponse(3))
                            goto ExitFunction;
                        context.BreakAfterYield = true;
                    }
                    goto case 3;
                case 3:
                    DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.GetDeviceStatusResponse));
                    // The parent's device status and its response code are recorded now, so they
                    // can be passed on after the instance has been released.
                    gdsResp = context.ExecutionResult.Result as FcdTopologyClientData.GetDeviceStatusResponse;
                    responseCode = context.ExecutionResult.Result.ResponseCode;
                    status = gdsResp.Status;
                    // Releases the instance reserved at step 1. The client is answered only once
                    // this release has completed, at step 4.
                    _topology.ReleaseDtmInstanceRequest(context.RequestIdentifier, null, adiResp.DtmInstance);
                    context.Yield();
                    if (context.WaitForResponse(4))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 4;
                case 4:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
                    // requestId is the child's original identifier. It differs from
                    // context.RequestIdentifier, which is used only for the forwarded requests.
                    _client.GetDeviceStatusResponse(requestId, responseCode, status);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
            }
        // Reached only when a step must wait. The push order here is the reverse of the pop order
        // at the top of the method, so the two must be changed together.
        ExitFunction:
            context.PushObject(gdsResp);
            context.PushObject(status);
            context.PushObject(responseCode);
            context.PushObject(gpdResp);
            context.PushObject(adiResp);
            context.PushObject(fcdParameters);
            context.PushObject(topologyServer);
        }

        [SequenceImplementationFound]
        private void Sequence_GetDeviceStatusRequest_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_GetDeviceStatusRequest_Impl(context, (int)parameters[0], (FcdAdmParameters)parameters[1]);
        }

        /// <summary>
        /// A null context gets a new one without a sequence domain. The interface method above
        /// always passes a context it has just built.
        /// </summary>
        private void Sequence_GetDeviceStatusRequest(SequenceContext context, int requestId, FcdAdmParameters adm)
        {
            if (context == null)
                context = new SequenceContext();
            // Sets the proxy as the function the runner calls, both on first entry and on each
            // resume. ExecuteSequence then starts it with the argument array.
            context.ContextInformation.SequenceFunction = Sequence_GetDeviceStatusRequest_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { requestId, adm });
        }

        /// <summary>
        /// Not supported. Any call throws.
        /// </summary>
        void IFcdTopologyServer.LoadedClearTopologyRequest(int requestId)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Same forwarding as the device-status request, but no port-parameter check is made and no
        /// dataset is used.
        /// </summary>
        void IFcdTopologyServer.PrivateParametersChangedRequest(int requestId, Guid oldUuid, FcdDtmParameters parameters)
        {
            Sequence_PrivateParametersChangedRequest(new SequenceContext(_sequenceDomain), requestId, oldUuid, parameters);
        }

        /// <summary>
        /// The same steps as Sequence_GetDeviceStatusRequest: find the parent (0), reserve its
        /// instance (1), forward the change (2), release the instance (3), answer the client (4).
        /// </summary>
        private void Sequence_PrivateParametersChangedRequest_Impl(SequenceContext context, int requestId, Guid oldUuid, FcdDtmParameters parameters)
        {
            // Only these three values cross a yield in this sequence. The forwarded parameters
            // reach each step through the proxy's argument array.
            TopologyManagementClientData.GetParentDtmsResponse gpdResp = null;
            TopologyManagementClientData.AllocateDtmInstanceResponse adiResp = null;
            IFcdTopologyServer topologyServer = null;

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 4)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // The pop order must stay the reverse of the pushes at ExitFunction: topologyServer,
            // then adiResp, then gpdResp.
            if (context.ExecutionPosition != 0)
            {
                topologyServer = (IFcdTopologyServer)context.PopObject();
                adiResp = (TopologyManagementClientData.AllocateDtmInstanceResponse)context.PopObject();
                gpdResp = (TopologyManagementClientData.GetParentDtmsResponse)context.PopObject();
            }
            switch (context.ExecutionPosition)
            {
                case 0:
                    _topology.GetParentDtmsRequest(context.RequestIdentifier, null, DtmReference.CurrentDtmReference);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetParentDtmsResponse));
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        gpdResp = context.ExecutionResult.Result as TopologyManagementClientData.GetParentDtmsResponse;
                        _topology.AllocateDtmInstanceRequest(context.RequestIdentifier, null, gpdResp.ParentDtm);
                        context.Yield();
                        if (context.WaitForResponse(2))
                            goto ExitFunction;
                        context.BreakAfterYield = true;
                    }
                    goto case 2;
                case 2:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        adiResp = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
                        topologyServer = _directClientFactory.CreateServerProxy(typeof(IFcdTopologyServer), new FcdTopologyClient(), adiResp.DtmInstance, null) as IFcdTopologyServer;
                        // The old UUID and the new parameters are passed to the parent DTM
                        // unchanged.
                        topologyServer.PrivateParametersChangedRequest(context.RequestIdentifier, oldUuid, parameters);
                        context.Yield();
                        if (context.WaitForResponse(3))
                            goto ExitFunction;
                        context.BreakAfterYield = true;
                    }
                    goto case 3;
                case 3:
                    // The response content is not read. Only its type is checked before the
                    // instance is released.
                    DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.PrivateParametersChangedResponse));
                    _topology.ReleaseDtmInstanceRequest(context.RequestIdentifier, null, adiResp.DtmInstance);
                    context.Yield();
                    if (context.WaitForResponse(4))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 4;
                case 4:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
                    // The client is always answered with CoDIAException.Success. This sequence
                    // keeps no response code from the earlier steps.
                    _client.PrivateParametersChangedResponse(requestId, CoDIAException.Success);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
            }
        // Saves the three values that later positions need: adiResp for the release at step 3, and
        // the others to keep the stack layout matching the pops.
        ExitFunction:
            context.PushObject(gpdResp);
            context.PushObject(adiResp);
            context.PushObject(topologyServer);
        }

        [SequenceImplementationFound]
        private void Sequence_PrivateParametersChangedRequest_Proxy(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_PrivateParametersChangedRequest_Impl(context, (int)sequenceParameters[0], (Guid)sequenceParameters[1], (FcdDtmParameters)sequenceParameters[2]);
        }

        void Sequence_PrivateParametersChangedRequest(SequenceContext context, int requestId, Guid oldUuid, FcdDtmParameters parameters)
        {
            if (context == null)
                context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_PrivateParametersChangedRequest_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { requestId, oldUuid, parameters });
        }
        #endregion


        /// <summary>
        /// Set once in the constructor, and passed to every new context and to the factory.
        /// </summary>
        private string _sequenceDomain;

        /// <summary>
        /// The setters leave these fields null until they are called. Both sequences dereference
        /// them without any check.
        /// </summary>
        private IFcdTopologyClient _client = null;
        private ITopologyManagementServer _topology = null;
        /// <summary>
        /// Created by SetServer. It is null before that call, so a request arriving earlier would
        /// fail at step 2.
        /// </summary>
        private DirectClientFactory _directClientFactory;
        /// <summary>
        /// Read only by the device-status sequence.
        /// </summary>
        private AlvatecPortFdtParametersAdapterDataset _dataset = null;

    }
}

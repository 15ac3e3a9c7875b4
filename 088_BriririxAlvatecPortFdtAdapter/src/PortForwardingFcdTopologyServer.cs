using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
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
    /// Stands in for the parent device component towards a diagnostic port's children. Each
    /// supported request finds the parent, reserves its instance, forwards the call, releases the
    /// instance and then answers the client.
    /// </summary>
    public class PortForwardingFcdTopologyServer : ServiceBase, IFcdTopologyServer
    {
        public PortForwardingFcdTopologyServer(string sequenceDomain)
        {
            this._sequenceDomain = sequenceDomain;
        }

        public void SetClient(IFcdTopologyClient client)
        {
            DbC.RequireParameterNotNull(this, client);
            // The client may be set only once. Every sequence answers through it, so it must be
            // set before any request arrives.
            DbC.Require(this, _client == null, "Cannot set client twice");
            _client = client;
        }

        public void SetServer(ITopologyManagementServer topology)
        {
            DbC.RequireParameterNotNull(this, topology);
            DbC.Require(this, _topology == null, "Cannot set TopologyManagementServer twice");
            _topology = topology;
            // The factory needs the topology server, so it can only be built here. SetServer must
            // run before any request is forwarded.
            _directClientFactory = new DirectClientFactory(_sequenceDomain, _topology);
            // Registers the assemblies whose types are passed through the direct proxy calls to
            // the parent.
            _directClientFactory.RegisterAssemblyForSerialization(typeof(IFcdParametersServer).Assembly);
            _directClientFactory.RegisterAssemblyForSerialization(typeof(Briririx.DataTypes.ExtendedNamurStatus).Assembly);
        }

        public void SetDataset(AlvatecPortFdtParametersAdapterDataset dataset)
        {
            _dataset = dataset;
        }

        #region IFcdTopologyServer Members

        void IFcdTopologyServer.CanAddChildRequest(int requestId, EnumFcdChildDescription[] childTypes, Guid parentUuid)
        {
            // Only children make this request, and the port is never used as a parent of children.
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
            // Callers must not supply port parameters. The port fills in its own from the dataset
            // before forwarding.
            DbC.Require(this, port == null, "AlvatecPort got GetDeviceStatusRequest with port parameter != null");
            Sequence_GetDeviceStatusRequest(new SequenceContext(_sequenceDomain), requestId, adm);
        }

        /// <summary>
        /// Runs as a coroutine. Each BlockBegin/BlockEnd pair is one step. The step whose number
        /// matches ExecutionPosition yields and sends its request. On the next entry, that
        /// request's answer is in ExecutionResult and the next block checks its type.
        /// </summary>
        [Sequence()]
        private void Sequence_GetDeviceStatusRequest(SequenceContext context, int requestId, FcdAdmParameters adm)
        {
            FcdTopologyClientData.GetDeviceStatusResponse gdsResp = null;
            FcdDeviceStatus status = null;
            CoDIAException responseCode = null;
            TopologyManagementClientData.GetParentDtmsResponse gpdResp = null;
            TopologyManagementClientData.AllocateDtmInstanceResponse adiResp = null;
            FcdPortParameters fcdParameters = null;
            IFcdTopologyServer topologyServer = null;

            // ReSharper restore RedundantAssignment

            context.BlockBegin();
            if (context.ExecutionPosition == 0)
            {
                context.Yield();
                _topology.GetParentDtmsRequest(context.RequestIdentifier, null, DtmReference.CurrentDtmReference);
            } 
            context.BlockEnd();
            context.BlockBegin();
            DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetParentDtmsResponse));
            // responseCode is overwritten at each step. The value reported at the end comes from
            // the parent's device status response, not from the release step.
            responseCode = context.ExecutionResult.Result.ResponseCode;
            if (context.ExecutionResult.IsSuccessful())
            {
                gpdResp = context.ExecutionResult.Result as TopologyManagementClientData.GetParentDtmsResponse;
                // The position check keeps a request from being sent again when the sequence is
                // re-entered for a later step.
                if (context.ExecutionPosition == 1)
                {
                    context.Yield();
                    _topology.AllocateDtmInstanceRequest(context.RequestIdentifier, null, gpdResp.ParentDtm);
                }
            }
            context.BlockEnd();
            context.BlockBegin();
            DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
            responseCode = context.ExecutionResult.Result.ResponseCode;
            if (context.ExecutionResult.IsSuccessful())
            {
                adiResp = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
                // A proxy that calls the allocated parent instance directly. It exists only for
                // this request.
                topologyServer = _directClientFactory.CreateServerProxy(typeof(IFcdTopologyServer), new FcdTopologyClient(), adiResp.DtmInstance, null) as IFcdTopologyServer;
                // The port's own parameters replace the null port argument received from the
                // caller.
                fcdParameters = _dataset.CreateFcdPortParameters();
                if (context.ExecutionPosition == 2)
                {
                    context.Yield();
                    topologyServer.GetDeviceStatusRequest(context.RequestIdentifier, fcdParameters, adm);
                }
            }
            context.BlockEnd();
            context.BlockBegin();
            DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.GetDeviceStatusResponse));
            gdsResp = context.ExecutionResult.Result as FcdTopologyClientData.GetDeviceStatusResponse;
            responseCode = context.ExecutionResult.Result.ResponseCode;
            status = gdsResp.Status;
            // The parent instance is released only after its status has been read into status and
            // responseCode.
            if (context.ExecutionPosition == 3)
            {
                context.Yield();
                _topology.ReleaseDtmInstanceRequest(context.RequestIdentifier, null, adiResp.DtmInstance);
            }
            context.BlockEnd();
            context.BlockBegin();
            DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
            // The release response is type-checked but not inspected. Its result does not change
            // what is reported to the client.
            _client.GetDeviceStatusResponse(requestId, responseCode, status);
            context.BlockEnd();
        }

        void IFcdTopologyServer.LoadedClearTopologyRequest(int requestId)
        {
            throw new NotImplementedException();
        }
        
        void IFcdTopologyServer.PrivateParametersChangedRequest(int requestId, Guid oldUuid, FcdDtmParameters parameters)
        {
            // Runs the same reserve, forward and release sequence as GetDeviceStatusRequest,
            // without adding port parameters.
            Sequence_PrivateParametersChangedRequest(new SequenceContext(_sequenceDomain), requestId, oldUuid, parameters);
        }

        [Sequence()]
        void Sequence_PrivateParametersChangedRequest(SequenceContext context, int requestId, Guid oldUuid, FcdDtmParameters parameters)
        {
            TopologyManagementClientData.GetParentDtmsResponse gpdResp = null;
            TopologyManagementClientData.AllocateDtmInstanceResponse adiResp = null;
            IFcdTopologyServer topologyServer = null;

            // ReSharper restore RedundantAssignment

            context.BlockBegin();
            if (context.ExecutionPosition == 0)
            {
                context.Yield();
                // The current component's parent is the one that receives the forwarded change.
                _topology.GetParentDtmsRequest(context.RequestIdentifier, null, DtmReference.CurrentDtmReference);
            } 
            context.BlockEnd();
            context.BlockBegin();
            DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetParentDtmsResponse));
            if (context.ExecutionResult.IsSuccessful())
            {
                gpdResp = context.ExecutionResult.Result as TopologyManagementClientData.GetParentDtmsResponse;
                if (context.ExecutionPosition == 1)
                {
                    context.Yield();
                    _topology.AllocateDtmInstanceRequest(context.RequestIdentifier, null, gpdResp.ParentDtm);
                }
            }
            context.BlockEnd();
            context.BlockBegin();
            DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
            if (context.ExecutionResult.IsSuccessful())
            {
                adiResp = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
                topologyServer = _directClientFactory.CreateServerProxy(typeof(IFcdTopologyServer), new FcdTopologyClient(), adiResp.DtmInstance, null) as IFcdTopologyServer;
                if (context.ExecutionPosition == 2)
                {
                    context.Yield();
                    // oldUuid and parameters are passed to the parent unchanged.
                    topologyServer.PrivateParametersChangedRequest(context.RequestIdentifier, oldUuid, parameters);
                }
            }
            context.BlockEnd();
            context.BlockBegin();
            DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.PrivateParametersChangedResponse));
            if (context.ExecutionPosition == 3)
            {
                context.Yield();
                _topology.ReleaseDtmInstanceRequest(context.RequestIdentifier, null, adiResp.DtmInstance);
            }
            context.BlockEnd();
            context.BlockBegin();
            DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
            // Success is always reported here. No response code from the earlier steps is passed
            // on.
            _client.PrivateParametersChangedResponse(requestId, CoDIAException.Success);
            context.BlockEnd();
        }
        #endregion


        /// <summary>
        /// The domain passed to every SequenceContext and to the direct client factory.
        /// </summary>
        private string _sequenceDomain;

        private IFcdTopologyClient _client = null;
        private ITopologyManagementServer _topology = null;
        private DirectClientFactory _directClientFactory;
        private AlvatecPortFdtParametersAdapterDataset _dataset = null;

    }
}

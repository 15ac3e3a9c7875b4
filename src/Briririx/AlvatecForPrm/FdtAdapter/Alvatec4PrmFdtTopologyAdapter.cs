/*
 * Handles FDT topology events for a DTM that allows exactly one child, and keeps that child's
 * PrmId and tag parameters in step with the device model. Each event method either answers at once
 * or starts a coroutine sequence in the configured sequence domain. Each sequence sends a request,
 * yields on WaitForResponse, and reads the reply from ExecutionResult. Sequences call nested
 * sequences through child contexts. The members share some state: the current child reference, the
 * last PrmId written, and a flag marking that the PrmId retrieval is running.
 * SetTopologyManagementServer, SetDataAccessServer and CreateExternalTopologyEventsServer must all
 * be called before events arrive, because every response and request goes through the objects they
 * store.
 */
using System;
using System.Collections;
using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;
using Microsoft.Win32;

namespace Briririx.AlvatecForPrm.FdtAdapter
{
    public partial class Alvatec4PrmFdtTopologyAdapter : ServiceBase, ITopologyEventsServer, IAbstractServer
    {
        private IDataAccessServer _dataAccessServer;
        private ITopologyEventsClient _topologyEventsClient;
        private ITopologyManagementServer _topologyManagementServer;
        /// <summary>
        /// Set by AddChildDtmRequest and cleared by RemoveChildDtmRequest. While it is null,
        /// OnChildParameterChanged answers without touching the child.
        /// </summary>
        private DtmReference _childNode = null;
        /// <summary>
        /// True while Sequence_RetrievePrmIdAndWriteIntoDeviceModel runs. AddChildDtmRequest
        /// refuses to start in that state, and OnChildParameterChanged skips a second retrieval
        /// instead of running two at once.
        /// </summary>
        private bool _inCoRetrievePrmIdAndWriteIntoDeviceModel = false;
        private string _sequenceDomain;
        /// <summary>
        /// PrmId last written to the device model. 0xFFFFFFFF equals uint.MaxValue, the same value
        /// RemoveChildDtmRequest resets it to, so the first child PrmId that differs from it always
        /// triggers a write.
        /// </summary>
        private uint _oldPrmId = 0xFFFFFFFF;
        /// <summary>
        /// Built in SetTopologyManagementServer and required by CreateDirectFcdTopologyServerProxy,
        /// so that setter must run before any child proxy is created.
        /// </summary>
        private DirectClientFactory _directClientFactory;
        public Alvatec4PrmFdtTopologyAdapter(string sequenceDomainName)
        {
            _sequenceDomain = sequenceDomainName;
         }

        /// <summary>
        /// Only sequences started afterwards use the new name. A DirectClientFactory built earlier
        /// keeps the string it was given.
        /// </summary>
        public void SetSequenceDomainName(string sequenceDomainName)
        {
            _sequenceDomain = sequenceDomainName;
        }

        /// <summary>
        /// Rebuilds the direct client factory on every call, using the current sequence domain.
        /// Registering the IFcdParametersServer assembly lets the proxy serialize the parameter
        /// types passed to and from the child DTM.
        /// </summary>
        public void SetTopologyManagementServer(ITopologyManagementServer server)
        {
            DbC.RequireParameterNotNull(this, server);
            _topologyManagementServer = server;
            _directClientFactory = new DirectClientFactory(_sequenceDomain, _topologyManagementServer);
            _directClientFactory.RegisterAssemblyForSerialization(typeof(IFcdParametersServer).Assembly);
        }
        // can use SetDataAccessServer directly, has no side effects
        public void SetDataAccessServer(IDataAccessServer server)
        {
            DbC.RequireParameterNotNull(this, server);
            _dataAccessServer = server;
        }

        #region ITopologyEventsServer Members

        /// <summary>
        /// Stores the client that receives every response this class sends, and returns this same
        /// instance as the server. A later call replaces the client for all later responses.
        /// </summary>
        public ITopologyEventsServer CreateExternalTopologyEventsServer(ITopologyEventsClient client)
        {
            DbC.RequireParameterNotNull(this, client);
            _topologyEventsClient = client;
            return this;
        }

        /// <summary>
        /// Answers synchronously with Success. Resetting _oldPrmId makes the next added child
        /// rewrite its PrmId even if it reports the same value as the removed one. Clearing
        /// _childNode makes later parameter-changed events reply without doing any work.
        /// </summary>
        void ITopologyEventsServer.RemoveChildDtmRequest(int requestId, NestedCallHandle handle, DtmChannel channel, DtmReference childNode)
        {
            LogTrace.Method.Enter(this, "OnRemoveChildRequest", requestId);
            _oldPrmId = uint.MaxValue;
            _childNode = null;
            _topologyEventsClient.RemoveChildDtmResponse(requestId, CoDIAException.Success);
        }

        /// <summary>
        /// The response is sent from Sequence_ValidateAddChildHandler once its nested requests
        /// finish, not from this method.
        /// </summary>
        void ITopologyEventsServer.ValidateAddChildDtmRequest(int RequestId, NestedCallHandle handle, DtmChannel channel, DtmReference childNode)
        {
            SequenceContext sequence;
            LogTrace.Method.Enter(this, "ValidateAddChildRequest", RequestId);
            DbC.RequireParameterNotNull(this, channel);
            DbC.RequireParameterNotNull(this, childNode);
            sequence = new SequenceContext(_sequenceDomain);
            CoRoutine.ExecuteSequenceFunction(sequence, Sequence_ValidateAddChildHandler(sequence, handle, RequestId, channel, childNode));
        }

        /// <summary>
        /// The sequence answers with Success only when the channel reports exactly one child.
        /// </summary>
        void ITopologyEventsServer.ValidateRemoveChildDtmRequest(int RequestId, NestedCallHandle handle, DtmChannel channel, DtmReference childNode)
        {
            SequenceContext sequence;
            LogTrace.Method.Enter(this, "ValidateRemoveChildRequest", RequestId);
            DbC.RequireParameterNotNull(this, channel);
            sequence = new SequenceContext(_sequenceDomain);
            CoRoutine.ExecuteSequenceFunction(sequence, Sequence_ValidateRemoveChild(sequence, RequestId, handle, channel));
        }

        /// <summary>
        /// Sequence_OnChildParameterChanged always replies with Success, whether or not it rewrote
        /// the child's parameters.
        /// </summary>
        void ITopologyEventsServer.ChildDtmParametersChangedRequest(int RequestId, NestedCallHandle handle, DtmReference childNode)
        {
            SequenceContext sequence;
            LogTrace.Method.Enter(this, "OnChildParameterChangedRequest", RequestId);
            DbC.RequireParameterNotNull(this, childNode);
            sequence = new SequenceContext(_sequenceDomain);
            CoRoutine.ExecuteSequenceFunction(sequence, Sequence_OnChildParameterChanged(sequence, handle, childNode, RequestId));
        }

        void ITopologyEventsServer.AddChildDtmRequest(int RequestId, NestedCallHandle handle, DtmChannel channel, DtmReference childNode)
        {
            SequenceContext sequence;
            LogTrace.Method.Enter(this, "OnAddChildRequest", RequestId);
            DbC.RequireParameterNotNull(this, childNode);
            DbC.RequireParameterNotNull(this, channel);
            // The child is recorded before the running-flag check, so it stays stored even when
            // that contract check rejects the call.
            _childNode = childNode;
            DbC.Require(this, !_inCoRetrievePrmIdAndWriteIntoDeviceModel, "CoRoutine RetrievePrmIdAndWriteIntoDeviceModel is already running!");
            sequence = new SequenceContext(_sequenceDomain);
            // The response is sent only after the PrmId retrieval has finished.
            CoRoutine.ExecuteSequenceFunction(sequence, Sequence_OnAddChild(sequence, handle, childNode, RequestId));
        }

        #endregion
        /// <summary>
        /// Builds a direct proxy to the allocated child DTM instance. Requests on it complete
        /// through the same SequenceContext that issues them, with a fresh FcdParametersClient
        /// receiving the replies.
        /// </summary>
        private IFcdParametersServer CreateDirectFcdTopologyServerProxy(DtmInstance childDtmInstance, NestedCallHandle nestedCallHandle)
        {
            DbC.RequireMemberNotNull(this, _directClientFactory);
            DbC.RequireParameterNotNull(this, childDtmInstance);
            var proxy = _directClientFactory.CreateServerProxy(typeof(IFcdParametersServer), new FcdParametersClient(), childDtmInstance, nestedCallHandle);
            return proxy as IFcdParametersServer;
        }


        #region GetNumberChildren Sequence
        /// <summary>
        /// Asks the topology management server for the channel's child DTMs and stores their count
        /// as ResponseParameters[0] of the sequence result, alongside the server's response code.
        /// Callers read it from there after waiting on their own context.
        /// </summary>
        [SequenceFunction("GetNumberChildren")]
        IEnumerable Sequence_GetNumberChildren(
            SequenceContext context,
            NestedCallHandle handle,
            DtmChannel channel)
        {
            TopologyManagementClientData.GetChildDtmsResponse response;
            int count;
            DbC.RequireMemberNotNull(this, _topologyManagementServer);
            _topologyManagementServer.GetChildDtmsRequest(context.RequestIdentifier, handle, channel);
            yield return context.WaitForResponse();
            DbC.Assert(this, context.ExecutionResult.Result is TopologyManagementClientData.GetChildDtmsResponse, "Received wrong response type, GetChildNodesResponse expected.");
            DbC.Assert(this, context.ExecutionResult.Result.IsSuccessful(), "GetChildNodesRequest failed.");
            response = context.ExecutionResult.Result as TopologyManagementClientData.GetChildDtmsResponse;
            DbC.RequireMemberNotNull(this, response);
            count = response.ChildDtms.Length;
            context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode, count);
        }
        #endregion

        #region ValidateAddChildHandler Sequence
        /// <summary>
        /// Accepts a new child only if the channel has no child yet and the allocated child reports
        /// FieldbusDtm as its type. For example, with one existing child, panelCount is 1, so the
        /// error is sent and the sequence ends before anything is allocated.
        /// </summary>
        [SequenceFunction("ValidateAddChildHandler")]
        IEnumerable Sequence_ValidateAddChildHandler(
            SequenceContext context,
            NestedCallHandle handle,
            int validateAddChildRequestId,
            DtmChannel channel,
            DtmReference childNode)
        {
            SequenceContext sequence;

            {
                int panelCount;
                CoDIAException exc;
                TopologyManagementClientData.GetDtmParametersResponse parametersResponse;
                DtmInstance childDtm;
                EnumFcdChildDescription childType;
                TopologyManagementClientData.AllocateDtmInstanceResponse allocResponse;
                {
                    // trigger check of the validation query
                    sequence = new SequenceContext(context);
                    // The nested sequence runs on a child context of this one, so the
                    // WaitForResponse below resumes once GetNumberChildren has set its result.
                    CoRoutine.ExecuteSequenceFunction(sequence, Sequence_GetNumberChildren(sequence, handle, channel));
                    yield return context.WaitForResponse();
                    {
                        DbC.Assert(this, context.ExecutionResult.Result.IsSuccessful(), "GetNumberChildren failed.");
                        // This is the count that Sequence_GetNumberChildren stored as its first
                        // response parameter.
                        panelCount = (int)context.ExecutionResult.Result.ResponseParameters[0];
                        if (panelCount != 0)
                        {
                            _topologyEventsClient.ValidateAddChildDtmResponse(validateAddChildRequestId, new CoDIAException("DTM already has a child and may not have more than one!"));
                            yield break;
                        }
                        _topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, handle, childNode);
                    }
                    yield return context.WaitForResponse();
                }
                // check the result
                DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
                // If allocation fails, this error code is passed straight to
                // ValidateAddChildDtmResponse below, and no release is attempted because nothing
                // was allocated.
                exc = context.ExecutionResult.Result.ResponseCode;
                // handle the result
                    if (exc.IsSuccess())
                    {
                        allocResponse = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
                        childDtm = allocResponse.DtmInstance;
                    {
                        _topologyManagementServer.GetDtmParametersRequest(context.RequestIdentifier, handle, childDtm, string.Empty);
                    }
                    yield return context.WaitForResponse();
                    // check the result
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetDtmParametersResponse));
                    exc = context.ExecutionResult.Result.ResponseCode;
                    // handle the result
                    if (exc.IsSuccess())
                    {
                        parametersResponse = context.ExecutionResult.Result as TopologyManagementClientData.GetDtmParametersResponse;
                            // The child type is read from the FDT parameters document of the
                            // allocated instance. Any type other than FieldbusDtm becomes an error
                            // naming that type.
                            childType = ChildTypeHelper.GetChildType(parametersResponse.FdtDtmParametersDocument);
                        if (childType == EnumFcdChildDescription.FieldbusDtm)
                            exc = CoDIAException.Success;
                        else
                            exc = new CoDIAException("Invalid child type: " + childType);
                    }
                    // Release runs on every path where allocation succeeded, including a failed
                    // parameter read. A release failure only produces a warning and does not
                    // change exc.
                    _topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, handle, childDtm);
                    yield return context.WaitForResponse();
                    // check the result
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
                    DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
                }
                // exc carries the first failure from allocation or parameter reading, the
                // invalid-type error, or Success.
                _topologyEventsClient.ValidateAddChildDtmResponse(validateAddChildRequestId, exc);
            }

        }
        #endregion

        #region OnAddChild Sequence
        /// <summary>
        /// Replies with Success after the retrieval finishes, whatever result that sequence set.
        /// </summary>
        [SequenceFunction("OnAddChild")]
        IEnumerable Sequence_OnAddChild(
            SequenceContext context,
            NestedCallHandle handle,
            DtmReference childNode,
            int requestId)
        {
            SequenceContext sequence;
            // determine the new prmid and write it to the DTM's device model
            {
                sequence = new SequenceContext(context);
                CoRoutine.ExecuteSequenceFunction(sequence, Sequence_RetrievePrmIdAndWriteIntoDeviceModel(sequence, handle, childNode));
                yield return context.WaitForResponse();
            }
            // send response
            _topologyEventsClient.AddChildDtmResponse(requestId, CoDIAException.Success);
        }
        #endregion

        #region ValidateRemoveChild Sequence
        /// <summary>
        /// A count of 1 means exactly the one child this DTM allows. A count of 0, or any other
        /// count, is answered with the no-child error.
        /// </summary>
        [SequenceFunction("ValidateRemoveChild")]
        IEnumerable Sequence_ValidateRemoveChild(
            SequenceContext context,
            int requestId,
            NestedCallHandle handle,
            DtmChannel channel)
        {
            SequenceContext sequence;
            int count;
            sequence = new SequenceContext(context);
            CoRoutine.ExecuteSequenceFunction(sequence, Sequence_GetNumberChildren(sequence, handle, channel));
            yield return context.WaitForResponse();
            {
                DbC.Assert(this, context.ExecutionResult.Result.IsSuccessful(), "GetNumberChildren failed.");
                count = (int)context.ExecutionResult.Result.ResponseParameters[0];
                if (count == 1)
                    _topologyEventsClient.ValidateRemoveChildDtmResponse(requestId, CoDIAException.Success);
                else
                    _topologyEventsClient.ValidateRemoveChildDtmResponse(requestId, new CoDIAException("There is no child attached to this DTM!"));
            }
        }
        #endregion

        #region Sequence_ChildParameterChanged
        /// <summary>
        /// There are three cases. With no recorded child, it replies at once. If the system tags
        /// differ, it only logs a warning. If the retrieval is already running, it skips it. Only a
        /// matching tag while no retrieval is running starts a new PrmId retrieval before the
        /// reply.
        /// </summary>
        [SequenceFunction("OnChildParameterChanged")]
        IEnumerable Sequence_OnChildParameterChanged(SequenceContext context, NestedCallHandle handle, DtmReference childNode, int requestId)
        {
            SequenceContext sequence;
            {
                if (_childNode != null)
                {
                    if (childNode.SystemTag != _childNode.SystemTag)
                        Log.Warn(this, "System tag passed to OnChildParameterChanged is not identical to child DTM's system tag (is currently tolerated under Fieldmate)!");
                    else if (!_inCoRetrievePrmIdAndWriteIntoDeviceModel)
                    {
                        sequence = new SequenceContext(context);
                        CoRoutine.ExecuteSequenceFunction(sequence, Sequence_RetrievePrmIdAndWriteIntoDeviceModel(sequence, handle, childNode));
                        yield return context.WaitForResponse();
                    }
                }
                // send response
                _topologyEventsClient.ChildDtmParametersChangedResponse(requestId, CoDIAException.Success);
            }
        }
        #endregion

        #region RetrievePrmIdAndWriteIntoDeviceModel Sequence
        /// <summary>
        /// Allocates the child instance and reads its private parameters through a direct proxy. An
        /// FCD child gets new tags written when its PrmId differs from _oldPrmId. A FieldbusDtm
        /// child gets placeholder parameters when a settings key exists. Any other child type
        /// yields an error. The instance is released whenever allocation succeeded, then the
        /// running flag is cleared and the result stored.
        /// </summary>
        [SequenceFunction("RetrievePrmIdAndWriteIntoDeviceModel")]
        IEnumerable Sequence_RetrievePrmIdAndWriteIntoDeviceModel(
            SequenceContext context,
            NestedCallHandle handle,
            DtmReference childNode)
        {
            {
                TopologyManagementClientData.AllocateDtmInstanceResponse response;
                DtmInstance childDtmInstance;
                IFcdParametersServer directChildDtmParameterServer;
                CoDIAException result;
                SequenceContext child;
                // Set before the first yield, so events arriving while this sequence waits see it
                // as running.
                _inCoRetrievePrmIdAndWriteIntoDeviceModel = true;
                DbC.Assert(this, childNode != null, "Could not retrieve child node!");
                _topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, handle, childNode);
                yield return context.WaitForResponse();
                // check the response
                DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
                result = context.ExecutionResult.Result.ResponseCode;
                if (result.IsSuccess())
                {
                    response = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
                    childDtmInstance = response.DtmInstance;
                    // The proxy is bound to this context's request identifier, so its replies
                    // resume this sequence at the next WaitForResponse.
                    directChildDtmParameterServer = CreateDirectFcdTopologyServerProxy(childDtmInstance, handle);
                    directChildDtmParameterServer.GetPrivateParametersRequest(context.RequestIdentifier);
                    yield return context.WaitForResponse();
                    // check the response
                    DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
                    result = context.ExecutionResult.Result.ResponseCode;
                    if (result.IsSuccess())
                    {
                        var privateParametersResponse = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
                        // check whether it is an FCD
                        if (privateParametersResponse.Parameters is FcdPrmAdmParameters)
                        {
                            // is an FCD
                            var prmParameters = privateParametersResponse.Parameters as FcdPrmAdmParameters;
                            // determine the prmId
                            if (_oldPrmId != prmParameters.PrmId)
                            {
                                LogTrace.Trace(this, "prmId has changed");
                                // The stored PrmId is updated before the write is attempted, so a
                                // later call with the same PrmId skips the write whatever this
                                // attempt returns.
                                _oldPrmId = prmParameters.PrmId;
                                // get tags corresponding to the new prmId, and write them to the child DTM
                                CoRoutine.ExecuteSequenceFunction(child = context.NewChild(), Sequence_WritePrmIdToDeviceModelAndGetTags(child, prmParameters.PrmId));
                                yield return context.WaitForResponse();
                                // check the response
                                result = context.ExecutionResult.Result.ResponseCode;
                                if (result.IsSuccess())
                                {
                                    // ToObject yields the FcdPrmAdmParameters that
                                    // Sequence_WritePrmIdToDeviceModelAndGetTags built from the
                                    // device model's AdmInformation values.
                                    var tagsResponse = context.ExecutionResult.Result.ToObject() as FcdPrmAdmParameters;
                                    DbC.Assert(this, tagsResponse != null, "invalid CoRoutine result");
                                    // Writing the derived parameters back to the child DTM is what
                                    // makes its private data carry the new tags, address and guid.
                                    directChildDtmParameterServer.SetPrivateParametersRequest(context.RequestIdentifier, tagsResponse);
                                    yield return context.WaitForResponse();
                                    {
                                        // check the response
                                        DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.SetPrivateParametersResponse));
                                        result = context.ExecutionResult.Result.ResponseCode;
                                        // A failed write is only logged as a warning. Its error
                                        // code stays in result and becomes this sequence's result.
                                        DbC.WarnIfNotSuccess(this, context, "SetPrivateParametersRequest");
                                        LogTrace.Trace(this, "Tags written to child DTM.");
                                    }
                                }
                            }
                        }
                        else if (privateParametersResponse.Parameters.ChildType == EnumFcdChildDescription.FieldbusDtm)
                        {
                            // The key is read from the current user's registry hive. If it is
                            // absent, nothing is written, and result keeps the successful code of
                            // the parameter read.
                            var key = Registry.CurrentUser.OpenSubKey(@"Software\ObneRel\Alvatec4Prm DTM\Settings");
                            if (key != null)
                            {
                                // The value is read as text and parsed as unsigned. A missing
                                // TestPrmId value falls back to 2001.
                                var invalidPrmId = uint.Parse(key.GetValue("TestPrmId", 2001).ToString());
                                // A fresh Guid, fixed placeholder tag names and address 1 are sent
                                // together with the PrmId taken from the registry.
                                var tagsResponse = new FcdPrmAdmParameters(Guid.NewGuid(),
                                    "InvalidPrmId", 1, new[] {"InvalidSegment1", "InvalidSegment2", "InvalidSegment3", "InvalidSegment4"}, invalidPrmId);
                                directChildDtmParameterServer.SetPrivateParametersRequest(context.RequestIdentifier, tagsResponse);
                                yield return context.WaitForResponse();
                                {
                                    // check the response
                                    DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.SetPrivateParametersResponse));
                                    result = context.ExecutionResult.Result.ResponseCode;
                                    DbC.WarnIfNotSuccess(this, context, "SetPrivateParametersRequest");
                                }
                            }
                        }
                        else
                            result = new CoDIAException("Invalid child type: " + privateParametersResponse.Parameters.ChildType);
                    }
                    // release child DTM instance
                    _topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, handle, childDtmInstance);
                    yield return context.WaitForResponse();
                    {
                        // check the response
                        DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
                        DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
                    }
                }
                // If allocation failed, the flag is cleared here directly, and the allocation
                // error becomes the result.
                _inCoRetrievePrmIdAndWriteIntoDeviceModel = false;
                context.SetSequenceResult(result);
            }
        }
        #endregion

        #region WritePrmIdToDeviceModel Sequence
        /// <summary>
        /// Writes the PrmId, wrapped as a U32Value, to the device model's PrmId data object with
        /// client reference 1, and fails the contract check if the write does not succeed.
        /// </summary>
        [SequenceFunction("WritePrmIdToDeviceModel")]
        IEnumerable Sequence_WritePrmIdToDeviceModel(
            SequenceContext context,
            uint prmId)
        {
            {
                U32Value sysTag;
                // convert prmId to data object
                sysTag = new U32Value(prmId);
                // write tags into device model so that variable display doesn't overwrite tags during upload!
                _dataAccessServer.WriteDataObjectsRequest(
                    context.RequestIdentifier,
                    new WriteRequestData[] {
                            new WriteRequestData(
                                new DataObjectReferenceValue("PrmId"),
                                1,
                                sysTag)
                        });
                yield return context.WaitForResponse();
                DbC.AssertResponseType(this, context, typeof(DataAccessClientData.WriteDataObjectsResponse));
                DbC.AssertResponseSuccess(this, context, "WriteDataObjectsRequest failed");
            }
        }
        #endregion

        #region WritePrmIdToDeviceModelAndGetTags Sequence
        /// <summary>
        /// Writes the prmId into the device model, which derives the ADM's communication data from
        /// it (AdmInformation), and gives those as the child's parameters (FcdPrmAdmParameters).
        /// </summary>
        [SequenceFunction("WritePrmIdToDeviceModelAndGetTags")]
        IEnumerable Sequence_WritePrmIdToDeviceModelAndGetTags(
            SequenceContext context,
            uint prmId)
        {
            {
                // The PrmId write must finish before the read below, because the AdmInformation
                // values are read only after it.
                string[] segmentTags = new string[4];
                SequenceContext child = context.NewChild();
                CoRoutine.ExecuteSequenceFunction(child, Sequence_WritePrmIdToDeviceModel(child, prmId));
                yield return context.WaitForResponse();
                DbC.AssertResponseSuccess(this, context, "WritePrmIdToDeviceModel failed");
                // client references 0-3: the segment tags, 4: tag, 5: address, 6: guid
                BrinoLin.Services.Application.DataAccess.DataReference[] references = new BrinoLin.Services.Application.DataAccess.DataReference[7];
                // Each client reference equals its index in the array, which lets the response be
                // mapped back by index in any order.
                for (int i = 0; i < 4; i++)
                    references[i] = new BrinoLin.Services.Application.DataAccess.DataReference(new DataObjectReferenceValue("AdmInformation.PrmDmaSegment[" + i + "].Tag"), i);
                references[4] = new BrinoLin.Services.Application.DataAccess.DataReference(new DataObjectReferenceValue("AdmInformation.PrmDmaTag"), 4);
                references[5] = new BrinoLin.Services.Application.DataAccess.DataReference(new DataObjectReferenceValue("AdmInformation.PrmDmaAddress"), 5);
                references[6] = new BrinoLin.Services.Application.DataAccess.DataReference(new DataObjectReferenceValue("AdmInformation.PrmDmaGuid"), 6);
                // All seven data objects are read in one request: four segment tags, the tag, the
                // address and the guid.
                _dataAccessServer.ReadDataObjectsRequest(context.RequestIdentifier, references);
                yield return context.WaitForResponse();
                DbC.AssertResponseType(this, context, typeof(DataAccessClientData.ReadDataObjectsResponse));
                DbC.AssertResponseSuccess(this, context, "ReadDataObjectsRequest failed");
                object[] values = new object[references.Length];
                // Values are placed by ClientReference rather than by their order in the response,
                // so references 0 to 6 land in matching slots.
                foreach (ReadResponseData data in (context.ExecutionResult.Result as DataAccessClientData.ReadDataObjectsResponse).DataObjects)
                    values[data.ClientReference] = data.Value.BoxedValue;
                for (int i = 0; i < 4; i++)
                    segmentTags[i] = (string)values[i];
                // The casts need the device model to return strings for the tags and guid and a
                // byte for the address. values[6] must hold text that the Guid constructor
                // accepts, or the constructor throws.
                context.SetSequenceResult(CoDIAException.Success,
                    new FcdPrmAdmParameters(new Guid((string)values[6]), (string)values[4], (byte)values[5], segmentTags, prmId));
            }
        }
        #endregion
    }
}

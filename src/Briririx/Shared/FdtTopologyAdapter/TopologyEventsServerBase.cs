/*
 * Handles FDT topology events for a parent DTM by running each add, validate or remove request for
 * a child DTM as a resumable sequence. The add and validate sequences lock the dataset, fill the
 * UUID-to-DtmReference cache, reserve the child's instance, query the child through direct
 * proxies, then release the instance, unlock and answer the client. The remove sequence finds the
 * child's UUID in the cache, or reads it from the child's private parameters, lets the derived
 * class remove the child and drops the cache entry. The collaborators are injected once each
 * through the Set methods after construction. SetTopologyManagementServer must run before any add
 * or validate request, because it also builds the proxy factory. Derived classes supply the
 * device-specific type checks and the can-add, child-added and child-removed steps as abstract or
 * virtual hooks.
 */
using System;
using System.Collections.Specialized;
using Briririx.DataTypes;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;

namespace Briririx.Shared.FdtTopologyAdapter
{
    /// <summary>
    /// Base class for the Topology (parent and parameters).
    /// </summary>
    public abstract class TopologyEventsServerBase : ServiceBase, ITopologyEventsServer
    {
        #region fields
        /// <summary>
        /// Set once through SetDataSyncServer. Every sequence locks and unlocks the dataset through
        /// it, so it must be set before the first request arrives.
        /// </summary>
        protected BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer _dataSync;
        /// <summary>
        /// Given to every SequenceContext that the interface entry points create, and to the
        /// DirectClientFactory built in SetTopologyManagementServer.
        /// </summary>
        private readonly string _sequenceDomain;
        /// <summary>
        /// Receives the response to every topology request. It is set once through SetClient and
        /// must be present before any request, because all the sequences and immediate answers call
        /// it.
        /// </summary>
        private BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService.ITopologyEventsClient _client;
        /// <summary>
        /// Allocates and releases child instances and reads their parameters. It stays null until
        /// SetTopologyManagementServer runs, and each add, validate and remove sequence requires it
        /// at its first step.
        /// </summary>
        private BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService.ITopologyManagementServer _topologyManagementServer;
        /// <summary>
        /// Used only by the validate sequence, to show an error message when a child cannot be
        /// added.
        /// </summary>
        private BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer _messaging;
        /// <summary>
        /// Built together with the topology management server. It stays null before then, so both
        /// proxy helpers require it.
        /// </summary>
        private DirectClientFactory _directClientFactory;

        /// <summary>
        /// mapping DtmReferences and UUIDs in both directions
        /// </summary>
        private readonly IUuid2DtmReferenceCache _uuid2DtmReference;

        /// <summary>
        /// preset parameters for newly created children. A child type being in this collection means:
        /// "use these parameters for the next new child of this type and remove the parameters from this collection"
        /// Set with SetParametersForNextNewChild()
        /// </summary>
        private readonly ListDictionary _presetParameters = new ListDictionary();

        /// <summary>
        /// actual frame name for specific checks
        /// </summary>
        private string _frameName;

        #endregion fields

        #region constructors, destructors

        protected TopologyEventsServerBase(string sequenceDomain, IUuid2DtmReferenceCache uuid2DtmReference)
        {
            // Only the cache is checked for null here; the sequence domain is stored as given.
            DbC.RequireParameterNotNull(this, uuid2DtmReference);

            _sequenceDomain = sequenceDomain; 
            _uuid2DtmReference = uuid2DtmReference;
        }

        #endregion constructors, destructors

        #region access methods

        /// <summary>
        /// Compared against one fixed frame name in the add sequence. Only under that name is a
        /// repeated add for a reference already in the cache logged and skipped.
        /// </summary>
        public string FrameName
        {
            get { return _frameName; }
            set { _frameName = value; }
        }

        public void SetClient(ITopologyEventsClient client)
        {
            DbC.RequireParameterNotNull(this, client);
            // This setter, like the other three, assigns only once. A second call, or a null
            // argument, fails the contract check instead of replacing the existing collaborator.
            DbC.Require(this, _client == null, "Cannot set client twice");
            _client = client;
        }

        public void SetDataSyncServer(IDataSynchronizationServer dataSyncServer)
        {
            DbC.RequireParameterNotNull(this, dataSyncServer);
            DbC.Require(this, _dataSync == null, "Cannot set DataSyncServer twice");
            _dataSync = dataSyncServer;
        }

        public void SetMessagingServer(IMessagingServer messaging)
        {
            DbC.RequireParameterNotNull(this, messaging);
            DbC.Require(this, _messaging == null, "Cannot set MessagingServer twice");
            _messaging = messaging;
        }

        public void SetTopologyManagementServer(ITopologyManagementServer topologyManagementServer)
        {
            DbC.RequireParameterNotNull(this, topologyManagementServer);
            DbC.Require(this, _topologyManagementServer == null, "Cannot set topologyManagementServer twice");

            // The factory is created only here, so the proxy helpers fail their member check until
            // this setter has run.
            _topologyManagementServer = topologyManagementServer;
            _directClientFactory = new DirectClientFactory(_sequenceDomain, _topologyManagementServer);
            // Registers two assemblies with the factory's serialization before any proxy is
            // created from it: the one holding the parameters server interface and the one holding
            // ExtendedNamurStatus.
            _directClientFactory.RegisterAssemblyForSerialization(typeof(IFcdParametersServer).Assembly);
            _directClientFactory.RegisterAssemblyForSerialization(typeof(ExtendedNamurStatus).Assembly);
                        
        }

        /// <summary>
        /// Gives derived classes read access to the injected data synchronization server. It is
        /// null until SetDataSyncServer has been called.
        /// </summary>
        protected BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer DataSyncServer
        {
            get { return _dataSync; }
        }

        /// <summary>
        /// Exposes the topology management server to derived classes under a different name. It is
        /// null until SetTopologyManagementServer has been called.
        /// </summary>
        protected BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService.ITopologyManagementServer DtmAccessServer
        {
            get { return _topologyManagementServer; }
        }

        /// <summary>
        /// The validate sequence reaches the messaging server through this property rather than
        /// through the field. It is null until SetMessagingServer has been called.
        /// </summary>
        protected BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer MessagingServer
        {
            get { return _messaging; }
        }

        /// <summary>
        /// Lets derived classes create their own direct proxies from the same factory and sequence
        /// domain.
        /// </summary>
        protected DirectClientFactory DirectClientFactory
        {
            get { return _directClientFactory; }
        }  

        /// <summary>
        /// Presets the parameters for the next new child of the given type.
        /// Returns false if parameters are already preset for this child type.
        /// </summary>
        public bool SetParametersForNextNewChild(EnumFcdChildDescription childType, FcdDtmParameters presetParameters)
        {
            // A second preset for the same type is refused and the first one is kept. For example,
            // presetting type X twice returns true and then false, and the next new X child gets
            // the first parameters.
            if (_presetParameters.Contains(childType))
                return false;

            // The enum value is boxed as the key. ListDictionary searches its entries linearly and
            // compares keys with Equals, so lookups match by enum value.
            _presetParameters[childType] = presetParameters;
            return true;
        }

        #endregion access methods

        #region helper methods

        /// <summary>
        /// Each proxy gets its own new client object. The `as` cast yields null if the factory
        /// returns an object that does not implement the requested interface.
        /// </summary>
        private IFcdParametersServer CreateDirectFcdParametersServerProxy(DtmInstance childDtmInstance, NestedCallHandle nestedCallHandle)
        {
            DbC.RequireMemberNotNull(this, _directClientFactory);
            DbC.RequireParameterNotNull(this, childDtmInstance);
            return _directClientFactory.CreateServerProxy(typeof(IFcdParametersServer), new FcdParametersClient(), childDtmInstance, nestedCallHandle) as IFcdParametersServer;
        }

        /// <summary>
        /// Built the same way as the parameters proxy, but for the parent interface. Used to query
        /// a child's sub-children and their private parameters.
        /// </summary>
        private IFcdParentServer CreateDirectFcdParentServerProxy(DtmInstance childDtmInstance, NestedCallHandle nestedCallHandle)
        {
            DbC.RequireMemberNotNull(this, _directClientFactory);
            DbC.RequireParameterNotNull(this, childDtmInstance);
            return _directClientFactory.CreateServerProxy(typeof(IFcdParentServer), new FcdParentClient(), childDtmInstance, nestedCallHandle) as IFcdParentServer;
        }       

        /// <summary>
        /// First entry point for both Validation and Execution. 
        /// Both methods are split up, one for validation and one for execution
        /// </summary>
        void ITopologyEventsServer.AddChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference)
        {
            // Each request starts a fresh SequenceContext in this instance's sequence domain, so
            // parallel requests do not share execution positions or saved locals.
            Sequence_AddChildDtm(new SequenceContext(_sequenceDomain), requestId, nestedCallHandle, dtmReference);
        }

        void ITopologyEventsServer.ValidateAddChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference)
        {
            Sequence_ValidateAddChildDtm(new SequenceContext(_sequenceDomain), requestId, nestedCallHandle, dtmReference);
        }

        void ITopologyEventsServer.ValidateRemoveChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference)
        {
            // Removal is never vetoed. Validation answers success at once, without locking the
            // dataset or touching the cache.
            _client.ValidateRemoveChildDtmResponse(requestId, CoDIAException.Success);
        }

        void ITopologyEventsServer.RemoveChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference)
        {
            // The remove sequence finishes by calling RemoveChildDtmResponse on the client itself.
            Sequence_RemoveChildDtm(new SequenceContext(_sequenceDomain), requestId, nestedCallHandle, dtmReference);
        }

        void ITopologyEventsServer.ChildDtmParametersChangedRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtmReference)
        {
            // Parameter changes of a child are acknowledged with success straight away, without
            // any further processing here.
            _client.ChildDtmParametersChangedResponse(requestId, CoDIAException.Success);
        }

        /// <summary>
        /// Checks whether the child DTM can be added. Shows an error message if it cannot.
        /// Steps (the positions a response resumes at): 1 lock, 2 cache filled, 3 child's instance
        /// reserved, 4 its parameters, 5 its sub-children, 6 the derived add check, 7 released,
        /// 8 error message shown, 9 unlocked; the steps between go on at once (cases 20 to 24).
        /// </summary>
        private void Sequence_ValidateAddChildDtm_Impl(SequenceContext context, int requestId, NestedCallHandle nestedCallHandle, DtmReference dtmReference)
        {
            // These locals must survive a suspension. At ExitFunction they are pushed onto the
            // context, and they are popped back at the top when the sequence resumes.
            LocalizedString errorMessage = null;
            CoDIAException result = null;
            DtmInstance childDtmInstance = null;
            EnumFcdChildDescription childType = EnumFcdChildDescription.Invalid;
            EnumFcdChildDescription[] children = null;
            // Valid resume positions run from 0 to 9. Cases 20 to 24 are never resume points,
            // because control only reaches them by goto within a single run.
            if (context.ExecutionPosition < 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            if (context.ExecutionPosition > 9)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // The pops are the exact reverse of the pushes at ExitFunction, because the context
            // behaves as a stack. A new local must be added to both places in mirrored order.
            if (context.ExecutionPosition != 0)
            {
                children = (EnumFcdChildDescription[])context.PopObject();
                childType = (EnumFcdChildDescription)context.PopObject();
                childDtmInstance = (DtmInstance)context.PopObject();
                result = (CoDIAException)context.PopObject();
                errorMessage = (LocalizedString)context.PopObject();
            }
            switch (context.ExecutionPosition)
            {
                case 0:
                    DbC.RequireMemberNotNull(this, _topologyManagementServer);
                    // The lock comes first. Every path after a successful lock passes through case
                    // 23 to unlock, and only a failed lock skips the unlock.
                    _dataSync.LockDatasetRequest(context.RequestIdentifier);
                    context.Yield();
                    // Every asynchronous step uses this pattern. The request is sent and the
                    // sequence yields. If WaitForResponse returns true, the answer is not there
                    // yet, so the locals are saved and the sequence resumes later at the given
                    // position. Otherwise the code falls straight into that case within the same
                    // run.
                    if (context.WaitForResponse(1))
                        goto ExitFunction;
                    // Marks that the response was already available at the yield, and execution
                    // goes on synchronously into the next case.
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
                    result = context.ExecutionResult.Result.ResponseCode;
                    // A failed lock goes straight to the answer (case 24), so the client gets the
                    // lock's error code and no unlock is sent.
                    if (!result.IsSuccess())
                        goto case 24;
                    // The cache is filled as a nested child sequence, and its completion resumes
                    // this sequence at position 2.
                    _uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    // Reserves an instance of the referenced child DTM so that its parameters can
                    // be read. Every path after a successful allocation releases it in case 21.
                    _topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtmReference);
                    context.Yield();
                    if (context.WaitForResponse(3))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 3;
                case 3:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
                    result = context.ExecutionResult.Result.ResponseCode;
                    // If allocation fails there is nothing to release. Case 22 is skipped because
                    // errorMessage is still null, so control goes on to unlock and answer with the
                    // allocation error.
                    if (!result.IsSuccess())
                        goto case 22;
                    TopologyManagementClientData.AllocateDtmInstanceResponse allocateResponse = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
                    childDtmInstance = allocateResponse.DtmInstance;

                    // Unlike the add sequence, validation derives the child type from the FDT
                    // parameter document instead of from the child's private parameters.
                    _topologyManagementServer.GetDtmParametersRequest(context.RequestIdentifier, nestedCallHandle, childDtmInstance, string.Empty);
                    context.Yield();
                    if (context.WaitForResponse(4))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 4;
                case 4:
                    result = context.ExecutionResult.Result.ResponseCode;
                    if (!result.IsSuccess())
                        goto case 21;
                    TopologyManagementClientData.GetDtmParametersResponse parametersResponse = context.ExecutionResult.Result as TopologyManagementClientData.GetDtmParametersResponse;
                    childType = ChildTypeHelper.GetChildType(parametersResponse.FdtDtmParametersDocument);

                    // An unsupported type sets both a user message and an error result. Control
                    // then jumps to release, after which the message is shown and the dataset
                    // unlocked.
                    if (!IsChildTypeSupported(childType))
                    {
                        errorMessage = new LocalizedString("Briririx.Services.Strings", "CannotAddChildWrongChildType", "00000000-0003-0000-001A-000000000002",
                            "This DTM is not supported as child DTM",
                            "Error message shown when a child cannot be added because of wrong child type");
                        result = new CoDIAException("Invalid child type: " + childType);
                        goto case 21;
                    }
                    // Single-instance types skip the sub-children query and the derived can-add
                    // sequence. The virtual check alone decides, and a message is added only when
                    // it fails.
                    if (IsSingleInstanceChildType(childType))
                    {
                        result = CanAddSingleInstanceChildType(childType);
                        if (!result.IsSuccess())
                        {
                            errorMessage = new LocalizedString("Briririx.Services.Strings", "CannotAddChildSingleInstanceOnly", "00000000-0003-0000-001A-000000000001",
                                "Only one child of this type is supported",
                                "Error message shown when a child cannot be added because only one child of this type is supported");
                        }
                        goto case 21;
                    }
                    // For a child that cannot have sub-children, the can-add hook receives this
                    // one-entry array holding just the child's own type.
                    children = new EnumFcdChildDescription[] { childType };
                    if (!CanChildTypeHaveSubChildren(childType))
                        goto case 20;
                    // The proxy is used only for this one request and is not kept across the
                    // yield, since case 5 reads the answer from the context.
                    IFcdParentServer parentServer = CreateDirectFcdParentServerProxy(childDtmInstance, nestedCallHandle);
                    parentServer.GetChildrenRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(5))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 5;
                case 5:
                    DbC.AssertResponseType(this, context, typeof(FcdParentClientData.GetChildrenResponse));
                    FcdParentClientData.GetChildrenResponse childrenResponse = context.ExecutionResult.Result as FcdParentClientData.GetChildrenResponse;
                    DbC.Assert(this, childrenResponse.Children != null, "Failed to get subChildren");

                    EnumFcdChildDescription[] subChildren = childrenResponse.Children;
                    // Puts the child's own type first and its sub-children after it. For example,
                    // child type T with sub-children [A, B] gives [T, A, B] for the can-add hook.
                    children = new EnumFcdChildDescription[subChildren.Length + 1];
                    children[0] = childType;
                    subChildren.CopyTo(children, 1);
                    goto case 20;
                case 20:
                    // The derived can-add check runs as a nested sequence. Its response code
                    // becomes the validation result in case 6.
                    Sequence_ExecuteCanAddChildRequest(context.NewChild(), children, nestedCallHandle);
                    context.Yield();
                    if (context.WaitForResponse(6))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 6;
                case 6:
                    result = context.ExecutionResult.Result.ResponseCode;
                    goto case 21;
                case 21:
                    // Reached from every path that allocated an instance, whatever the outcome, so
                    // the reserved instance is always given back before the unlock.
                    _topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, childDtmInstance);
                    context.Yield();
                    if (context.WaitForResponse(7))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 7;
                case 7:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
                    goto case 22;
                case 22:
                    // Only the unsupported-type and failed single-instance checks set a message.
                    // All other outcomes skip straight to the unlock.
                    if (errorMessage == null)
                        goto case 23;
                    // The message is shown with an empty title and the localized text. Its
                    // response resumes the sequence at position 8.
                    MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier, LocalizedStringValue.Empty, new LocalizedStringValue(errorMessage));
                    context.Yield();
                    if (context.WaitForResponse(8))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 8;
                case 8:
                    DbC.AssertResponseType(this, context, typeof(MessagingClientData.ShowErrorMessageResponse));
                    goto case 23;
                case 23:
                    // Every path that locked successfully ends here, including after a failed
                    // allocation, a release or a shown message.
                    _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(9))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 9;
                case 9:
                    DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
                    // A failed unlock is treated as a contract violation rather than being
                    // reported to the client as the result.
                    DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
                    goto case 24;
                case 24:
                    // Every path through the sequence ends here. The client therefore receives
                    // exactly one answer, carrying the last result that was set.
                    _client.ValidateAddChildDtmResponse(requestId, result);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
            }
        // Reached only when a response is still pending; the locals are pushed in the order that
        // the pops at the top reverse.
        ExitFunction:
            context.PushObject(errorMessage);
            context.PushObject(result);
            context.PushObject(childDtmInstance);
            context.PushObject(childType);
            context.PushObject(children);
        }

        /// <summary>
        /// The attributes mark this proxy as the entry that the sequence framework calls. It
        /// unpacks the parameters array in the order the wrapper below builds it.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
        private void Sequence_ValidateAddChildDtm_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ValidateAddChildDtm_Impl(context, (int)parameters[0], (NestedCallHandle)parameters[1], (DtmReference)parameters[2]);
        }

        private void Sequence_ValidateAddChildDtm(SequenceContext context, int requestId, NestedCallHandle nestedCallHandle, DtmReference dtmReference)
        {
            // A null context gets a default one. The interface entry points always pass a context
            // in the sequence domain, so this default applies only to other callers.
            if (context == null)
                context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_ValidateAddChildDtm_Proxy;
            // Hands the parameters array to the coroutine runner, which calls the proxy above. The
            // proxy in turn calls the implementation at the context's current position.
            CoRoutine.ExecuteSequence(context, new object[] { requestId, nestedCallHandle, dtmReference });
        }

        /// <summary>
        /// Adds the child DTM and its sub-children and stores the UUID of the child in the cache.
        /// Steps (the positions a response resumes at): 1 lock, 2 cache filled, 3 child's instance
        /// reserved, 4 its private parameters, 5 the derived child-added step, 6 parameters written
        /// back, 7 sub-children's parameters, 8 a sub-child added, 9 sub-children written back,
        /// 10 released, 11 unlocked; the steps between go on at once (cases 20 to 27).
        /// </summary>
        private void Sequence_AddChildDtm_Impl(SequenceContext context, int requestId, NestedCallHandle nestedCallHandle, DtmReference dtmReference)
        {
            // Eleven locals persist across suspensions. subChildren, newSubChildParameters, index
            // and subChildParametersChanged carry the sub-child loop's state between responses.
            CoDIAException result = null;
            DtmInstance childDtmInstance = null;
            FcdDtmParameters childParameters = null;
            EnumFcdChildDescription childType = EnumFcdChildDescription.Invalid;
            FcdDtmParameters newParameters = null;
            IFcdParametersServer parametersServer = null;
            IFcdParentServer parentServer = null;
            FcdDtmParameters[] subChildren = null;
            FcdDtmParameters[] newSubChildParameters = null;
            bool subChildParametersChanged = false;
            int index = 0;
            // Resume positions run from 0 to 11. Cases 20 to 27 are reached only by goto within a
            // single run.
            if (context.ExecutionPosition < 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            if (context.ExecutionPosition > 11)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // The pop order is the reverse of the eleven pushes at ExitFunction. index was pushed
            // last, so it is popped first.
            if (context.ExecutionPosition != 0)
            {
                index = (int)context.PopObject();
                subChildParametersChanged = (bool)context.PopObject();
                newSubChildParameters = (FcdDtmParameters[])context.PopObject();
                subChildren = (FcdDtmParameters[])context.PopObject();
                parentServer = (IFcdParentServer)context.PopObject();
                parametersServer = (IFcdParametersServer)context.PopObject();
                newParameters = (FcdDtmParameters)context.PopObject();
                childType = (EnumFcdChildDescription)context.PopObject();
                childParameters = (FcdDtmParameters)context.PopObject();
                childDtmInstance = (DtmInstance)context.PopObject();
                result = (CoDIAException)context.PopObject();
            }
            switch (context.ExecutionPosition)
            {
                case 0:
                    DbC.RequireMemberNotNull(this, _topologyManagementServer);

                    // Same lock-first rule as in validation. After a successful lock, every path
                    // reaches the unlock in case 26.
                    _dataSync.LockDatasetRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
                    result = context.ExecutionResult.Result.ResponseCode;
                    // A failed lock skips release and unlock and answers with the lock's error
                    // code.
                    if (!result.IsSuccess())
                        goto case 27;
                    _uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    // Only under this one frame name, a reference that already has a UUID in the
                    // cache is treated as a repeated add. It is logged and skipped.
                    if (_frameName == "DRAVEVIO800xA" && _uuid2DtmReference.GetUuid(dtmReference) != Guid.Empty)
                    {
                        Log.Warn(this, "OnAddChild: DTM reference \"" + dtmReference + "\" is already in cache (OnAddChild called more than once?). Ignoring call.");
                        // No instance has been allocated yet, so the sequence jumps to the unlock.
                        // The answer carries the successful lock result.
                        goto case 26;
                    }
                    _topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtmReference);
                    context.Yield();
                    if (context.WaitForResponse(3))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 3;
                case 3:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
                    result = context.ExecutionResult.Result.ResponseCode;
                    // A failed allocation leaves nothing to release, so the sequence goes straight
                    // to the unlock with the allocation error.
                    if (!result.IsSuccess())
                        goto case 26;
                    TopologyManagementClientData.AllocateDtmInstanceResponse allocateResponse = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
                    childDtmInstance = allocateResponse.DtmInstance;

                    // The parameters proxy is kept in a saved local, because case 20 uses it again
                    // to write changed parameters back.
                    parametersServer = CreateDirectFcdParametersServerProxy(childDtmInstance, nestedCallHandle);
                    parametersServer.GetPrivateParametersRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(4))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 4;
                case 4:
                    DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
                    result = context.ExecutionResult.Result.ResponseCode;
                    // Success is judged here on the whole execution result, while result still
                    // takes the response code for the answer.
                    if (!context.ExecutionResult.IsSuccessful())
                        goto case 25;
                    FcdParametersClientData.GetPrivateParametersResponse privateParametersResponse = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
                    childParameters = privateParametersResponse.Parameters;
                    // In the add sequence the child type comes from the child's private
                    // parameters. childParameters is kept so that later steps can compare against
                    // it.
                    childType = childParameters.ChildType;

                    if (!IsChildTypeSupported(childType))
                    {
                        result = new CoDIAException("Invalid child type: " + childType);
                        goto case 25;
                    }
                    // Single-instance children get a freshly generated UUID, and the virtual hook
                    // builds their parameters. The derived child-added sequence is skipped. Case
                    // 20 reads the Uuid of the returned parameters.
                    if (IsSingleInstanceChildType(childType))
                    {
                        Guid uuid = Guid.NewGuid();
                        newParameters = SingleInstanceChildAdded(childType, uuid);
                        result = CoDIAException.Success;
                        goto case 20;
                    }
                    FcdDtmParameters parametersToAdd = childParameters;
                    // A preset is used only for a child with no UUID yet, and reading it removes
                    // it. For example, after presetting X, the first new X child with an empty
                    // UUID uses the preset, and a second one gets its own parameters.
                    if (childParameters.Uuid == Guid.Empty)
                    {
                        FcdDtmParameters presetParameters;
                        bool havePresetParameters = HavePresetParametersForChild(childType, out presetParameters);
                        if (havePresetParameters)
                        {
                            DbC.Assert(this, presetParameters != null, "No presetParameters received");
                            parametersToAdd = presetParameters;
                        }
                    }

                    // The top-level child is passed Guid.Empty as its parent UUID, whereas each
                    // sub-child in case 22 gets this child's new UUID.
                    Sequence_ExecuteChildAddedRequest(context.NewChild(), childType, Guid.Empty, parametersToAdd, nestedCallHandle);
                    context.Yield();
                    if (context.WaitForResponse(5))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 5;
                case 5:
                    DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.ChildAddedResponse));
                    result = context.ExecutionResult.Result.ResponseCode;
                    // On failure newParameters is cleared. Case 20 checks result before it touches
                    // newParameters.
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        FcdTopologyClientData.ChildAddedResponse childAddedResponse = context.ExecutionResult.Result as FcdTopologyClientData.ChildAddedResponse;
                        newParameters = childAddedResponse.NewParameters;
                    }
                    else
                    {
                        newParameters = null;
                    }
                    goto case 20;
                case 20:
                    // The cache maps the child's new UUID to its reference only after a successful
                    // child-added step. A failure goes to release without touching the cache.
                    if (!result.IsSuccess())
                        goto case 25;
                    ((IUuid2DtmReferenceTable)_uuid2DtmReference)[newParameters.Uuid] = dtmReference;

                    // The write-back is skipped when the derived step returned parameters equal to
                    // the ones read in case 4.
                    if (childParameters.Equals(newParameters))
                        goto case 21;
                    parametersServer.SetPrivateParametersRequest(context.RequestIdentifier, newParameters);
                    context.Yield();
                    if (context.WaitForResponse(6))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 6;
                case 6:
                    DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.SetPrivateParametersResponse));
                    // A failed write-back only logs a warning. result keeps the success from the
                    // child-added step.
                    DbC.WarnIfNotSuccess(this, context, "SetPrivateParametersRequest");
                    goto case 21;
                case 21:
                    // Children that cannot have sub-children go straight to the ChildAdded hook
                    // and then to release.
                    if (!CanChildTypeHaveSubChildren(childType))
                        goto case 24;
                    parentServer = CreateDirectFcdParentServerProxy(childDtmInstance, nestedCallHandle);
                    // The parent proxy is saved, because case 23 writes the sub-children's changed
                    // parameters back through the same proxy.
                    parentServer.GetChildPrivateParametersRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(7))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 7;
                case 7:
                    DbC.AssertResponseType(this, context, typeof(FcdParentClientData.GetChildPrivateParametersResponse));
                    // A failed query or an empty list ends sub-child processing. result is left
                    // unchanged, so the child itself still counts as added.
                    if (!context.ExecutionResult.Result.IsSuccessful())
                        goto case 24;
                    FcdParentClientData.GetChildPrivateParametersResponse childParametersResponse = context.ExecutionResult.Result as FcdParentClientData.GetChildPrivateParametersResponse;
                    if (childParametersResponse.ChildParameters.Length == 0)
                        goto case 24;
                    subChildren = childParametersResponse.ChildParameters;
                    subChildParametersChanged = false;
                    // The result array has one slot per sub-child. The flag and index are reset
                    // before the loop in cases 22 and 8 starts.
                    newSubChildParameters = new FcdDtmParameters[subChildren.Length];
                    index = 0;
                    goto case 22;
                case 22:
                    // The loop runs one nested child-added sequence per sub-child. Each iteration
                    // suspends at position 8 when its response is pending.
                    if (index >= subChildren.Length)
                        goto case 23;
                    // Each sub-child is added with its own type and current parameters, and with
                    // the UUID its parent received in case 5 or 20 as its parent UUID.
                    Sequence_ExecuteChildAddedRequest(context.NewChild(), subChildren[index].ChildType, newParameters.Uuid, subChildren[index], nestedCallHandle);
                    context.Yield();
                    if (context.WaitForResponse(8))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 8;
                case 8:
                    DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.ChildAddedResponse));
                    result = context.ExecutionResult.Result.ResponseCode;
                    // The first failing sub-child stops the loop and clears the flag, so the
                    // partly filled array is never written back. result then carries that
                    // sub-child's error.
                    if (!result.IsSuccess())
                    {
                        subChildParametersChanged = false;
                        goto case 23;
                    }

                    FcdTopologyClientData.ChildAddedResponse subChildAddedResponse = context.ExecutionResult.Result as FcdTopologyClientData.ChildAddedResponse;
                    newSubChildParameters[index] = subChildAddedResponse.NewParameters;
                    DbC.Assert(this, newSubChildParameters[index] != null, "NewParameters are null");
                    // One differing sub-child is enough to write back the whole array. For
                    // example, with three sub-children of which only the second changed, all three
                    // new entries are written.
                    if (!subChildren[index].Equals(subChildAddedResponse.NewParameters))
                        subChildParametersChanged = true;
                    // When index reaches subChildren.Length, case 22 moves on to case 23. Every
                    // slot has then been filled, and each was asserted non-null.
                    index++;
                    goto case 22;
                case 23:
                    if (!subChildParametersChanged)
                        goto case 24;
                    parentServer.SetChildPrivateParametersRequest(context.RequestIdentifier, newSubChildParameters);
                    context.Yield();
                    if (context.WaitForResponse(9))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 9;
                case 9:
                    DbC.AssertResponseType(this, context, typeof(FcdParentClientData.SetChildPrivateParametersResponse));
                    // The write-back's response code replaces the earlier success and becomes the
                    // answer.
                    result = context.ExecutionResult.Result.ResponseCode;
                    goto case 24;
                case 24:
                    // Reached only after the top-level child was added successfully, even if a
                    // sub-child step failed. Error paths before that point jump past it to
                    // release.
                    ChildAdded();
                    goto case 25;
                case 25:
                    // Releases the instance reserved in case 3 on every path after a successful
                    // allocation.
                    _topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, childDtmInstance);
                    context.Yield();
                    if (context.WaitForResponse(10))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 10;
                case 10:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
                    goto case 26;
                case 26:
                    // Reached from the release, from a failed allocation and from the repeated-add
                    // skip, so each successful lock is undone exactly once.
                    _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(11))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 11;
                case 11:
                    DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
                    // A failed unlock fails the contract assertion rather than changing the
                    // answer's result.
                    DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
                    goto case 27;
                case 27:
                    // The single exit of the add sequence. The answer carries the last result that
                    // was set, which may come from a sub-child or from the write-back.
                    _client.AddChildDtmResponse(requestId, result);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
            }
        // The push order must stay the reverse of the pops at the top; subChildren and
        // newSubChildParameters are boxed explicitly.
        ExitFunction:
            context.PushObject(result);
            context.PushObject(childDtmInstance);
            context.PushObject(childParameters);
            context.PushObject(childType);
            context.PushObject(newParameters);
            context.PushObject(parametersServer);
            context.PushObject(parentServer);
            context.PushObject((object)subChildren);
            context.PushObject((object)newSubChildParameters);
            context.PushObject(subChildParametersChanged);
            context.PushObject(index);
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_AddChildDtm_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_AddChildDtm_Impl(context, (int)parameters[0], (NestedCallHandle)parameters[1], (DtmReference)parameters[2]);
        }

        private void Sequence_AddChildDtm(SequenceContext context, int requestId, NestedCallHandle nestedCallHandle, DtmReference dtmReference)
        {
            if (context == null)
                context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_AddChildDtm_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { requestId, nestedCallHandle, dtmReference });
        }

        /// <summary>
        /// Removes the child DTM and its UUID from the cache. Steps: 0 lock the dataset, 1 fill the
        /// cache, 2 read an unknown UUID, 3 remove the child, 4 take the derived remove step's
        /// result, 5 answer after the unlock.
        /// </summary>
        private void Sequence_RemoveChildDtm_Impl(SequenceContext context, int requestId, NestedCallHandle nestedCallHandle, DtmReference dtmReference)
        {
            // childUuid is saved across suspensions, because the removal steps after the child
            // sequences still need it.
            CoDIAException result = null;
            Guid childUuid = Guid.Empty;
            // Positions 0 to 5 are resume points. The labels below the switch continue the flow
            // that the cases jump to.
            if (context.ExecutionPosition < 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            if (context.ExecutionPosition > 5)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {
                childUuid = (Guid)context.PopObject();
                result = (CoDIAException)context.PopObject();
            }
            switch (context.ExecutionPosition)
            {
                case 0:
                    DbC.RequireMemberNotNull(this, _topologyManagementServer);

                    // The dataset is locked before the cache is read or changed.
                    _dataSync.LockDatasetRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
                    result = context.ExecutionResult.Result.ResponseCode;
                    // A failed lock answers at once with its error code. No unlock is sent,
                    // because nothing was locked.
                    if (!result.IsSuccess())
                        goto Respond;
                    _uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    // For a reference missing from the cache, a nested sequence reads the child's
                    // UUID from its private parameters and stores it in the cache.
                    childUuid = _uuid2DtmReference.GetUuid(dtmReference);
                    if (childUuid == Guid.Empty)
                    {
                        Sequence_ReadUnknownUuid(context.NewChild(), dtmReference, nestedCallHandle);
                        context.Yield();
                        if (context.WaitForResponse(3))
                            goto ExitFunction;
                        // When the nested read completes synchronously, control falls into case 3.
                        // Otherwise the sequence resumes there after the read finishes.
                        context.BreakAfterYield = true;
                    }
                    goto case 3;
                case 3:
                    // Looked up again, because the read in case 2 may just have added the entry.
                    // For a reference found in case 2 this returns the same UUID.
                    childUuid = _uuid2DtmReference.GetUuid(dtmReference);
                    // Still no UUID: the sequence unlocks and answers with an error, without
                    // calling the removal hooks or touching the cache.
                    if (childUuid == Guid.Empty)
                    {
                        Log.Warn(this, "Child has not UUID set");
                        result = new CoDIAException("Child has not UUID set");
                        goto Unlock;
                    }
                    // Single-instance children are removed by the virtual hook synchronously, and
                    // its result becomes the answer.
                    if (IsSingleInstanceChild(childUuid))
                    {
                        result = SingleInstanceChildRemoved(childUuid);
                        goto Removed;
                    }
                    // Other children are removed by the derived sequence, which receives the
                    // cached UUID.
                    Sequence_ExecuteChildRemovedRequest(context.NewChild(), childUuid, nestedCallHandle);
                    context.Yield();
                    if (context.WaitForResponse(4))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 4;
                case 4:
                    // The cache entry is dropped and ChildRemoved runs after this step whatever
                    // response code the derived removal returned.
                    result = context.ExecutionResult.Result.ResponseCode;
                    goto Removed;
                // The resume point when the unlock response arrives later. It repeats the checks
                // that the inline path performs after the Unlock label.
                case 5:
                    DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
                    DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
                    goto Respond;
            }
        // Reached after either removal path, so the cache entry and the hook call happen once per
        // removed child.
        Removed:
            _uuid2DtmReference.Remove(childUuid);
            ChildRemoved();
        // Reached after removal, or directly when no UUID could be found.
        Unlock:
            _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
            context.Yield();
            if (context.WaitForResponse(5))
                goto ExitFunction;
            context.BreakAfterYield = true;
            // Runs only when the unlock answer was available at once; a late answer is checked in
            // case 5 instead.
            DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
            DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
        // Reached after a failed lock, a synchronous unlock or the resumed case 5, so the client
        // always gets one answer.
        Respond:
            _client.RemoveChildDtmResponse(requestId, result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;
        // Only result and childUuid need saving. The pops at the top take them in reverse order.
        ExitFunction:
            context.PushObject(result);
            context.PushObject(childUuid);
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_RemoveChildDtm_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_RemoveChildDtm_Impl(context, (int)parameters[0], (NestedCallHandle)parameters[1], (DtmReference)parameters[2]);
        }

        private void Sequence_RemoveChildDtm(SequenceContext context, int requestId, NestedCallHandle nestedCallHandle, DtmReference dtmReference)
        {
            if (context == null)
                context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_RemoveChildDtm_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { requestId, nestedCallHandle, dtmReference });
        }

        /// <summary>
        /// Reads the UUID of a child which is not in the cache from the child's private parameters and adds it to the cache.
        /// Steps: 0 reserve the child's instance, 1 ask for its private parameters, 2 take its
        /// UUID and release the instance, 3 end.
        /// </summary>
        private void Sequence_ReadUnknownUuid_Impl(SequenceContext context, DtmReference dtmReference, NestedCallHandle nestedCallHandle)
        {
            // The reserved instance is the only state that must survive a suspension, because the
            // release in case 2 needs it.
            DtmInstance childDtmInstance = null;
            if (context.ExecutionPosition < 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            // Positions 0 to 3 are the resume points of this sequence.
            if (context.ExecutionPosition > 3)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
                childDtmInstance = (DtmInstance)context.PopObject();
            switch (context.ExecutionPosition)
            {
                case 0:
                    // This sequence runs only when the remove sequence finds no UUID in the cache
                    // for the reference.
                    Log.Debug(this, "Uuid not found in cache for DtmReference \"" + dtmReference + "\". Is this FieldCare?");

                    _topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtmReference);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
                    // If allocation fails, there is nothing to release. The sequence finishes with
                    // the cache unchanged, and the caller's second lookup then finds no UUID.
                    if (!context.ExecutionResult.IsSuccessful())
                        break;
                    TopologyManagementClientData.AllocateDtmInstanceResponse allocateResponse = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
                    childDtmInstance = allocateResponse.DtmInstance;

                    // The proxy is used for one request only and is not saved, since the next case
                    // reads the answer from the context.
                    IFcdParametersServer parametersServer = CreateDirectFcdParametersServerProxy(childDtmInstance, nestedCallHandle);
                    parametersServer.GetPrivateParametersRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(2))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
                    // The cache is updated only when the parameters were read. The instance is
                    // released either way.
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        FcdParametersClientData.GetPrivateParametersResponse privateParametersResponse = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
                        ((IUuid2DtmReferenceTable)_uuid2DtmReference)[privateParametersResponse.Parameters.Uuid] = dtmReference;
                    }

                    _topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, childDtmInstance);
                    context.Yield();
                    if (context.WaitForResponse(3))
                        goto ExitFunction;
                    context.BreakAfterYield = true;
                    goto case 3;
                case 3:
                    DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
                    // A failed release is only logged as a warning. This sequence reports no
                    // result of its own to its caller.
                    DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
                    break;
            }
            // Reached after a failed allocation or after the release, and marks this nested
            // sequence as done for the remove sequence.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;
        ExitFunction:
            context.PushObject(childDtmInstance);
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ReadUnknownUuid_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            // Unlike the other three sequences, the parameters here are ordered reference first,
            // then call handle, matching the wrapper below.
            Sequence_ReadUnknownUuid_Impl(context, (DtmReference)parameters[0], (NestedCallHandle)parameters[1]);
        }

        private void Sequence_ReadUnknownUuid(SequenceContext context, DtmReference dtmReference, NestedCallHandle nestedCallHandle)
        {
            if (context == null)
                context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_ReadUnknownUuid_Proxy;
            // Started as a child of the remove sequence's context. Its completion resumes the
            // remove sequence at position 3.
            CoRoutine.ExecuteSequence(context, new object[] { dtmReference, nestedCallHandle });
        }

        /// <summary>
        /// Returns the preset parameters for the child type, if any, and removes them from the collection.
        /// </summary>
        private bool HavePresetParametersForChild(EnumFcdChildDescription childType, out FcdDtmParameters presetParameters)
        {
            // With no preset for the type, the out value is null and the caller keeps the child's
            // own parameters.
            if (!_presetParameters.Contains(childType))
            {
                presetParameters = null;
                return false;
            }

            // A stored value of another type makes the cast null and fails the contract check that
            // follows.
            presetParameters = _presetParameters[childType] as FcdDtmParameters;
            DbC.Require(this, presetParameters != null, "invalid presetParameters type");
            // Removing the preset here is what limits it to the next new child of this type.
            _presetParameters.Remove(childType);
            return true;
        }

        #endregion helper methods

        #region virtual methods

        /// <summary>
        /// Checks whether the childType is supported. This method is abstract because it is highly DTM specific.
        /// </summary>
        /// <param name="childType"></param>
        protected abstract bool IsChildTypeSupported(EnumFcdChildDescription childType);

        /// <summary>
        /// Checks whether the supplied childType can have sub-childs
        /// </summary>
        /// <param name="childType"></param>
        protected abstract bool CanChildTypeHaveSubChildren(EnumFcdChildDescription childType);

        /// <summary>
        /// Hook for derived classes to check whether a child of a type, which can have subchildren, and its subchilds can be added.
        /// 
        /// CAUTION:
        /// This method is overridden by FDT-device-family specific FdtSharedBase class. That class contains DTM SPECIFIC contents which is NOT allowed in Briririx.Shared layer.
        /// In order to make sure the Briririx.Shared assembly is free of device-family specific DTMs, do NOT change this method's signature.
        /// </summary>
        /// <param name="children">
        /// List of Child-entries, which have to be examined.
        /// First entry [0] is the FCD child type to be examined. Subsequent entries might be subChilds.
        /// </param>
        [Sequence]
        protected abstract void Sequence_ExecuteCanAddChildRequest(
            SequenceContext context, EnumFcdChildDescription[] children, NestedCallHandle nestedCallHandle);

        /// <summary>
        /// CAUTION:
        /// This method is overridden by FDT-device-family specific FdtSharedBase class. That class contains DTM SPECIFIC contents which is NOT allowed in Briririx.Shared layer.
        /// In order to make sure the Briririx.Shared assembly is free of device-family specific DTMs, do NOT change this method's signature.
        /// </summary>
        [Sequence]
        protected abstract void Sequence_ExecuteChildAddedRequest(
            SequenceContext context, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters parameters, NestedCallHandle nestedCallHandle);


        /// <summary>
        /// Called from the remove sequence with the child's cached UUID for every child that is not
        /// single-instance. Its response code becomes the remove answer.
        /// </summary>
        [Sequence]
        protected abstract void Sequence_ExecuteChildRemovedRequest(SequenceContext context, Guid childUuid, NestedCallHandle nestedCallHandle);
        [Sequence]
        protected abstract void Sequence_ExecutePrivateParametersChangedRequest(SequenceContext context, FcdDtmParameters newParameters);


        /// <summary>
        /// With this default, neither validation nor adding ever takes the single-instance path.
        /// </summary>
        protected virtual bool IsSingleInstanceChildType(EnumFcdChildDescription childType) { return false; }
        /// <summary>
        /// Checked in the remove sequence with the cached UUID. Returning true routes removal to
        /// SingleInstanceChildRemoved instead of the derived sequence.
        /// </summary>
        protected virtual bool IsSingleInstanceChild(Guid uuid) { return false; }
        /// <summary>
        /// Used only in validation. A failing result becomes the answer and also triggers the
        /// single-instance error message.
        /// </summary>
        protected virtual CoDIAException CanAddSingleInstanceChildType(EnumFcdChildDescription childType)
        {
            return CoDIAException.Success;
        }

        /// <summary>
        /// Called by the add sequence with a freshly generated UUID. The add sequence keys the
        /// cache with the returned parameters' Uuid and compares them with the child's parameters
        /// to decide on a write-back.
        /// </summary>
        protected virtual FcdDtmParameters SingleInstanceChildAdded(EnumFcdChildDescription childType, Guid uuid) { return null; }
        /// <summary>
        /// Its result is the remove answer for single-instance children. The cache entry is removed
        /// afterwards in every case.
        /// </summary>
        protected virtual CoDIAException SingleInstanceChildRemoved(Guid uuid) { return CoDIAException.Success; }

        /// <summary>
        /// Called once per add, after the child, its sub-children and any write-backs are handled,
        /// and before the instance is released.
        /// </summary>
        protected virtual void ChildAdded() { }
        /// <summary>
        /// Called after the cache entry has been removed, and before the dataset is unlocked.
        /// </summary>
        protected virtual void ChildRemoved() { }

        #endregion virtual methods

    }
}

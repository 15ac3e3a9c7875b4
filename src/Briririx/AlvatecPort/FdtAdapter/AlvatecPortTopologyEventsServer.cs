/*
 * Forwards this DTM's topology events to its parent DTM: can-add-child checks, child-added and
 * child-removed notices, and private parameter changes. Each event runs as a resumable sequence.
 * The sequence asks the DTM access server for the parent of the current DTM reference and
 * allocates an instance of that parent. It then opens a direct IFcdTopologyServer proxy on the
 * instance, sends the request, releases the instance and stores the parent's answer as the
 * sequence result. Between steps a sequence suspends and keeps its locals on the context's object
 * stack and its arguments in SequenceParameters. The dataset passed to SetDataset supplies and
 * receives the container UUID that is sent to the parent. Only Field children are accepted, and
 * none of them may have sub-children.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using static BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.AlvatecPort.FdtAdapter
{
    /// <summary>
    /// Overrides the base class's four Sequence_Execute...Request hooks. Each override hands its
    /// arguments to Start together with a private proxy, and the proxy unpacks them from the
    /// context into the matching _Impl state machine.
    /// </summary>
    public class AlvatecPortTopologyEventsServer : Briririx.Shared.FdtTopologyAdapter.TopologyEventsServerBase
    {
        /// <summary>
        /// Dataset whose Container.Uuid holds the UUID string exchanged with the parent. It is null
        /// until SetDataset is called, and the can-add-child and child-added sequences dereference
        /// it after a successful allocation. SetDataset must therefore run before either sequence
        /// reaches that step.
        /// </summary>
        private Dataset _dataset;

        /// <summary>
        /// Passes the sequence domain and the UUID-to-DTM-reference cache straight to the base;
        /// this class stores neither.
        /// </summary>
        public AlvatecPortTopologyEventsServer(string sequenceDomain, Briririx.Shared.FdtTopologyAdapter.IUuid2DtmReferenceCache uuid2DtmReference)
            : base(sequenceDomain, uuid2DtmReference)
        { }


        /// <summary>
        /// Replaces the dataset that later sequence steps read. A suspended sequence reads the
        /// field again when it resumes, so a dataset swapped in between steps is the one used at
        /// the next UUID step.
        /// </summary>
        public void SetDataset(Dataset dataset) => 
            _dataset = dataset;


        /// <summary>
        /// Builds a direct server proxy through DirectClientFactory so that requests go to the
        /// allocated parent DTM instance. It passes a new FcdTopologyClient as the receiving side
        /// and the nested call handle, which is null in the private-parameters sequence.
        /// DirectClientFactory and the instance must both be non-null or the DbC checks fail. Every
        /// call creates a new proxy and client, and each sequence calls this once per event.
        /// </summary>
        private IFcdTopologyServer CreateDirectFcdTopologyServerProxy(
            DtmInstance childDtmInstance, NestedCallHandle nestedCallHandle)
        {
            // Check invariants
            DbC.RequireMemberNotNull(this, this.DirectClientFactory);
            // Check parameters
            DbC.RequireParameterNotNull(this, childDtmInstance);

            // The `as` cast returns null instead of throwing when the created object does not
            // implement IFcdTopologyServer. Every sequence calls a method on the result right
            // away.
            var result = DirectClientFactory.CreateServerProxy(
                typeof(IFcdTopologyServer),
                new FcdTopologyClient(),
                childDtmInstance,
                nestedCallHandle)
            as IFcdTopologyServer;

            return result;
        }


        /// <inheritdoc />
        protected override bool IsChildTypeSupported(EnumFcdChildDescription childType)
        {
            // Only Field is reported as supported. Every other EnumFcdChildDescription value falls
            // to default and returns false, including values the enum may gain later.
            switch (childType)
            {
                case EnumFcdChildDescription.Field:
                    return true;
                default:
                    return false;
            }
        }
        
        
        /// <inheritdoc />
        protected override bool CanChildTypeHaveSubChildren(EnumFcdChildDescription childType) => 
            false;


        /// <inheritdoc />
        private void Sequence_ExecuteCanAddChildRequest_Impl(SequenceContext context, EnumFcdChildDescription[] children, NestedCallHandle nestedCallHandle)
        {
            // Each local that must survive a suspension is declared here with a neutral value. On
            // resume it is restored from the context's object stack. A new local must be added to
            // every push block below and to the pop block, in reverse order, or the casts on
            // resume will pick up the wrong objects.
            CoDIAException result = null;
            GetParentDtmsResponse getParentDtmsResult = null;
            DtmReference fcdRef = null;
            AllocateDtmInstanceResponse allocationResult = null;
            DtmInstance fcdDtmInst = null;
            Guid childUuid = Guid.Empty;
            IFcdTopologyServer client = null;
            FcdTopologyClientData.CanAddChildResponse canAddChildResult = null;
            FcdTopologyClientData.CanAddChildResponse data = null;

            // A negative position means the sequence was never started and ends in
            // ExecutionNotStartedException. Every valid entry first marks the context as waiting,
            // and only the final case sets Finished.
            if (context.ExecutionPosition >= 0)
            {
                context.ExecutionState = SequenceContext.SequenceExecutionState.Wait;
                // Position 0 is the first entry, with nothing saved yet. Any later position is a
                // resumption, so the nine locals are popped in the exact reverse of the push
                // order: data first, result last.
                if (context.ExecutionPosition > 0)
                {
                    data = (Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.CanAddChildResponse)context.PopObject();
                    canAddChildResult = (Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.CanAddChildResponse)context.PopObject();
                    client = (Briririx.Services.Application.Topology.IFcdTopologyServer)context.PopObject();
                    childUuid = (System.Guid)context.PopObject();
                    fcdDtmInst = (BrinoLin.Services.Extension.Fdt.Topology.DtmInstance)context.PopObject();
                    allocationResult = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse)context.PopObject();
                    fcdRef = (BrinoLin.Services.Extension.Fdt.Topology.DtmReference)context.PopObject();
                    getParentDtmsResult = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse)context.PopObject();
                    result = (BrinoLin.Infrastructure.Exceptions.CoDIAException)context.PopObject();
                }

                // Resume positions come from the WaitForResponse arguments, and the highest here
                // is 5. Cases 6 and 7 are reached only by goto, so any larger position is
                // rejected.
                if (context.ExecutionPosition > 5)
                    throw new ExecutionFinishedException();

                // Each case reads the reply to the request issued just before WaitForResponse(n),
                // so n is the case that handles that reply. The order is: 0 parent query, 1
                // allocation, 2 CanAddChild to the parent, 3 its reply and an optional error
                // dialog, 4 dialog reply, 6 release, 5 release reply, 7 finish.
                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Lets the diagnostic automatic-breakpoint facility stop an attached
                        // debugger at the start of this step. The same check opens most cases in
                        // all four sequences.
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        DbC.RequireMemberNotNull(this, this.DtmAccessServer);
                        // Success is the default result. It is kept unchanged when the frame skips
                        // the parent query.
                        result = CoDIAException.Success;

                        // In the frame named "dtmInspector" the parent is never asked. Control
                        // jumps to case 7 and the sequence finishes with Success, so adding is
                        // always allowed there.
                        if (this.FrameName != "dtmInspector")
                        {
                            // Asks for the parent of the current DTM reference; case 1 reads the
                            // reply.
                            this.DtmAccessServer.GetParentDtmsRequest(context.RequestIdentifier, nestedCallHandle, DtmReference.CurrentDtmReference);

                            context.Yield();
                            // On true, the locals are pushed, the arguments are written back, and
                            // break leaves the method with the context still waiting, ready to
                            // resume at case 1. On false, BreakAfterYield is set and the goto
                            // below continues into case 1 within this same call.
                            if (context.WaitForResponse(1))
                            {
                                context.PushObject(result);
                                context.PushObject(getParentDtmsResult);
                                context.PushObject(fcdRef);
                                context.PushObject(allocationResult);
                                context.PushObject(fcdDtmInst);
                                context.PushObject(childUuid);
                                context.PushObject(client);
                                context.PushObject(canAddChildResult);
                                context.PushObject(data);
                                context.SequenceParameters[0] = children;
                                context.SequenceParameters[1] = nestedCallHandle;
                                break;
                            }
                            else
                            {
                                context.BreakAfterYield = true;
                            }
                        }
                        else
                        {
                            goto case 7;
                        }
                        goto case 1;

                    case 1:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if we could ask for parent DTM references
                        DbC.AssertResponseType(this, context, typeof(GetParentDtmsResponse));
                        // fcc_getParentDtmsRequest is a generated requests => check standard assets
                        DbC.AssertResponseSuccess(this, context);
                        // Process result, like removing responses from context etc.
                        getParentDtmsResult = context.ExecutionResult.Result as GetParentDtmsResponse;
                        // The reply has passed the type and success assertions above. Its
                        // ParentDtm is the DTM whose instance is allocated next.
                        fcdRef = getParentDtmsResult.ParentDtm;
                        // Case 2 reads the allocation reply. No instance is held yet, so if
                        // allocation fails there is nothing to release.
                        this.DtmAccessServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, fcdRef);

                        context.Yield();
                        // Suspends with the same nine-item push order as every other suspension in
                        // this sequence, and resumes at case 2.
                        if (context.WaitForResponse(2))
                        {
                            context.PushObject(result);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(fcdRef);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(childUuid);
                            context.PushObject(client);
                            context.PushObject(canAddChildResult);
                            context.PushObject(data);
                            context.SequenceParameters[0] = children;
                            context.SequenceParameters[1] = nestedCallHandle;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 2;

                    case 2:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could allocate the dtm instance
                        result = context.ExecutionResult.Result.ResponseCode;

                        // If allocation fails there is no instance to release. Control goes to
                        // case 7, and the allocation's error code becomes the sequence result.
                        if (result.IsSuccess())
                        {
                            // Use normal fcc_dtm_instance
                            allocationResult = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse;
                            // This instance stays held until case 6. Both exits from case 3 lead
                            // to case 6, which releases it.
                            fcdDtmInst = allocationResult.DtmInstance;

                            // Check if Dataset contains a UUID
                            DbC.Assert(this,
                                       _dataset.Container.Uuid.Value.Length > 0,
                                       "No UUID set");

                            // Retrieve UUID
                            childUuid = new Guid(_dataset.Container.Uuid.Value);

                            // Check if Dataset contains a UUID
                            DbC.Assert(this,
                                       childUuid != Guid.Empty,
                                       "No UUID set");

                            // The proxy receives the candidate child types and the dataset's UUID,
                            // which is parsed and asserted non-empty just above. This sequence
                            // only reads that UUID and never creates one, whereas the child-added
                            // sequence writes a new UUID into the dataset when none exists. The
                            // Guid(string) constructor throws FormatException for text that is not
                            // a GUID.
                            client = CreateDirectFcdTopologyServerProxy(fcdDtmInst, nestedCallHandle);
                            client.CanAddChildRequest(context.RequestIdentifier, children, childUuid);

                            context.Yield();
                            // Resumes at case 3 with the parent's CanAddChildResponse.
                            if (context.WaitForResponse(3))
                            {
                                context.PushObject(result);
                                context.PushObject(getParentDtmsResult);
                                context.PushObject(fcdRef);
                                context.PushObject(allocationResult);
                                context.PushObject(fcdDtmInst);
                                context.PushObject(childUuid);
                                context.PushObject(client);
                                context.PushObject(canAddChildResult);
                                context.PushObject(data);
                                context.SequenceParameters[0] = children;
                                context.SequenceParameters[1] = nestedCallHandle;
                                break;
                            }
                            else
                            {
                                context.BreakAfterYield = true;
                            }
                            goto case 3;
                        }
                        goto case 7;

                    case 3:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could ask for canAddChild
                        DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.CanAddChildResponse));
                        // Process result, like removing responses from context etc.
                        canAddChildResult = context.ExecutionResult.Result as FcdTopologyClientData.CanAddChildResponse;
                        // The parent's response code becomes the result whether or not an error
                        // message follows; showing the message does not change it.
                        result = canAddChildResult.ResponseCode;
                        // data and canAddChildResult refer to the same response object; data is
                        // the one used for the message check.
                        data = context.ExecutionResult.Result as FcdTopologyClientData.CanAddChildResponse;
                        // When the parent returns a non-null ErrorMessage, it is shown through the
                        // messaging server before the instance is released. With no message,
                        // control goes straight to the release in case 6.
                        if (data.ErrorMessage != null)
                        {
                            this.MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier, LocalizedStringValue.Empty, new LocalizedStringValue(data.ErrorMessage));
                            context.Yield();
                            // Resumes at case 4, which only checks the type of the dialog reply.
                            if (context.WaitForResponse(4))
                            {
                                context.PushObject(result);
                                context.PushObject(getParentDtmsResult);
                                context.PushObject(fcdRef);
                                context.PushObject(allocationResult);
                                context.PushObject(fcdDtmInst);
                                context.PushObject(childUuid);
                                context.PushObject(client);
                                context.PushObject(canAddChildResult);
                                context.PushObject(data);
                                context.SequenceParameters[0] = children;
                                context.SequenceParameters[1] = nestedCallHandle;
                                break;
                            }
                            else
                            {
                                context.BreakAfterYield = true;
                            }
                            goto case 4;
                        }
                        goto case 6;

                    case 4:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if the error message could be shown
                        DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowErrorMessageResponse));
                        // The dialog reply is not checked for success, and the release follows
                        // either way.
                        goto case 6;

                    case 6:
                        // Case 6 is entered only by goto and has no resume number of its own. Its
                        // release reply resumes at case 5, which then finishes through case 7.
                        this.DtmAccessServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, fcdDtmInst);

                        context.Yield();
                        if (context.WaitForResponse(5))
                        {
                            context.PushObject(result);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(fcdRef);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(childUuid);
                            context.PushObject(client);
                            context.PushObject(canAddChildResult);
                            context.PushObject(data);
                            context.SequenceParameters[0] = children;
                            context.SequenceParameters[1] = nestedCallHandle;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 5;

                    case 5:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could release DTM instance
                        DbC.AssertResponseType(this, context, typeof(ReleaseDtmInstanceResponse));
                        // generated ReleaseDtmInstance requests may fail => check standard assets
                        DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
                        // A failed release only produces a warning, so the parent's CanAddChild
                        // code stays the result.
                        goto case 7;

                    case 7:
                        // Set and Finish result
                        context.SetSequenceResult(result);
                        // The stored result is Success on the dtmInspector path, the allocation
                        // error when allocation fails, and otherwise the parent's CanAddChild
                        // code.
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                }
            }
            else
            {
                throw new ExecutionNotStartedException();
            }
        }


        /// <inheritdoc />
        private void Sequence_ExecuteChildAddedRequest_Impl(SequenceContext context, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters parameters, NestedCallHandle nestedCallHandle)
        {
            // Seven locals survive suspensions on the object stack. They are pushed in the order
            // result to client and popped back in reverse.
            CoDIAException result = null;
            FcdTopologyClientData.ChildAddedResponse childAddedResult = null;
            GetParentDtmsResponse getParentDtmsResult = null;
            DtmReference fcdRef = null;
            AllocateDtmInstanceResponse allocationResult = null;
            DtmInstance fcdDtmInst = null;
            IFcdTopologyServer client = null;

            if (context.ExecutionPosition >= 0)
            {
                context.ExecutionState = SequenceContext.SequenceExecutionState.Wait;
                if (context.ExecutionPosition > 0)
                {
                    client = (Briririx.Services.Application.Topology.IFcdTopologyServer)context.PopObject();
                    fcdDtmInst = (BrinoLin.Services.Extension.Fdt.Topology.DtmInstance)context.PopObject();
                    allocationResult = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse)context.PopObject();
                    fcdRef = (BrinoLin.Services.Extension.Fdt.Topology.DtmReference)context.PopObject();
                    getParentDtmsResult = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse)context.PopObject();
                    childAddedResult = (Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.ChildAddedResponse)context.PopObject();
                    result = (BrinoLin.Infrastructure.Exceptions.CoDIAException)context.PopObject();
                }

                // The highest resume position is 4, the release reply; cases 5 and 6 are reached
                // only by goto.
                if (context.ExecutionPosition > 4)
                    throw new ExecutionFinishedException();

                // The order is: 0 parent query, 1 allocation, 2 ChildAdded to the parent, 3 its
                // reply, 5 release, 4 release reply, 6 finish. Unlike the can-add-child sequence,
                // there is no frame check, so the parent is always asked.
                switch (context.ExecutionPosition)
                {
                    case 0:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        DbC.RequireMemberNotNull(this, this.DtmAccessServer);

                        // childAddedResult stays null unless case 3 receives a successful reply.
                        // Case 6 relies on this to decide whether to build a replacement response.
                        childAddedResult = null;

                        this.DtmAccessServer.GetParentDtmsRequest(context.RequestIdentifier, nestedCallHandle, DtmReference.CurrentDtmReference);

                        context.Yield();
                        // Resumes at case 1 with the parent reference. All four arguments,
                        // including parentUuid, are written back before the method returns.
                        if (context.WaitForResponse(1))
                        {
                            context.PushObject(result);
                            context.PushObject(childAddedResult);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(fcdRef);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(client);
                            context.SequenceParameters[0] = childType;
                            context.SequenceParameters[1] = parentUuid;
                            context.SequenceParameters[2] = parameters;
                            context.SequenceParameters[3] = nestedCallHandle;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        // Check if we could ask for parent DTM references
                        DbC.AssertResponseType(this, context, typeof(GetParentDtmsResponse));
                        // fcc_getParentDtmsRequest is a generated requests => check standard assets
                        DbC.AssertResponseSuccess(this, context);
                        // Process result, like removing responses from context etc.
                        getParentDtmsResult = context.ExecutionResult.Result as GetParentDtmsResponse;
                        // ParentDtm comes from a reply that passed the type and success
                        // assertions, and it is the DTM to allocate.
                        fcdRef = getParentDtmsResult.ParentDtm;
                        this.DtmAccessServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, fcdRef);

                        context.Yield();
                        // Resumes at case 2 with the allocation reply.
                        if (context.WaitForResponse(2))
                        {
                            context.PushObject(result);
                            context.PushObject(childAddedResult);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(fcdRef);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(client);
                            context.SequenceParameters[0] = childType;
                            context.SequenceParameters[1] = parentUuid;
                            context.SequenceParameters[2] = parameters;
                            context.SequenceParameters[3] = nestedCallHandle;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 2;

                    case 2:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could allocate the dtm instance
                        result = context.ExecutionResult.Result.ResponseCode;

                        // If allocation fails, control jumps to case 6 without a release, and case
                        // 6 wraps the error code in a new ChildAddedResponse.
                        if (result.IsSuccess())
                        {
                            // Use normal fcc_dtm_instance
                            allocationResult = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse;
                            fcdDtmInst = allocationResult.DtmInstance;

                            // An empty parentUuid is filled from the dataset. If the dataset's
                            // UUID is null or empty too, a new GUID is created and stored back
                            // into the dataset. For example, an empty argument and an empty
                            // dataset value lead to Guid.NewGuid(); the dataset then holds its
                            // string and ChildAddedRequest sends the same value. A non-empty
                            // parentUuid is sent unchanged, and the dataset is not touched.
                            if (parentUuid == Guid.Empty)
                            {
                                // Take the UUID from the Dataset
                                parentUuid = string.IsNullOrEmpty(_dataset.Container.Uuid.Value) ? Guid.Empty : new Guid(_dataset.Container.Uuid.Value);
                                if (parentUuid == Guid.Empty)
                                {
                                    // Create temporary uuid
                                    parentUuid = Guid.NewGuid();
                                    // Guid.ToString() writes the hyphenated 32-digit form, which
                                    // new Guid(string) in the can-add-child sequence can parse
                                    // back.
                                    _dataset.Container.Uuid.Value = parentUuid.ToString();
                                }
                            }

                            client = CreateDirectFcdTopologyServerProxy(fcdDtmInst, nestedCallHandle);
                            // Sends the child type, the resolved parentUuid and the caller's
                            // parameters. The parameters are passed through without being checked
                            // or changed.
                            client.ChildAddedRequest(context.RequestIdentifier, childType, parentUuid, parameters);

                            context.Yield();
                            // The suspension writes the possibly generated parentUuid into
                            // SequenceParameters[1], so later resumptions get the same value. The
                            // sequence resumes at case 3.
                            if (context.WaitForResponse(3))
                            {
                                context.PushObject(result);
                                context.PushObject(childAddedResult);
                                context.PushObject(getParentDtmsResult);
                                context.PushObject(fcdRef);
                                context.PushObject(allocationResult);
                                context.PushObject(fcdDtmInst);
                                context.PushObject(client);
                                context.SequenceParameters[0] = childType;
                                context.SequenceParameters[1] = parentUuid;
                                context.SequenceParameters[2] = parameters;
                                context.SequenceParameters[3] = nestedCallHandle;
                                break;
                            }
                            else
                            {
                                context.BreakAfterYield = true;
                            }
                            goto case 3;
                        }
                        goto case 6;

                    case 3:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could report the added child
                        DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.ChildAddedResponse));

                        // Process result, like removing responses from context etc.
                        result = context.ExecutionResult.Result.ResponseCode;

                        // result takes the parent's code even on failure. The response object is
                        // kept only when the execution result reports success; otherwise case 6
                        // builds a replacement.
                        if (context.ExecutionResult.IsSuccessful())
                        {
                            // The double `as` gives null when the reply is not of this
                            // ChildAddedResponse type. Case 6 then treats that the same as a
                            // failure.
                            childAddedResult = context.ExecutionResult.Result as FcdTopologyClientData.ChildAddedResponse as Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.ChildAddedResponse;
                        }
                        // Both outcomes go on to the release in case 5.
                        goto case 5;

                    case 5:
                        // Releases the instance allocated in case 2. Case 5 is entered only by
                        // goto, and its reply resumes at case 4.
                        this.DtmAccessServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, fcdDtmInst);

                        context.Yield();
                        if (context.WaitForResponse(4))
                        {
                            context.PushObject(result);
                            context.PushObject(childAddedResult);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(fcdRef);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(client);
                            context.SequenceParameters[0] = childType;
                            context.SequenceParameters[1] = parentUuid;
                            context.SequenceParameters[2] = parameters;
                            context.SequenceParameters[3] = nestedCallHandle;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 4;

                    case 4:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could release DTM instance
                        DbC.AssertResponseType(this, context, typeof(ReleaseDtmInstanceResponse));
                        // generated ReleaseDtmInstance requests may fail => check standard assets
                        DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
                        // A failed release only produces a warning, so result keeps the parent's
                        // ChildAdded code.
                        goto case 6;

                    case 6:
                        // Callers always receive a ChildAddedResponse. When no reply was kept, one
                        // is built from the request identifier, the current result and null. For
                        // example, a failed allocation arrives here with childAddedResult null and
                        // result holding the allocation error.
                        if (childAddedResult == null)
                            childAddedResult = new FcdTopologyClientData.ChildAddedResponse(context.RequestIdentifier, result, null);

                        // Set and Finish result
                        context.SetSequenceResult(childAddedResult);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                }
            }
            else
            {
                throw new ExecutionNotStartedException();
            }
        }


        /// <inheritdoc />
        private void Sequence_ExecuteChildRemovedRequest_Impl(SequenceContext context, Guid childUuid, NestedCallHandle nestedCallHandle)
        {
            // Six locals survive suspensions on the object stack, pushed in the order result to
            // client and popped in reverse.
            CoDIAException result = null;
            GetParentDtmsResponse getParentDtmsResult = null;
            DtmReference fcdRef = null;
            AllocateDtmInstanceResponse allocationResult = null;
            DtmInstance fcdDtmInst = null;
            IFcdTopologyServer client = null;

            if (context.ExecutionPosition >= 0)
            {
                context.ExecutionState = SequenceContext.SequenceExecutionState.Wait;
                if (context.ExecutionPosition > 0)
                {
                    client = (Briririx.Services.Application.Topology.IFcdTopologyServer)context.PopObject();
                    fcdDtmInst = (BrinoLin.Services.Extension.Fdt.Topology.DtmInstance)context.PopObject();
                    allocationResult = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse)context.PopObject();
                    fcdRef = (BrinoLin.Services.Extension.Fdt.Topology.DtmReference)context.PopObject();
                    getParentDtmsResult = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse)context.PopObject();
                    result = (BrinoLin.Infrastructure.Exceptions.CoDIAException)context.PopObject();
                }

                // Resume positions run from 1 to 6; cases 7 and 8 are reached only by goto.
                if (context.ExecutionPosition > 6)
                    throw new ExecutionFinishedException();

                // The order is: 0 lock dataset, 1 lock reply then parent query, 2 allocation, 3
                // ChildRemoved to the parent, 4 its reply then release, 5 release reply, 7 unlock,
                // 6 unlock reply, 8 finish.
                switch (context.ExecutionPosition)
                {
                    case 0:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        DbC.RequireMemberNotNull(this, this.DtmAccessServer);

                        // Locks the dataset before the parent is contacted. Every path after a
                        // successful lock passes the unlock in case 7.
                        this.DataSyncServer.LockDatasetRequest(context.RequestIdentifier);

                        context.Yield();
                        if (context.WaitForResponse(1))
                        {
                            context.PushObject(result);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(fcdRef);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(client);
                            context.SequenceParameters[0] = childUuid;
                            context.SequenceParameters[1] = nestedCallHandle;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        // Check if lock was successful
                        DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService.DataSynchronizationClientData.LockDatasetResponse));

                        // Process result, like removing responses from context etc.
                        result = context.ExecutionResult.Result.ResponseCode;

                        // If the lock fails, nothing is held. Control skips both the parent
                        // exchange and the unlock, and finishes at case 8 with the lock's error
                        // code.
                        if (result.IsSuccess())
                        {
                            this.DtmAccessServer.GetParentDtmsRequest(context.RequestIdentifier, nestedCallHandle, DtmReference.CurrentDtmReference);

                            context.Yield();
                            // Resumes at case 2 with the parent reference. The lock's success code
                            // stays in result until the allocation reply replaces it.
                            if (context.WaitForResponse(2))
                            {
                                context.PushObject(result);
                                context.PushObject(getParentDtmsResult);
                                context.PushObject(fcdRef);
                                context.PushObject(allocationResult);
                                context.PushObject(fcdDtmInst);
                                context.PushObject(client);
                                context.SequenceParameters[0] = childUuid;
                                context.SequenceParameters[1] = nestedCallHandle;
                                break;
                            }
                            else
                            {
                                context.BreakAfterYield = true;
                            }
                            goto case 2;
                        }
                        goto case 8;

                    case 2:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if we could ask for parent DTM references
                        DbC.AssertResponseType(this, context, typeof(GetParentDtmsResponse));
                        // fcc_getParentDtmsRequest is a generated requests => check standard assets
                        DbC.AssertResponseSuccess(this, context);
                        // Process result, like removing responses from context etc.
                        getParentDtmsResult = context.ExecutionResult.Result as GetParentDtmsResponse;
                        // The reply passed the type and success assertions, and its ParentDtm is
                        // the DTM to allocate.
                        fcdRef = getParentDtmsResult.ParentDtm;
                        this.DtmAccessServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, fcdRef);

                        context.Yield();
                        if (context.WaitForResponse(3))
                        {
                            context.PushObject(result);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(fcdRef);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(client);
                            context.SequenceParameters[0] = childUuid;
                            context.SequenceParameters[1] = nestedCallHandle;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 3;

                    case 3:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could allocate the dtm instance
                        result = context.ExecutionResult.Result.ResponseCode;

                        // If allocation fails, the proxy and the release are skipped, but control
                        // still goes to case 7 to unlock. The allocation error code is the result.
                        if (result.IsSuccess())
                        {
                            // Use normal fcc_dtm_instance
                            allocationResult = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse;
                            fcdDtmInst = allocationResult.DtmInstance;
                            client = CreateDirectFcdTopologyServerProxy(fcdDtmInst, nestedCallHandle);
                            // Sends only the child's UUID. This sequence neither reads nor writes
                            // the dataset's UUID.
                            client.ChildRemovedRequest(context.RequestIdentifier, childUuid);

                            context.Yield();
                            if (context.WaitForResponse(4))
                            {
                                context.PushObject(result);
                                context.PushObject(getParentDtmsResult);
                                context.PushObject(fcdRef);
                                context.PushObject(allocationResult);
                                context.PushObject(fcdDtmInst);
                                context.PushObject(client);
                                context.SequenceParameters[0] = childUuid;
                                context.SequenceParameters[1] = nestedCallHandle;
                                break;
                            }
                            else
                            {
                                context.BreakAfterYield = true;
                            }
                            goto case 4;
                        }
                        goto case 7;

                    case 4:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could ask for child removed
                        DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.ChildRemovedResponse));
                        // Process result, like removing responses from context etc.
                        result = context.ExecutionResult.Result.ResponseCode;

                        // The parent's ChildRemoved code is now the result, and the release
                        // follows without checking it.
                        this.DtmAccessServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, fcdDtmInst);

                        context.Yield();
                        if (context.WaitForResponse(5))
                        {
                            context.PushObject(result);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(fcdRef);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(client);
                            context.SequenceParameters[0] = childUuid;
                            context.SequenceParameters[1] = nestedCallHandle;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 5;

                    case 5:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could release DTM instance
                        DbC.AssertResponseType(this, context, typeof(ReleaseDtmInstanceResponse));
                        // generated ReleaseDtmInstance requests may fail => check standard assets
                        DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
                        // A failed release only produces a warning, and the unlock still follows.
                        goto case 7;

                    case 7:
                        // Case 7 is entered only by goto. Its unlock reply resumes at case 6,
                        // whose label sits below this case.
                        this.DataSyncServer.UnlockDatasetRequest(context.RequestIdentifier);

                        context.Yield();
                        if (context.WaitForResponse(6))
                        {
                            context.PushObject(result);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(fcdRef);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(client);
                            context.SequenceParameters[0] = childUuid;
                            context.SequenceParameters[1] = nestedCallHandle;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 6;

                    case 6:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you unlocked the dataset
                        DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
                        // A failed unlock is asserted rather than only warned about. It does not
                        // change result.
                        DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
                        goto case 8;

                    // The result is the last code assigned: the lock error, the allocation error,
                    // or the parent's ChildRemoved code.
                    case 8:
                        // Set and Finish result
                        context.SetSequenceResult(result);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                }
            }
            else
            {
                throw new ExecutionNotStartedException();
            }
        }


        /// <inheritdoc />
        private void Sequence_ExecutePrivateParametersChangedRequest_Impl(SequenceContext context, FcdDtmParameters newParameters)
        {
            // Five locals survive suspensions. No parent reference is kept, because ParentDtm is
            // read straight from the stored reply.
            CoDIAException result = null;
            GetParentDtmsResponse getParentDtmsResult = null;
            AllocateDtmInstanceResponse allocationResult = null;
            DtmInstance fcdDtmInst = null;
            IFcdTopologyServer client = null;

            if (context.ExecutionPosition >= 0)
            {
                context.ExecutionState = SequenceContext.SequenceExecutionState.Wait;
                if (context.ExecutionPosition > 0)
                {
                    client = (Briririx.Services.Application.Topology.IFcdTopologyServer)context.PopObject();
                    fcdDtmInst = (BrinoLin.Services.Extension.Fdt.Topology.DtmInstance)context.PopObject();
                    allocationResult = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse)context.PopObject();
                    getParentDtmsResult = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse)context.PopObject();
                    result = (BrinoLin.Infrastructure.Exceptions.CoDIAException)context.PopObject();
                }

                // The highest resume position is 4, the release reply; case 5 is reached only by
                // goto.
                if (context.ExecutionPosition > 4)
                    throw new ExecutionFinishedException();

                // The order is: 0 parent query, 1 allocation, 2 PrivateParametersChanged to the
                // parent, 3 its reply then release, 4 release reply, 5 finish. This sequence has
                // no nested call handle and passes null wherever the other sequences pass theirs.
                switch (context.ExecutionPosition)
                {
                    case 0:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        DbC.RequireMemberNotNull(this, this.DtmAccessServer);

                        this.DtmAccessServer.GetParentDtmsRequest(context.RequestIdentifier, null, DtmReference.CurrentDtmReference);

                        context.Yield();
                        if (context.WaitForResponse(1))
                        {
                            context.PushObject(result);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(client);
                            context.SequenceParameters[0] = newParameters;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if we could ask for parent DTM references
                        DbC.AssertResponseType(this, context, typeof(GetParentDtmsResponse));

                        // Process result, like removing responses from context etc.
                        getParentDtmsResult = context.ExecutionResult.Result as GetParentDtmsResponse;
                        result = context.ExecutionResult.Result.ResponseCode;
                        // Unlike the other sequences, a failed parent query is not asserted here.
                        // Its code becomes the result, and control finishes at case 5.
                        if (result.IsSuccess())
                        {
                            this.DtmAccessServer.AllocateDtmInstanceRequest(context.RequestIdentifier, null, getParentDtmsResult.ParentDtm);

                            context.Yield();
                            if (context.WaitForResponse(2))
                            {
                                context.PushObject(result);
                                context.PushObject(getParentDtmsResult);
                                context.PushObject(allocationResult);
                                context.PushObject(fcdDtmInst);
                                context.PushObject(client);
                                context.SequenceParameters[0] = newParameters;
                                break;
                            }
                            else
                            {
                                context.BreakAfterYield = true;
                            }
                            goto case 2;
                        }
                        goto case 5;

                    case 2:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Process result, like removing responses from context etc.
                        result = context.ExecutionResult.Result.ResponseCode;

                        // If allocation fails, control finishes directly at case 5 with no
                        // release, and the allocation code is the result.
                        if (result.IsSuccess())
                        {
                            // Use normal fcc_dtm_instance
                            allocationResult = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse;
                            fcdDtmInst = allocationResult.DtmInstance;
                            client = CreateDirectFcdTopologyServerProxy(fcdDtmInst, null);
                            // The UUID comes from newParameters.Uuid, so newParameters must be
                            // non-null by this point; the dataset is not involved.
                            client.PrivateParametersChangedRequest(context.RequestIdentifier, newParameters.Uuid, newParameters);

                            context.Yield();
                            if (context.WaitForResponse(3))
                            {
                                context.PushObject(result);
                                context.PushObject(getParentDtmsResult);
                                context.PushObject(allocationResult);
                                context.PushObject(fcdDtmInst);
                                context.PushObject(client);
                                context.SequenceParameters[0] = newParameters;
                                break;
                            }
                            else
                            {
                                context.BreakAfterYield = true;
                            }
                            goto case 3;
                        }
                        goto case 5;

                    case 3:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could ask for PrivateParametersChanged
                        DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.PrivateParametersChangedResponse));
                        // The parent's response code is kept as the result before the instance is
                        // released.
                        result = context.ExecutionResult.Result.ResponseCode;

                        this.DtmAccessServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, null, fcdDtmInst);

                        context.Yield();
                        // Resumes at case 4 with the release reply.
                        if (context.WaitForResponse(4))
                        {
                            context.PushObject(result);
                            context.PushObject(getParentDtmsResult);
                            context.PushObject(allocationResult);
                            context.PushObject(fcdDtmInst);
                            context.PushObject(client);
                            context.SequenceParameters[0] = newParameters;
                            break;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                        }
                        goto case 4;

                    case 4:
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Check if you could release DTM instance
                        DbC.AssertResponseType(this, context, typeof(ReleaseDtmInstanceResponse));
                        // generated ReleaseDtmInstance requests may fail => check standard assets
                        DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
                        // A failed release only produces a warning, so result keeps the parent's
                        // code.
                        goto case 5;

                    case 5:
                        // Set and Finish result
                        context.SetSequenceResult(result);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                }
            }
            else
            {
                throw new ExecutionNotStartedException();
            }
        }

        // The sequences above run from their context's parameters (the base calls them with a new
        // context): each override starts its sequence, whose proxy hands the parameters on.
        protected override void Sequence_ExecuteCanAddChildRequest(SequenceContext context, EnumFcdChildDescription[] children, NestedCallHandle nestedCallHandle) =>
            Start(context, Sequence_ExecuteCanAddChildRequest_Proxy, children, nestedCallHandle);

        /// <summary>
        /// Unpacks index 0 as the child type array and index 1 as the nested call handle. A stored
        /// value of another type makes the cast throw InvalidCastException.
        /// </summary>
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ExecuteCanAddChildRequest_Proxy(SequenceContext context) =>
            Sequence_ExecuteCanAddChildRequest_Impl(context, (EnumFcdChildDescription[])context.SequenceParameters[0], (NestedCallHandle)context.SequenceParameters[1]);

        /// <summary>
        /// The argument order childType, parentUuid, parameters, nestedCallHandle must match
        /// indices 0 to 3, which the proxy reads and the suspension blocks write.
        /// </summary>
        protected override void Sequence_ExecuteChildAddedRequest(SequenceContext context, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters parameters, NestedCallHandle nestedCallHandle) =>
            Start(context, Sequence_ExecuteChildAddedRequest_Proxy, childType, parentUuid, parameters, nestedCallHandle);

        /// <summary>
        /// Index 1 can hold a UUID generated in case 2, because that case writes parentUuid back
        /// before suspending.
        /// </summary>
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ExecuteChildAddedRequest_Proxy(SequenceContext context) =>
            Sequence_ExecuteChildAddedRequest_Impl(context, (EnumFcdChildDescription)context.SequenceParameters[0], (Guid)context.SequenceParameters[1], (FcdDtmParameters)context.SequenceParameters[2], (NestedCallHandle)context.SequenceParameters[3]);

        /// <summary>
        /// Arguments go in the order childUuid then nestedCallHandle, matching indices 0 and 1.
        /// </summary>
        protected override void Sequence_ExecuteChildRemovedRequest(SequenceContext context, Guid childUuid, NestedCallHandle nestedCallHandle) =>
            Start(context, Sequence_ExecuteChildRemovedRequest_Proxy, childUuid, nestedCallHandle);

        /// <summary>
        /// Unboxing index 0 as Guid fails if it holds null or another type.
        /// </summary>
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ExecuteChildRemovedRequest_Proxy(SequenceContext context) =>
            Sequence_ExecuteChildRemovedRequest_Impl(context, (Guid)context.SequenceParameters[0], (NestedCallHandle)context.SequenceParameters[1]);

        /// <summary>
        /// The only argument is newParameters, at index 0.
        /// </summary>
        protected override void Sequence_ExecutePrivateParametersChangedRequest(SequenceContext context, FcdDtmParameters newParameters) =>
            Start(context, Sequence_ExecutePrivateParametersChangedRequest_Proxy, newParameters);

        /// <summary>
        /// Casts index 0 back to FcdDtmParameters for the state machine, whose case 2 then
        /// dereferences it.
        /// </summary>
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ExecutePrivateParametersChangedRequest_Proxy(SequenceContext context) =>
            Sequence_ExecutePrivateParametersChangedRequest_Impl(context, (FcdDtmParameters)context.SequenceParameters[0]);

        /// <summary>
        /// Starts a sequence. A null context is replaced by a new one and a disposed context is
        /// rejected. The proxy is then recorded as the context's sequence function, and
        /// CoRoutine.ExecuteSequence runs it with the given arguments.
        /// </summary>
        private static void Start(SequenceContext context, SequenceFunction proxy, params object[] parameters)
        {
            // The replacement context exists only inside this method, so a caller that passed null
            // keeps no reference to it.
            if (context == null)
                context = new SequenceContext();
            // A context that has been disposed cannot be reused. The caller must pass a new
            // context or null to run the sequence again.
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            // The proxy is registered rather than the _Impl method, so each resumption can get its
            // arguments back from the context alone.
            context.ContextInformation.SequenceFunction = proxy;
            CoRoutine.ExecuteSequence(context, parameters);
        }
    }
}

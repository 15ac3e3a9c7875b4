/*
 * Reacts to topology events for the device's children and keeps the parameters dataset in step
 * with them. Synchronous overrides decide which child types are allowed, which may have
 * sub-children and which may exist only once, with the single DM-AM child tracked by the UUID
 * string stored in _dataset.DmamUuid. Four request handlers run as resumable sequences: each
 * override packs its arguments into a SequenceContext, a proxy unpacks them, and the
 * implementation forwards the request to the device-model topology server, suspending between
 * steps and resuming from context.ExecutionPosition. After a child is added or removed,
 * CheckDmamOnlyInTopology recomputes whether the DM-AM is the only entry in the topology.
 */
using System;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;
using CoDIA;
using BrinoLin.BasicDataTypes;
using AlleLix;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;

using Briririx.DataTypes;
using Briririx.Alvatec.FdtAdapter;

namespace Briririx.Alvatec.FdtAdapter
{
    public class AlvatecTopologyEventsServer : TopologyEventsServerBase
    {
        private const string SequenceContextDisposedMessage =
            "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.";

        private IFcdTopologyServer _devModelTopologyServer;
        /// <summary>
        /// Shared dataset holding the stored DM-AM UUID, the UUID-to-DTM reference table and the
        /// DM-AM-only flag; every single-instance decision here reads or writes it.
        /// </summary>
        private readonly AlvatecFdtParametersAdapterDataset _dataset;

        public AlvatecTopologyEventsServer(string sequenceDomain, IUuid2DtmReferenceCache uuid2DtmReference, 
            AlvatecFdtParametersAdapterDataset dataset)
            : base(sequenceDomain, uuid2DtmReference)
        {
            _dataset = dataset;
        }
        public void SetDeviceModelTopologyServer(IFcdTopologyServer server)
        {
            // The server can be set only once and never to null; the add-check, add, remove and
            // parameter-change sequences require it before they forward anything.
            DbC.RequireParameterNotNull(this, server);
            DbC.Require(this, _devModelTopologyServer == null, "Cannot set IFcdTopologyServer twice");
            _devModelTopologyServer = server;
        }

        /// <summary>
        /// Channels and the DM-AM are the two child types accepted; any other type is rejected.
        /// </summary>
        protected override bool IsChildTypeSupported(EnumFcdChildDescription childType)
        {
            if (childType == EnumFcdChildDescription.EnumDtmChildChannel)
                return true;

            if (childType == EnumFcdChildDescription.EnumDtmChildDmam)
                return true;

            return false;
        }

        /// <summary>
        /// Only channels may carry children of their own, so a DM-AM is always a leaf.
        /// </summary>
        protected override bool CanChildTypeHaveSubChildren(EnumFcdChildDescription childType)
        {
            if (childType == EnumFcdChildDescription.EnumDtmChildChannel)
                return true;
            return false;
        }

        /// <summary>
        /// The DM-AM is the one child type limited to a single instance, while channels may be
        /// added repeatedly.
        /// </summary>
        protected override bool IsSingleInstanceChildType(EnumFcdChildDescription childType)
        {
            if (childType == EnumFcdChildDescription.EnumDtmChildDmam)
                return true;

            return false;
        }

        protected override bool IsSingleInstanceChild(Guid uuid)
        {
            // Guid.Empty is never reported as the single-instance child. Any other UUID is
            // formatted with Guid.ToString and compared as text to the stored value, which
            // SingleInstanceChildAdded writes with the same formatting, so both sides use the same
            // form.
            if (uuid != Guid.Empty)
            {
                string searchUuid = uuid.ToString();
                return _dataset.DmamUuid.Value == searchUuid;
            }

            return false;
        }

        protected override CoDIAException CanAddSingleInstanceChildType(EnumFcdChildDescription childType)
        {
            // Succeeds only for the DM-AM type while no DM-AM UUID is stored. With a DM-AM already
            // attached, DmamUuid has a non-zero length and the error is returned; any other type
            // asked here gets the same error.
            if ((childType == EnumFcdChildDescription.EnumDtmChildDmam) && (_dataset.DmamUuid.Value.Length == 0))
                return CoDIAException.Success;
            return new CoDIAException("Can only add one DM-AM");
        }

        protected override FcdDtmParameters SingleInstanceChildAdded(EnumFcdChildDescription childType, Guid uuid)
        {
            // The caller must pass the DM-AM type and a real UUID; a different type or Guid.Empty
            // fails the assertion.
            DbC.Assert(this, childType == EnumFcdChildDescription.EnumDtmChildDmam ,"Invalid child type");
            DbC.Assert(this, uuid != Guid.Empty, "Invalid child uuid");
            // Under one specific frame name the already-attached check is skipped, so an existing
            // stored DM-AM UUID is overwritten by the new one.
            if(FrameName != "FieldMate")
                DbC.Assert(this, _dataset.DmamUuid.Value.Length == 0, "Already a DM-AM attached");

            // Once recorded here, IsSingleInstanceChild matches this UUID and
            // CanAddSingleInstanceChildType refuses a further DM-AM.
            _dataset.DmamUuid.Value = uuid.ToString();

            // Returns parameters for the new DM-AM carrying its UUID and the fixed label passed
            // here.
            return new FcdDmamParameters(uuid, "DM-AM");
        }
        protected override CoDIAException SingleInstanceChildRemoved(Guid uuid)
        {
            // The UUID must match the stored one and a DM-AM must be recorded; clearing the value
            // lets a DM-AM be added again.
            DbC.Assert(this, _dataset.DmamUuid.Value == uuid.ToString() && _dataset.DmamUuid.Value.Length != 0,
                "Invalid child UUID");
            _dataset.DmamUuid.Value = string.Empty;

            return CoDIAException.Success;
        }

        private void Sequence_ExecuteCanAddChildRequest_Impl_A238483C(SequenceContext context, EnumFcdChildDescription[] children, NestedCallHandle nestedCallHandle)
        {
            // Holds the topology server's reply; it is pushed before each suspension and popped on
            // every resumption after step 0, so it survives between calls.
            Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.CanAddChildResponse results = default(Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.CanAddChildResponse);
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
                results = (Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.CanAddChildResponse)context.PopObject();
            // Valid positions are 0 to 2; a larger one means the sequence has already finished.
            if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();

            int position = context.ExecutionPosition;
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.RequireMemberNotNull(this, _devModelTopologyServer);
                // Asks the topology server whether the listed child types can be added, passing
                // Guid.Empty as the parent UUID.
                _devModelTopologyServer.CanAddChildRequest(context.RequestIdentifier, children, Guid.Empty);
                context.Yield();
                // True means the reply is pending, so results is saved and the method returns,
                // expecting to resume at position 1; false means it continues straight into step 1
                // in this call.
                if (context.WaitForResponse(1))
                {
                    context.PushObject(results);
                    return;
                }
                context.BreakAfterYield = true;
                position = 1;
            }
            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.AssertResponseType(this, context, typeof(Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.CanAddChildResponse));
                results = context.ExecutionResult.Result as Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.CanAddChildResponse;
                // A reply with an error message is shown to the user before finishing. Without a
                // message, position stays 1, the display step is skipped and the reply is returned
                // at once.
                if (results.ErrorMessage != null)
                {
                    // The title is left empty and the reply's message becomes the dialog text.
                    MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier, LocalizedStringValue.Empty, new LocalizedStringValue(results.ErrorMessage));
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        context.PushObject(results);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 2;
                }
            }
            if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // The dialog's reply is only type-checked; results still holds the topology
                // server's reply.
                DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowErrorMessageResponse));
            }
            // The topology server's reply becomes the sequence result whether or not an error was
            // shown.
            context.SetSequenceResult(results);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ExecuteCanAddChildRequest_Proxy_A238483C(SequenceContext context)
        {
            // Index 0 is the child-type array and index 1 the nested call handle, in the order the
            // override packs them.
            object[] parameters = context.SequenceParameters;
            Sequence_ExecuteCanAddChildRequest_Impl_A238483C(context, (EnumFcdChildDescription[])parameters[0], (NestedCallHandle)parameters[1]);
        }

        protected override void Sequence_ExecuteCanAddChildRequest(SequenceContext context, EnumFcdChildDescription[] children, NestedCallHandle nestedCallHandle)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ExecuteCanAddChildRequest_Proxy_A238483C);
            // A null context starts a new sequence, while a disposed one throws because it cannot
            // run again.
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[] { children, nestedCallHandle });
        }

        private void Sequence_ExecuteChildAddedRequest_Impl_7690432C(SequenceContext context, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters parameters, NestedCallHandle nestedCallHandle)
        {
            // This handler keeps no local state across the suspension, so nothing is pushed or
            // popped, and positions 0 and 1 are the only valid ones.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
            if (context.ExecutionPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.RequireMemberNotNull(this, _devModelTopologyServer);
                // Forwards the child type, parent UUID and parameters unchanged to the topology
                // server.
                _devModelTopologyServer.ChildAddedRequest(context.RequestIdentifier, childType, parentUuid, parameters);
                context.Yield();
                if (context.WaitForResponse(1)) return;
                context.BreakAfterYield = true;
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.AssertResponseType(this, context, typeof(Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.ChildAddedResponse));
            // The ChildAddedResponse object itself becomes the sequence result.
            context.SetSequenceResult(context.ExecutionResult.Result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ExecuteChildAddedRequest_Proxy_7690432C(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            // Indices 0 to 3 are child type, parent UUID, parameters and nested call handle,
            // matching the array packed in Sequence_ExecuteChildAddedRequest.
            Sequence_ExecuteChildAddedRequest_Impl_7690432C(context, (EnumFcdChildDescription)sequenceParameters[0], (Guid)sequenceParameters[1], (FcdDtmParameters)sequenceParameters[2], (NestedCallHandle)sequenceParameters[3]);
        }

        protected override void Sequence_ExecuteChildAddedRequest(SequenceContext context, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters parameters, NestedCallHandle nestedCallHandle)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ExecuteChildAddedRequest_Proxy_7690432C);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[] { childType, parentUuid, parameters, nestedCallHandle });
        }

        private void Sequence_ExecuteChildRemovedRequest_Impl_EE24577F(SequenceContext context, Guid childUuid, NestedCallHandle nestedCallHandle)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
            if (context.ExecutionPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.RequireMemberNotNull(this, _devModelTopologyServer);
                // Forwards only the child UUID. No sequence result is set; the sequence finishes
                // once the reply checks as a ChildRemovedResponse.
                _devModelTopologyServer.ChildRemovedRequest(context.RequestIdentifier, childUuid);
                context.Yield();
                if (context.WaitForResponse(1)) return;
                context.BreakAfterYield = true;
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.AssertResponseType(this, context, typeof(Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.ChildRemovedResponse));
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ExecuteChildRemovedRequest_Proxy_EE24577F(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ExecuteChildRemovedRequest_Impl_EE24577F(context, (Guid)parameters[0], (NestedCallHandle)parameters[1]);
        }

        protected override void Sequence_ExecuteChildRemovedRequest(SequenceContext context, Guid childUuid, NestedCallHandle nestedCallHandle)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ExecuteChildRemovedRequest_Proxy_EE24577F);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[] { childUuid, nestedCallHandle });
        }

        private void Sequence_ExecutePrivateParametersChangedRequest_Impl_AA5AB43A(SequenceContext context, FcdDtmParameters newParameters)
        {
            // Holds the lock response code and is carried across suspensions on the context's
            // object stack, as in the other multi-step handlers.
            CoDIAException result = default(CoDIAException);
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
                result = (CoDIAException)context.PopObject();
            if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();

            int position = context.ExecutionPosition;
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // Step 0 locks the dataset and steps 1 and 2 forward the change and unlock it; the
                // unlock reply is checked after resuming at position 3.
                _dataSync.LockDatasetRequest(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(result);
                    return;
                }
                context.BreakAfterYield = true;
                position = 1;
            }
            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService.DataSynchronizationClientData.LockDatasetResponse));
                result = ((BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService.DataSynchronizationClientData.LockDatasetResponse)context.ExecutionResult.Result).ResponseCode;
                // If the lock fails the sequence ends here, so nothing is forwarded and no unlock
                // is requested.
                if (!result.IsSuccess())
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                DbC.RequireMemberNotNull(this, _devModelTopologyServer);
                // The UUID passed as the old one is the new parameters' own Uuid, so the
                // parameters must carry the child's existing UUID.
                _devModelTopologyServer.PrivateParametersChangedRequest(context.RequestIdentifier, newParameters.Uuid, newParameters);
                context.Yield();
                if (context.WaitForResponse(2))
                {
                    context.PushObject(result);
                    return;
                }
                context.BreakAfterYield = true;
                position = 2;
            }
            if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.AssertResponseType(this, context, typeof(Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.PrivateParametersChangedResponse));
                // The unlock is requested only after the change reply arrives, so the dataset
                // stays locked for the whole forward.
                _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(3))
                {
                    context.PushObject(result);
                    return;
                }
                context.BreakAfterYield = true;
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService.DataSynchronizationClientData.UnlockDatasetResponse));
            // A failed unlock fails this assertion instead of being returned as a result.
            DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ExecutePrivateParametersChangedRequest_Proxy_AA5AB43A(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ExecutePrivateParametersChangedRequest_Impl_AA5AB43A(context, (FcdDtmParameters)parameters[0]);
        }

        protected override void Sequence_ExecutePrivateParametersChangedRequest(SequenceContext context, FcdDtmParameters newParameters)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ExecutePrivateParametersChangedRequest_Proxy_AA5AB43A);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[] { newParameters });
        }

        /// <summary>
        /// Both adding and removing a child re-evaluate the DM-AM-only flag, so it follows the
        /// current reference table.
        /// </summary>
        protected override void ChildAdded()
        {
            CheckDmamOnlyInTopology();
        }

        protected override void ChildRemoved()
        {
            CheckDmamOnlyInTopology();
        }

        /// <summary>
        /// Example: with a DM-AM UUID stored and one row in Uuid2DtmReferences the flag becomes
        /// true; a second row makes it false; with no DM-AM stored it is false whatever the count.
        /// </summary>
        public void CheckDmamOnlyInTopology()
        {
            // Check if ONLY the DM-AM is in the topology! Remember the UUID of the dataitemlist is also in this table!
            if (_dataset.DmamUuid.Value.Length != 0 && _dataset.Uuid2DtmReferences.Table.Count == 1)
                _dataset.DmamOnlyInTopology.Value = true;
            else
                _dataset.DmamOnlyInTopology.Value = false;

            // The new flag value and the table count are logged, and TransactionFinished is called
            // on ToplevelTreenode only after the flag has been written.
            Log.Info(this, "CheckDmamOnlyInTopology: " + _dataset.DmamOnlyInTopology.Value + " Uuid2DtmReferences: " +
                    _dataset.Uuid2DtmReferences.Table.Count);
            _dataset.ToplevelTreenode.TransactionFinished();
        }
    }
}

/*
 * Handles the private-parameters-changed notification for a parent in the device topology as a
 * resumable sequence. The override packs its arguments into a SequenceContext, a proxy unpacks
 * them, and the implementation runs three steps: lock the dataset, forward the change to the
 * device-model topology server, then unlock. Between steps the method returns to the coroutine
 * runner and resumes from context.ExecutionPosition, carrying the lock result on the context's
 * object stack. The topology server must be injected once through SetDeviceModelTopologyServer
 * before the forwarding step runs, and only channel children are accepted.
 */
using System;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;
using CoDIA;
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
    public class AlvatecFcdParentServer : FcdParentServerBase
    {
        /// <summary>
        /// Thrown with the exception when a caller passes a context that is already disposed,
        /// telling them to pass a new context or null instead.
        /// </summary>
        private const string SequenceContextDisposedMessage =
            "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.";

        /// <summary>
        /// Stays null until SetDeviceModelTopologyServer runs; the parameter-change sequence
        /// forwards the change through it.
        /// </summary>
        private IFcdTopologyServer _devModelTopologyServer;

        public AlvatecFcdParentServer(string sequenceDomain, IUuid2DtmReferenceCache uuid2DtmReference)
            : base(sequenceDomain,uuid2DtmReference, false, true)
        {
        }
        public void SetDeviceModelTopologyServer(IFcdTopologyServer server)
        {
            // Null is rejected and a second call fails the contract, so the server reference
            // cannot be swapped once it is set.
            DbC.RequireParameterNotNull(this, server);
            DbC.Require(this, _devModelTopologyServer == null, "Cannot set IFcdTopologyServer twice");
            _devModelTopologyServer = server;
        }


        private void Sequence_ExecutePrivateParametersChanged_Impl_7C13C22F(SequenceContext context, Guid oldUuid, FcdDtmParameters newParameters)
        {
            // Holds the lock response code; it is pushed onto the context before each suspension
            // and popped on every resumption after step 0, so it survives the method returning
            // between steps.
            CoDIAException result = default(CoDIAException);
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
                result = (CoDIAException)context.PopObject();
            // Valid steps are 0 to 3; any higher position means the sequence has already run to
            // the end.
            if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();

            int position = context.ExecutionPosition;
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DataSyncServer.LockDatasetRequest(context.RequestIdentifier);
                context.Yield();
                // True means the reply is pending, so result is saved and the method returns,
                // expecting to resume at position 1; false means it falls straight into step 1 in
                // this same call with BreakAfterYield set.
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
                // The lock reply's response code becomes the result that later resumptions carry.
                result = ((BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService.DataSynchronizationClientData.LockDatasetResponse)context.ExecutionResult.Result).ResponseCode;
                // A failed lock ends the sequence here, so the change is not forwarded and no
                // unlock is requested.
                if (!result.IsSuccess())
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                // Forwards the old UUID and the new parameters unchanged, so
                // _devModelTopologyServer must already be set at this point.
                _devModelTopologyServer.PrivateParametersChangedRequest(context.RequestIdentifier, oldUuid, newParameters);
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
                // The unlock is requested only after the topology server's reply has arrived, so
                // the dataset stays locked for the whole forward.
                DataSyncServer.UnlockDatasetRequest(context.RequestIdentifier);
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
            // An unsuccessful unlock reply fails this assertion rather than being returned to the
            // caller.
            DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_ExecutePrivateParametersChanged_Proxy_7C13C22F(SequenceContext context)
        {
            // Index 0 is the old UUID and index 1 the new parameters, matching the array packed in
            // Sequence_ExecutePrivateParametersChanged.
            object[] parameters = context.SequenceParameters;
            Sequence_ExecutePrivateParametersChanged_Impl_7C13C22F(context, (Guid)parameters[0], (FcdDtmParameters)parameters[1]);
        }

        protected override void Sequence_ExecutePrivateParametersChanged(SequenceContext context, Guid oldUuid, FcdDtmParameters newParameters)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ExecutePrivateParametersChanged_Proxy_7C13C22F);
            // A null context starts a fresh sequence, while a disposed one cannot run again and
            // throws.
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            // The proxy must be stored on the context before ExecuteSequence runs it with the
            // packed arguments.
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[] { oldUuid, newParameters });
        }

        /// <summary>
        /// Returns true only for the channel child description and refuses every other type.
        /// </summary>
        protected override bool IsChildTypeSupported(EnumFcdChildDescription childType)
        {
            if (childType == EnumFcdChildDescription.EnumDtmChildChannel)
                return true;

            return false;
        }



    }

}

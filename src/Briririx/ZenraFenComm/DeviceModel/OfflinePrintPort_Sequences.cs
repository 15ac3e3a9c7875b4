/*
 * Runs the offline-port deactivation as a resumable sequence. The public override wraps the proxy
 * in a sequence function and starts it through CoRoutine.ExecuteSequence. The proxy then calls the
 * implementation, which branches on ExecutionPosition. At position 0 it runs the base deactivation
 * in a child context and yields. It then releases the session's DgwScan container and marks the
 * context terminated.
 */
using System;
using System.Diagnostics;
using CoDIA;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Services.Application.DataAccess.PrintService;
using PrireLin.Frameworks.BaseModules;
namespace Briririx.ZenraFenComm.DeviceModel
{
    public partial class OfflinePrintPort
    {
        protected  override void Sequence_DeactivateOfflinePort (SequenceContext context)
        {
            var sequenceFunction = new SequenceFunction(Sequence_DeactivateOfflinePort_Proxy_1B04398F);
            // A null context is replaced by a new one, so callers can pass null to start a fresh
            // run.
            if (context == null)
            {
                context = new SequenceContext();
            }
            // A disposed context belongs to a finished run and cannot be reused.
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            // This sequence takes no parameters, so an empty array is passed.
            object[] parameters = new object[]{};
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
            return;
        }

        [SequenceImplementationFoundAttribute()]
        private void Sequence_DeactivateOfflinePort_Proxy_1B04398F (SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateOfflinePort_Impl_1B04398F(context);
            return;
        }

        private void Sequence_DeactivateOfflinePort_Impl_1B04398F (SequenceContext context)
        {
            // Only positions 0 and 1 are accepted. A negative position means the run has not
            // started, and anything above 1 means it has already finished.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutingSequence;
            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 0)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();
                base.Sequence_DeactivateOfflinePort(context.NewChild());
                context.Yield();
                // If a response is still awaited, the method returns here. A later entry at
                // position 1 skips this block and goes straight to the release step.
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            // Reached after the base deactivation step, either by falling through from position 0
            // or on entry at position 1.
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();
            (SessionDataObjectContainer as Structure.SystemOfflineSession).DgwScan.Release();
            // Marks the run as finished, so further entries beyond position 1 are rejected above.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Terminated;
            return;
        }

    }
}

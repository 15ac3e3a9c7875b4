/*
 * Runs the ShowErrorMessage step of the direct-port user interaction as a coroutine sequence. The
 * override packs the message into an argument array and passes a context to
 * CoRoutine.ExecuteSequence. The proxy unpacks that array, and the implementation logs the message
 * as a warning. The SequenceContext carries the execution position and state that these three
 * methods share.
 */
using System;

using BrinoLin.Services.Application.UserInteraction.MessagingService;

using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using Briririx.Alvatec.CommServer.DirectPort;
using Briririx.Services;

namespace Briririx.Fdh1.TransactionServer
{
  public class Fdh1DirectPortUserInteraction : DirectPortUserInteraction
  {
    public Fdh1DirectPortUserInteraction( string sequenceDomain, IResourceManager resourceManager, DmaConst.EProduct product) : base(sequenceDomain, resourceManager, product)
    {
    }

#region Sequence_ShowErrorMessage
    /// <summary>
    /// Only execution position 0 gets past the checks: a position below 0 throws not-started, and a
    /// position above 0 throws finished after the context has already been marked SUSPENDING.
    /// </summary>
    private void Sequence_ShowErrorMessage_Impl_494DEA00(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, System.String message)
    {
      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.SUSPENDING;
      if (context.ExecutionPosition > 0)
        throw new ExecutionFinishedException();
      // If an automatic breakpoint is registered for this context, an attached debugger stops here
      // before the message is logged.
      if (global::BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
        System.Diagnostics.Debugger.Break();
      Log.Warn(this, message, null);
      // Nothing is awaited, so the state goes straight from SUSPENDING to SUSPENDED once the
      // warning is written.
      context.ExecutionState = SequenceContext.SequenceExecutionState.SUSPENDED;
    }
    [SequenceImplementationFound()]
    private void Sequence_ShowErrorMessage_Proxy_494DEA00(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      // Index 0 holds the message packed by Sequence_ShowErrorMessage, and a non-string value
      // there fails the cast.
      System.Object[] args = context.SequenceParameters;
      Sequence_ShowErrorMessage_Impl_494DEA00(context,((System.String)args[0]));
    }
    protected override void Sequence_ShowErrorMessage(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,System.String message)
    {
      SequenceFunction function = Sequence_ShowErrorMessage_Proxy_494DEA00;
      // A null context starts a fresh sequence, but a disposed context cannot be reused and must
      // be recreated or passed as null.
      if (context == null)
        context = new SequenceContext();
      if (context.IsDisposed())
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

      context.ContextInformation.SequenceFunction = function;
      CoRoutine.ExecuteSequence(context, new object[] {message});
    }
#endregion
  }

}

/*
 * Turns a fatal error notification into a resumable sequence that first synchronizes with the
 * timer server for the module, then reports the error through DbC.Fail. The interface method
 * starts it with a new context in the configured sequence domain; Sequence_FatalErrorNotification
 * registers the proxy as the sequence function and hands the error to CoRoutine.ExecuteSequence,
 * the proxy unpacks it from SequenceParameters[0], and the implementation advances according to
 * context.ExecutionPosition.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Services.Infrastructure;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Implementation.Infrastructure
{
  /// <summary>
  /// This class is specifically for a fatal error notification delivery from PAC to Server Platforms.
  /// Since no Infrastructure.SystemFailureService for PAC PF is available it is used in order to deliver
  /// the fatal error notification to all subscribers of the Infrastructure.SystemFailureService in Server Platforms.
  /// </summary>
  public class ModuleFailureClient : MarshalByRefObject, IModuleFailureClient
  {
    private readonly ITimerServer _timerServer;
    private readonly string _moduleId = null;
    private readonly string _sequenceDomain = null;

    /// <summary>
    /// sequenceDomain is not checked and is passed unchanged to every new SequenceContext.
    /// </summary>
    public ModuleFailureClient(ITimerServer timerServer, string moduleId, string sequenceDomain)
    {
      DbC.RequireParameterNotNull(this, timerServer);
      DbC.RequireParameterNotNull(this, moduleId);

      _timerServer = timerServer;
      _moduleId = moduleId;
      _sequenceDomain = sequenceDomain;
    }

    void IModuleFailureClient.FatalErrorNotification(CoDIAException fatalError)
    {
      Sequence_FatalErrorNotification(new SequenceContext(this._sequenceDomain), fatalError);
    }

    private void Sequence_FatalErrorNotification_Impl_0FEF2628(SequenceContext context, CoDIAException fatalError)
    {
      // Position 0 runs the synchronize step and position 1 continues after it; a negative
      // position throws as not started, one above 1 as finished.
      if(context.ExecutionPosition < 0)
      {
        throw new ExecutionNotStartedException();
      }

      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

      bool checkBreakpoint = true;
      if(context.ExecutionPosition != 1)
      {
        if(context.ExecutionPosition > 1)
        {
          throw new ExecutionFinishedException();
        }

        if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          System.Diagnostics.Debugger.Break();

        // Safe fatal error in order to inform user ...
        if(this._timerServer == null)
        {
          // Without a timer server no request is made and the error is reported at once; the
          // breakpoint check below is skipped because it already ran in this call.
          checkBreakpoint = false;
        }
        else
        {
          this._timerServer.SynchronizeRequest(context.RequestIdentifier, this._moduleId);
          context.Yield();
          // When WaitForResponse(1) returns true the method returns here, storing the error back
          // into SequenceParameters[0] so the proxy can pass it again when the sequence later runs
          // at position 1.
          if(context.WaitForResponse(1))
          {
            context.SequenceParameters[0] = fatalError;
            return;
          }
          // No waiting was needed, so execution falls through to the report in this same call.
          context.BreakAfterYield = true;
        }
      }

      if(checkBreakpoint && CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
        System.Diagnostics.Debugger.Break();

      // Reached directly or at position 1; the message quotes the exception text and the exception
      // itself is passed along.
      DbC.Fail(this, "Caught fatal error: \"" + fatalError.Message + "\"", fatalError);

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [SequenceImplementationFound(SequenceSynchronizationType.Required)]
    private void Sequence_FatalErrorNotification_Proxy_0FEF2628(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_FatalErrorNotification_Impl_0FEF2628(context, (CoDIAException) parameters[0]);
    }

    private void Sequence_FatalErrorNotification(SequenceContext context, CoDIAException fatalError)
    {
      SequenceFunction monitoringFunction
        = new SequenceFunction(Sequence_FatalErrorNotification_Proxy_0FEF2628);

      if(context == null)
      {
        context = new SequenceContext();
      }
      if(context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
                                              "Re-create the SequenceContext object or set it to null to start sequence again.");
      }

      context.ContextInformation.SequenceFunction = monitoringFunction;

      CoRoutine.ExecuteSequence(context, fatalError);
    }
  }
}

/*
 * Shows error dialogs through a messaging server for failed open responses, failed transaction
 * responses and failed response conversions, and skips a dialog whose text matches the last one
 * shown. Each public Sequence_ method prepares a SequenceContext and hands a proxy to
 * CoRoutine.ExecuteSequence. The proxy unpacks the parameter array and calls the matching _Impl_
 * method, which is written as a resumable co-routine. An _Impl_ method shows at most one dialog
 * and yields, then either finishes at once or saves its locals on the context stack and returns so
 * it can resume at position 1. All three share _lastErrorMessage, and SetMessagingServer must be
 * called before any sequence runs.
 */
using System;
using System.Diagnostics;

using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace PrireLin.Components.FFDMComm
{
  /// <summary>
  /// Keeps suppression state across calls, so whether a dialog appears depends on which errors this
  /// same instance reported before.
  /// </summary>
  public class FFTransactionErrorUserInteraction : ITransactionErrorUserInteraction
  {

    /// <summary>
    /// Receives every error dialog. Each _Impl_ method checks it with DbC.RequireMemberNotNull
    /// before showing anything, so it has to be set through SetMessagingServer first.
    /// </summary>
    private IMessagingServer _messagingServer;

    /// <summary>
    /// Holds the DefaultText of the last error shown, or the marker "ErrorConversionFailed" after a
    /// conversion dialog, or empty after a success. A new error whose text equals it gets no
    /// dialog. For example, two consecutive open failures with the same description produce one
    /// dialog, but a successful open between them lets the second one show as well.
    /// </summary>
    private string _lastErrorMessage = string.Empty;

    public void SetMessagingServer(IMessagingServer server)
    {
      _messagingServer = server;
    }

    public void SetTimerServer(IModuleTimerServer timerServer)
    {
    }




    /// <summary>
    /// Co-routine body for an open response. ExecutionPosition 0 means a fresh start and 1 means
    /// resumption after the dialog yield. A value above 1 means the sequence already finished, and
    /// a value below 0 means ExecuteSequence has not started it.
    /// </summary>
    private void Sequence_OpenResponseReceived_Impl_0F7299DF(SequenceContext context, CoDIAException result, OpenResponseParameters parameters, OpenRequestParameters relatedRequestParameters)
    {
      FFOpenResponseParameters ffParameters;
      LocalizedString errorDescription;
      object[] dialogFormatParameters;
      if (context.ExecutionPosition < 0)
      {
        throw new ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.InCoRoutineCode;
      // On resumption this restores the locals saved before the method returned. The pops run in
      // reverse of the push order further down, so the two lists must change together.
      if (context.ExecutionPosition != 0)
      {
        dialogFormatParameters = (object[])context.PopObject();
        errorDescription = (LocalizedString)context.PopObject();
        ffParameters = (FFOpenResponseParameters)context.PopObject();
      }
      if (context.ExecutionPosition == 1)
      {
        goto LabelSequenceResumeCoRoutineAfterYield1;
      }
      if (context.ExecutionPosition > 1)
      {
        throw new ExecutionFinishedException();
      }
      // Breaks into the debugger when the co-routine diagnostics request an automatic break for
      // this context.
      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        Debugger.Break();
      }


      DbC.RequireMemberNotNull(this, _messagingServer );

      // A success clears the remembered error, so the next failure is shown even if its text
      // matches an earlier one.
      if (result.IsSuccess())
      {
        _lastErrorMessage = string.Empty;
        goto LabelSequenceExitCoRoutine;
      }

      // Only FF-specific response parameters carry an error description. Any other type, or null,
      // falls back to a generic localized text, and that text takes part in suppression too.
      ffParameters = parameters as FFOpenResponseParameters;
      if (ffParameters != null)
      {
        errorDescription = ffParameters.ErrorDescription;
      }
      else
      {
        errorDescription = new LocalizedString("FFDMComm.Strings", 
          "OpenConnectionError.NoResponseParameters", 
          "42631130-ffb1-499a-ad75-50d6d5f48bbe",
                        "No error details available",
                        "Error details when no response parameters have been received");
      }

      // The comparison uses DefaultText. If it repeats the last shown text, the method exits
      // without a dialog.
      if (_lastErrorMessage != errorDescription.DefaultText)
      {
        // Fills the {0} in the dialog message with the error description.
        dialogFormatParameters = new object[] { errorDescription };
        _messagingServer.ShowErrorMessageRequest( 
          context.RequestIdentifier,
          new LocalizedStringValue( new LocalizedString("FFDMComm.Strings", 
          "OpenConnectionFailed.Title", 
          "aca521c5-fa9b-4a8e-abef-2f90916ad93b",
          "Open Connection failed",
          "Dialog Title when Open connection failed")),
          new LocalizedStringValue( new LocalizedString("FFDMComm.Strings", 
          "OpenConnectionFailed.Message", 
          "455079f3-6020-4d6c-abc8-1e4a4c84846d",
          "Open Connection failed.\r\n{0}",
          "Dialog Message when Open connection failed", dialogFormatParameters) ) );
        // Recorded as soon as the dialog is requested; the user's answer does not change it.
        _lastErrorMessage = errorDescription.DefaultText;

        // If WaitForResponse(1) returns false, the sequence finishes now with BreakAfterYield set,
        // which fits the host answering synchronously. Otherwise the state is saved and the method
        // returns, to be resumed at position 1.
        context.Yield();

        if (!context.WaitForResponse(1))
        {
          context.BreakAfterYield = true;
        }
        else
        {
        // The push order ffParameters, errorDescription, dialogFormatParameters must mirror the
        // pops at the top. The original arguments are written back into SequenceParameters so the
        // proxy can pass them again on resumption.
        context.PushObject(ffParameters);
        context.PushObject(errorDescription);
        context.PushObject(dialogFormatParameters);
        ((object[])context.SequenceParameters)[0] = result;
        ((object[])context.SequenceParameters)[1] = parameters;
        ((object[])context.SequenceParameters)[2] = relatedRequestParameters;
        return;
        }
      }
      else
      {
        goto LabelSequenceExitCoRoutine;
      }
// Resumption point after the dialog is answered. Nothing else is done with the answer before the
// sequence ends.
LabelSequenceResumeCoRoutineAfterYield1:

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        Debugger.Break();
      }

// Every path that finishes the sequence leaves through here. The suspend path returns earlier and
// leaves the state as InCoRoutineCode.
LabelSequenceExitCoRoutine:
      context.ExecutionState = SequenceContext.SequenceExecutionState.InStandardCode;
    }


    /// <summary>
    /// Adapter in the SequenceFunction shape that ExecuteSequence calls. It casts the three entries
    /// of SequenceParameters back to their types, in the order the public method packed them.
    /// </summary>
    [SequenceImplementationFound]
    [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
    private void Sequence_OpenResponseReceived_Proxy_0F7299DF(SequenceContext context)
    {
      object[] sequenceParameters = context.SequenceParameters;
      Sequence_OpenResponseReceived_Impl_0F7299DF(context, (CoDIAException)sequenceParameters[0], (OpenResponseParameters)sequenceParameters[1], (OpenRequestParameters)sequenceParameters[2]);
    }


    /// <summary>
    /// Entry point for an open response. A null context starts a new sequence, while a disposed
    /// context is rejected with an ObjectDisposedException.
    /// </summary>
    public void Sequence_OpenResponseReceived(SequenceContext context, CoDIAException result, OpenResponseParameters parameters, OpenRequestParameters relatedRequestParameters)
    {
      SequenceFunction sFunction = this.Sequence_OpenResponseReceived_Proxy_0F7299DF;
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");  
      }
      context.ContextInformation.SequenceFunction = sFunction;
      // The array order result, parameters, relatedRequestParameters is the order the proxy reads
      // and the order the _Impl_ method writes back before suspending.
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] {result, parameters, relatedRequestParameters});
    }



    /// <summary>
    /// Co-routine body for a batch of transaction responses, paired by index with their requests.
    /// The loop bound comes from relatedTransactionRequests, so transactionResponses must be at
    /// least as long.
    /// </summary>
    private void Sequence_TransactionResponseReceived_Impl_254275CB(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
    {
      int i;
      FFErrorResponse errorResponse;
      string lastError;
      object[] dialogFormatParameters;
      if (context.ExecutionPosition < 0)
      {
        throw new ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.InCoRoutineCode;
      // Restores i, errorResponse, lastError and dialogFormatParameters by popping them in reverse
      // of their push order.
      if (context.ExecutionPosition != 0)
      {
        dialogFormatParameters = (object[])context.PopObject();
        lastError = (string)context.PopObject();
        errorResponse = (FFErrorResponse)context.PopObject();
        i = (int)context.PopObject();
      }
      if (context.ExecutionPosition == 1)
      {
        goto LabelSequenceResumeCoRoutineAfterYield1;
      }
      if (context.ExecutionPosition > 1)
      {
        throw new ExecutionFinishedException();
      }
      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        Debugger.Break();
      }

      DbC.RequireMemberNotNull(this, _messagingServer);

      // The scan stops at the first dialog shown, so a call shows at most one dialog. For example,
      // with responses [ok, error A, error B] and no MayFail request, the ok entry clears
      // _lastErrorMessage, error A shows a dialog, and error B is never reached.
      for (i = 0; i < relatedTransactionRequests.Length; i++)
      {
        errorResponse = transactionResponses[i] as FFErrorResponse;
        // Only errors on requests not marked MayFail are reported. A non-error response, or a
        // request marked MayFail, clears _lastErrorMessage so that a later identical error is
        // shown again.
        if (errorResponse != null && !(relatedTransactionRequests[i]).MayFail)
        {
          lastError = errorResponse.ErrorDescription.DefaultText;
          if (_lastErrorMessage != lastError)
          {
            // Errors of class 21 get no dialog and leave _lastErrorMessage as it was, and the loop
            // moves on to the next entry.
            if (errorResponse.ErrorClass != 21)
            {
              // {0} receives the error description and {1} receives the failing request's
              // ToString().
              dialogFormatParameters = new object[] { errorResponse.ErrorDescription, relatedTransactionRequests[i].ToString() };
              _messagingServer.ShowErrorMessageRequest( 
                context.RequestIdentifier,
                new LocalizedStringValue( new LocalizedString("FFDMComm.Strings", 
                "TransactionFailed.Title", 
                "73999171-3dc4-4a37-b1f0-f845076d9d49",
                "Communication Transaction failed",
                "Dialog Title when Transaction failed")),
                new LocalizedStringValue( new LocalizedString("FFDMComm.Strings", 
                "TransactionFailed.Message", 
                "126bb5ea-5fe5-483f-b34b-9dee5b5a6421",
                "Communication Transaction failed: {0}\r\nCaused by: {1}\r\n",
                "Dialog Message when Transaction failed", dialogFormatParameters) ) );
              _lastErrorMessage = lastError;

              context.Yield();

              if (!context.WaitForResponse(1))
              {
                context.BreakAfterYield = true;
              }
              else
              {
              // The pushes mirror the pops at the top. The loop index is saved as well, but
              // resumption jumps past the loop straight to the exit.
              context.PushObject(i);
              context.PushObject(errorResponse);
              context.PushObject(lastError);
              context.PushObject(dialogFormatParameters);
              ((object[])context.SequenceParameters)[0] = result;
              ((object[])context.SequenceParameters)[1] = transactionResponses;
              ((object[])context.SequenceParameters)[2] = relatedTransactionRequests;
              return;
              }
              // When the answer came synchronously, the loop is left through the same resume point
              // a suspended sequence would reach.
              goto LabelSequenceResumeCoRoutineAfterYield1;
            }
          }
        }
        else
        {
          _lastErrorMessage = string.Empty;
        }
      }
      // Reached when no dialog was shown, which includes an empty request array.
      goto LabelSequenceExitCoRoutine;
LabelSequenceResumeCoRoutineAfterYield1:

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        Debugger.Break();
      }
LabelSequenceExitCoRoutine:
      context.ExecutionState = SequenceContext.SequenceExecutionState.InStandardCode;
    }


    [SequenceImplementationFound]
    [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
    private void Sequence_TransactionResponseReceived_Proxy_254275CB(SequenceContext context)
    {
      object[] sequenceParameters = context.SequenceParameters;
      Sequence_TransactionResponseReceived_Impl_254275CB(context, (CoDIAException)sequenceParameters[0], (TransactionResponseBase[])sequenceParameters[1], (TransactionRequestBase[])sequenceParameters[2]);
    }


    /// <summary>
    /// Entry point for transaction responses. It checks the context the same way as the
    /// open-response entry and packs the three arguments in the order the proxy reads them.
    /// </summary>
    public void Sequence_TransactionResponseReceived(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
    {
      SequenceFunction sFunction = this.Sequence_TransactionResponseReceived_Proxy_254275CB;
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");  
      }
      context.ContextInformation.SequenceFunction = sFunction;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] {result, transactionResponses, relatedTransactionRequests});
    }



    /// <summary>
    /// Co-routine body for a failed response conversion. The marker "ErrorConversionFailed" stands
    /// for the last conversion dialog, so consecutive conversion failures show a single dialog
    /// whatever their messages are, until another handler replaces or clears the marker.
    /// </summary>
    private void Sequence_TransactionResponseConversionFailed_Impl_3A255B78(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
    {
      object[] dialogFormatParameters;
      if (context.ExecutionPosition < 0)
      {
        throw new ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.InCoRoutineCode;
      if (context.ExecutionPosition != 0)
      {
        dialogFormatParameters = (object[])context.PopObject();
      }
      if (context.ExecutionPosition == 1)
      {
        goto LabelSequenceResumeCoRoutineAfterYield1;
      }
      if (context.ExecutionPosition > 1)
      {
        throw new ExecutionFinishedException();
      }
      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        Debugger.Break();
      }
      DbC.RequireMemberNotNull(this, _messagingServer);

      if (_lastErrorMessage != "ErrorConversionFailed")
      {
        _lastErrorMessage = "ErrorConversionFailed";
        // {0} receives the result's exception message. The response arrays are only carried along
        // so they can be written back for resumption.
        dialogFormatParameters = new object[] { result.Message };
        _messagingServer.ShowErrorMessageRequest( 
          context.RequestIdentifier,
          new LocalizedStringValue( new LocalizedString("FFDMComm.Strings", 
          "ConversionFailed.Title", 
          "20731f38-9101-42c9-8f69-e1b32139da95",
          "Transaction conversion failed",
          "Dialog Title when Transaction conversion failed")),
          new LocalizedStringValue( new LocalizedString("FFDMComm.Strings", 
          "ConversionFailed.Message", 
          "06263fd0-f98d-4828-baf6-fc0967140c88",
          "Transaction conversion failed.\r\n{0}",
          "Dialog Message when Transaction conversion failed", dialogFormatParameters) ) );

        context.Yield();

        if (!context.WaitForResponse(1))
        {
          context.BreakAfterYield = true;
        }
        else
        {
        // Only dialogFormatParameters is saved, matching the single pop at the top.
        context.PushObject(dialogFormatParameters);
        ((object[])context.SequenceParameters)[0] = result;
        ((object[])context.SequenceParameters)[1] = transactionResponses;
        ((object[])context.SequenceParameters)[2] = relatedTransactionRequests;
        return;
        }
      }
      else
      {
        goto LabelSequenceExitCoRoutine;
      }
LabelSequenceResumeCoRoutineAfterYield1:

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        Debugger.Break();
      }
LabelSequenceExitCoRoutine:
      context.ExecutionState = SequenceContext.SequenceExecutionState.InStandardCode;
    }


    /// <summary>
    /// Adapter that ExecuteSequence calls for conversion failures. It casts the packed parameters
    /// back in the order the public method stored them.
    /// </summary>
    [SequenceImplementationFound]
    [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
    private void Sequence_TransactionResponseConversionFailed_Proxy_3A255B78(SequenceContext context)
    {
      object[] sequenceParameters = context.SequenceParameters;
      Sequence_TransactionResponseConversionFailed_Impl_3A255B78(context, (CoDIAException)sequenceParameters[0], (TransactionResponseBase[])sequenceParameters[1], (TransactionRequestBase[])sequenceParameters[2]);
    }


    /// <summary>
    /// Entry point for a failed conversion. A null context starts a new sequence and a disposed one
    /// is rejected, as in the other two entry points.
    /// </summary>
    public void Sequence_TransactionResponseConversionFailed(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
    {
      SequenceFunction sFunction = this.Sequence_TransactionResponseConversionFailed_Proxy_3A255B78;
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");  
      }
      context.ContextInformation.SequenceFunction = sFunction;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] {result, transactionResponses, relatedTransactionRequests});
    }
  }
}

/*
 * Adapts a SOAP client for an ALVATEC server to the IAlvatecServer interface. Most interface calls
 * convert AlleLix arguments with ConvertAlleLix, call the client and convert the reply back;
 * exceptions from the client are caught and reported through an out CoDIAException. LockOnly reads
 * the server revision, maps it to an EnumAlvatecProtocolRevision and obtains an access handle.
 * That stored revision and handle then decide which server operations Unlock, RefreshLock,
 * GetMaxRequestTimeout, ConnectDma, DisconnectDma, ScanPort and SetConfiguration call. Lock also
 * sizes _maxRequestTimeout, which DoModbus and ConnectDma use to raise the client Timeout around
 * slow calls and then restore it. The revision query runs as a coroutine sequence that either
 * calls the server directly or starts an asynchronous request and polls it in 100 ms steps through
 * the module timer server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Web.Services.Protocols;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using AlleLix;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Alvatec.CommServer.SoapTiming;
using Microsoft.Win32;
using ConvertAlleLix = ALVATECServer.ConvertAlleLix;

namespace Briririx.Alvatec.CommServer
{
  /// <summary>
  /// One instance owns one SOAP client for its whole life. The access handle and protocol revision
  /// kept in its fields are shared by all interface calls, so calls on one instance depend on being
  /// made in the order Lock, work calls, Unlock.
  /// </summary>
  public class AlvatecServerProxy : IAlvatecServer, IDisposable
  {
    /// <summary>
    /// Tags errors raised by this proxy itself, such as the per-request exception responses
    /// DoModbus builds and several ConnectDma, DisconnectDma and FindNeighbours failures.
    /// </summary>
    private const ushort _myErrorCode = (ushort)AlvatecErrorCode.AlvatecServerProxy;
    private const ushort _expectedProtocolRevision = 2;
    private const ushort _expectedProtocolSubrevision = 7;

    /// <summary>
    /// Fallback maximum request time in milliseconds. It seeds _maxRequestTimeout and fills every
    /// slot that GetMaxRequestTimeout cannot obtain from the server.
    /// </summary>
    private const int _DEFAULT_MAX_REQUEST_TIMEOUT = 2500;
    private const int _DEFAULT_RETRY_COUNT = 5;

    /// <summary>
    /// Per-request bound in milliseconds used to size DoModbus and ConnectDma calls. It stays at
    /// the default until a successful Lock replaces it with four times the largest value the server
    /// reports.
    /// </summary>
    private uint _maxRequestTimeout = _DEFAULT_MAX_REQUEST_TIMEOUT;
    /// <summary>
    /// Multiplier used by the debug-only SleepModbusLoadFactor; a value of 1 or less adds no delay.
    /// </summary>
    private int _modbusSleepFactor = 1;
    /// <summary>
    /// Logical revision recorded by LockOnly; until then it holds the enum's default value. Unlock,
    /// RefreshLock, GetMaxRequestTimeout, ConnectDma and DisconnectDma switch on it, and ScanPort,
    /// SetConfiguration and ConnectDma compare its integer value with 4.
    /// </summary>
    private EnumAlvatecProtocolRevision _alvatecProtocolRevision;
    private readonly ALVATECServer.ALVATEC _alvatec = null;
    /// <summary>
    /// Handle returned by Lock or AttachClient, where 0 means not locked. IsLocked reports on it,
    /// and a WebException in most server calls resets it to 0 so that a later LockOnly passes its
    /// precondition.
    /// </summary>
    private uint _accessHandle;
    /// <summary>
    /// Guards Dispose so the SOAP client is disposed at most once.
    /// </summary>
    private bool _disposed;
    private readonly string _sequenceDomain;
    /// <summary>
    /// Used only by the asynchronous revision sequence, to schedule its resumptions.
    /// </summary>
    private readonly IModuleTimerServer _timerServer;

    public AlvatecServerProxy(string sequenceDomain, IModuleTimerServer timerServer)
    {
      // timerServer must not be null. sequenceDomain is stored unchecked and is given to each
      // SequenceContext that GetRevision creates.
      DbC.RequireParameterNotNull(this, timerServer);
      _sequenceDomain = sequenceDomain;
      _timerServer = timerServer;
      _alvatec = new ALVATECServer.ALVATEC();
      // The client may reuse an authenticated connection across requests and follows HTTP
      // redirects on its own.
      _alvatec.UnsafeAuthenticatedConnectionSharing = true;
      _alvatec.AllowAutoRedirect = true;
    }

    /// <summary>
    /// Compiled in DEBUG builds only; in other builds calls to it are removed and
    /// _modbusSleepFactor stays 1.
    /// </summary>
    [Conditional("DEBUG")]
    private void LoadModbusLoadFactorOverrides()
    {
      try
      {
        // Reads from the current user's hive. OpenSubKey returns null when the key is missing, and
        // that case leaves the factor untouched.
        using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Dordevel+Quadalio\\Alvatec DTM\\Settings"))
        {
          if (regKey != null)
          {
            // The value is read as a string and defaults to the current factor. A non-string or
            // unparsable value throws into the empty catch below, which also leaves the factor
            // unchanged.
            _modbusSleepFactor = int.Parse(regKey.GetValue("ModbusLoadFactor", _modbusSleepFactor.ToString()) as String);

            regKey.Close();
          }
        }
      }
      catch (Exception)
      {
      }
    }

    [Conditional("DEBUG")]
    private void SleepModbusLoadFactor(DateTime started)
    {
      // Stretches a SOAP call to _modbusSleepFactor times its measured length. With factor 3 and a
      // call that took 200 ms, it sleeps (3 - 1) * 200 = 400 ms, so the caller waits 600 ms in
      // total.
      if (_modbusSleepFactor > 1)
      {
        TimeSpan soapDuration = DateTime.Now.Subtract(started);
        double sleep = (_modbusSleepFactor - 1) * soapDuration.TotalMilliseconds;
        Thread.Sleep(TimeSpan.FromMilliseconds(sleep));
      }
    }

    public string Url
    {
      // _alvatec is always created in the constructor. The null checks only matter during
      // construction.
      get { return _alvatec != null ? _alvatec.Url : ""; }
      set { if (_alvatec != null) _alvatec.Url = value; }
    }

    public System.Net.IWebProxy Proxy
    {
      get { return _alvatec != null ? _alvatec.Proxy : null; }
      set { if (_alvatec != null) _alvatec.Proxy = value; }
    }

    public int Timeout
    {
      get { return _alvatec != null ? _alvatec.Timeout : 0; }
      set { if (_alvatec != null) _alvatec.Timeout = value; }
    }

    #region GetRevision

    #region GetRevision_old
    /// <summary>
    /// Completion callback for BeginGetRevision. It runs on whichever thread the client completes
    /// on. It shares one GetRevisionResult with the polling loop in
    /// Sequence_GetRevisionInternal_Impl_AB18BE61 and locks it, so a poll sees Finished, Result and
    /// Revision only as a consistent set.
    /// </summary>
    private void GetRevisionCallback(IAsyncResult asyncRes)
    {
      LogTrace.Method.Enter(this, "GetRevisionCallback", asyncRes);

      if (asyncRes != null && asyncRes.AsyncState != null)
      {
        // The holder arrives as the async state passed to BeginGetRevision; a null state or result
        // skips all work apart from the trace.
        GetRevisionResult getRevisionResult = ((GetRevisionResult)asyncRes.AsyncState);
        lock (getRevisionResult)
        {
          // Finished is already true when the poller gave up on timeout. The late reply is then
          // dropped, and EndGetRevision is never called for it.
          if (!getRevisionResult.Finished)
          {
            CoDIAException result = CoDIAException.Success;
            ALVATECServer.Revision alvatecRevision = null;
            try
            {
              // EndGetRevision raises any failure of the request here. The catches below turn it
              // into an AlvatecGetRevisionException stored as Result, with Revision left null.
              alvatecRevision = _alvatec.EndGetRevision(asyncRes);
            }
            catch (System.Net.WebException webExc)
            {
              LogTrace.Trace(this, "Sequence_GetRevision(): WebException caught: -> alvatecProtocolRevision.invalid: " + webExc.Message);
              result = new AlvatecGetRevisionException(webExc);
            }
            catch (SoapException soapExc)
            {
              LogTrace.Trace(this, "Sequence_GetRevision(): SoapException caught: -> alvatecProtocolRevision.invalid: " + soapExc.Message);
              result = new AlvatecGetRevisionException("GetRevision(): SoapException caught: -> alvatecProtocolRevision.invalid", soapExc);
            }
            catch (Exception exc)
            {
              LogTrace.Trace(this, "Sequence_GetRevision(): unknown Exception caught: -> alvatecProtocolRevision.invalid: " + exc.Message);
              result = new AlvatecGetRevisionException("GetRevision(): unknown Exception caught: -> alvatecProtocolRevision.invalid", exc);
            }

            // All three fields are written inside the lock, so the poller never reads Finished as
            // true together with stale Result or Revision values.
            getRevisionResult.Finished = true;
            getRevisionResult.Result = result;
            getRevisionResult.Revision = alvatecRevision;
          }
        }
      }

      LogTrace.Method.TerminateNormally(this, "GetRevisionCallback");
    }
    #endregion

    #region Asynchronous sequence methods AlvatecCommunicationService.GetRevision

    /// <summary>
    /// Public sequence entry. A null context gets a fresh SequenceContext, and a disposed one is
    /// refused. The work runs through Sequence_GetRevision_Proxy_A34E50D3, whose implementation
    /// starts the revision query in asynchronous mode on a child context.
    /// </summary>
    public void Sequence_GetRevision(SequenceContext context)
    {
      SequenceFunction sequenceFunction = Sequence_GetRevision_Proxy_A34E50D3;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = sequenceFunction;
      // This sequence takes no parameters, so the parameter array is empty.
      object[] seqParams = new object[0];
      CoRoutine.ExecuteSequence(context, seqParams);
    }
    #endregion

    #region ISequenceMethodOverloaded

    #region Sequence_GetRevision_Impl_A34E50D3

    /// <summary>The sequence implementation is assigned to this method with the [SequenceImplementation] attribute.</summary>
    [SequenceImplementationFound(SequenceSynchronizationType.Atomic)]
    private void Sequence_GetRevision_Proxy_A34E50D3(SequenceContext context)
    {
      object[] sequenceParameters = context.SequenceParameters;
      // Forwards to the implementation; there are no parameters to unpack.
      Sequence_GetRevision_Impl_A34E50D3(context);
    }

    #endregion

    #region ISequenceMethodOverloaded.Sequence_GetRevision
    /// <summary>
    /// Two-step state machine keyed on ExecutionPosition. At position 0 it starts
    /// Sequence_GetRevisionInternal on a child context and yields. If WaitForResponse(1) returns
    /// true it returns, and the code treats a later entry at position 1 as the resumption, which
    /// skips straight to finishing. A position above 1 throws.
    /// </summary>
    private void Sequence_GetRevision_Impl_A34E50D3(SequenceContext context)
    {
      // A negative position means the context was never started.
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      if (context.ExecutionPosition != 1)
      {
        if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

        // false selects the BeginGetRevision path, so this call does not block on the SOAP
        // request.
        Sequence_GetRevisionInternal(context.NewChild(), false);
        context.Yield();

        if (context.WaitForResponse(1))
        {
          return;
        }

        // Reached when the wait did not suspend; execution continues in this same call, marking
        // BreakAfterYield before finishing.
        context.BreakAfterYield = true;
      }

      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
    #endregion

    #endregion

    #endregion

    #region GetRevision Result class

    /// <summary>
    /// internal class used to store result of Soap Request without waiting for sync execution
    /// </summary>
    private class GetRevisionResult
    {
      /// <summary>
      /// consumer property: wait for true
      /// </summary>
      public bool Finished = false;

      /// <summary>
      /// result property of the soap request
      /// </summary>
      public CoDIAException Result = null;

      /// <summary>
      /// response property of the soap request
      /// </summary>
      public ALVATECServer.Revision Revision = null;
    }
    #endregion
    #region Sequence_GetRevisionInternal

    /// <summary>
    /// Three-position state machine. Position 0 logs entry and, in asynchronous mode, first asks
    /// the timer server to synchronize and yields with resume point 1. Position 1, or a position-0
    /// run that did not suspend, sends the request, and position 2 re-enters the polling loop. In
    /// synchronous mode it calls GetRevision directly and never yields. Each suspension first calls
    /// SaveGetRevisionInternalState, and each completion sets the sequence result with one
    /// AlvatecProtocolRevision object.
    /// </summary>
    [SynchronousExecutionAllowed]
    private void Sequence_GetRevisionInternal_Impl_AB18BE61(SequenceContext context, Boolean synchronous)
    {
      AlvatecProtocolRevision alvatecProtocolRevision = new AlvatecProtocolRevision();
      EnumAlvatecProtocolRevision logicalRevision = EnumAlvatecProtocolRevision.None;
      CoDIAException result = CoDIAException.Success;
      ALVATECServer.Revision alvatecRevision = null;
      GetRevisionResult getRevisionResult = null;
      bool finished = false;
      // The locals from logicalRevision to start form the suspended state. They are saved before
      // each suspension and restored on re-entry, so their initial values matter only at position
      // 0.
      DateTime start = DateTime.MinValue;

      int position = context.ExecutionPosition;
      if (position < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (position != 0)
      {
        // Values are popped in reverse of the push order in SaveGetRevisionInternalState: start
        // was pushed last, so it comes off first. Both methods must change together, or these
        // casts fail.
        start = (DateTime)context.PopObject();
        finished = (bool)context.PopObject();
        getRevisionResult = (GetRevisionResult)context.PopObject();
        alvatecRevision = (ALVATECServer.Revision)context.PopObject();
        result = (CoDIAException)context.PopObject();
        logicalRevision = (EnumAlvatecProtocolRevision)context.PopObject();
      }
      // Positions beyond the polling step mean the sequence has already completed.
      if (position > 2) throw new ExecutionFinishedException();

      if (position != 2)
      {
        if (position == 0)
        {
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
          LogTrace.Method.Enter(this, "Sequence_GetRevisionInternal");
          if (!synchronous)
          {
            // In asynchronous mode the request first goes to the timer server and the method
            // yields, so the SOAP request itself is sent on a later step.
            _timerServer.SynchronizeRequest(context.RequestIdentifier);
            context.Yield();
            if (context.WaitForResponse(1))
            {
              SaveGetRevisionInternalState(context, synchronous, logicalRevision, result, alvatecRevision, getRevisionResult, finished, start);
              return;
            }
            context.BreakAfterYield = true;
          }
        }
        // Breakpoint check for the send step. It runs on resumption at position 1, and on the
        // asynchronous path even when the first wait did not suspend.
        if (position == 1 || !synchronous)
        {
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
        }

        // Reset before sending, so values restored from an earlier step cannot leak into this
        // attempt.
        logicalRevision = EnumAlvatecProtocolRevision.None;
        result = CoDIAException.Success;
        alvatecRevision = null;

        if (synchronous)
        {
          try
          {
            // Synchronous path. It blocks for at most the client Timeout and maps any failure to
            // AlvatecGetRevisionException, and the polling block below is skipped.
            alvatecRevision = _alvatec.GetRevision();
          }
          catch (System.Net.WebException webExc)
          {
            LogTrace.Trace(this, "Sequence_GetRevision(): WebException caught: -> alvatecProtocolRevision.invalid: " + webExc.Message);
            result = new AlvatecGetRevisionException(webExc);
          }
          catch (SoapException soapExc)
          {
            LogTrace.Trace(this, "Sequence_GetRevision(): SoapException caught: -> alvatecProtocolRevision.invalid: " + soapExc.Message);
            result = new AlvatecGetRevisionException("GetRevision(): SoapException caught: -> alvatecProtocolRevision.invalid", soapExc);
          }
          catch (Exception exc)
          {
            LogTrace.Trace(this, "Sequence_GetRevision(): unknown Exception caught: -> alvatecProtocolRevision.invalid: " + exc.Message);
            result = new AlvatecGetRevisionException("GetRevision(): unknown Exception caught: -> alvatecProtocolRevision.invalid", exc);
          }
        }
        else
        {
          // Each request gets a new holder, passed as the async state so that GetRevisionCallback
          // can fill it. start marks the moment from which the timeout below is measured.
          getRevisionResult = new GetRevisionResult();
          _alvatec.BeginGetRevision(new AsyncCallback(GetRevisionCallback), getRevisionResult);
          finished = false;
          start = DateTime.Now;
        }
      }

      // Polling loop. It runs on the asynchronous path after sending, or on resumption at position
      // 2. resumed skips the first delay because the 100 ms wait already happened before this
      // entry.
      if (position == 2 || !synchronous)
      {
        bool resumed = position == 2;
        while (!finished)
        {
          if (!resumed)
          {
            // Each round waits 100 ms through the timer server and yields with resume point 2. The
            // saved state includes the shared holder, so the next entry continues the same
            // request.
            _timerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
            context.Yield();
            if (context.WaitForResponse(2))
            {
              SaveGetRevisionInternalState(context, synchronous, logicalRevision, result, alvatecRevision, getRevisionResult, finished, start);
              return;
            }
            context.BreakAfterYield = true;
          }
          resumed = false;

          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

          // Locked like GetRevisionCallback, so this check and a possible timeout mark cannot
          // interleave with the callback writing its result.
          lock (getRevisionResult)
          {
            TimeSpan ts = DateTime.Now - start;
            if (getRevisionResult.Finished)
            {
              finished = true;
              // The callback's outcome is taken over as is, including a stored failure.
              result = getRevisionResult.Result;
              alvatecRevision = getRevisionResult.Revision;
            }
            else if (ts.TotalMilliseconds > _alvatec.Timeout)
            {
              // The limit is the client Timeout in milliseconds. With Timeout 5000, the first poll
              // more than 5000 ms after sending abandons the request. Setting the holder's
              // Finished makes a late callback discard its reply.
              finished = true;
              getRevisionResult.Finished = true;
              result = new AlvatecGetRevisionException("Timeout connecting to SOAP server",
                new System.Net.WebException("Timeout connecting to SOAP server",
                                            System.Net.WebExceptionStatus.Pending));
            }
          }
        }
      }

      // A null revision paired with a success result is also treated as failure, so this method
      // never reports success without a revision.
      if (alvatecRevision == null || result.IsSuccess() == false)
      {
        // Only a failure without its own exception gets this generic one; existing failures pass
        // through unchanged.
        if (result.IsSuccess()) result = new AlvatecGetRevisionException("Unknown exception reading revision from SOAP server");
        LogTrace.Method.TerminateAbnormal(this, "Sequence_GetRevisionInternal", "exception caught", result);
        alvatecProtocolRevision.AlvatecRevision = null;
        alvatecProtocolRevision.LogicalRevision = EnumAlvatecProtocolRevision.None;
        context.SetSequenceResult(result, new object[] { alvatecProtocolRevision });
      }
      else
      {
        // Only major protocol revision 2 is mapped. Sub-revisions up to 2 become Version21, 3 to 4
        // Version23, 5 Version25, 6 Version26, and 7 or higher Version27; for example 2.4 gives
        // Version23. Any other major revision leaves logicalRevision at None while the result is
        // still success, and LockOnly then fails with an invalid-revision lock exception.
        if (alvatecRevision.protocolRevision == _expectedProtocolRevision)
          if (alvatecRevision.protocolSubRevision <= 2)
            logicalRevision = EnumAlvatecProtocolRevision.Version21;
          else if (alvatecRevision.protocolSubRevision >= 3 && alvatecRevision.protocolSubRevision <= 4)
            logicalRevision = EnumAlvatecProtocolRevision.Version23;
          else if (alvatecRevision.protocolSubRevision == 5)
            logicalRevision = EnumAlvatecProtocolRevision.Version25;
          else if (alvatecRevision.protocolSubRevision == 6)
            logicalRevision = EnumAlvatecProtocolRevision.Version26;
          else if (alvatecRevision.protocolSubRevision >= 7)
            logicalRevision = EnumAlvatecProtocolRevision.Version27;

        // The raw revision is copied even when logicalRevision is None.
        alvatecProtocolRevision.AlvatecRevision = new AlleLix.Revision(
          alvatecRevision.protocolRevision,
          alvatecRevision.protocolSubRevision,
          alvatecRevision.swRevision,
          alvatecRevision.name);
        alvatecProtocolRevision.LogicalRevision = logicalRevision;
        LogTrace.Method.TerminateNormally(this, "Sequence_GetRevisionInternal", alvatecProtocolRevision);
        context.SetSequenceResult(CoDIAException.Success, new object[] { alvatecProtocolRevision });
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    /// <summary>
    /// Pushes the suspended state in a fixed order, which the restore block at the start of
    /// Sequence_GetRevisionInternal_Impl_AB18BE61 pops in reverse. It also writes synchronous back
    /// into SequenceParameters[0], which Sequence_GetRevisionInternal_Proxy_AB18BE61 reads on
    /// re-entry.
    /// </summary>
    private static void SaveGetRevisionInternalState(SequenceContext context, Boolean synchronous,
      EnumAlvatecProtocolRevision logicalRevision, CoDIAException result, ALVATECServer.Revision alvatecRevision,
      GetRevisionResult getRevisionResult, bool finished, DateTime start)
    {
      context.PushObject(logicalRevision);
      context.PushObject(result);
      context.PushObject(alvatecRevision);
      context.PushObject(getRevisionResult);
      context.PushObject(finished);
      context.PushObject(start);
      context.SequenceParameters[0] = synchronous;
    }

    /// <summary>The sequence implementation is assigned to this method with the [SequenceImplementation] attribute.</summary>
    [SynchronousExecutionAllowed]
    [SequenceImplementationFound(SequenceSynchronizationType.Atomic)]
    private void Sequence_GetRevisionInternal_Proxy_AB18BE61(SequenceContext context)
    {
      object[] sequenceParameters = context.SequenceParameters;
      // Unpacks the single Boolean parameter, which Sequence_GetRevisionInternal and
      // SaveGetRevisionInternalState place at index 0.
      Sequence_GetRevisionInternal_Impl_AB18BE61(context, (System.Boolean)sequenceParameters[0]);
    }

    /// <summary>Calls the sequence/asynchronous method and makes the ready-to-run sequence call a sub-sequence. Calls the delegate to immediately start sequence execution.</summary>
    private void Sequence_GetRevisionInternal(SequenceContext context, Boolean synchronous)
    {
      SequenceFunction sequenceFunction = Sequence_GetRevisionInternal_Proxy_AB18BE61;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = sequenceFunction;
      // The parameter array carries synchronous, so each re-entry through the proxy runs in the
      // same mode.
      object[] seqParams = new object[1];
      seqParams[0] = synchronous;
      CoRoutine.ExecuteSequence(context, seqParams);
    }
    #endregion

    #region IAlvatecServer interface

    /// <summary>
    /// Runs the revision sequence synchronously on a new context. If the sequence produced no
    /// object, an empty AlvatecProtocolRevision is returned together with the failure result.
    /// </summary>
    AlvatecProtocolRevision IAlvatecServer.GetRevision(out CoDIAException result)
    {
      LogTrace.Method.Enter(this, "GetRevision");

      // Each call gets a new context in the configured domain. With synchronous set to true the
      // sequence completes inside Sequence_GetRevisionInternal, which the assertion below relies
      // on.
      SequenceContext context = new SequenceContext(_sequenceDomain);
      Sequence_GetRevisionInternal(context, true);
      DbC.Assert(this, context.IsFinished(), "Sequence_GetRevisionInternal did not finish synchronously");

      // The response code is copied out even on failure. The failure branch of the sequence still
      // attaches an AlvatecProtocolRevision, with LogicalRevision None.
      result = context.ExecutionResult.Result.ResponseCode;
      object objectResult = context.ExecutionResult.Result.ToObject();
      AlvatecProtocolRevision alvatecProtocolRevision = new AlvatecProtocolRevision();
      if (objectResult != null)
        alvatecProtocolRevision = (AlvatecProtocolRevision)objectResult;
      LogTrace.Method.TerminateNormally(this, "GetRevision", alvatecProtocolRevision);
      return alvatecProtocolRevision;
    }

    /// <summary>
    /// Returns the converted configuration. On failure it returns null, with result set to an
    /// AlvatecCommunicationLostException wrapping an AlvatecGetConfigurationException. Only a
    /// WebException clears _accessHandle; SOAP faults and other exceptions keep the lock state.
    /// </summary>
    AlleLix.ALVATECConfig IAlvatecServer.GetConfiguration(out CoDIAException result)
    {
      LogTrace.Method.Enter(this, "GetConfiguration");

      result = CoDIAException.Success;
      try
      {
        ALVATECServer.ALVATECConfig config = _alvatec.GetConfiguration();
        AlleLix.ALVATECConfig pfConfig = ConvertAlleLix.ConvertAlvatec2PF(config);

        LogTrace.Method.TerminateNormally(this, "GetConfiguration", pfConfig);
        return pfConfig;
      }
      catch (System.Net.WebException ex)
      {
        LogTrace.Trace(this, "GetConfiguration(): caught WebException: " + ex.Message);
        result = new AlvatecCommunicationLostException(new AlvatecGetConfigurationException("ALVATEC::GetConfiguration(): caught WebException", ex));
        _accessHandle = 0;
      }
      catch (SoapException ex)
      {
        LogTrace.Trace(this, "GetConfiguration(): caught SoapException: " + ex.Message);
        result = new AlvatecCommunicationLostException(new AlvatecGetConfigurationException("ALVATEC::GetConfiguration(): caught SoapException", ex));
      }
      catch (Exception ex)
      {
        LogTrace.Trace(this, "GetConfiguration(): caught unknown Exception: " + ex.Message);
        result = new AlvatecCommunicationLostException(new AlvatecGetConfigurationException("ALVATEC::GetConfiguration(): caught unknown Exception", ex));
      }

      LogTrace.Method.TerminateAbnormal(this, "GetConfiguration", "exception caught", result);
      return null;
    }

    void IAlvatecServer.SetConfiguration(out CoDIAException result, AlleLix.ALVATECConfig configuration)
    {
      LogTrace.Method.Enter(this, "SetConfiguration", configuration);
      DbC.Assert(this, configuration != null, "no configuration given");

      result = CoDIAException.Success;
      // Needs a lock. Without an access handle nothing is sent, and the result reports that the
      // server is not locked.
      if (_accessHandle != 0)
      {
        if (((int)_alvatecProtocolRevision) < 4)
        {
          foreach (AlleLix.ConfigPort cp in configuration.Config)
          {
            if (cp.Port.Name.StartsWith("fdsh://"))
            {
              result = new AlvatecSetConfigurationException((ushort)258, (UInt32)AlvatecExceptionCode.PF_ErrorDgwNotSupported, "SetConfigurtaion failed: " + AlvatecExceptionCode.PF_ErrorDgwNotSupported);
              LogTrace.Method.TerminateAbnormal(this, "SetConfiguration", result);
              return;
            }
          }
        }

        ALVATECServer.ALVATECConfig config = ConvertAlleLix.ConvertPF2Alvatec(configuration);
        try
        {
          UInt32 resultValue = _alvatec.SetConfiguration(_accessHandle, config);
          // The server reports success as 0. Any other value becomes the exception code of an
          // AlvatecSetConfigurationException.
          if (resultValue == 0)
          {
            LogTrace.Method.TerminateNormally(this, "GetConfiguration", true);
            return;
          }
          result = new AlvatecSetConfigurationException((ushort)258, resultValue, "SetConfiguration failed: " + resultValue);
        }
        catch (System.Net.WebException webExc)
        {
          LogTrace.Trace(this, "SetConfiguration(): caught WebException: " + webExc.Message);
          result = new AlvatecCommunicationLostException(new AlvatecSetConfigurationException("SetConfiguration failed", webExc));
        }
        catch (SoapException soapExc)
        {
          // A SOAP fault here is reported as a configuration error, not as lost communication. Its
          // fault number becomes the exception code, and its fault string is kept in the inner
          // exception chain.
          uint soapFaultNumer = ModbusHelper.GetSoapFaultNumber(soapExc);
          string soapFaultString = ModbusHelper.GetSoapFaultString(soapExc);
          result = new AlvatecSetConfigurationException((ushort)258, soapFaultNumer, "SetConfigurtaion failed: " + soapFaultNumer.ToString(CultureInfo.InvariantCulture) + " \"" + soapFaultString + "\"", new CoDIAException(soapFaultString, new CoDIAException(soapFaultNumer.ToString(CultureInfo.InvariantCulture), soapExc)));
        }
        catch (System.Exception exc)
        {
          result = new AlvatecCommunicationLostException(new AlvatecSetConfigurationException("SetConfiguration failed, unknown exception", exc));
        }
      }
      else
        result = new AlvatecSetConfigurationException("ALVATEC not locked");

      LogTrace.Method.TerminateAbnormal(this, "SetConfiguration", "exception caught", result);
    }

    /// <summary>
    /// Same error pattern as GetConfiguration: it returns null on failure, and only a WebException
    /// clears _accessHandle.
    /// </summary>
    AlleLix.PortHandle[] IAlvatecServer.GetPorts(out CoDIAException result)
    {
      LogTrace.Method.Enter(this, "GetPorts");

      result = CoDIAException.Success;
      try
      {
        ALVATECServer.PortHandle[] fdsports = _alvatec.GetPorts();
        AlleLix.PortHandle[] pfPorts = ConvertAlleLix.ConvertAlvatec2PF(fdsports);

        LogTrace.Method.TerminateNormally(this, "GetPorts", pfPorts);
        return pfPorts;
      }
      catch (System.Net.WebException ex)
      {
        LogTrace.Trace(this, "GetPorts(): caught WebException: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::GetPorts(): caught WebException", ex);
        _accessHandle = 0;
      }
      catch (SoapException ex)
      {
        LogTrace.Trace(this, "GetPorts(): caught SoapException: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::GetPorts(): caught SoapException", ex);
      }
      catch (Exception ex)
      {
        LogTrace.Trace(this, "GetPorts(): caught unknown Exception: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::GetPorts(): caught unknown Exception", ex);
      }

      LogTrace.Method.TerminateAbnormal(this, "GetPorts", "exception caught", result);
      return null;
    }

    /// <summary>
    /// Maps the server status to two values: INIT becomes Init and every other status becomes Idle.
    /// On failure it also returns Init, so a caller that ignores result sees the server as
    /// initializing.
    /// </summary>
    AlleLix.AlvatecStatus IAlvatecServer.GetStatus(out CoDIAException result)
    {
      LogTrace.Method.Enter(this, "GetStatus");

      result = CoDIAException.Success;
      try
      {
        ALVATECServer.ALVATECStatus alvatecStatus = _alvatec.GetStatus();
        AlleLix.AlvatecStatus pfStatus = AlleLix.AlvatecStatus.Idle;
        if (alvatecStatus == ALVATECServer.ALVATECStatus.INIT)
          pfStatus = AlleLix.AlvatecStatus.Init;

        LogTrace.Method.TerminateNormally(this, "GetStatus", pfStatus);
        return pfStatus;
      }
      catch (System.Net.WebException ex)
      {
        LogTrace.Trace(this, "GetStatus(): caught WebException: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::GetStatus(): caught WebException", ex);
        _accessHandle = 0;
      }
      catch (SoapException ex)
      {
        LogTrace.Trace(this, "GetStatus(): caught SoapException: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::GetPorts(): caught SoapException", ex);
      }
      catch (Exception ex)
      {
        LogTrace.Trace(this, "GetStatus(): caught unknown Exception: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::GetStatus(): caught unknown Exception", ex);
      }

      LogTrace.Method.TerminateAbnormal(this, "GetStatus", "exception caught", result);
      return AlleLix.AlvatecStatus.Init;
    }

    /// <summary>
    /// Returns the converted alarm array, or null on failure; only a WebException clears
    /// _accessHandle.
    /// </summary>
    AlleLix.Alarm[] IAlvatecServer.GetAlarmsAndWarnings(out CoDIAException result)
    {
      LogTrace.Method.Enter(this, "GetAlarmsAndWarnings");

      result = CoDIAException.Success;
      try
      {
        ALVATECServer.Alarm[] ports = _alvatec.GetAlarmsAndWarnings();
        AlleLix.Alarm[] alarms = ConvertAlleLix.ConvertAlvatec2PF(ports);

        LogTrace.Method.TerminateNormally(this, "GetAlarmsAndWarnings", alarms);
        return alarms;
      }
      catch (System.Net.WebException ex)
      {
        LogTrace.Trace(this, "GetAlarmsAndWarnings(): caught WebException: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::GetAlarmsAndWarnings(): caught WebException", ex);
        _accessHandle = 0;
      }
      catch (SoapException ex)
      {
        LogTrace.Trace(this, "GetAlarmsAndWarnings(): caught SoapException: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::GetAlarmsAndWarnings(): caught SoapException", ex);
      }
      catch (Exception ex)
      {
        LogTrace.Trace(this, "GetAlarmsAndWarnings(): caught unknown Exception: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::GetAlarmsAndWarnings(): caught unknown Exception", ex);
      }

      LogTrace.Method.TerminateAbnormal(this, "GetAlarmsAndWarnings", "exception caught", result);
      return null;
    }

    /// <summary>
    /// Raises the client Timeout for one per-port ScanPort call and returns the previous value for
    /// the caller to restore. The new value is the port's maximum request time times the address
    /// count times 3: with 2500 ms and addresses 1 to 10, that is 2500 * 10 * 3 = 75000 ms. It
    /// never lowers the timeout.
    /// </summary>
    private int SetScanPortTimeout(ScanPortSettings sps)
    {
      int oldTimeout = _alvatec.Timeout;

      // ask for max timeout, we need 3 workflow steps, only scan port can be as slow as max timeout
      IAlvatecServer iThis = this;
      CoDIAException result;
      uint[] maxRequestTimeout = iThis.GetMaxRequestTimeout(new string[] { sps.Port.Name }, out result);
      if (result.IsSuccess())
      {
        DbC.Assert(this, maxRequestTimeout != null && maxRequestTimeout.Length > 0, "GetMaxRequestTimeout returned null");
        uint addrLength = sps.EndAddress - sps.StartAddress + 1;

        int scanPortTimeout = (int)(maxRequestTimeout[0] * addrLength) * 3;
        if (scanPortTimeout > oldTimeout) _alvatec.Timeout = scanPortTimeout;
      }

      return oldTimeout;
    }

    /// <summary>
    /// Sizes one ScanPort2 call that covers all settings. It uses the largest per-port maximum
    /// request time and the widest address range, not their sums. Ports reporting 2000 and 3000 ms
    /// with ranges of 5 and 20 addresses give 3000 * 20 * 3 = 180000 ms, applied only if it exceeds
    /// the current timeout.
    /// </summary>
    private int SetScanPort2Timeout(ScanPortSettings[] settings)
    {
      int oldTimeout = _alvatec.Timeout;

      // ask for max timeout, we need 3 workflow steps, only scan port can be as slow as max timeout
      string[] ports = new string[settings.Length];
      int portIdx;
      for (portIdx = 0; portIdx < settings.Length; portIdx++)
        ports[portIdx] = settings[portIdx].Port.Name;

      CoDIAException result;
      uint[] maxRequestTimeout = ((IAlvatecServer)this).GetMaxRequestTimeout(ports, out result);
      if (result.IsSuccess())
      {
        uint maxTimeout = 0;
        foreach (uint timeout in maxRequestTimeout)
          if (timeout > maxTimeout) maxTimeout = timeout;
        uint maxAddrLength = 0;
        uint currAddrLength;
        foreach (ScanPortSettings sps in settings)
        {
          currAddrLength = sps.EndAddress - sps.StartAddress + 1;
          if (currAddrLength > maxAddrLength) maxAddrLength = currAddrLength;
        }

        int scanPortTimeout = (int)(maxTimeout * maxAddrLength) * 3;
        if (scanPortTimeout > oldTimeout) _alvatec.Timeout = scanPortTimeout;
      }

      return oldTimeout;
    }

    /// <summary>
    /// Requires a lock. When the revision's enum value is below 4, it scans port by port with
    /// ScanPort; otherwise it sends all settings in one ScanPort2 call. The client Timeout is
    /// raised for each call and set back after it.
    /// </summary>
    AlleLix.ScanPortResult[] IAlvatecServer.ScanPort(out CoDIAException result,
      AlleLix.ScanPortSettings[] settings)
    {
      LogTrace.Method.Enter(this, "ScanPort");
      DbC.Assert(this, _accessHandle != 0, "don't call DoModbus if _accessHandle is 0!");

      result = CoDIAException.Success;

      try
      {
        if (((int)_alvatecProtocolRevision) < 4)
        {
          foreach (ScanPortSettings sps in settings)
            if (sps.Port.Name.StartsWith("fdsh://"))
            {
              result = new AlvatecScanPortException("ScanPort failed: " + AlvatecExceptionCode.PF_ErrorDgwNotSupported, (UInt32)AlvatecExceptionCode.PF_ErrorDgwNotSupported, sps.Port.Name);
              LogTrace.Method.TerminateAbnormal(this, "SetConfiguration", result);
              return null;
            }

          List<ScanPortResult> spRes = new List<ScanPortResult>(settings.Length);
          foreach (ScanPortSettings sps in settings)
          {
            ALVATECServer.PortHandle fdsp = ConvertAlleLix.ConvertPF2Alvatec(sps.Port);
              int oldTimeout = SetScanPortTimeout(sps);
              // Each port is scanned on its own, with a timeout sized for that port alone.
              ALVATECServer.Config[] configs = _alvatec.ScanPort(_accessHandle, fdsp, sps.StartAddress, sps.EndAddress);
              _alvatec.Timeout = oldTimeout;
            DmaHandle[] pfdmas = new DmaHandle[configs.Length];

            for (int i = 0; i < pfdmas.Length; i++)
              pfdmas[i] = ConvertAlleLix.ConvertAlvatec2PF(configs[i].dmaHandle);

            // Results on this path always carry result 0. A failure in this loop surfaces as an
            // exception caught below, and the results of ports already scanned are not returned.
            ScanPortResult currPSR = new ScanPortResult(0, new ConfigPort(sps.Port, pfdmas));
            spRes.Add(currPSR);
          }

          ScanPortResult[] spResArray = spRes.ToArray();
          LogTrace.Method.TerminateNormally(this, "ScanPort", spResArray);
          return spResArray;
        }
        else
        {
          ALVATECServer.ScanPortSettings[] oldSettings = ConvertAlleLix.ConvertPF2Alvatec(settings);
          int oldTimeout = SetScanPort2Timeout(settings);

          ALVATECServer.ScanPortResult[] oldResult = _alvatec.ScanPort2(_accessHandle, oldSettings);
          _alvatec.Timeout = oldTimeout;
          ScanPortResult[] scanResults = ConvertAlleLix.ConvertAlvatec2PF(oldResult);
          // Converted results are matched to settings by index: a result without a port takes the
          // port of the setting at the same position. A nonzero per-port result sets result to an
          // AlvatecScanPortException, with the last failing port winning, but the whole array is
          // still returned.
          for (int i = 0; i < scanResults.Length; i++)
          {
            ScanPortResult currSPR = scanResults[i];
            if (currSPR.ScannedPort.Port == null)
              currSPR.ScannedPort.Port = settings[i].Port;
            if (currSPR.Result != 0)
              result = new AlvatecScanPortException("ALVATEC::ScanPort(): failed", currSPR.Result, currSPR.ScannedPort.Port.Name);
          }

          LogTrace.Method.TerminateNormally(this, "ScanPort", scanResults);
          return scanResults;
        }
      }
      catch (System.Net.WebException ex)
      {
        LogTrace.Trace(this, "ScanPort(): caught WebException: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::ScanPort(): caught WebException", ex);
        _accessHandle = 0;
      }
      catch (SoapException ex)
      {
        LogTrace.Trace(this, "ScanPort(): caught SoapException: " + ex.Message);
        // The fault is first wrapped as lost communication only to read its ExceptionCode. The
        // listed codes are port-level failures and are reported as an AlvatecScanPortException;
        // any other code stays a lost-communication error. Either way the handle is kept.
        AlvatecCommunicationLostException alvatecEx = new AlvatecCommunicationLostException("ALVATEC::ScanPort(): caught SoapException", ex);
        if (alvatecEx.ExceptionCode == (uint)AlvatecExceptionCode.System_ErrorOpenFailed
          || alvatecEx.ExceptionCode == (uint)AlvatecExceptionCode.PF_ErrorPortOpenFailed
          || alvatecEx.ExceptionCode == (uint)AlvatecExceptionCode.PF_ErrorPortDoesNorExist
          || alvatecEx.ExceptionCode == (uint)AlvatecExceptionCode.PF_ErrorInvalidPtr
          || alvatecEx.ExceptionCode == (uint)AlvatecExceptionCode.PF_ErrorParameterOutOfRange
          || alvatecEx.ExceptionCode == (uint)AlvatecExceptionCode.PF_ErrorScanportPortBusy
          || alvatecEx.ExceptionCode == (uint)AlvatecExceptionCode.PF_ErrorCannotSendModbusrequest)
          result = new AlvatecScanPortException("ALVATEC::ScanPort(): caught SoapException", ex);
        else
          result = alvatecEx;
      }
      catch (Exception ex)
      {
        LogTrace.Trace(this, "ScanPort(): caught unknown Exception: " + ex.Message);
        result = new AlvatecCommunicationLostException("ALVATEC::ScanPort(): caught unknown Exception", ex);
      }

      LogTrace.Method.TerminateAbnormal(this, "ScanPort", "exception caught", result);
      return null;
    }

    /// <summary>
    /// Sends all requests for one port in a single doModbus call and returns one response per
    /// request. Failures never change result. They become exception responses built from each
    /// request with _myErrorCode and the derived exception code, so callers have to inspect each
    /// response.
    /// </summary>
    AlleLix.ModbusResponse[] IAlvatecServer.DoModbus(out CoDIAException result,
      AlleLix.PortHandle port, AlleLix.ModbusRequest[] requests)
    {
      LogTrace.Method.Enter(this, "DoModbus", port, PrireLin.Infrastructure.Helper.StringUtils.ArrayToStringBuilder(requests));

      string logMsg = "DoModbus[" + requests.Length + "]";
      SoapTimingHelper.LogLastRequestTime(logMsg);
      DateTime doModbusStarted = DateTime.Now;

      DbC.Assert(this, _accessHandle != 0, "don't call DoModbus if _accessHandle is 0!");

      result = CoDIAException.Success;
      bool throwException = false;
      UInt32 exceptionCode = 0;
      AlleLix.ModbusResponse[] responses = null;
      LogTrace.Trace(this, "AlvatecDoModbus(): " + requests.Length + " requests for port " + port.Name);

      int oldTimeout = _alvatec.Timeout;
      // The timeout for the whole batch allows five per-request maxima per request. With
      // _maxRequestTimeout at 4000 ms and 3 requests, that is 4000 * 5 * 3 = 60000 ms.
      _alvatec.Timeout = (int)(_maxRequestTimeout * 5 * requests.Length);

      ALVATECServer.PortHandle alvatecPort = ConvertAlleLix.ConvertPF2Alvatec(port);

      ALVATECServer.ModbusRequest[] alvatecRequests;
      alvatecRequests = new ALVATECServer.ModbusRequest[requests.Length];

      for (int i = 0; i < requests.Length; i++)
        alvatecRequests[i] = ConvertAlleLix.GetAlvatecRequestObject(requests[i]);

      try
      {
        // Each server response is converted against the request at the same index.
        ALVATECServer.ModbusResponse[] alvatecResponses = _alvatec.doModbus(_accessHandle, alvatecPort, alvatecRequests);
        responses = new AlleLix.ModbusResponse[alvatecResponses.Length];
        for (int i = 0; i < alvatecResponses.Length; i++)
          responses[i] = (AlleLix.ModbusResponse)ConvertAlleLix.GetModbusResponseObject(
            alvatecResponses[i], requests[i]);
      }
      catch (System.Net.WebException ex)
      {
        LogTrace.Trace(this, "AlvatecDoModbus(): caught WebException: " + ex.Message);
        throwException = true;
        exceptionCode = ModbusHelper.GetExceptionCode(ex);
      }
      catch (SoapException ex)
      {
        // The SOAP fault number becomes the code carried by every exception response.
        exceptionCode = ModbusHelper.GetSoapFaultNumber(ex);
        string soapFaultString = ModbusHelper.GetSoapFaultString(ex);
        LogTrace.Trace(this, "AlvatecDoModbus(): caught SoapException: " + exceptionCode +
                                  " \"" + soapFaultString + "\"");
        throwException = true;
      }
      catch (Exception ex)
      {
        Log.Warn(this, "AlvatecDoModbus(): caught unknown Exception: " + ex.Message + "; " + ex.GetType(), null);
        throwException = true;
        // Exceptions that are neither web nor SOAP failures all get the code 0xffffffff.
        exceptionCode = 0xffffffff;
      }

      if (throwException)
      {
        // create same exception responses for all requests
        responses = new AlleLix.ModbusResponse[requests.Length];
        for (int i = 0; i < responses.Length; i++)
          responses[i] = ModbusHelper.CreateExceptionResponseFromRequest(requests[i],
            _myErrorCode, exceptionCode);
      }
      else if (responses.Length != requests.Length)
      {
        // A length mismatch is filled by repeating the first response: one response for three
        // requests yields three references to that same object. Lengths other than 1 are logged as
        // invalid first and then filled the same way.
        int responsesNeeded = requests.Length;
        if (responses.Length != 1)
          Log.Warn(this, "Invalid MODBUS response array length: " + responses.Length + "; expected 1 or " + requests.Length, null);
        AlleLix.ModbusResponse[] multiResponses = new AlleLix.ModbusResponse[responsesNeeded];
        for (int i = 0; i < responsesNeeded; i++)
          multiResponses[i] = responses[0];
        responses = multiResponses;
      }

      // Restores the caller's timeout for both the success and the failure paths.
      _alvatec.Timeout = oldTimeout;

      if (result.IsSuccess())
        LogTrace.Method.TerminateNormally(this, "DoModbus", StringUtils.ArrayToStringBuilder(responses));
      else
        LogTrace.Method.TerminateAbnormal(this, "DoModbus", StringUtils.ArrayToStringBuilder(responses));

      // Timing is logged around the request: LogLastRequestTime at entry, then here the time
      // elapsed since doModbusStarted, followed by RequestFinished.
      SoapTimingHelper.LogRequestNeededTime(logMsg, doModbusStarted);
      SoapTimingHelper.RequestFinished();

      return responses;
    }

    /// <summary>
    /// Locks through LockOnly, then sets _maxRequestTimeout to four times the largest maximum
    /// request time the server reports without a port name. A reported 500 ms gives 2000 ms, and
    /// DoModbus then allows 10000 ms per request. GetMaxRequestTimeout overwrites result but only
    /// ever reports success, because it falls back to defaults on errors.
    /// </summary>
    void IAlvatecServer.Lock(out CoDIAException result, uint timeout)
    {
      LogTrace.Method.Enter(this, "Lock", timeout);
      LockOnly(out result, timeout);
      if (result.IsSuccess())
      {
        // null asks for a single value without naming a port.
        uint[] maxRequestTimeout = ((IAlvatecServer)this).GetMaxRequestTimeout(null, out result);
        uint maxTimeout = 0;
        foreach (uint timeout2 in maxRequestTimeout)
          if (timeout2 > maxTimeout) maxTimeout = timeout2;

        if (result.IsSuccess()) _maxRequestTimeout = maxTimeout * 4;
      }
      if (result.IsSuccess())
      {
        DbC.Assert(this, _accessHandle != 0, "invalid access handle!");
        LogTrace.Method.TerminateNormally(this, "Lock", _accessHandle);
      }
      else
      {
        LogTrace.Method.TerminateAbnormal(this, "Lock", "failed on ALVATEC", result);
      }
    }

    /// <summary>
    /// Must be called while unlocked. It reads the revision from the server on every call and
    /// stores the logical revision even when that read fails, so later switches see None. Version21
    /// and Version23 use Lock, Version25 to Version27 use AttachClient, and a returned handle of 0
    /// counts as refusal.
    /// </summary>
    public void LockOnly(out CoDIAException result, uint timeout)
    {
      LogTrace.Method.Enter(this, "LockOnly", timeout);
      DbC.Assert(this, _accessHandle == 0, "don't call LockOnly if _accessHandle is not 0!");

      AlvatecProtocolRevision alvatecProtocolRevision = ((IAlvatecServer)this).GetRevision(out result);
      _alvatecProtocolRevision = alvatecProtocolRevision.LogicalRevision;
      if (result.IsSuccess())
      {
        try
        {
          switch (_alvatecProtocolRevision)
          {
            case EnumAlvatecProtocolRevision.Version21:
            case EnumAlvatecProtocolRevision.Version23:
              LogTrace.Method.Call(this, "ALVATEC::Lock", timeout);
              _accessHandle = _alvatec.Lock(timeout);
              if (_accessHandle == 0)
                result = new AlvatecLockException();
              break;
            case EnumAlvatecProtocolRevision.Version25:
            case EnumAlvatecProtocolRevision.Version26:
            case EnumAlvatecProtocolRevision.Version27:
              LogTrace.Method.Call(this, "ALVATEC::AttachClient", timeout);
              _accessHandle = _alvatec.AttachClient(timeout);
              if (_accessHandle == 0)
                result = new AlvatecLockException();
              break;
            // None covers every major revision other than 2, and those cannot be locked.
            case EnumAlvatecProtocolRevision.None:
            default:
              Log.Warn(this, "invalid protocol revision setting", null);
              result = new AlvatecLockException(new AlvatecInvalidRevisionException());
              break;
          }
        }
        catch (System.Net.WebException webExc)
        {
          LogTrace.Trace(this, "ALVATEC::Lock/AttachClient(): caught WebException: " + webExc.Message);
          // Every exception leaves the proxy unlocked.
          _accessHandle = 0;
          result = new AlvatecLockException(webExc);
        }
        catch (SoapException soapExc)
        {
          LogTrace.Trace(this, "ALVATEC::Lock/AttachClient(): caught SoapException: " + soapExc.Message);
          _accessHandle = 0;
          result = new AlvatecLockException(soapExc);
        }
        catch (Exception exc)
        {
          LogTrace.Trace(this, "ALVATEC::Lock/AttachClient(): caught unknown Exception: " + exc.Message);
          _accessHandle = 0;
          result = new AlvatecLockException(exc);
        }
      }
      if (result.IsSuccess())
      {
        LogTrace.Method.TerminateNormally(this, "LockOnly", _accessHandle);
      }
      else
      {
        LogTrace.Method.TerminateAbnormal(this, "LockOnly", result);
      }
    }

    /// <summary>
    /// Releases the handle with the call that matches the revision LockOnly used: Unlock for
    /// Version21 and Version23, DetachClient for Version25 to Version27. The handle is cleared on
    /// success and on each caught exception. A call while unlocked only traces and still succeeds.
    /// </summary>
    void IAlvatecServer.Unlock(out CoDIAException result)
    {
      LogTrace.Method.Enter(this, "Unlock");
      DbC.Assert(this, _accessHandle != 0, "Why unlock if accessHandle is 0?");

      result = CoDIAException.Success;
      try
      {
        if (_accessHandle != 0)
        {
          switch (_alvatecProtocolRevision)
          {
            case EnumAlvatecProtocolRevision.Version21:
            case EnumAlvatecProtocolRevision.Version23:
              LogTrace.Method.Call(this, "ALVATEC::Unlock", _accessHandle);
              _alvatec.Unlock(_accessHandle);
              _accessHandle = 0;
              break;
            case EnumAlvatecProtocolRevision.Version25:
            case EnumAlvatecProtocolRevision.Version26:
            case EnumAlvatecProtocolRevision.Version27:
              LogTrace.Method.Call(this, "ALVATEC::DetachClient", _accessHandle);
              _alvatec.DetachClient(_accessHandle);
              _accessHandle = 0;
              break;
            case EnumAlvatecProtocolRevision.None:
            default:
              DbC.Fail(this, "invalid protocol revision setting, how can accessHandle be != 0 here?");
              break;
          }
        }
        else
          LogTrace.Trace(this, "ALVATEC was not locked!");
      }
      catch (System.Net.WebException webExc)
      {
        LogTrace.Trace(this, "ALVATEC::Unlock/DetachClient(): caught WebException: " + webExc.Message);
        _accessHandle = 0;
        result = new AlvatecCommunicationLostException(webExc);
      }
      catch (SoapException soapExc)
      {
        LogTrace.Trace(this, "ALVATEC::Unlock/DetachClient(): caught SoapException: " + soapExc.Message);
        _accessHandle = 0;
        result = new AlvatecCommunicationLostException(soapExc);
      }
      catch (Exception exc)
      {
        LogTrace.Trace(this, "ALVATEC::Unlock/DetachClient(): caught unknown Exception: " + exc.Message);
        _accessHandle = 0;
        result = new AlvatecCommunicationLostException(exc);
      }
      if (result.IsSuccess())
      {
        LogTrace.Method.TerminateNormally(this, "Unlock", true);
      }
      else
      {
        LogTrace.Method.TerminateAbnormal(this, "Unlock", result);
      }
    }

    /// <summary>
    /// Keeps the lock alive with RefreshLock or RefreshClient, depending on the revision. A nonzero
    /// reply becomes an AlvatecRefreshLockException carrying that value. Unlike Unlock, a caught
    /// exception here leaves _accessHandle set.
    /// </summary>
    void IAlvatecServer.RefreshLock(out CoDIAException result)
    {
      LogTrace.Method.Enter(this, "RefreshLock");
      DbC.Assert(this, _accessHandle != 0, "don't call refreshLock if _accessHandle is 0!");

      result = CoDIAException.Success;
      try
      {
        switch (_alvatecProtocolRevision)
        {
          case EnumAlvatecProtocolRevision.Version21:
          case EnumAlvatecProtocolRevision.Version23:
            LogTrace.Method.Call(this, "ALVATEC::RefreshLock", _accessHandle);
            int refreshResult = _alvatec.RefreshLock(_accessHandle);
            if (refreshResult != 0)
              result = new AlvatecRefreshLockException((ushort)258, (uint)refreshResult);
            break;
          case EnumAlvatecProtocolRevision.Version25:
          case EnumAlvatecProtocolRevision.Version26:
          case EnumAlvatecProtocolRevision.Version27:
            refreshResult = _alvatec.RefreshClient(_accessHandle);
            LogTrace.Trace(this, "ALVATEC::RefreshClient(" + _accessHandle + "): " + refreshResult);
            if (refreshResult != 0)
              result = new AlvatecRefreshLockException((ushort)258, (uint)refreshResult);
            break;
          case EnumAlvatecProtocolRevision.None:
          default:
            DbC.Fail(this, "invalid protocol revision setting, how can accessHandle be != 0 here?");
            break;
        }
      }
      catch (System.Net.WebException webExc)
      {
        LogTrace.Trace(this, "ALVATEC::RefreshLock/RefreshClient(): caught WebException: " + webExc.Message);
        result = new AlvatecCommunicationLostException(new AlvatecRefreshLockException("caught WebException", webExc));
      }
      catch (SoapException soapExc)
      {
        LogTrace.Trace(this, "ALVATEC::RefreshLock/RefreshClient(): caught SoapException: " + soapExc.Message);
        result = new AlvatecCommunicationLostException(new AlvatecRefreshLockException("caught SoapException", soapExc));
      }
      catch (Exception exc)
      {
        LogTrace.Trace(this, "ALVATEC::RefreshLock/RefreshClient(): caught unknown Exception: " + exc.Message);
        result = new AlvatecCommunicationLostException(new AlvatecRefreshLockException("caught Exception", exc));
      }
      if (result.IsSuccess())
      {
        LogTrace.Method.TerminateNormally(this, "RefreshLock", true);
      }
      else
      {
        LogTrace.Method.TerminateAbnormal(this, "RefreshLock", result);
      }
    }

    /// <summary>
    /// True exactly when an access handle is held.
    /// </summary>
    bool IAlvatecServer.IsLocked()
    {
      if (_accessHandle == 0) return false; else return true;
    }

    /// <summary>
    /// Returns one timeout per port name, or a single entry when comPorts is null or empty, each
    /// prefilled with 2500 ms. Version23 and Version25 ask once and copy the value to every slot.
    /// Version26 and Version27 ask per port with GetMaxRequestTimeout2, sending an unnamed port
    /// handle when comPorts is null. Version21 and None keep the defaults, and errors restore them,
    /// so result is always success.
    /// </summary>
    uint[] IAlvatecServer.GetMaxRequestTimeout(string[] comPorts, out CoDIAException result)
    {
      LogTrace.Method.Enter(this, "GetMaxRequestTimeout");

      int counts = 1;
      if (comPorts != null && comPorts.Length > 0)
        counts = comPorts.Length;
      uint[] timeouts = new uint[counts];
      for (int i = 0; i < counts; i++)
        timeouts[i] = _DEFAULT_MAX_REQUEST_TIMEOUT;

      result = CoDIAException.Success;
      try
      {
        switch (_alvatecProtocolRevision)
        {
          case EnumAlvatecProtocolRevision.Version23:
          case EnumAlvatecProtocolRevision.Version25:
            uint val = _alvatec.GetMaxRequestTimeout();
            for (int i = 0; i < counts; i++)
              timeouts[i] = val;
            break;
          case EnumAlvatecProtocolRevision.Version26:
          case EnumAlvatecProtocolRevision.Version27:
            for (int i = 0; i < counts; i++)
            {
              ALVATECServer.TimeoutData timeoutData = new ALVATECServer.TimeoutData();
              ALVATECServer.PortHandle alvatecPort = new ALVATECServer.PortHandle();
              if (comPorts != null)
                alvatecPort.name = comPorts[i];
              ALVATECServer.Config config = new ALVATECServer.Config();
              config.portHandle = alvatecPort;
              timeoutData.ports = new ALVATECServer.Config[] { config };
              // Only the first value of each reply is used, because each request names a single
              // port.
              ALVATECServer.Timeout timeout = _alvatec.GetMaxRequestTimeout2(timeoutData);
              timeouts[i] = timeout.Values[0];
            }
            break;
          case EnumAlvatecProtocolRevision.Version21:
            break;
          case EnumAlvatecProtocolRevision.None:
          default:
            Log.Warn(this, "invalid protocol revision setting", null);
            break;
        }
      }
      catch (System.Net.WebException webExc)
      {
        LogTrace.Trace(this, "ALVATEC::GetMaxRequestTimeout(): caught WebException: " + webExc.Message);
        for (int i = 0; i < counts; i++)
          timeouts[i] = _DEFAULT_MAX_REQUEST_TIMEOUT;
      }
      catch (SoapException soapExc)
      {
        LogTrace.Trace(this, "ALVATEC::GetMaxRequestTimeout(): caught SoapException: " + soapExc.Message);
        for (int i = 0; i < counts; i++)
          timeouts[i] = _DEFAULT_MAX_REQUEST_TIMEOUT;
      }
      catch (Exception exc)
      {
        Log.Warn(this, "ALVATEC::GetMaxRequestTimeout(): caught unknown Exception: " + exc.Message, null);
        for (int i = 0; i < counts; i++)
          timeouts[i] = _DEFAULT_MAX_REQUEST_TIMEOUT;
      }
      LogTrace.Method.TerminateNormally(this, "GetMaxRequestTimeout", timeouts);
      return timeouts;
    }

    void IAlvatecServer.ConnectDma(out CoDIAException result, AlleLix.PortHandle port,
      AlleLix.DmaHandle dma, UInt32 connectType)
    {
      LogTrace.Method.Enter(this, "ConnectDma", port, dma, connectType);
      DbC.Assert(this, _accessHandle != 0, "don't call ConnectDma if _accessHandle is 0!");

      result = CoDIAException.Success;

      if (((int)_alvatecProtocolRevision) < 4)
        if (port.Name.StartsWith("fdsh://"))
        {
          result = new AlvatecCannotOpenCommunicationException(_myErrorCode, (uint)AlvatecExceptionCode.PF_ErrorDgwNotSupported);
          LogTrace.Method.TerminateAbnormal(this, "ConnectDma", result);
          return;
        }

      int oldTimeout = _alvatec.Timeout;
      // Allows five per-request maxima: with _maxRequestTimeout at 2000 ms that is 10000 ms,
      // restored after the catch blocks.
      _alvatec.Timeout = (int)_maxRequestTimeout * 5;
      try
      {
        ALVATECServer.PortHandle alvatecPort = ConvertAlleLix.ConvertPF2Alvatec(port);
        ALVATECServer.DmaHandle alvatecDma = null;
        // A null DMA handle or one with address 0 is sent as null.
        if (dma != null && dma.DmaAddress != 0) alvatecDma = ConvertAlleLix.ConvertPF2Alvatec(dma);
        switch (_alvatecProtocolRevision)
        {
          case EnumAlvatecProtocolRevision.Version25:
            UInt32 connectResult = _alvatec.ConnectDma(_accessHandle, alvatecPort, alvatecDma, connectType);
            if (connectResult != 0)
              result = new AlvatecCannotOpenCommunicationException((ushort)AlvatecError.GetErrorCodeForExceptionCode(connectResult), connectResult);
            break;
          case EnumAlvatecProtocolRevision.Version26:
          case EnumAlvatecProtocolRevision.Version27:
            ALVATECServer.ConnectDmaStatus connectStatus = _alvatec.ConnectDma2(_accessHandle, alvatecPort, alvatecDma, connectType);
            if (connectStatus == null)
              result = new AlvatecCannotOpenCommunicationException(_myErrorCode, (uint)AlvatecExceptionCode.PF_ErrorBadResponseData);
            else if (connectStatus.result != 0)
              result = new AlvatecCannotOpenCommunicationException((ushort)AlvatecError.GetErrorCodeForExceptionCode(connectStatus.result), connectStatus.result, ConvertAlleLix.ConvertAlvatec2PF(connectStatus.mbError));
            break;
          case EnumAlvatecProtocolRevision.Version21:
          case EnumAlvatecProtocolRevision.Version23:
            break;
          case EnumAlvatecProtocolRevision.None:
          default:
            DbC.Fail(this, "invalid protocol revision setting, how can accessHandle be != 0 here?");
            break;
        }
      }
      catch (System.Net.WebException webExc)
      {
        LogTrace.Trace(this, "ALVATEC::ConnectDma(): caught WebException: " + webExc.Message);
        result = new AlvatecCommunicationLostException(new AlvatecConnectDmaFailedException(_myErrorCode, 0, webExc));
      }
      catch (SoapException soapExc)
      {
        LogTrace.Trace(this, "ALVATEC::ConnectDma(): caught SoapException: " + soapExc.Message);
        result = new AlvatecCommunicationLostException(new AlvatecConnectDmaFailedException(_myErrorCode, 0, soapExc));
      }
      catch (Exception exc)
      {
        LogTrace.Trace(this, "ALVATEC::ConnectDma(): caught unknown Exception: " + exc.Message);
        result = new AlvatecCommunicationLostException(new AlvatecConnectDmaFailedException(_myErrorCode, 0, exc));
      }
      _alvatec.Timeout = oldTimeout;

      if (result.IsSuccess())
      {
        LogTrace.Method.TerminateNormally(this, "ConnectDma", true);
      }
      else
      {
        LogTrace.Method.TerminateAbnormal(this, "ConnectDma", result);
      }
    }

    /// <summary>
    /// Below Version25 there is nothing to disconnect, and it returns success at once. A nonzero
    /// server reply is only traced and never reported through result; only exceptions set a
    /// failure.
    /// </summary>
    void IAlvatecServer.DisconnectDma(out CoDIAException result, AlleLix.PortHandle port, AlleLix.DmaHandle dma)
    {
      LogTrace.Method.Enter(this, "DisconnectDma", port, dma);
      DbC.Assert(this, _accessHandle != 0, "don't call DisconnectDma if _accessHandle is 0!");

      result = CoDIAException.Success;

      if (((int)_alvatecProtocolRevision) < (int)EnumAlvatecProtocolRevision.Version25) return;

      try
      {
        ALVATECServer.PortHandle alvatecPort = ConvertAlleLix.ConvertPF2Alvatec(port);
        ALVATECServer.DmaHandle alvatecDma = null;
        if (dma != null && dma.DmaAddress != 0)
          alvatecDma = ConvertAlleLix.ConvertPF2Alvatec(dma);
        switch (_alvatecProtocolRevision)
        {
          case EnumAlvatecProtocolRevision.Version25:
          case EnumAlvatecProtocolRevision.Version26:
          case EnumAlvatecProtocolRevision.Version27:
            UInt32 disconnectResult = _alvatec.DisconnectDma(_accessHandle, alvatecPort, alvatecDma);
            if (disconnectResult == 0)
              LogTrace.Trace(this, "ALVATEC::DisconnectDma(): succeeded!");
            else
              LogTrace.Trace(this, "ALVATEC::DisconnectDma(): failed: " + disconnectResult);
            break;
          case EnumAlvatecProtocolRevision.Version21:
          case EnumAlvatecProtocolRevision.Version23:
            break;
          case EnumAlvatecProtocolRevision.None:
          default:
            DbC.Fail(this, "invalid protocol revision setting, how can accessHandle be != 0 here?");
            break;
        }
      }
      catch (System.Net.WebException webExc)
      {
        LogTrace.Trace(this, "ALVATEC::DisconnectDma(): caught WebException: " + webExc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecDisconnectDmaFailedException(_myErrorCode, 0, webExc));
      }
      catch (SoapException soapExc)
      {
        LogTrace.Trace(this, "ALVATEC::DisconnectDma(): caught SoapException: " + soapExc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecDisconnectDmaFailedException(_myErrorCode, 0, soapExc));
      }
      catch (Exception exc)
      {
        LogTrace.Trace(this, "ALVATEC::DisconnectDma(): caught unknown Exception: " + exc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecDisconnectDmaFailedException(_myErrorCode, 0, exc));
      }
    }

    /// <summary>
    /// Returns null with the failure when the revision read fails. Revisions with an enum value
    /// below 4 are refused with PF_ErrorDgwNotSupported. A null or nonzero server status is traced
    /// but still converted and returned, with result left at the success from the revision read.
    /// </summary>
    AlleLix.FindNeighboursStatus IAlvatecServer.FindNeighbours(out CoDIAException result,
      string[] remoteSubnets)
    {
      LogTrace.Method.Enter(this, "FindNeighbours", (object[])remoteSubnets);
      try
      {
        // Each call reads the revision from the server again instead of using
        // _alvatecProtocolRevision, so these calls also work without a lock.
        AlvatecProtocolRevision alvatecRevision = ((IAlvatecServer)this).GetRevision(out result);
        // result was set and success checked in the first case where this function is called,
        // that's why we don't have to set result to abormal
        if (result.IsSuccess() == false) return null;
        if (((int)alvatecRevision.LogicalRevision) < 4)
        {
          result = new AlvatecInvalidRevisionException((ushort)258,
                                                    (uint)AlvatecExceptionCode.PF_ErrorDgwNotSupported,
                                                    "FindNeighbours is only supported from the " +
                                                    "fourth version (2.6) upwards");
          return null;
        }
        ALVATECServer.FindNeighboursStatus fnsResult = _alvatec.FindNeighbours(remoteSubnets);
        if (fnsResult == null || fnsResult.result != 0)
        {
          LogTrace.Trace(this, "ALVATEC::FindNeighbours(): failed: " + (fnsResult == null ? "<null>" : fnsResult.result.ToString(CultureInfo.InvariantCulture)));
        }
        else
          LogTrace.Trace(this, "ALVATEC::FindNeighbours(): succeeded!");

        return ConvertAlleLix.ConvertAlvatec2PF(fnsResult);
      }
      catch (System.Net.WebException webExc)
      {
        LogTrace.Trace(this, "ALVATEC::FindNeighbours(): caught WebException: " + webExc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecFindNeighboursFailedException(_myErrorCode, 0, webExc));
      }
      catch (SoapException soapExc)
      {
        LogTrace.Trace(this, "ALVATEC::FindNeighbours(): caught SoapException: " + soapExc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecFindNeighboursFailedException(_myErrorCode, 0, soapExc));
      }
      catch (Exception exc)
      {
        LogTrace.Trace(this, "ALVATEC::FindNeighbours(): caught unknown Exception: " + exc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecFindNeighboursFailedException(_myErrorCode, 0, exc));
      }

      return null;
    }

    /// <summary>
    /// Uses the same revision gate as FindNeighbours. The server's array is returned unchanged,
    /// with result left as the revision read set it.
    /// </summary>
    uint[] IAlvatecServer.LocateDiagGateways(out CoDIAException result, bool enable, string[] diagGateways)
    {
      LogTrace.Method.Enter(this, "LocateDiagGateways", (object[])diagGateways);
      try
      {
        AlvatecProtocolRevision alvatecRevision = ((IAlvatecServer)this).GetRevision(out result);
        // result was set and success checked in the first case where this function is called,
        // that's why we don't have to set result to abormal
        if (result.IsSuccess() == false) return null;
        if (((int)alvatecRevision.LogicalRevision) < 4)
        {
          result = new AlvatecInvalidRevisionException((ushort)258,
            (uint)AlvatecExceptionCode.PF_ErrorDgwNotSupported,
            "LocateDiagGateways is only supported from the " +
            "fourth version (2.6) upwards");
          return null;
        }
        uint[] locateResult = _alvatec.LocateDiagGateways(enable, diagGateways);
        LogTrace.Method.TerminateNormally(this, "LocateDiagGateways()");
        return locateResult;
      }
      catch (System.Net.WebException webExc)
      {
        LogTrace.Trace(this, "ALVATEC::LocateDiagGateways(): caught WebException: " + webExc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecFindNeighboursFailedException(_myErrorCode, 0, webExc));
      }
      catch (SoapException soapExc)
      {
        LogTrace.Trace(this, "ALVATEC::LocateDiagGateways(): caught SoapException: " + soapExc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecFindNeighboursFailedException(_myErrorCode, 0, soapExc));
      }
      catch (Exception exc)
      {
        LogTrace.Trace(this, "ALVATEC::LocateDiagGateways(): caught unknown Exception: " + exc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecFindNeighboursFailedException(_myErrorCode, 0, exc));
      }

      return null;
    }

    /// <summary>
    /// Requires a lock and a revision with an enum value of 5 or more, read fresh from the server.
    /// The call results are converted and returned only when the server status is 0. Otherwise
    /// result holds an AlvatecPortCommunicationException with that status, and null is returned.
    /// </summary>
    public AlleLix.HessianCallResponseData[] HessianCalls(out CoDIAException result,
      AlleLix.PortHandle port, AlleLix.HessianCallData[] calls)
    {
      LogTrace.Method.Enter(this, "HessianCalls", (object[])calls);
      DbC.Assert(this, _accessHandle != 0, "don't call DisconnectDma if _accessHandle is 0!");
      try
      {
        AlvatecProtocolRevision alvatecRevision = ((IAlvatecServer)this).GetRevision(out result);
        // result was set and success checked in the first case where this function is called,
        // that's why we don't have to set result to abormal
        if (result.IsSuccess() == false) return null;
        if (((int)alvatecRevision.LogicalRevision) < 5)
        {
          result = new AlvatecInvalidRevisionException((ushort)258,
            (uint)AlvatecExceptionCode.PF_ErrorDgwNotSupported,
            "HessianCalls is only supported from the " +
            "fifth version (2.7) upwards");
          return null;
        }
        ALVATECServer.PortHandle alvatecPort = ConvertAlleLix.ConvertPF2Alvatec(port);

        ALVATECServer.HessianCallData[] alvatecCalls = ConvertAlleLix.ConvertPF2Alvatec(calls);
        ALVATECServer.HessianCallsResponseData hessianResult = _alvatec.HessianCalls(_accessHandle, alvatecPort, alvatecCalls);
        // A nonzero status discards any call results the reply carried.
        if (hessianResult.result != 0)
        {
          result = new AlvatecPortCommunicationException("HessianCalls() failed", hessianResult.result);
          return null;
        }
        AlleLix.HessianCallResponseData[] pfResult = ConvertAlleLix.ConvertAlvatec2PF(hessianResult.callResults);
        result = CoDIAException.Success;
        LogTrace.Method.TerminateNormally(this, "HessianCalls()");
        return pfResult;
      }
      catch (System.Net.WebException webExc)
      {
        LogTrace.Trace(this, "ALVATEC::HessianCalls(): caught WebException: " + webExc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecFindNeighboursFailedException(_myErrorCode, 0, webExc));
      }
      catch (SoapException soapExc)
      {
        LogTrace.Trace(this, "ALVATEC::HessianCalls(): caught SoapException: " + soapExc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecFindNeighboursFailedException(_myErrorCode, 0, soapExc));
      }
      catch (Exception exc)
      {
        LogTrace.Trace(this, "ALVATEC::HessianCalls(): caught unknown Exception: " + exc.Message);
        result = new AlvatecCommunicationLostException(
          new AlvatecFindNeighboursFailedException(_myErrorCode, 0, exc));
      }

      return null;
    }

    #endregion
    /// <summary>
    /// A second call does nothing. Disposing releases no access handle; only Unlock does that.
    /// </summary>
    public void Dispose()
    {
      if (!_disposed)
      {
        _disposed = true;
        _alvatec.Dispose();
      }
    }
  }
}

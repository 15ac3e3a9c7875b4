/*
 * Runs system commissioning for one device session as resumable command sequences. These sequences
 * start monitoring on a segment, take a snapshot, calculate alarm limits from it, download the
 * configuration, and cancel. Decorate binds each command to a handler. Each handler creates a
 * SequenceContext in the configured domain and starts the matching sequence. The sequence suspends
 * at every device request and later resumes at the saved ExecutionPosition. The sequences share
 * private fields: _monitoringActive, _uiModeLocked and _segmentWasEnabledBefore link start,
 * snapshot, cancel and UnlockAndDisable, while _loggingReport carries a snapshot result to alarm
 * limit calculation. Initialize must have supplied the services and the session before any handler
 * runs.
 */
using System;
using System.Collections;
using PrireLin.DataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.Algorithms.Commissioning.AlarmLimitCalculator;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.Adm.DeviceModel.Algorithms.Commissioning.ConfigurationSetter;

// ---------------------------------------
// Do not change <BEGIN-CUSTOMERAREA-LINE>
// ... <END-CUSTOMERAREA-LINE> tags. The
// engineering tool needs them for
// reintegration!
// ---------------------------------------

// <BEGIN-CUSTOMERAREA-LINE>
namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
  /// <summary>
  /// Each command declared below is bound in Decorate to a handler in this class. Between commands,
  /// the only shared state is the private member fields, which tie the separate sequences together.
  /// </summary>
  [SessionOnlyContainer()]
  public class CommissioningSystemContainer : ProgessStatusCommandContainer
  {
    #region Data objects

    public Commissioning_D_U_PWR_PRI_Container D_U_PWR_PRI;
    public Commissioning_D_U_PWR_SEC_Container D_U_PWR_SEC;
    /// <summary>
    /// Only two parts of Download are used here. Its Start command is bound to the download
    /// sequence in this class. Its Progress is filled by the write progress callback and reset by
    /// alarm limit calculation.
    /// </summary>
    public CommissioningDownloadContainer Download;

    /// <summary>
    /// Starts the monitoring sequence. A second start while _monitoringActive is still set fails
    /// the DbC check at the beginning of that sequence.
    /// </summary>
    [NoConstraints()]
    [DAWritable()]
    public CommandDataObject StartCommissioning;

    /// <summary>
    /// Runs the cancel sequence, which finishes this command itself, and only while the command is
    /// Busy. The same sequence can also be started through the public
    /// Sequence_SystemCancelCommissioning without this command.
    /// </summary>
    [DAWritable()]
    [NoConstraints()]
    public CommandDataObject CancelCommissioning;

    /// <summary>
    /// Writability of this command is tied to $.Monitoring.SnapshotMode through
    /// DAWritableIfFalseRule. The snapshot sequence adds its own checks on the storage state and on
    /// the snapshot result.
    /// </summary>
    [Dependency(typeof(DAWritableIfFalseRule), new string[] { "$.Monitoring.SnapshotMode" })]
    [NoConstraints()]
    [DAWritable()]
    public CommandDataObject StartSnapshot;

    /// <summary>
    /// Ends with an error unless a snapshot succeeded after the last download or cancel, because
    /// the sequence needs _loggingReport.
    /// </summary>
    [DAWritable()]
    [NoConstraints()]
    public CommandDataObject CalculateAlarmLimits;

    #endregion

    #region Members

    /// <summary>
    /// Domain handed to every SequenceContext that the command handlers create. Initialize rejects
    /// a missing value.
    /// </summary>
    private string _sequenceDomain = null;
    /// <summary>
    /// Reads and writes device data objects. Every call gets context.NewChild(), so the calling
    /// sequence can wait for that request and resume on its response.
    /// </summary>
    private IExplicitDataObjectCommunicationServer _explicitCommServer = null;
    /// <summary>
    /// Used here only for its write-multiple progress event. The download sequence attaches the
    /// handler and detaches it again when the write has answered.
    /// </summary>
    private ExplicitDataObjectCommunicationClient _explicitCommClient = null;
    /// <summary>
    /// SynchronizeRequest on this server, keyed by the context's request identifier, is awaited
    /// first in both the monitoring start and the alarm limit calculation.
    /// </summary>
    private IModuleTimerServer _moduleTimerServer = null;
    private IDatasetSessionManager _sessionManager = null;
    /// <summary>
    /// Resolved from the session manager in Initialize. Every segment, configuration, snapshot, UI
    /// mode and result data object used here is reached through it.
    /// </summary>
    private CommissioningSessionBase _commissioningSession = null;
    /// <summary>
    /// Built once in Initialize over the session's Commissioning data. It is reused for every
    /// CalculateAlarmLimits run.
    /// </summary>
    private AlarmLimitCalculator _alarmLimitCalculator = null;
    /// <summary>
    /// Holds -1 while no download runs. Otherwise it holds the running download's request
    /// identifier, so the progress callback ignores notifications for other requests.
    /// </summary>
    private int _downloadRequestIdentifier = -1;
    /// <summary>
    /// Report taken from a successful snapshot; null means no usable snapshot exists. A failed
    /// snapshot, any finished download and every cancel set it back to null.
    /// </summary>
    private AdmLoggingReport _loggingReport = null;
    /// <summary>
    /// Set while the monitoring start waits for initialization, and set back to null when that
    /// start finishes. Cancel calls Cancel on it whenever it is not null.
    /// </summary>
    private CommissioningContainer.MonitoringInitializedSubscriber _monitoringInitializedSubscriber = null;
    /// <summary>
    /// Records whether the chosen segment's C_H1_ENABLE was already true when monitoring started.
    /// When it was false, UnlockAndDisable writes false to the device again.
    /// </summary>
    private bool _segmentWasEnabledBefore = false;
    /// <summary>
    /// Set at the first step of a start and cleared after a finished snapshot or cancel. It blocks
    /// a second start and tells cancel whether monitoring must be killed.
    /// </summary>
    private bool _monitoringActive = false;
    /// <summary>
    /// Set once the direct communication request of a start succeeded. UnlockAndDisable releases
    /// the lock only while this is set and then clears it.
    /// </summary>
    private bool _uiModeLocked = false;

    #endregion

    #region Decoration

    /// <summary>
    /// Runs the base decoration first, then binds each command's ExecuteCommandEvent with +=.
    /// Decorating the same instance twice would therefore call every handler twice per command.
    /// </summary>
    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);

      // OWN CODE BEGINS HERE

      StartCommissioning.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(SystemStartCommissioningExecuteCommandEvent);
      CancelCommissioning.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(SystemCancelCommissioningExecuteCommandEvent);
      StartSnapshot.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(SystemStartSnapshotExecuteCommandEvent);
      // The download command belongs to the child Download container, but its sequence runs in
      // this class with the services and session held here.
      Download.Start.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(SystemDownloadStartExecuteCommandEvent);
      CalculateAlarmLimits.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(SystemCalculateAlarmLimitsExecuteCommandEvent);
      // Progress runs in marquee mode. The monitoring start sets its value to 50 at the first step
      // and back to 0 when it finishes.
      Progress.IsMarquee = true;

      // OWN CODE ENDS HERE
    }

    /// <summary>
    /// Reads the sequence domain and four services from initData by key. A value of another type
    /// becomes null through the as cast, and the DbC checks then reject it.
    /// </summary>
    public override void Initialize(IDictionary initData)
    {
      base.Initialize(initData);

      _sequenceDomain = initData["SequenceDomain"] as string;
      _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
      _explicitCommClient = initData["ExplicitDataObjectCommunicationClient"] as ExplicitDataObjectCommunicationClient;
      _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
      _sessionManager = initData["SessionManager"] as IDatasetSessionManager;
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _sequenceDomain);
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _explicitCommServer);
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _explicitCommClient);
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _moduleTimerServer);
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _sessionManager);
      // The current session is taken as a tree node, and its container must be a
      // CommissioningSessionBase. Any other container gives null through the as cast, which the
      // next check rejects.
      _commissioningSession = ((IDataObjectTreeNode)_sessionManager.SessionManager.Session).Container as CommissioningSessionBase;
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _commissioningSession);
      // The calculator keeps the session's Commissioning data for all later alarm limit
      // calculations.
      _alarmLimitCalculator = new AlarmLimitCalculator(_commissioningSession.Commissioning);
    }

    #endregion

    #region Event implementation

    /// <summary>
    /// Every command run gets a fresh SequenceContext in _sequenceDomain. The command object goes
    /// to the sequence, which reports success or error when it finishes, not when this handler
    /// returns.
    /// </summary>
    private void SystemStartCommissioningExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // OWN CODE BEGINS HERE

      BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain);

      Sequence_SystemStartMonitoring(context, e.Command);

      // OWN CODE ENDS HERE
    }

    /// <summary>
    /// Cancel passes no command. Its sequence checks CancelCommissioning's state itself before
    /// finishing it.
    /// </summary>
    private void SystemCancelCommissioningExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // OWN CODE BEGINS HERE

      BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain);

      Sequence_SystemCancelCommissioning(context);

      // OWN CODE ENDS HERE
    }

    private void SystemStartSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // OWN CODE BEGINS HERE

      BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain);

      Sequence_SystemStartSnapshot(context, e.Command);

      // OWN CODE ENDS HERE
    }

    private void SystemDownloadStartExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // OWN CODE BEGINS HERE

      BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain);

      Sequence_SystemDownloadStart(context, e.Command);

      // OWN CODE ENDS HERE
    }

    private void SystemCalculateAlarmLimitsExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // OWN CODE BEGINS HERE

      BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain);

      Sequence_CalculateAlarmLimits(context, e.Command);

      // OWN CODE ENDS HERE
    }

    #endregion

    #region Sequence implementation

    #region SystemStartMonitoring()

    /// <summary>
    /// This attribute marks the method handed to the coroutine runner. It unpacks the command from
    /// SequenceParameters, where the resume section writes it back before every suspension.
    /// </summary>
    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
    private void Sequence_SystemStartMonitoring_Proxy_DE043F7E(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_SystemStartMonitoring_Impl_DE043F7E(context, (CommandDataObject)parameters[0]);
    }
    
    /// <summary>
    /// A null context is replaced by a default one without the sequence domain, and a disposed
    /// context throws. The command becomes the single sequence parameter.
    /// </summary>
    private void Sequence_SystemStartMonitoring(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, CommandDataObject sender)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction func = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_SystemStartMonitoring_Proxy_DE043F7E);
      if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = func;
      object[] parameters = new object[1];
      parameters[0] = sender;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }
    
    /// <summary>
    /// Resumable coroutine. Each WaitForResponse(n) that returns true leaves through the break to
    /// the resume section, which saves the locals. The next call then resumes at ExecutionPosition
    /// n. Positions 0 to 5 are valid.
    /// </summary>
    private void Sequence_SystemStartMonitoring_Impl_DE043F7E(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, CommandDataObject sender)
    {
      // Locals kept across suspensions. The resume section pushes segmentId and then i, so they
      // come back in reverse order on re-entry.
      int segmentId = 0;
      int i = 0;
      // [CoDIA generated code ends here]

      // OWN CODE BEGINS HERE

      if (context.ExecutionPosition < 0)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

      // Position 0 is the first run and has nothing saved. Any later position restores the locals,
      // popping i first because it was pushed last.
      if (context.ExecutionPosition != 0)
      {
        i = (int)context.PopObject();
        segmentId = (int)context.PopObject();
      }

      // The highest wait position is 5, so a larger position means the sequence already finished.
      if (context.ExecutionPosition > 5)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

      // The do/while(false) only gives the break statements a target. A break falls through to the
      // resume section, while finished paths return before it.
      do
      {
        // Positions 0 and 1 share this block. Position 0 runs the start-up steps and waits at 1;
        // resuming at 1 skips them and goes straight to choosing the segment.
        if (context.ExecutionPosition <= 1)
        {
          if (context.ExecutionPosition == 0)
          {
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartMonitoring_Impl_DE043F7E

            // Check state
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, !_monitoringActive, "System Commissioning already started");
            // Set before the first wait, so a cancel arriving during the start already sees
            // monitoring as active and kills it.
            _monitoringActive = true;

            // Reset to Undefined so that a later cancel can mark the result Canceled and a
            // snapshot or download can set the final value.
            _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Undefined;
            Progress.Value = 50;

            // The module timer must synchronize before any segment is touched. Its response
            // answers this context's request identifier and resumes the sequence at 1.
            _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
            context.Yield();
            if (context.WaitForResponse(1))
              break;
            context.BreakAfterYield = true;
          }

          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartMonitoring_Impl_DE043F7E

          // find segment
          segmentId = -1;
          // A FixedSegment of 0 or more is taken as is. Otherwise the UI mode's segment is taken
          // if enabled, then the first enabled segment, else 0. Example: FixedSegment -1, UI
          // segment 1 disabled and only segments 2 and 3 enabled gives segmentId 2.
          if (_commissioningSession.General.FixedSegment.Value >= 0)
          {
            segmentId = _commissioningSession.General.FixedSegment.Value;
          }
          else
          {
            // The UI mode's SegmentId_ indexes Segment_ directly, so it must lie within the array
            // bounds.
            if (_commissioningSession.Segment_[_commissioningSession.UIMode_.SegmentId_.Value].General.C_H1_ENABLE.Value)
              segmentId = _commissioningSession.UIMode_.SegmentId_.Value;
            else
              for (i=0;i<_commissioningSession.Segment_.Length; i++)
                if (_commissioningSession.Segment_[i].General.C_H1_ENABLE.Value)
                {
                  segmentId = i;
                  break;
                }

            if (segmentId == -1)
              segmentId = 0;
          }

          // Remembered for UnlockAndDisable, which switches the segment off again only if it was
          // off at this point.
          _segmentWasEnabledBefore = _commissioningSession.Segment_[segmentId].General.C_H1_ENABLE.Value;

          if (!_segmentWasEnabledBefore)
          {
            // Enables the segment locally, bypassing change rules, and then writes it to the
            // device. The sequence resumes at 2 once that write has answered.
            _commissioningSession.Segment_[segmentId].General.C_H1_ENABLE.SetVariantValueAndFlags(new BrinoLin.BasicDataTypes.BooleanValue(true), 0, PrireLin.Frameworks.DataObjects.Framework.EDataObjectFlags.IgnoreChangeRules);
            _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _commissioningSession.Segment_[segmentId].General.C_H1_ENABLE);
            context.Yield();
            if (context.WaitForResponse(2))
              break;
            context.BreakAfterYield = true;

            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartMonitoring_Impl_DE043F7E
          }
        }
        else if (context.ExecutionPosition == 2)
        {
          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartMonitoring_Impl_DE043F7E
        }

        // Positions 0 to 2 arrive here. When resuming at 2, segmentId comes from the saved locals,
        // which is why the resume section pushes it. Direct communication for that segment is
        // requested with 5000 as its last argument, then the sequence waits at 3.
        if (context.ExecutionPosition <= 2)
        {
          // Switch mode
          _commissioningSession.UIMode_.Sequence_RequestDirectCommunication(context.NewChild(), SegmentEnumHelper.ConvertFromSegmentId(segmentId), true, true, 5000);
          context.Yield();
          if (context.WaitForResponse(3))
            break;
          context.BreakAfterYield = true;
        }

        if (context.ExecutionPosition <= 3)
        {
          // ExecutionResult now belongs to the direct communication request. On failure the
          // command ends with an error before _uiModeLocked is set, so UnlockAndDisable will not
          // try a release for it.
          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartMonitoring_Impl_DE043F7E

          // Wait for monitoring data
          if (!context.ExecutionResult.IsSuccessful())
          {
            sender.ExecutionFinishedWithError();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
            return;
          }

          // The lock counts as held by this container from here on. Any later UnlockAndDisable
          // releases it as long as the session still reports lock ownership.
          _uiModeLocked = true;
          // A cancel that completed while this sequence waited found no subscriber, so the lock
          // taken here is given back and the command ends instead of waiting.
          if (!_monitoringActive)
          {
            // The unlock runs as a child sequence that waits at 5. After it, the command still
            // finishes through the common success path below.
            Sequence_UnlockAndDisable(context.NewChild());
            context.Yield();
            if (context.WaitForResponse(5))
              break;
            context.BreakAfterYield = true;
          }
          else
          {
            // The subscriber watches the session's Snapshot for monitoring initialization and
            // answers this context's request identifier. It is kept in a field so that cancel can
            // call Cancel on it during the wait at 4.
            _monitoringInitializedSubscriber = new CommissioningContainer.MonitoringInitializedSubscriber(_commissioningSession.Snapshot);
            _monitoringInitializedSubscriber.WaitForInit(context.RequestIdentifier);
            context.Yield();
            if (context.WaitForResponse(4))
              break;
            context.BreakAfterYield = true;
          }
        }

        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartMonitoring_Impl_DE043F7E

        // Resuming at 4 or at 5 both arrive here. The subscriber is dropped either way, and
        // Progress goes back to 0.
        _monitoringInitializedSubscriber = null;

        Progress.Value = 0;

        sender.ExecutionFinishedWithSuccess();
        context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        return;
      }
      while (false);
      // OWN CODE ENDS HERE
      // [CoDIA generated code begins here]

/* Resume section */
      context.PushObject(segmentId);
      // Reached only through a break. It pushes the locals in the order the top of the method pops
      // them back, and it stores the command for the proxy.
      context.PushObject(i);
      context.SequenceParameters[0] = sender;
    }
    #endregion /* SystemStartMonitoring() */

    #region SystemStartSnapshot()

    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
    private void Sequence_SystemStartSnapshot_Proxy_D71EABE5(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_SystemStartSnapshot_Impl_D71EABE5(context, (CommandDataObject)parameters[0]);
    }
    
    private void Sequence_SystemStartSnapshot(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, CommandDataObject sender)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction func = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_SystemStartSnapshot_Proxy_D71EABE5);
      // Same start pattern as the monitoring start; the command is the only sequence parameter.
      if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = func;
      object[] parameters = new object[1];
      parameters[0] = sender;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }
    
    private void Sequence_SystemStartSnapshot_Impl_D71EABE5(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, CommandDataObject sender)
    {
      // Kept across suspensions. The resume section pushes waiter and then dataObjects, so
      // dataObjects is popped first.
      CoroutineCommandWaiter waiter = null;
      IDataObjectBase[] dataObjects = null;
      // [CoDIA generated code ends here]

      // OWN CODE BEGINS HERE

      if (context.ExecutionPosition < 0)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

      if (context.ExecutionPosition != 0)
      {
        dataObjects = (IDataObjectBase[])context.PopObject();
        waiter = (CoroutineCommandWaiter)context.PopObject();
      }

      // The highest wait position is 4.
      if (context.ExecutionPosition > 4)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

      do
      {
        if (context.ExecutionPosition <= 1)
        {
          // On first entry the storage state must be read. When resuming at 1 the read has already
          // answered, so the loop begins by checking its result.
          bool readStorageState = context.ExecutionPosition == 0;
          bool suspended = false;

          if (readStorageState)
          {
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartSnapshot_Impl_D71EABE5
          }

          // Polls until a read fails or D_DATA_STORAGE_STATE turns false. Each round reads that
          // flag together with D_ST_REV and waits at 1. Example: the reads return true, true,
          // false, which gives three reads before the snapshot starts.
          while (true)
          {
            if (readStorageState)
            {
              // Read configuration state
              dataObjects = new IDataObjectBase[2];
              dataObjects[0] = _commissioningSession.Configuration.D_DATA_STORAGE_STATE;
              dataObjects[1] = _commissioningSession.Configuration.D_ST_REV;
              _explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0, dataObjects);
              context.Yield();
              if (context.WaitForResponse(1))
              {
                // A plain break only leaves the while loop. The suspended flag lets the break
                // below also leave the do block and reach the resume section.
                suspended = true;
                break;
              }
              context.BreakAfterYield = true;
            }

            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartSnapshot_Impl_D71EABE5

            if (!(context.ExecutionResult.IsSuccessful() && _commissioningSession.Configuration.D_DATA_STORAGE_STATE.Value))
              break;

            readStorageState = true;
          }

          if (suspended)
            break;

          // Reached after a failed read or when the storage state is false. Only a failed read
          // ends the command, and it also sets the Error result.
          if (!context.ExecutionResult.IsSuccessful())
          {
            _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Error;
            sender.ExecutionFinishedWithError();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
            return;
          }

          // Start and wait for Snapshot to finish
          waiter = new CoroutineCommandWaiter();
          // The waiter starts the session Snapshot's StartSnapshot command and answers this
          // context's request identifier when that command finishes. The sequence then resumes at
          // 2.
          waiter.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, _commissioningSession.Snapshot.StartSnapshot);
          context.Yield();
          if (context.WaitForResponse(2))
            break;
          context.BreakAfterYield = true;
        }

        if (context.ExecutionPosition <= 2)
        {
          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartSnapshot_Impl_D71EABE5

          // Any state other than Successful fails this command, but only Error also marks the
          // commissioning result. The old report is dropped so alarm limits cannot use it.
          if (_commissioningSession.Snapshot.StartSnapshot.State != ECommandState.Successful)
          {
            _loggingReport = null;
            if (_commissioningSession.Snapshot.StartSnapshot.State == ECommandState.Error)
              _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Error;
            sender.ExecutionFinishedWithError();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
            return;
          }

          // The report is kept for CalculateAlarmLimits. Monitoring is then killed as a child
          // sequence, which waits at 3.
          _loggingReport = _commissioningSession.Snapshot.AdmReport;

          // Kill Monitoring
          _commissioningSession.Snapshot.Sequence_KillMonitoring(context.NewChild());
          context.Yield();
          if (context.WaitForResponse(3))
            break;
          context.BreakAfterYield = true;
        }

        if (context.ExecutionPosition <= 3)
        {
          // After monitoring is killed, the lock is released and the segment is switched off if it
          // was off before the start, with a wait at 4.
          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartSnapshot_Impl_D71EABE5

          // Unlock and disable segment
          Sequence_UnlockAndDisable(context.NewChild());
          context.Yield();
          if (context.WaitForResponse(4))
            break;
          context.BreakAfterYield = true;
        }

        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemStartSnapshot_Impl_D71EABE5

        // Until this line runs, a cancel still treats monitoring as active.
        _monitoringActive = false;
        sender.ExecutionFinishedWithSuccess();
        context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        return;
      }
      while (false);
      // OWN CODE ENDS HERE
      // [CoDIA generated code begins here]

/* Resume section */
      context.PushObject(waiter);
      // Pushed in the reverse of the pop order at the top, then the command is stored for the
      // proxy.
      context.PushObject(dataObjects);
      context.SequenceParameters[0] = sender;
    }
    #endregion /* SystemStartSnapshot() */

    #region SystemCalculateAlarmLimits()

    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
    private void Sequence_CalculateAlarmLimits_Proxy_354FE297(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_CalculateAlarmLimits_Impl_354FE297(context, (CommandDataObject)parameters[0]);
    }
    
    private void Sequence_CalculateAlarmLimits(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, CommandDataObject sender)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction func = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_CalculateAlarmLimits_Proxy_354FE297);
      // Same start pattern as the monitoring start; the command is the only sequence parameter.
      if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = func;
      object[] parameters = new object[1];
      parameters[0] = sender;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }
    
    private void Sequence_CalculateAlarmLimits_Impl_354FE297(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, CommandDataObject sender)
    {
      // [CoDIA generated code ends here]

      // OWN CODE BEGINS HERE

      if (context.ExecutionPosition < 0)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

      do
      {
        // Position 0 runs the first step and waits at 1. Position 1 skips straight to the report
        // check, and any higher position throws.
        if (context.ExecutionPosition != 1)
        {
          if (context.ExecutionPosition > 1)
            throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_CalculateAlarmLimits_Impl_354FE297

          // Clears the progress left over from an earlier download, then waits for the module
          // timer to synchronize.
          Download.Progress.ResetToDefault();
          _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
          context.Yield();
          if (context.WaitForResponse(1))
            break;
          context.BreakAfterYield = true;
        }

        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_CalculateAlarmLimits_Impl_354FE297

        // A snapshot must have succeeded after the last download or cancel. Otherwise no report
        // exists and the command fails.
        if (_loggingReport == null)
        {
          sender.ExecutionFinishedWithError();
          context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
          return;
        }

        // The calculator built in Initialize over the session's Commissioning data works on the
        // snapshot carried by the report.
        _alarmLimitCalculator.CalculateAlarmLimits(_loggingReport.Snapshot);

        sender.ExecutionFinishedWithSuccess();
        context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        return;
      }
      while (false);
      // OWN CODE ENDS HERE
      // [CoDIA generated code begins here]

/* Resume section */
      context.SequenceParameters[0] = sender;
    }
    #endregion /* SystemCalculateAlarmLimits() */

    #region SystemDownloadStart()

    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
    private void Sequence_SystemDownloadStart_Proxy_B11ECCC4(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_SystemDownloadStart_Impl_B11ECCC4(context, (CommandDataObject)parameters[0]);
    }
    
    private void Sequence_SystemDownloadStart(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, CommandDataObject sender)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction func = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_SystemDownloadStart_Proxy_B11ECCC4);
      // Same start pattern as the monitoring start; the command is the only sequence parameter.
      if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = func;
      object[] parameters = new object[1];
      parameters[0] = sender;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }
    
    private void Sequence_SystemDownloadStart_Impl_B11ECCC4(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, CommandDataObject sender)
    {
      // [CoDIA generated code ends here]

      // OWN CODE BEGINS HERE

      if (context.ExecutionPosition < 0)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

      IDataObjectBase[] dataObjects;
      SystemConfigurationSetter configSetter;
      // Declared without values. On resume they are popped, dataObjects first because it was
      // pushed last. On the first run they are built below, and the push happens only inside that
      // branch.
      if (context.ExecutionPosition != 0)
      {
        dataObjects = (IDataObjectBase[])context.PopObject();
        configSetter = (SystemConfigurationSetter)context.PopObject();
      }

      // Position 0 builds and sends the write and waits at 1. Resuming at 1 skips to the result
      // handling, and any higher position throws.
      if (context.ExecutionPosition != 1)
      {
        if (context.ExecutionPosition > 1)
          throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemDownloadStart_Impl_B11ECCC4

        // The setter turns the session's configuration into the list of data objects that is
        // written to the device.
        configSetter = new SystemConfigurationSetter(this);
        dataObjects = configSetter.SetConfiguration(_commissioningSession);

        // The progress handler is attached only for this download. The identifier stored next lets
        // it ignore progress from other write requests.
        _explicitCommClient.WriteMultipleProgressNotification += new ExplicitDataObjectCommunicationClient.ReadWriteMultipleProgressNotification(SystemReadWriteMultipleProgressNotification);
        _downloadRequestIdentifier = context.RequestIdentifier;
        // The identifier passed with this request is the value the progress callback compares with
        // clientRef.
        _explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), _downloadRequestIdentifier, dataObjects);
        context.Yield();
        // Unlike the other sequences here, this one saves its locals and returns inside the branch
        // instead of breaking to a shared resume section.
        if (context.WaitForResponse(1))
        {
          // OWN CODE ENDS HERE
          // [CoDIA generated code begins here]

/* Resume section */
          context.PushObject(configSetter);
          context.PushObject(dataObjects);
          context.SequenceParameters[0] = sender;
          return;
        }
        context.BreakAfterYield = true;
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemDownloadStart_Impl_B11ECCC4

      // Resetting the identifier and detaching the handler first stops later notifications from
      // moving Download.Progress. Removal with a new delegate works because delegates compare
      // equal by target and method.
      _downloadRequestIdentifier = -1;
      _explicitCommClient.WriteMultipleProgressNotification -= new ExplicitDataObjectCommunicationClient.ReadWriteMultipleProgressNotification(SystemReadWriteMultipleProgressNotification);

      // Dropped whether the write succeeded or not, so alarm limits need a new snapshot after any
      // download.
      _loggingReport = null;

      // The write result sets the commissioning result: SystemSuccessful on success, otherwise
      // Error, and the command finishes to match.
      if (context.ExecutionResult.IsSuccessful())
      {
        _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.SystemSuccessful;
        sender.ExecutionFinishedWithSuccess();
      }
      else
      {
        _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Error;
        sender.ExecutionFinishedWithError();
      }
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
    }
    #endregion /* SystemDownloadStart() */

    #region SystemCancelCommissioning()

    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
    private void Sequence_SystemCancelCommissioning_Proxy_96CCBB93(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_SystemCancelCommissioning_Impl_96CCBB93(context);
    }
    
    /// <summary>
    /// Public, so a cancel can also be started without the command, either with a caller's context
    /// or with null.
    /// </summary>
    public void Sequence_SystemCancelCommissioning(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction func = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_SystemCancelCommissioning_Proxy_96CCBB93);
      if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = func;
      object[] parameters = new object[0];
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }
    
    private void Sequence_SystemCancelCommissioning_Impl_96CCBB93(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      // [CoDIA generated code ends here]

      // OWN CODE BEGINS HERE

      if (context.ExecutionPosition < 0)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

      // The highest wait position is 2.
      if (context.ExecutionPosition > 2)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

      // Set to true on every entry, and only the first run can clear it. Resuming at 1 or 2 means
      // monitoring was active and still has to be wound down.
      bool stopMonitoring = true;

      if (context.ExecutionPosition == 0)
      {
        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemCancelCommissioning_Impl_96CCBB93

        if (_monitoringActive)
        {
          // A start that is waiting for monitoring initialization is told to stop first. Then
          // monitoring is killed as a child sequence, which waits at 1.
          if (_monitoringInitializedSubscriber != null)
            _monitoringInitializedSubscriber.Cancel();
          _commissioningSession.Snapshot.Sequence_KillMonitoring(context.NewChild());
          context.Yield();
          if (context.WaitForResponse(1))
            return;
          context.BreakAfterYield = true;
        }
        else
          stopMonitoring = false;
      }

      if (stopMonitoring)
      {
        // Positions 0 and 1 release the lock and restore the segment through UnlockAndDisable,
        // waiting at 2. Resuming at 2 skips this step.
        if (context.ExecutionPosition <= 1)
        {
          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemCancelCommissioning_Impl_96CCBB93

          // Unlock and disable segment
          Sequence_UnlockAndDisable(context.NewChild());
          context.Yield();
          if (context.WaitForResponse(2))
            return;
          context.BreakAfterYield = true;
        }

        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_SystemCancelCommissioning_Impl_96CCBB93

        // From here on, a start that resumes sees monitoring as inactive and gives back its own
        // lock.
        _monitoringActive = false;
        // A start that resumed during this cancel may have created its subscriber meanwhile.
        if (_monitoringInitializedSubscriber != null)
          _monitoringInitializedSubscriber.Cancel();
      }

      // Runs even when monitoring was not active. The report is dropped, an Undefined result
      // becomes Canceled, and an Error or SystemSuccessful result stays as it is.
      _loggingReport = null;
      if (_commissioningSession.Commissioning.CommissioningResult.Value == CommissioningResultEnumList.CommissioningResultEnum.Undefined)
        _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Canceled;
      // When the sequence ran without the command, or the command has already ended, its state is
      // left untouched.
      if (CancelCommissioning.State == ECommandState.Busy)
        CancelCommissioning.ExecutionFinishedWithSuccess();
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
      // OWN CODE ENDS HERE
      // [CoDIA generated code begins here]
    }
    #endregion /* SystemCancelCommissioning() */

    #region UnlockAndDisable()

    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
    private void Sequence_UnlockAndDisable_Proxy_F973B9FE(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_UnlockAndDisable_Impl_F973B9FE(context);
    }
    
    /// <summary>
    /// Started as a child sequence by the monitoring start, the snapshot and the cancel; it takes
    /// no parameters.
    /// </summary>
    private void Sequence_UnlockAndDisable(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction func = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_UnlockAndDisable_Proxy_F973B9FE);
      if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = func;
      object[] parameters = new object[0];
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }
    
    private void Sequence_UnlockAndDisable_Impl_F973B9FE(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      // [CoDIA generated code ends here]

      // OWN CODE BEGINS HERE

      if (context.ExecutionPosition < 0)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

      // The highest wait position is 2.
      if (context.ExecutionPosition > 2)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

      if (context.ExecutionPosition <= 1)
      {
        // True when resuming after the release wait at 1, so the lock flag is cleared without
        // sending a second release.
        bool unlockRequested = context.ExecutionPosition == 1;

        if (context.ExecutionPosition == 0)
        {
          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_UnlockAndDisable_Impl_F973B9FE

          // Unlock
          if (_commissioningSession.UIMode_.IsLockOwner_.Value && _uiModeLocked)
          {
            // A release is sent only when the session reports lock ownership and this container
            // took the lock in a start. Otherwise nothing is sent and nothing is awaited.
            _commissioningSession.UIMode_.Sequence_ReleaseDirectCommunication(context.NewChild());
            context.Yield();
            if (context.WaitForResponse(1))
              return;
            context.BreakAfterYield = true;
            unlockRequested = true;
          }
        }

        if (unlockRequested)
        {
          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_UnlockAndDisable_Impl_F973B9FE
          // Released, so a later UnlockAndDisable does not release it a second time.
          _uiModeLocked = false;
        }

        // Disable segment if required
        if (!_segmentWasEnabledBefore)
        {
          // Turns off the segment the UI mode points at now, not the segmentId chosen in the
          // start. It is switched off locally, bypassing change rules, then written to the device
          // with a wait at 2.
          _commissioningSession.Segment_[_commissioningSession.UIMode_.SegmentId_.Value].General.C_H1_ENABLE.SetVariantValueAndFlags(new BrinoLin.BasicDataTypes.BooleanValue(false), 0, PrireLin.Frameworks.DataObjects.Framework.EDataObjectFlags.IgnoreChangeRules);
          _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _commissioningSession.Segment_[_commissioningSession.UIMode_.SegmentId_.Value].General.C_H1_ENABLE);
          context.Yield();
          if (context.WaitForResponse(2))
            return;
          context.BreakAfterYield = true;

          if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_UnlockAndDisable_Impl_F973B9FE
        }
      }
      else
      {
        // Resuming at 2 has nothing left to do but finish.
        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break(); // AB_Sequence_UnlockAndDisable_Impl_F973B9FE
      }

      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
      // OWN CODE ENDS HERE
      // [CoDIA generated code begins here]
    }
    #endregion /* UnlockAndDisable() */

    #endregion

    #region Callback implementation

    /// <summary>
    /// Called by the communication client for write-multiple progress. Only a clientRef equal to
    /// the running download's identifier updates Download.Progress. Example: with identifier 7, a
    /// call with clientRef 7, total 40 and finished 10 sets Max 40 and Value 10. While no download
    /// runs the identifier is -1.
    /// </summary>
    private void SystemReadWriteMultipleProgressNotification(int clientRef, int totalTransactions, int finishedTransactions)
    {
      // OWN CODE BEGINS HERE

      if (_downloadRequestIdentifier == clientRef)
      {
        Download.Progress.Max = (uint)totalTransactions;
        Download.Progress.Value = (uint)finishedTransactions;
      }

      // OWN CODE ENDS HERE
    }

    #endregion
  }
}
// <END-CUSTOMERAREA-LINE>

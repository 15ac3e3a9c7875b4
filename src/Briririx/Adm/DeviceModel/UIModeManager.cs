/*
 * Keeps a device's UI mode, a segment index plus an enabled flag held in C_UI_MODE, in line with
 * how many callers want it and whether it is locked. Commands raised on the container change the
 * desire and lock counters and start Sequence_UpdateUIMode. That sequence sets C_UI_MODE to the
 * segment's H1 enable flag ANDed with "desired", writes it to the device and copies it into the
 * Enabled/SegmentId status objects. A change of the active segment's H1 flag also starts that
 * sequence. On connect, the device value is read once and a segment is chosen, which marks the
 * mode initialized. A separate retrigger loop rewrites C_UI_MODE periodically while it is enabled,
 * until StopRetrigger is called.
 */
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Text;

namespace Briririx.Adm.DeviceModel
{
  public class UIModeManager : ISyncSubscriber, IUIModeManager
  {

    /// <summary>
    /// UI mode container
    /// </summary>
    private readonly UIModeOnlineContainer _uiModeContainer;
    /// <summary>
    /// Number of outstanding desires: each Desire adds one and each Undesire removes one. The UI
    /// mode can be enabled only while this is above 0.
    /// </summary>
    private int _desiredCount;
    /// <summary>
    /// Lock and Unlock nest, so two Locks need two Unlocks before Locked becomes false.
    /// </summary>
    private int _lockCount;
    private readonly string _sequenceDomain;

    /// <summary>
    /// Set by StopRetrigger; the retrigger loop ends at its next pass once this is true.
    /// </summary>
    private bool _cancelUIModeRetrigger;
    /// <summary>
    /// Number of 1-second ticks between retrigger writes; -1 means not set, and the retrigger
    /// sequence asserts it is above 0.
    /// </summary>
    private int _retriggerTimeInSec = -1;

    private readonly IExplicitDataObjectCommunicationServer _explicitCommServer;
    private readonly IModuleTimerServer _timerServer;
    /// <summary>
    /// Set by ConnectedIndication and cleared by DisconnectedIndication; Desire and Undesire only
    /// start device updates while this is true.
    /// </summary>
    private bool _connected;

    // boolean enable flags per segment
    private readonly BooleanDataObject[] _C_H1_ENABLE;
    /// <summary>
    /// Negative means no fixed segment; otherwise every update must target exactly this segment,
    /// and the first connect selects it.
    /// </summary>
    private readonly I8DataObject _fixedSegment;
    /// <summary>
    /// Segment named by a Desire received while disconnected; -1 means none. The first connect uses
    /// it if there is no fixed segment, then clears it.
    /// </summary>
    private int _desiredSegment = -1;
    /// <summary>
    /// Segment most recently written; an update called with a negative segment reuses it.
    /// </summary>
    private byte _lastSelectedSegmentId;
    /// <summary>
    /// Number of UpdateUIMode runs in progress. While this is nonzero, H1 flag changes are ignored,
    /// and only the outermost run (count 1) updates the status objects.
    /// </summary>
    private int _updateCount;
    private bool _uiModeInitialized = false;

    /// <summary>
    /// Registers for changes of every segment's H1 flag and of the status objects, and hooks the
    /// container's commands to the handlers below.
    /// </summary>
    public UIModeManager(UIModeOnlineContainer container, BooleanDataObject[] C_H1_ENABLE, I8DataObject fixedSegment, 
                          string sequenceDomain, IExplicitDataObjectCommunicationServer explicitCommunicationServer, IModuleTimerServer timerServer)
    {

      _uiModeContainer = container;
      _sequenceDomain = sequenceDomain;
      _explicitCommServer = explicitCommunicationServer;
      _timerServer = timerServer;


      _C_H1_ENABLE = C_H1_ENABLE;
      _fixedSegment = fixedSegment;

      // add as subscriber of H1 flags from all segments
      foreach (BooleanDataObject dataObject in C_H1_ENABLE)
      {
        // Subscribing routes this flag's changes into ChangedIndication.
        dataObject.AddUsingSubscriber(this);
      }

      _uiModeContainer.Enabled.AddUsingSubscriber(this);
      _uiModeContainer.SegmentId.AddUsingSubscriber(this);

      _uiModeContainer.DeviceModelDesire_Internal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(UiModeDesire_ExecuteCommandEvent);
      _uiModeContainer.DeviceModelSwitch_Internal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(UIModeSwitch_ExecuteCommandEvent);
      _uiModeContainer.DeviceModelUndesire_Internal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(UiModeUndesire_ExecuteCommandEvent);
      _uiModeContainer.DeviceModelLock_Internal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(UIModeDeviceModelLock_ExecuteCommandEvent);
      _uiModeContainer.DeviceModelUnlock_Internal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(UIModeDeviceModelUnlock_ExecuteCommandEvent);
      _uiModeContainer.DeviceModelDecreaseRelevantModifiedSessionCount_Internal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DeviceModelDecreaseRelevantModifiedSessionCount_Internal_ExecuteCommandEvent);
      _uiModeContainer.DeviceModelIncreaseRelevantModifiedSessionCount_Internal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DeviceModelIncreaseRelevantModifiedSessionCount_Internal_ExecuteCommandEvent);

      // a desire started before this manager existed (a session's, before going online) waits
      // Active: it is carried out now, as while disconnected
      if (_uiModeContainer.DeviceModelDesire_Internal.State == PrireLin.DataTypes.ECommandState.Active)
        UiModeDesire_ExecuteCommandEvent(this, new CommandExecutionEventArgs(_uiModeContainer.DeviceModelDesire_Internal, _uiModeContainer.DeviceModelDesire_Internal.Arguments));
    }

    /// <summary>
    /// Undoes the data-object subscriptions made by the constructor.
    /// </summary>
    public void Dispose()
    {
      // remove as subscriber of H1 flags from all segments
      foreach (BooleanDataObject dataObject in _C_H1_ENABLE)
      {
        dataObject.RemoveUsingSubscriber(this);
      }

      if (_uiModeContainer != null)
      {
        _uiModeContainer.Enabled.RemoveUsingSubscriber(this);
        _uiModeContainer.SegmentId.RemoveUsingSubscriber(this);
      }
    }

    public int RetriggerTimeInSec
    {
      get { return _retriggerTimeInSec; }
      set { _retriggerTimeInSec = value; }
    }

    /// <summary>
    /// Starts the connect sequence in a fresh context. The first connect initializes the mode;
    /// later connects reapply the last segment.
    /// </summary>
    public void ConnectedIndication()
    {
      _connected = true;
      var context = new SequenceContext(_sequenceDomain);
      Sequence_Connect(context);
      
    }

    /// <summary>
    /// Only the flag changes here; an update waiting for initialization stops its wait loop on its
    /// next 100 ms tick.
    /// </summary>
    public void DisconnectedIndication()
    {
      _connected = false;
    }

    #region Publishers handling
    public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
    {
      // internal publisher of UI mode
      if (sender == _uiModeContainer.Enabled || sender == _uiModeContainer.SegmentId)
      {
        // A status change showing a segment other than the last one written, with the mode
        // disabled, must not happen while locked.
        if (_lastSelectedSegmentId != _uiModeContainer.SegmentId.Value && !_uiModeContainer.Enabled.Value)
        {
          DbC.Assert(this, !_uiModeContainer.Locked.Value, "UI-Mode shall not be changed or disabled when locked!");
        }
      }
      else
      {
        // Changes arriving while an update runs are skipped, because the update itself reads and
        // writes the H1 flag.
        if (_updateCount == 0)
        {
          // react on changes of H1 signals of FPGAs if no update is in progress
          for (int i = 0; i < _C_H1_ENABLE.Length; i++)
          {
            BooleanDataObject dataObject = _C_H1_ENABLE[i];
            // Only the flag whose index matches the segment currently in C_UI_MODE matters.
            // ValueChanged is passed as enableChanged, so the flag is rewritten to the device if
            // the mode ends up enabled.
            if (sender == dataObject && reason.ValueChanged && _uiModeContainer.C_UI_MODE.Segment.Value == i)
            {
              // update UI-Mode for active segment
              var context = new SequenceContext(_sequenceDomain);
              Sequence_UpdateUIMode(context, _lastSelectedSegmentId, reason.ValueChanged);
            }
          }
        }
      }
    }
    #endregion Publishers handling

    #region SequenceUpdateUIMode
    /// <summary>
    /// Omitted [Optional] arguments arrive as 0 and false, so a call such as (context, -1) does not
    /// skip the initialization wait.
    /// </summary>
    [Sequence("6.10.2.31 UpdateUIMode")]
    private void Sequence_UpdateUIMode(SequenceContext context, [Optional]int segmentId, [Optional]bool enableChanged, [Optional]bool skipInitializedTest)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_UpdateUIMode_Steps(context, segmentId, enableChanged, skipInitializedTest));
    }

    /// <summary>
    /// Step form: each wait a yield.
    /// </summary>
    private IEnumerable Sequence_UpdateUIMode_Steps(SequenceContext context, int segmentId, bool enableChanged, bool skipInitializedTest)
    {
      // Incremented before the try so the finally always balances it, even when an assertion
      // throws or the iterator is abandoned.
      _updateCount++;
      try
      {
      Log.Info(this, "Enter Sequence_UpdateUIMode (segmentId=" + segmentId + ")");

      // wait until the UI mode has been initialized
      if (!_uiModeInitialized && !skipInitializedTest)
      {
        // Polls every 100 ms for at most 20 s (200 ticks). If the loop ends because the connection
        // dropped, time is left, so the assertion below only fires when all 200 ticks pass without
        // initialization.
        TimeSpan timeout = TimeSpan.FromSeconds(20);
        TimeSpan interval = TimeSpan.FromMilliseconds(100);
        while (!_uiModeInitialized && _connected && timeout.TotalMilliseconds > 0)
        {
          _timerServer.DelayRequest(context.RequestIdentifier, interval);
          yield return context.WaitForResponse();
          timeout -= interval;
        }
        DbC.Assert(this, timeout.TotalMilliseconds > 0, "UI-Mode initializion took too long!");
      }

      // A negative segment means "keep the current one".
      if (segmentId < 0)
        segmentId = _lastSelectedSegmentId;

      // With a fixed segment of 2, a request for segment 1 fails this assertion; with a fixed
      // segment of -1, any segment passes.
      DbC.Assert(this, _fixedSegment.Value < 0 || segmentId == _fixedSegment.Value,
                  new LazyString("Tried to set another segment(=", segmentId, ") than the predefined fixed segment(=",
                                  _fixedSegment.Value, ")."));

      // Get H1 enable flag of selected segment
      var enable = _C_H1_ENABLE[segmentId];

      // read H1 enable flag at first desire
      if (_desiredCount > 0 && !enable.IsSourceSynchronized)
      {
        // The flag is read from the device only when someone desires the mode and the local copy
        // is not yet synchronized with its source.
        _explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), enable);
        yield return context.WaitForResponse();
      }

      // temporary enable flag:
      // enable if required and not undesired
      var enabled = enable.Value && _desiredCount > 0;
      // enabled is true only when the H1 flag is true and there is at least one desire. For
      // example, flag true with zero desires gives false, which is how Undesire disables the mode.
      _lastSelectedSegmentId = (byte)segmentId;
      _uiModeContainer.C_UI_MODE.Segment.Value = (byte)segmentId;

      // change segment can be done regardless if enabled
      _uiModeContainer.C_UI_MODE.Enabled.Value = enabled;

      // update writing the enable flag separately, only required if enable flag changes
      if (enabled)
      {
        // The H1 flag is written only when enabling after a flag change. This write and the
        // C_UI_MODE write below each use their own context and are not awaited.
        if (enableChanged)
          _explicitCommServer.Sequence_WriteDataObjectRequest(new SequenceContext(_sequenceDomain), enable);
      }

      // update writing!: main transfer => not waiting for response
      _explicitCommServer.Sequence_WriteDataObjectRequest(new SequenceContext(_sequenceDomain),
                                                          _uiModeContainer.C_UI_MODE);

      // update UI Status data objects
      if (_updateCount == 1)
      {
        // Only the outermost update publishes to the status objects, so nested runs do not
        // overwrite them midway.
        _uiModeContainer.Enabled.Value = _uiModeContainer.C_UI_MODE.Enabled.Value;
        _uiModeContainer.SegmentId.Value = _uiModeContainer.C_UI_MODE.Segment.Value;

        Log.Info(this, "- Read Sequence_ReadUIMode C_UI_MODE Enabled: " + _uiModeContainer.C_UI_MODE.Enabled.Value);
        Log.Info(this, "- Read Sequence_ReadUIMode C_UI_MODE Segment: " + _uiModeContainer.C_UI_MODE.Segment.Value);
      }


      Log.Info(this, "Exit Sequence_UpdateUIMode");
      }
      finally
      {
        // Runs when the iteration completes or is disposed, reopening H1 change handling once no
        // update is left.
        _updateCount--;
      }

    }

    [Sequence("6.10.2.41 Configuration")]
    private void Sequence_Connect(SequenceContext context)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_Connect_Steps(context));
    }

    /// <summary>
    /// Step form: each wait a yield.
    /// </summary>
    private IEnumerable Sequence_Connect_Steps(SequenceContext context)
    {
      bool skipInitializedTest = false;

      if (!_uiModeInitialized)
      {
        // The first connect reads the device's current C_UI_MODE so its segment can serve as the
        // fallback below.
        _explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), _uiModeContainer.C_UI_MODE);
        yield return context.WaitForResponse();

        // Priority: fixed segment, then a segment desired while offline, then the segment the
        // device reported. skipInitializedTest is needed because _uiModeInitialized only becomes
        // true after this update; without it, the update would wait its full 20 s and then assert.
        if (_fixedSegment.Value >= 0)
        {
          skipInitializedTest = true;
          Sequence_UpdateUIMode(context.NewChild(), _fixedSegment.Value, false, skipInitializedTest);
        }
        else
        {
          if (_desiredSegment >= 0)
          {
            skipInitializedTest = true;
            Sequence_UpdateUIMode(context.NewChild(), _desiredSegment, false, skipInitializedTest);
          }
          else
          {
            skipInitializedTest = true;
            Sequence_UpdateUIMode(context.NewChild(), _uiModeContainer.C_UI_MODE.Segment.Value, false, skipInitializedTest);
          }
        }
        // Waits for the child update sequence to finish before marking the mode initialized.
        yield return context.WaitForResponse();

        _uiModeInitialized = true;
        _desiredSegment = -1;
      }
      else
      {
        // A reconnect reapplies the last selected segment, using the normal initialization check.
        Sequence_UpdateUIMode(context.NewChild(), -1, false, false);
        yield return context.WaitForResponse();
      }
    }
    #endregion SequenceUpdateUIMode

    #region Command events

    #region DeviceModelDesire
    /// <summary>
    /// The argument, if given, must parse as a byte (0–255), or byte.Parse throws. When connected,
    /// an argument always triggers a switch; without one, only the first desire triggers an update.
    /// For example, desire count 1→2 with no argument leaves the device untouched. When
    /// disconnected, only the segment is remembered.
    /// </summary>
    private void UiModeDesire_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      _desiredCount++;
      if (_connected)
      {
        if (!string.IsNullOrEmpty(e.Argument))
        {
          byte segmentId = byte.Parse(e.Argument);
          Sequence_UpdateUIMode(new SequenceContext(_sequenceDomain), segmentId);
        }
        else if(_desiredCount == 1)
          Sequence_UpdateUIMode(new SequenceContext(_sequenceDomain), -1);
      }
      else
        if (!string.IsNullOrEmpty(e.Argument))
          _desiredSegment = byte.Parse(e.Argument);
      // The command succeeds even when no update was started.
      e.Command.ExecutionFinishedWithSuccess();
    }
    #endregion DeviceModelDesire

    #region DeviceModelUndesire
    /// <summary>
    /// When the last desire goes away while connected, an update with the last segment recomputes
    /// enabled as false and writes it.
    /// </summary>
    private void UiModeUndesire_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      DbC.Assert(this, _desiredCount > 0, "No one is interessted in the UI-Mode, so Undesire not allowed!");
      _desiredCount--;
      if (_connected && _desiredCount == 0)
      {
        // don't allow change without desire
        DbC.Assert(this, !_uiModeContainer.Locked.Value, "UI-Mode locked! Cannot disable UI-Mode");

        var context = new SequenceContext(_sequenceDomain);
        Sequence_UpdateUIMode(context, -1);
      }
      e.Command.ExecutionFinishedWithSuccess();
    }
    #endregion DeviceModelUndesire

    #region DeviceModelSwitch
    /// <summary>
    /// Changes the segment without touching the desire count; enabled is recomputed from the new
    /// segment's H1 flag.
    /// </summary>
    private void UIModeSwitch_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      Log.Info(this, "Switch UI-Mode to " + e.Argument);

      // don't allow change if locked
      DbC.Assert(this, !_uiModeContainer.Locked.Value, "UI-Mode shall not be changed if locked!");

      byte segmentId = Byte.Parse(e.Argument);
      var context = new SequenceContext(_sequenceDomain);
      Sequence_UpdateUIMode(context, segmentId);
      e.Command.ExecutionFinishedWithSuccess();
    }
    #endregion DeviceModelSwitch

    #region DeviceModelLock,Unlock
    private void UIModeDeviceModelLock_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      _lockCount++;
      // update UI mode status
      _uiModeContainer.Locked.Value = (_lockCount > 0);
      e.Command.ExecutionFinishedWithSuccess();
    }

    private void UIModeDeviceModelUnlock_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Locked is derived from the counter, so it turns false only when the counter drops to 0 or
      // below.
      _lockCount--;
      // update UI mode status
      _uiModeContainer.Locked.Value = (_lockCount > 0);
      e.Command.ExecutionFinishedWithSuccess();
    }
    #endregion DeviceModelLock

    #endregion Command events

    #region public API for UIModeRetrigger
    public void RetriggerUIMode(SequenceContext context)
    {
      Sequence_RetriggerUIMode(context);
    }

    [Sequence("6.10.2.32A Refresh UI-Mode")]
    public void Sequence_RetriggerUIMode(SequenceContext context)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_RetriggerUIMode_Steps(context));
    }

    /// <summary>
    /// Step form: each wait a yield.
    /// </summary>
    private IEnumerable Sequence_RetriggerUIMode_Steps(SequenceContext context)
    {
      // Each pass waits 1 s and counts a tick; the counter is reset whenever the mode is not
      // connected, initialized and enabled. With a retrigger time of 5, the counter reaches 5
      // after five ticks, and the next pass writes, so writes repeat about every 5 s plus write
      // time.
      DbC.Assert(this, _retriggerTimeInSec > 0, "The UI-Retrigger time shall be greater than 0");
      int count = 0;
      while (!_cancelUIModeRetrigger)
      {
        if (_connected && _uiModeInitialized && _uiModeContainer.C_UI_MODE.Enabled.Value)
        {
          // retrigger UI-mode enabling
          if (count >= _retriggerTimeInSec)
          {
            _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _uiModeContainer.C_UI_MODE);
            yield return context.WaitForResponse();
            count = 0;
          }

        }
        else
          count = 0;


        _timerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(1000));
        yield return context.WaitForResponse();
        count++;

      }

      // After the loop stops while still connected, the mode is expected to be already disabled.
      if (_connected)
        DbC.Assert(this, !_uiModeContainer.C_UI_MODE.Enabled.Value, "UI-Mode shall be disabled when last online port is closed!");
      context.SetSequenceResult(CoDIAException.Success);
    }

    public void StopRetrigger()
    {
      // Takes effect at the retrigger loop's next check, so after at most the current write and 1
      // s delay.
      _cancelUIModeRetrigger = true;
    }
    #endregion public API for UIModeRetrigger

    #region Handling of total number of relevant modified sessions

    private void DeviceModelDecreaseRelevantModifiedSessionCount_Internal_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // The shared count of modified sessions cannot go below 0; Decrease asserts on 0 before
      // subtracting.
      DbC.Assert(this, _uiModeContainer.RelevantModifiedSessionCount.Value != 0, "Can not decrease 'RelevantModifiedSessionCount' because its already 0");
      _uiModeContainer.RelevantModifiedSessionCount.Value = _uiModeContainer.RelevantModifiedSessionCount.Value - 1;
      e.Command.ExecutionFinishedWithSuccess();
    }

    private void DeviceModelIncreaseRelevantModifiedSessionCount_Internal_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      _uiModeContainer.RelevantModifiedSessionCount.Value = _uiModeContainer.RelevantModifiedSessionCount.Value + 1;
      e.Command.ExecutionFinishedWithSuccess();
    }

    #endregion Handling of total number of relevant modified sessions
  }
}

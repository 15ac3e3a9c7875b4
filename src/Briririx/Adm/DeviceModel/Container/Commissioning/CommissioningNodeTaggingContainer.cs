/*
 * Runs node tagging for a commissioning session as resumable sequences started by five commands:
 * start and cancel node tag monitoring, read field device tags, and start and cancel the fieldbus
 * monitor. Starting monitoring builds the list of tag import sources and imports tags already
 * stored in the repository. It then polls the selected segment's node lists in a loop and copies
 * synchronized values into the NodeTag array. The cancel sequence sets a shared _cancel flag and
 * then waits on each active activity in turn. It stores its own request identifier where that
 * activity will find it and resume it when it ends. Each sequence body is re-entered at its last
 * resume point and restores its locals and parameters from the context.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.DataTypes;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using System;
using System.Collections.Generic;
using NodeTagInfo = Briririx.Services.Application.NodeTagRepositoryService.NodeTagInfo;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{

  /// <summary>
  /// Session container that holds the node tag table and runs the tagging sequences. The three
  /// _active flags, _cancel and the three request identifier fields are shared between the start
  /// sequences and the cancel sequence, which coordinate through them.
  /// </summary>
  [SessionOnlyContainer]
  public class CommissioningNodeTaggingContainer : CommissioningNodeTaggingContainerBase
  {
    /// <summary>
    /// Fixed table of 256 node tag slots, filled by ImportNode and SetNode from repository, import
    /// and live monitoring data.
    /// </summary>
    [DataObjectContainerArray(256)]
    public CommissioningNodeTagContainer[] NodeTag;

    /// <summary>
    /// Bit marking a tagging source entry as a host interface. Each interface entry stores this
    /// flag ORed with the interface's position in the host interface list, so a read can both check
    /// the kind and find the entry.
    /// </summary>
    private const Int32 NiInterfaceSourceFlag = 0x10000000;

    /// <summary>
    /// Value of the single source entry for the fieldbus monitor. It is a separate bit, so it never
    /// passes the host interface flag check.
    /// </summary>
    private const Int32 FieldbusMonitorSource = 0x20000000;

    /// <summary>
    /// Milliseconds from initData, required to be above zero. It is used both as the pause before
    /// each monitoring cycle and as the wait while the segment is disconnected.
    /// </summary>
    private int _nodeTaggingDelay;

    /// <summary>
    /// Session container resolved once in Initialize. Every sequence reaches segments, the
    /// repository and the fieldbus monitor through it.
    /// </summary>
    private CommissioningSessionBase _commissioningSession;

    /// <summary>
    /// True from the start of monitoring until its teardown. The cancel sequence waits on
    /// monitoring only while this is set.
    /// </summary>
    private bool _activeNodeTagMonitoring;

    private bool _activeNodeTagImport;

    private bool _activeFieldbusMonitor;

    /// <summary>
    /// Set by the cancel sequence and checked by monitoring at each loop pass and by both imports
    /// after their read returns. It is cleared only when cancel has waited for every active
    /// activity.
    /// </summary>
    private bool _cancel;

    /// <summary>
    /// Hands the NodeTag array to the base class, which works on it through this property.
    /// </summary>
    public override CommissioningNodeTagContainer[] NodeTag_ 
    { 
      get 
      { 
        return NodeTag; 
      } 
    }

    /// <summary>
    /// The base decoration runs first so that the command objects exist before handlers are
    /// attached to them.
    /// </summary>
    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);

      Start.ExecuteCommandEvent += StartNodeTagMonitoringExecuteCommandEvent;
      Cancel.ExecuteCommandEvent += CancelNodeTagMonitoringExecuteCommandEvent;
      ReadFieldDeviceTags.ExecuteCommandEvent += ReadFieldDeviceTagsExecuteCommandEvent;

      StartFieldbusMonitor.ExecuteCommandEvent += StartFieldbusMonitorExecuteCommandEvent;
      CancelFieldbusMonitor.ExecuteCommandEvent += CancelFieldbusMonitorExecuteCommandEvent;
    }

    public override void Initialize(System.Collections.IDictionary initData)
    {
      base.Initialize(initData);
      // The cast requires the entry to hold an int. The contract check then rejects zero or
      // negative delays, which would make the polling loop spin with no pause.
      _nodeTaggingDelay = (int)initData["NodeTaggingDelay"];
      DbC.Require(this, _nodeTaggingDelay > 0, "NodeTaggingDelay not set");
      // The session's root container must be a CommissioningSessionBase; otherwise the member
      // check that follows fails.
      _commissioningSession = ((IDataObjectTreeNode)_sessionManager.SessionManager.Session).Container as CommissioningSessionBase;
      DbC.RequireMemberNotNull(this, _commissioningSession);
    }

    private void StartNodeTagMonitoringExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Each command execution gets a new context in _sequenceDomain, so every run keeps its own
      // resume position and saved state.
      SequenceContext context = new SequenceContext(_sequenceDomain);
      Sequence_StartNodeTagMonitoring(context, e.Command);
    }

    private void CancelNodeTagMonitoringExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      SequenceContext context = new SequenceContext(_sequenceDomain);
      Sequence_CancelNodeTagMonitoring(context, e.Command);
    }

    private void ReadFieldDeviceTagsExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      SequenceContext context = new SequenceContext(_sequenceDomain);
      Sequence_ReadFieldDeviceTags(context, e.Command, e.Argument);
    }


    private void StartFieldbusMonitorExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      SequenceContext context = new SequenceContext(_sequenceDomain);
      Sequence_StartFieldbusMonitor(context, e.Command);
    }

    private void CancelFieldbusMonitorExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      SequenceContext context = new SequenceContext(_sequenceDomain);
      Sequence_CancelFieldbusMonitor(context, e.Command);
    }

    /// <summary>
    /// Monitoring sequence: it stops snapshot monitoring, builds the source list and imports stored
    /// tags. It then loops on Sequence_NodeTagMonitoring until _cancel is set and reports the
    /// command succeeded after the eleventh completed cycle. Teardown stops refreshes, deactivates
    /// subscribers and resumes a waiting cancel.
    /// </summary>
    private void Sequence_StartNodeTagMonitoring_Impl_A88DE9AE(SequenceContext context, CommandDataObject sender) 
    {
      List<IDataObjectBase> dataObjects = null;
      Int32 cyclesUntilFinished = 0;
      // A negative position means the sequence was never started. A position past the last resume
      // point (6 here) means it already finished, and both throw.
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.CoActive;
      // On a resume, the locals saved at ResponseError are popped in the reverse of their push
      // order: cyclesUntilFinished first, then dataObjects.
      if (context.ExecutionPosition != 0)
      {
        cyclesUntilFinished = (Int32)context.PopObject();
        dataObjects = (List<IDataObjectBase>)context.PopObject();
      }
      switch (context.ExecutionPosition) 
      {
        case 0:
          break;
        case 1:
          goto case_1;
        case 2:
          goto case_2;
        case 3:
          goto case_3;
        case 4:
          goto case_4;
        case 5:
          goto case_5;
        case 6:
          goto case_6;
        default:
          throw new ExecutionFinishedException();
      }
      // Debugger break hook that fires only when the coroutine diagnostics ask for an automatic
      // break on this context.
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // Set before the first yield, so a cancel arriving during startup waits for this sequence.
      // Once startup ends, the loop sees _cancel and tears down at once.
      _activeNodeTagMonitoring = true;
      Progress.Value = 50;
      _commissioningSession.Snapshot.Sequence_KillMonitoring(context.NewChild());
      context.Yield(); 
      // Each step starts a child sequence and yields. If WaitForResponse reports the step still
      // pending, the method saves its state and returns, and a later call with position 1 jumps to
      // case_1. Otherwise it continues straight into case_1.
      if (context.WaitForResponse(1)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_1;
      }
      case_1:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // Builds the NodeTagImportSource entries before any tags are imported, so the user's source
      // selection is ready when monitoring begins.
      Sequence_CreateAvailableTaggingSourcesList(context.NewChild());
      context.Yield(); 
      if (context.WaitForResponse(2)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_2;
      }
      case_2:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      ActivateNodeSubscribers();
      // Asks the repository for stored tags of the segment chosen in the UI mode; the result is
      // read at case_3.
      _commissioningSession.Commissioning.NodeTagRepository.Sequence_SegmentGetAlvatecRepositoryTags(context.NewChild(), _commissioningSession.UIMode_.SegmentId_.Value);
      context.Yield(); 
      if (context.WaitForResponse(3)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_3;
      }
      case_3:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // A failed repository read is not fatal: AlvatecTagsImported is cleared and live monitoring
      // still starts.
      if (!context.ExecutionResult.IsSuccessful())
      {
        AlvatecTagsImported.Value = false;
        goto StartMonitoring;
      }
      NodeTagInfo[] nodeTagInfos = context.ExecutionResult.Result.ResponseParameters as NodeTagInfo[];
      // A null result and an empty array both count as nothing imported and skip straight to live
      // monitoring.
      AlvatecTagsImported.Value = nodeTagInfos != null && nodeTagInfos.Length > 0;
      if (!AlvatecTagsImported.Value) goto StartMonitoring;
      foreach (NodeTagInfo nodeTagInfo in nodeTagInfos)
      {
        // The device id is passed twice, once for each of ImportNode's two device id parameters.
        ImportNode(NodeTag, nodeTagInfo.Address, nodeTagInfo.Tag, nodeTagInfo.DeviceId, nodeTagInfo.DeviceId, nodeTagInfo.Status);
      }
      // After importing, the sequence makes one more wait through the module timer server and
      // resumes at case_4 before monitoring starts.
      _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
      context.Yield(); 
      if (context.WaitForResponse(4)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_4;
      }
      case_4:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // Reached either in order after the import or directly when no repository tags were used.
      StartMonitoring:
      dataObjects = GetNodeTagMonitoringDataObjects(_commissioningSession.Commissioning.Segment.SelectedSegment.Nodes);
      // Requests refresh for every object the polling loop reads. The same list is kept across
      // yields so that teardown can withdraw exactly these objects.
      foreach (IDataObjectBase dataObject in dataObjects)
      {
        ((IRefreshRelation)dataObject).RefreshDesired();
      }
      // Counts completed cycles down to the success report. The value after each cycle goes 10, 9,
      // …, 0; at the cycle where it is 0 (the eleventh) success is reported, then it drops to -1
      // and stays there, so success is reported once.
      cyclesUntilFinished = 10;
      MonitoringLoop:
      if (_cancel) goto MonitoringFinished;
      // While disconnected no cycle runs and the counter is not decremented; the sequence only
      // waits one delay and checks again.
      if (!_commissioningSession.Commissioning.IsConnected.Value) goto WaitForConnection;
      Sequence_NodeTagMonitoring(context.NewChild());
      context.Yield(); 
      if (context.WaitForResponse(5)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_5;
      }
      case_5:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      if (cyclesUntilFinished == 0)
      {
        // Progress goes back to 0 when the command reports success, although monitoring keeps
        // running until cancel.
        Progress.Value = 0;
        sender.ExecutionFinishedWithSuccess();
      }
      if (cyclesUntilFinished >= 0)
        cyclesUntilFinished--;
      goto MonitoringLoop;
      WaitForConnection:
      _moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(_nodeTaggingDelay));
      context.Yield(); 
      if (context.WaitForResponse(6)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_6;
      }
      case_6:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      goto MonitoringLoop;
      MonitoringFinished:
      if (sender.State != ECommandState.Succeeded)
      {
        Progress.Value = 0;
        sender.ExecutionFinishedWithSuccess();
      }
      // Withdraws the refresh requests made at StartMonitoring, using the same list.
      foreach (IDataObjectBase dataObject in dataObjects)
      {
        ((IRefreshRelation)dataObject).NoRefreshDesired();
      }
      DeactivateNodeSubscribers();
      _activeNodeTagMonitoring = false;
      // A non-negative identifier means the cancel sequence is suspended waiting for monitoring.
      // It is reset to -1 before resuming so that the cancel is continued only once.
      if (_nodeTagMonitoringRequestIdentifier != -1)
      {
        Int32 requestIdentifier = _nodeTagMonitoringRequestIdentifier;
        _nodeTagMonitoringRequestIdentifier = -1;
        CoRoutine.ContinueSequence(requestIdentifier);
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
      ResponseError:
      context.PushObject(dataObjects);
      context.PushObject(cyclesUntilFinished);
      // The command is written back into the parameters so that the proxy passes it again when the
      // sequence resumes.
      context.SequenceParameters[0] = sender;
    }
    [SequenceImplementationFound]
    private void Sequence_StartNodeTagMonitoring_Proxy_A88DE9AE (SequenceContext context) 
    {
      Object[] parameter = context.SequenceParameters;
      Sequence_StartNodeTagMonitoring_Impl_A88DE9AE(context, (CommandDataObject)parameter[0]);
    }

    private void Sequence_StartNodeTagMonitoring(SequenceContext context, CommandDataObject sender) 
    {
      // Binds the proxy to the context and starts it with the command as the only parameter. A
      // null context gets a new one; a disposed context cannot be reused and throws.
      SequenceFunction function = new SequenceFunction(Sequence_StartNodeTagMonitoring_Proxy_A88DE9AE);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = function;
      CoRoutine.ExecuteSequence(context, new Object[] { sender });
    }

    /// <summary>
    /// Cancel sequence: it raises _cancel and then waits, in the fixed order fieldbus monitor,
    /// import, monitoring, for each activity that is still active. Once all have stopped it resets
    /// invalid modified tags and clears the flag.
    /// </summary>
    private void Sequence_CancelNodeTagMonitoring_Impl_9A86A5E7(SequenceContext context, CommandDataObject sender) 
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.CoActive;
      switch (context.ExecutionPosition) 
      {
        case 0:
          break;
        case 1:
          goto case_1;
        case 2:
          goto case_2;
        case 3:
          goto case_3;
        default:
          throw new ExecutionFinishedException();
      }
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // Raised first so that every running activity sees it at its next check, even those that
      // finish before this sequence reaches them.
      _cancel = true;
      if (!_activeFieldbusMonitor) goto FieldbusMonitorStopped;
      // Leaves this sequence's identifier for the fieldbus monitor sequence, which resumes it with
      // ContinueSequence when it ends. WaitForResponse then normally suspends here until that
      // happens.
      _fieldbusMonitorRequestIdentifier = context.RequestIdentifier;
      context.Yield(); 
      if (context.WaitForResponse(1)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_1;
      }
      case_1:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      FieldbusMonitorStopped:
      if (!_activeNodeTagImport) goto NodeTagImportStopped;
      // Same handshake with the import sequence, which resumes this one from ImportFinished.
      _nodeTagImportRequestIdentifier = context.RequestIdentifier;
      context.Yield(); 
      if (context.WaitForResponse(2)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_2;
      }
      case_2:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      NodeTagImportStopped:
      if (!_activeNodeTagMonitoring) goto NodeTagMonitoringStopped;
      // Same handshake with monitoring, which resumes this one at the end of its teardown.
      _nodeTagMonitoringRequestIdentifier = context.RequestIdentifier;
      context.Yield(); 
      if (context.WaitForResponse(3)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_3;
      }
      case_3:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      NodeTagMonitoringStopped:
      ResetInvalidModifiedFieldDeviceTags();
      // Cleared only after every activity has stopped, so later start commands do not find a stale
      // cancel.
      _cancel = false;
      // The sender may be null because this public sequence can be started without a command
      // object.
      if (sender != null) sender.ExecutionFinishedWithSuccess();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
      ResponseError:
      context.SequenceParameters[0] = sender;
    }
    [SequenceImplementationFound]
    private void Sequence_CancelNodeTagMonitoring_Proxy_9A86A5E7 (SequenceContext context) 
    {
      Object[] parameter = context.SequenceParameters;
      Sequence_CancelNodeTagMonitoring_Impl_9A86A5E7(context, (CommandDataObject)parameter[0]);
    }

    public void Sequence_CancelNodeTagMonitoring(SequenceContext context, CommandDataObject sender) 
    {
      SequenceFunction function = new SequenceFunction(Sequence_CancelNodeTagMonitoring_Proxy_9A86A5E7);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = function;
      CoRoutine.ExecuteSequence(context, new Object[] { sender });
    }

    /// <summary>
    /// One monitoring cycle: it waits _nodeTaggingDelay milliseconds and then copies current node
    /// data into NodeTag.
    /// </summary>
    private void Sequence_NodeTagMonitoring_Impl_00033C3B(SequenceContext context) 
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.CoActive;
      switch (context.ExecutionPosition) 
      {
        case 0:
          break;
        case 1:
          goto case_1;
        default:
          throw new ExecutionFinishedException();
      }
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      _moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(_nodeTaggingDelay));
      context.Yield(); 
      if (context.WaitForResponse(1)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_1;
      }
      case_1:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      SessionNodesOnlineContainer nodeContainer = _commissioningSession.Commissioning.Segment.SelectedSegment.Nodes;
      DmaNodeOnlineSessionConfigured[] configuredNodes = nodeContainer.CONFIGURED_NODES_LIST;
      for (Int32 cinx = 0; cinx < configuredNodes.Length; cinx++)
      {
        DmaNodeOnlineSessionConfigured node = configuredNodes[cinx];
        // A configured node is applied only when status, address, tag and device id are all
        // synchronized with their source. Otherwise it is skipped this cycle and retried on the
        // next one.
        if (node.General.STATUS.IsSourceSynchronized && node.General.Address.ADDRESS.IsSourceSynchronized && node.RAW_DATA.TAG.IsSourceSynchronized && node.RAW_DATA.DEV_ID.IsSourceSynchronized)
          SetNode(NodeTag, node.General.Address.ADDRESS.Value, node.RAW_DATA.TAG.Value, node.RAW_DATA.DEV_ID.Value, node.RAW_DATA.DEV_ID.Value, node.General.STATUS.NodeActive.Value, node.General.STATUS.IsLAS.Value);
      }

      DmaNodeOnlineSessionUnconfigured[] unconfiguredNodes = nodeContainer.UNCONFIGURED_NODES_LIST;
      for (Int32 cinx = 0; cinx < unconfiguredNodes.Length; cinx++)
      {
        DmaNodeOnlineSessionUnconfigured node = unconfiguredNodes[cinx];
        // Unconfigured nodes carry no raw tag data. They need only status and address synchronized
        // and are written with empty tag and device ids.
        if (node.General.STATUS.IsSourceSynchronized && node.General.Address.ADDRESS.IsSourceSynchronized)
          SetNode(NodeTag, node.General.Address.ADDRESS.Value, String.Empty, String.Empty, String.Empty, node.General.STATUS.NodeActive.Value, node.General.STATUS.IsLAS.Value);
      }

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
      ResponseError:
      ;
    }
    [SequenceImplementationFound]
    private void Sequence_NodeTagMonitoring_Proxy_00033C3B (SequenceContext context) 
    {
      Object[] parameter = context.SequenceParameters;
      Sequence_NodeTagMonitoring_Impl_00033C3B(context);
    }

    private void Sequence_NodeTagMonitoring(SequenceContext context) 
    {
      SequenceFunction function = new SequenceFunction(Sequence_NodeTagMonitoring_Proxy_00033C3B);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = function;
      CoRoutine.ExecuteSequence(context, new Object[0]);
    }

    /// <summary>
    /// Import sequence: it reads the tags of one host interface, chosen by the source argument, and
    /// imports them into NodeTag. It reports success, error or cancel on the command and resumes a
    /// waiting cancel when it ends.
    /// </summary>
    private void Sequence_ReadFieldDeviceTags_Impl_C82AD2C0(SequenceContext context, CommandDataObject sender, String source) 
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.CoActive;
      switch (context.ExecutionPosition) 
      {
        case 0:
          break;
        case 1:
          goto case_1;
        default:
          throw new ExecutionFinishedException();
      }
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // Set before anything can yield, so a cancel started meanwhile waits for this import to
      // reach ImportFinished.
      _activeNodeTagImport = true;
      // The argument is parsed as a decimal integer. An interface entry built for position 2, for
      // example, carries NiInterfaceSourceFlag | 2, which passes the flag assertion below.
      Int32 index = Convert.ToInt32(source);
      DbC.Assert(this, (index & NiInterfaceSourceFlag) == NiInterfaceSourceFlag, "Wrong source type. Must be a NI-Interface");
      // The full value, flag bit included, is the key into the source entries. The entry's default
      // label text is the interface name passed to the repository.
      EnumerationListEntry entry = NodeTagImportSource.EnumEntries[index];
      String niInterface = entry.Label.Value.DefaultText;
      // If cancel is already pending, no read is started. The command is reported canceled on that
      // path, and the import flag is still cleared and any waiting cancel is resumed.
      if (_cancel)
      {
        sender.ExecutionCanceled();
        goto ImportFinished;
      }
      _commissioningSession.Commissioning.NodeTagRepository.Sequence_SegmentReadFieldDeviceTags(context.NewChild(), niInterface);
      context.Yield(); 
      if (context.WaitForResponse(1)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_1;
      }
      case_1:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // The first else binds to the success check and the second to the cancel check. So with
      // cancel the command is canceled and the result is ignored; without cancel it succeeds or
      // fails on the read result.
      if(!_cancel)
      if (context.ExecutionResult.IsSuccessful())
      {
        // Existing tagging values are cleared only on a successful read, so a failed read leaves
        // the current tags in place.
        ResetSegmentNodeTaggingValues();
        NodeTagInfo[] nodeTagInfos = context.ExecutionResult.Result.ResponseParameters as NodeTagInfo[];
        if (nodeTagInfos != null)
        {
          foreach (NodeTagInfo nodeTagInfo in nodeTagInfos)
          {
            ImportNode(NodeTag, nodeTagInfo.Address, nodeTagInfo.Tag, nodeTagInfo.DeviceId, nodeTagInfo.DeviceId, nodeTagInfo.Status);
          }
        }
        sender.ExecutionFinishedWithSuccess();
      }
      else 
        sender.ExecutionFinishedWithError();
      else
        sender.ExecutionCanceled();

      // Reached after every outcome, including the early cancel, so the import flag is always
      // cleared and a waiting cancel is always resumed.
      ImportFinished:
      _activeNodeTagImport = false;
      if (_nodeTagImportRequestIdentifier != -1)
      {
        Int32 requestIdentifier = _nodeTagImportRequestIdentifier;
        _nodeTagImportRequestIdentifier = -1;
        CoRoutine.ContinueSequence(requestIdentifier);
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
      ResponseError:
      context.SequenceParameters[0] = sender;
      context.SequenceParameters[1] = source;
    }
    [SequenceImplementationFound]
    private void Sequence_ReadFieldDeviceTags_Proxy_C82AD2C0 (SequenceContext context) 
    {
      Object[] parameter = context.SequenceParameters;
      Sequence_ReadFieldDeviceTags_Impl_C82AD2C0(context, (CommandDataObject)parameter[0], (String)parameter[1]);
    }

    private void Sequence_ReadFieldDeviceTags(SequenceContext context, CommandDataObject sender, String source) 
    {
      SequenceFunction function = new SequenceFunction(Sequence_ReadFieldDeviceTags_Proxy_C82AD2C0);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = function;
      CoRoutine.ExecuteSequence(context, new Object[] { sender, source });
    }

    /// <summary>
    /// Starts the fieldbus monitor and imports the tags it returns. Its command reporting matches
    /// the import sequence: canceled when _cancel is set, otherwise success or error from the
    /// monitor's result.
    /// </summary>
    private void Sequence_StartFieldbusMonitor_Impl_238DE6E0(SequenceContext context, CommandDataObject sender) 
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.CoActive;
      switch (context.ExecutionPosition) 
      {
        case 0:
          break;
        case 1:
          goto case_1;
        default:
          throw new ExecutionFinishedException();
      }
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // Marks the monitor active before yielding, so the cancel sequence waits on this sequence's
      // completion.
      _activeFieldbusMonitor = true;
      _commissioningSession.Commissioning.FieldbusMonitor.Sequence_StartFieldbusMonitor(context.NewChild());
      context.Yield(); 
      if (context.WaitForResponse(1)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_1;
      }
      case_1:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      if (!_cancel)
        if (context.ExecutionResult.IsSuccessful())
        {
          // Prior tagging values are reset before the returned tags are imported; a null result
          // array imports nothing but still counts as success.
          ResetSegmentNodeTaggingValues();
          NodeTagInfo[] nodeTagInfos = context.ExecutionResult.Result.ResponseParameters as NodeTagInfo[];
          if (nodeTagInfos != null)
          {
            foreach (NodeTagInfo nodeTagInfo in nodeTagInfos)
            {
              ImportNode(NodeTag, nodeTagInfo.Address, nodeTagInfo.Tag, nodeTagInfo.DeviceId, nodeTagInfo.DeviceId, nodeTagInfo.Status);
            }
          }
          sender.ExecutionFinishedWithSuccess();
        }
        else
          sender.ExecutionFinishedWithError();
      else
        sender.ExecutionCanceled();

      // Cleared on every completion path, followed by the same handshake that resumes a waiting
      // cancel sequence.
      _activeFieldbusMonitor = false;
      if (_fieldbusMonitorRequestIdentifier != -1)
      {
        Int32 requestIdentifier = _fieldbusMonitorRequestIdentifier;
        _fieldbusMonitorRequestIdentifier = -1;
        CoRoutine.ContinueSequence(requestIdentifier);
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
      ResponseError:
      context.SequenceParameters[0] = sender;
    }
    [SequenceImplementationFound]
    private void Sequence_StartFieldbusMonitor_Proxy_238DE6E0 (SequenceContext context) 
    {
      Object[] parameter = context.SequenceParameters;
      Sequence_StartFieldbusMonitor_Impl_238DE6E0(context, (CommandDataObject)parameter[0]);
    }

    private void Sequence_StartFieldbusMonitor(SequenceContext context, CommandDataObject sender) 
    {
      SequenceFunction function = new SequenceFunction(Sequence_StartFieldbusMonitor_Proxy_238DE6E0);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = function;
      CoRoutine.ExecuteSequence(context, new Object[] { sender });
    }

    /// <summary>
    /// Stops the fieldbus monitor through its own cancel sequence. The command reports success once
    /// that returns, without looking at its result.
    /// </summary>
    private void Sequence_CancelFieldbusMonitor_Impl_02DEECC9(SequenceContext context, CommandDataObject sender) 
    {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.CoActive;
      switch (context.ExecutionPosition) 
      {
        case 0:
          break;
        case 1:
          goto case_1;
        default:
          throw new ExecutionFinishedException();
      }
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      _commissioningSession.Commissioning.FieldbusMonitor.Sequence_Cancel(context.NewChild());
      context.Yield(); 
      if (context.WaitForResponse(1)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_1;
      }
      case_1:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      sender.ExecutionFinishedWithSuccess();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
      ResponseError:
      context.SequenceParameters[0] = sender;
    }
    [SequenceImplementationFound]
    private void Sequence_CancelFieldbusMonitor_Proxy_02DEECC9 (SequenceContext context) 
    {
      Object[] parameter = context.SequenceParameters;
      Sequence_CancelFieldbusMonitor_Impl_02DEECC9(context, (CommandDataObject)parameter[0]);
    }

    private void Sequence_CancelFieldbusMonitor(SequenceContext context, CommandDataObject sender) 
    {
      SequenceFunction function = new SequenceFunction(Sequence_CancelFieldbusMonitor_Proxy_02DEECC9);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = function;
      CoRoutine.ExecuteSequence(context, new Object[] { sender });
    }

    /// <summary>
    /// Request identifier of a cancel sequence that is waiting for monitoring to end, or -1 when
    /// none is. Only the cancel sequence sets it, and only monitoring's teardown resets it.
    /// </summary>
    private Int32 _nodeTagMonitoringRequestIdentifier = -1;

    /// <summary>
    /// Same handshake for the import sequence.
    /// </summary>
    private Int32 _nodeTagImportRequestIdentifier = -1;

    /// <summary>
    /// Same handshake for the fieldbus monitor sequence.
    /// </summary>
    private Int32 _fieldbusMonitorRequestIdentifier = -1;

    /// <summary>
    /// Collects the objects polled by monitoring: four per configured node and two per unconfigured
    /// node. For example, 3 configured and 2 unconfigured nodes give 12 + 4 = 16 objects.
    /// </summary>
    private static List<IDataObjectBase> GetNodeTagMonitoringDataObjects(SessionNodesOnlineContainer nodeContainer)
    {
      List<IDataObjectBase> dataObjects = new List<IDataObjectBase>();

      foreach (DmaNodeOnlineSessionConfigured node in nodeContainer.CONFIGURED_NODES_LIST)
      {
        dataObjects.AddRange(new IDataObjectBase[] { node.RAW_DATA.TAG, node.RAW_DATA.DEV_ID, node.General.Address.ADDRESS, node.General.STATUS });
      }
      foreach (DmaNodeOnlineSessionUnconfigured node in nodeContainer.UNCONFIGURED_NODES_LIST)
      {
        dataObjects.AddRange(new IDataObjectBase[] { node.General.Address.ADDRESS, node.General.STATUS });
      }

      return dataObjects;
    }

    /// <summary>
    /// Builds the NodeTagImportSource entries: the default entry, one entry per host interface on
    /// FF segments, and the fieldbus monitor entry when that applies. The last entry added becomes
    /// the selected value.
    /// </summary>
    private void Sequence_CreateAvailableTaggingSourcesList_Impl_55654900(SequenceContext context) 
    {
      EnumerationListEntry entry = null;
      EnumerationListValue values = null;
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.CoActive;
      // Restores entry and values after a resume, in the reverse of the pushes at ResponseError.
      if (context.ExecutionPosition != 0)
      {
        values = (EnumerationListValue)context.PopObject();
        entry = (EnumerationListEntry)context.PopObject();
      }
      switch (context.ExecutionPosition) 
      {
        case 0:
          break;
        case 1:
          goto case_1;
        default:
          throw new ExecutionFinishedException();
      }
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      IList<EnumerationListEntry> list = EnumListGenerator.CreateEnumerationList(typeof(NodeTagImportSourceEnumList.NodeTagImportSourceEnum));
      // The enum must yield exactly one entry, which stays first in the list and is the selection
      // when nothing else is added.
      DbC.Assert(this, list.Count == 1, "Generated default source entry list should have exactly one entry (Not Available)!");
      entry = list[0];
      values = new EnumerationListValue(list);

      // Host interfaces are queried only for the FF fieldbus type (NI-FBUS). For any other type, the monitor
      // check is skipped too and only the default entry is offered.
      if (_commissioningSession.Management.C_FIELDBUS_TYPE.Value != FieldbusTypeEnum.FF) goto SetTaggingSources;
      _commissioningSession.Commissioning.NodeTagRepository.Sequence_SegmentGetHostInterfaces(context.NewChild());
      context.Yield(); 
      if (context.WaitForResponse(1)) {
        goto ResponseError;
      } 
      else { 
        context.BreakAfterYield = true; 
        goto case_1;
      }
      case_1:
      ;
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // A failed interface query adds no interface entries, but the monitor check below still
      // runs.
      if (context.ExecutionResult.IsSuccessful())
      {
        String[] interfaces = context.ExecutionResult.Result.ResponseParameters as String[];
        if (interfaces != null)
        {
          for (Int32 cinx = 0; cinx < interfaces.Length; cinx++)
          {
            LocalizedStringValue label = new LocalizedStringValue(new UnlocalizedString(interfaces[cinx]));
            // Each value combines the flag with the interface's position. The third interface
            // (cinx 2), for example, gets NiInterfaceSourceFlag | 2, which the read sequence later
            // uses to find this entry.
            EnumerationListEntry option = new EnumerationListEntry(label, NiInterfaceSourceFlag | cinx);
            // The value list is rebuilt with the new option appended; entry follows the newest
            // option.
            values = new EnumerationListValue(values.Value, option);
            entry = option;
          }
        }
      }

      if (_commissioningSession.Commissioning.FieldbusMonitor.D_MONITOR_ENABLE.IsApplicable)
      {
        // The monitor entry is labeled with the device's product code and, being added last,
        // becomes the selected source when it is present.
        LocalizedStringValue label = new LocalizedStringValue(new UnlocalizedString(_commissioningSession.DeviceIdentification.PRODUCT_CODE.Value));
        EnumerationListEntry option = new EnumerationListEntry(label, FieldbusMonitorSource);
        values = new EnumerationListValue(values.Value, option);
        entry = option;
      }

      SetTaggingSources:
      NodeTagImportSource.EnumEntries = values;
      NodeTagImportSource.SetVariantValueAndFlags(entry.Value, EDataObjectFlags.None, EDataObjectFlags.DefaultValue);
      // The selector is writable only when there is a real choice, meaning more than the single
      // default entry.
      NodeTagImportSource.IsDAWritable = values.Value.Length > 1;

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
      ResponseError:
      context.PushObject(entry);
      context.PushObject(values);
    }
    [SequenceImplementationFound]
    private void Sequence_CreateAvailableTaggingSourcesList_Proxy_55654900 (SequenceContext context) 
    {
      Object[] parameter = context.SequenceParameters;
      Sequence_CreateAvailableTaggingSourcesList_Impl_55654900(context);
    }

    private void Sequence_CreateAvailableTaggingSourcesList(SequenceContext context) 
    {
      SequenceFunction function = new SequenceFunction(Sequence_CreateAvailableTaggingSourcesList_Proxy_55654900);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = function;
      CoRoutine.ExecuteSequence(context, new Object[0]);
    }
  }
}

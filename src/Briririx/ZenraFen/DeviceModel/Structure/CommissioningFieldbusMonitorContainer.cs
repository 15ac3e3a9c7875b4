/*
 * Session-only container that drives the fieldbus monitor step of commissioning and mirrors its
 * progress for display. Initialize takes the communication, timer, session and messaging services
 * and the CommissioningWizardSession from the init data. Sequence_StartFieldbusMonitor syncs with
 * the module timer, writes free device addresses into configured tags and runs the selected ADM's
 * tag import, then reads all one-shot refresh objects. During the import, ChangedIndication copies
 * progress and import state into Monitoring and TagImportState. Sequence_Cancel shares three
 * fields with the start sequence: it flags the cancel, cancels the ADM and waits until the start
 * sequence wakes it at its end.
 */
using System;
using System.Collections;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using DataAccessServiceProvider = PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
  [SessionOnlyContainer]
  public class CommissioningFieldbusMonitorContainer : DataObjectContainerBase, ISyncSubscriber
  {
    #region Members
    /// <summary>
    /// Progress and status shown to the user; filled by ChangedIndication and cleared by
    /// ResetValues.
    /// </summary>
    public ProgessStatusCommandContainer Monitoring;

    [DynamicEnumerationEnum(typeof(TagImportStateEnum)),
    NoConstraints,
    ConstantEnumerationDefault(0)]
    public EnumerationDataObject TagImportState;

    #endregion Members

    #region Members (non published)

    private PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer _explicitCommServer;
    private PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer _moduleTimerServer;
    private DataAccessServiceProvider.IDatasetSessionManager _sessionManager;
    private BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer _messagingServer;

    private CommissioningWizardSession _commissioningSession;

    /// <summary>
    /// True while Sequence_StartFieldbusMonitor is running; Sequence_Cancel only cancels and waits
    /// when it is set.
    /// </summary>
    private bool _activeFieldbusMonitor;
    /// <summary>
    /// Set by Sequence_Cancel; makes the start sequence skip its remaining steps and leave its
    /// sequence result unset, and is cleared when the cancel has finished waiting.
    /// </summary>
    private bool _cancelFieldbusMonitor;

    #endregion Members (non published)

    #region Method area

    #region Initialize

    public override void Initialize(IDictionary initData)
    {
      base.Initialize(initData);

      _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer;
      _moduleTimerServer = initData["ModuleTimerServer"] as PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer;
      _sessionManager = initData["SessionManager"] as DataAccessServiceProvider.IDatasetSessionManager;
      _messagingServer = initData["MessagingService"] as BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer;

      // Each service must be supplied under its exact key; a missing or wrongly typed entry
      // becomes null through the as-cast and fails this check.
      DbC.RequireMemberNotNull(this, _explicitCommServer);
      DbC.RequireMemberNotNull(this, _moduleTimerServer);
      DbC.RequireMemberNotNull(this, _sessionManager);
      DbC.RequireMemberNotNull(this, _messagingServer);

      // The session container must be a CommissioningWizardSession; the sequences read the
      // selected segment and ADM from it.
      _commissioningSession = _sessionManager.SessionManager.Session.Container as CommissioningWizardSession;

      DbC.RequireMemberNotNull(this, _commissioningSession);
    }

    #endregion

    #region ChangedIndication

    public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
    {
      // Only value changes are mirrored: a ProgressDataObject feeds value, maximum and label, any
      // EnumerationDataObject feeds the tag import state, and other senders are ignored.
      if (reason.ValueChanged)
      {
        if (sender is ProgressDataObject)
        {
          Monitoring.Progress.Value = (sender as ProgressDataObject).Value;
          Monitoring.Progress.Max = (sender as ProgressDataObject).Max;
          Monitoring.Status.Value = (sender as ProgressDataObject).Label;
        }
        else if (sender is EnumerationDataObject)
          this.TagImportState.Value = (sender as EnumerationDataObject).Value;
      }
    }

/// <summary>
/// Five resume positions, each after a yield. 0 is the timer sync, 1 the address write, 2 the tag
/// import start, 3 the tag import end and one-shot read, 4 the read end. Each later step runs only
/// while the context result is successful and no cancel is pending. Skipped steps fall through to
/// the common ending.
/// </summary>
private void Sequence_StartFieldbusMonitor_Impl_8D1189DE(SequenceContext context)
{
  IDataObjectBase[] attributeValues = null;
  Algorithm.CollectOneshotRefreshObjectsVisitor oneshotVisitor = null;
  Briririx.ZenraFen.DeviceModel.Structure.Container.TBAdmFDConfiguredOnlineContainer fdConfigured = null;
  int requestId = 0;
  Briririx.ZenraFen.DeviceModel.Structure.Container.TBAdmFDConfiguredOnlineContainer[] fdConfiguredList = null;
  int i = 0;
  int position;

  if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
  context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
  // On re-entry the locals are popped in reverse of the order PushStartFieldbusMonitorLocals
  // pushed them, as the context stores them as a stack.
  if (context.ExecutionPosition != 0)
  {
    i = (int)context.PopObject();
    fdConfiguredList = (Briririx.ZenraFen.DeviceModel.Structure.Container.TBAdmFDConfiguredOnlineContainer[])context.PopObject();
    requestId = (int)context.PopObject();
    fdConfigured = (Briririx.ZenraFen.DeviceModel.Structure.Container.TBAdmFDConfiguredOnlineContainer)context.PopObject();
    oneshotVisitor = (Algorithm.CollectOneshotRefreshObjectsVisitor)context.PopObject();
    attributeValues = (IDataObjectBase[])context.PopObject();
  }
  if (context.ExecutionPosition > 4) throw new ExecutionFinishedException();

  position = context.ExecutionPosition;

  if (position == 0)
  {
    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
    _activeFieldbusMonitor = true;
    this.ResetValues();

    // Syncs with the module timer under this sequence's request identifier before the session is
    // touched.
    _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);

    context.Yield();

    // While the answer is pending, the locals are saved and the method returns, to be re-entered
    // at position 1; otherwise execution falls through in the same call.
    if (context.WaitForResponse(1))
    {
      PushStartFieldbusMonitorLocals(context, attributeValues, oneshotVisitor, fdConfigured, requestId, fdConfiguredList, i);
      return;
    }
    context.BreakAfterYield = true;
    position = 1;
  }

  if (position == 1)
  {
    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
    // A frozen session is unfrozen before the configured tags are changed.
    if (_sessionManager.SessionManager.Frozen) _sessionManager.SessionManager.Unfreeze();

    attributeValues = AddAllUnconfiguredToConfigured(_commissioningSession.Commissioning.SelectedSegment);

    // With no address to write, the write is skipped and position stays 1, so the tag import check
    // below still runs.
    if (attributeValues.Length > 0)
    {
      _explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, attributeValues);

      context.Yield();

      if (context.WaitForResponse(2))
      {
        PushStartFieldbusMonitorLocals(context, attributeValues, oneshotVisitor, fdConfigured, requestId, fdConfiguredList, i);
        return;
      }
      context.BreakAfterYield = true;
      position = 2;
    }
  }

  if (position == 2)
  {
    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
  }

  if (position <= 2)
  {
    // A failed result in the context or a pending cancel skips the tag import. Position then stays
    // below 3, so the unsubscribe block is skipped as well, matching subscriptions that were never
    // added.
    if (context.ExecutionResult.IsSuccessful() && !_cancelFieldbusMonitor)
    {
      // Subscribes this container to the ADM's progress and tag import state, so ChangedIndication
      // mirrors them while the import runs.
      _commissioningSession.Commissioning.SelectedAdm.Commissioning.Progress.AddListeningSubscriberFireUpdate(this);

      _commissioningSession.Commissioning.SelectedAdm.Commissioning.TAGIMPORT_STATE.AddListeningSubscriberFireUpdate(this);

      _commissioningSession.Commissioning.SelectedAdm.Commissioning.Sequence_StartTagImport(context.NewChild(), _commissioningSession.Commissioning.SelectedSegmentIndex);

      context.Yield();

      if (context.WaitForResponse(3))
      {
        PushStartFieldbusMonitorLocals(context, attributeValues, oneshotVisitor, fdConfigured, requestId, fdConfiguredList, i);
        return;
      }
      context.BreakAfterYield = true;
      position = 3;
    }
  }

  if (position == 3)
  {
    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
    // Both subscriptions are removed once the tag import child has answered, whatever its result.
    _commissioningSession.Commissioning.SelectedAdm.Commissioning.TAGIMPORT_STATE.RemoveListeningSubscriber(this);

    _commissioningSession.Commissioning.SelectedAdm.Commissioning.Progress.RemoveListeningSubscriber(this);
  }

  if (position <= 3)
  {
    if (context.ExecutionResult.IsSuccessful() && !_cancelFieldbusMonitor)
    {
      // One visitor gathers the one-shot refresh objects of every configured tag of the selected
      // segment, so all of them are read in a single request.
      oneshotVisitor = new Algorithm.CollectOneshotRefreshObjectsVisitor();

      fdConfiguredList = _commissioningSession.Commissioning.SelectedSegment.FDConfigured;

      for (i = 0; i < fdConfiguredList.Length; ++i)
      {
        fdConfigured = fdConfiguredList[i];
        fdConfigured.Treenode.VisitHierarchy(oneshotVisitor);
      }

      _explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, oneshotVisitor.OneshotRefreshObjects);

      context.Yield();

      if (context.WaitForResponse(4))
      {
        PushStartFieldbusMonitorLocals(context, attributeValues, oneshotVisitor, fdConfigured, requestId, fdConfiguredList, i);
        return;
      }
      context.BreakAfterYield = true;
      position = 4;
    }
  }

  if (position == 4)
  {
    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
  }

  // A cancelled run leaves the sequence result unset.
  if (_cancelFieldbusMonitor == false)
  {
    context.SetSequenceResult(context.ExecutionResult.Result);
  }
  // Progress is cleared and the monitor marked inactive at the end of every run that reaches this
  // point.
  this.ResetValues();
  _activeFieldbusMonitor = false;

  // A waiting Sequence_Cancel stored its request identifier here; the field is reset to -1 before
  // that sequence is continued.
  if (_fieldbusMonitorRequestIdentifier != -1)
  {
    requestId = _fieldbusMonitorRequestIdentifier;
    _fieldbusMonitorRequestIdentifier = -1;
    CoRoutine.ContinueSequence(requestId);
  }
  context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
}

/// <summary>
/// Pushes the locals in a fixed order; the pops at the start of the Impl method must stay in
/// exactly the reverse order.
/// </summary>
private static void PushStartFieldbusMonitorLocals(SequenceContext context, IDataObjectBase[] attributeValues, Algorithm.CollectOneshotRefreshObjectsVisitor oneshotVisitor, Briririx.ZenraFen.DeviceModel.Structure.Container.TBAdmFDConfiguredOnlineContainer fdConfigured, int requestId, Briririx.ZenraFen.DeviceModel.Structure.Container.TBAdmFDConfiguredOnlineContainer[] fdConfiguredList, int i)
{
  context.PushObject(attributeValues);
  context.PushObject(oneshotVisitor);
  context.PushObject(fdConfigured);
  context.PushObject(requestId);
  context.PushObject(fdConfiguredList);
  context.PushObject(i);
}

#pragma warning disable 0169
[SequenceImplementationFound]
private void Sequence_StartFieldbusMonitor_Proxy_8D1189DE(SequenceContext context)
{
object[] _params_ = context.SequenceParameters;
Sequence_StartFieldbusMonitor_Impl_8D1189DE(context);
}
#pragma warning restore 0169
/// <summary>
/// A null context becomes a new one and a disposed one is refused; CoRoutine then runs the proxy
/// with no parameters.
/// </summary>
public  void Sequence_StartFieldbusMonitor(SequenceContext context)
{
SequenceFunction func = new SequenceFunction(Sequence_StartFieldbusMonitor_Proxy_8D1189DE);
    if ((object)context == null) context = new SequenceContext();
        if (context.IsDisposed()) 
            throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = func;
            object[] baseParams= {};
            CoRoutine.ExecuteSequence(context, baseParams);
}

/// <summary>
/// Three positions: at 0 the ADM is cancelled, at 1 this sequence waits for the start sequence to
/// end, and at 2 the cancel flag is cleared. When no monitor is active, the sequence only resets
/// the displayed values.
/// </summary>
private void Sequence_Cancel_Impl_495A1F0E(SequenceContext context)
{
  int position;

  if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
  context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
  if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();

  position = context.ExecutionPosition;

  if (position == 0)
  {
    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
    if (_activeFieldbusMonitor)
    {
      _cancelFieldbusMonitor = true;

      // The cancel flag is set before the ADM's own cancel, so the start sequence skips its
      // remaining steps when it resumes.
      _commissioningSession.Commissioning.SelectedAdm.Commissioning.Sequence_Cancel(context.NewChild());

      context.Yield();

      if (context.WaitForResponse(1)) return;
      context.BreakAfterYield = true;
      position = 1;
    }
  }

  if (position == 1)
  {
    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
    // While the start sequence still runs, this sequence parks under its request identifier until
    // the start sequence continues it. If the start sequence has already ended, execution goes
    // straight to position 2.
    if (_activeFieldbusMonitor)
    {
      _fieldbusMonitorRequestIdentifier = context.RequestIdentifier;

      context.Yield();

      if (context.WaitForResponse(2)) return;
      context.BreakAfterYield = true;
    }
    position = 2;
  }

  if (position == 2)
  {
    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
    // Cleared only here, after the start sequence has ended, so that a later start is not treated
    // as cancelled.
    _cancelFieldbusMonitor = false;
  }
  this.ResetValues();
  context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
}
#pragma warning disable 0169
[SequenceImplementationFound]
private void Sequence_Cancel_Proxy_495A1F0E(SequenceContext context)
{
object[] _params_ = context.SequenceParameters;
Sequence_Cancel_Impl_495A1F0E(context);
}
#pragma warning restore 0169
public  void Sequence_Cancel(SequenceContext context)
{
SequenceFunction func = new SequenceFunction(Sequence_Cancel_Proxy_495A1F0E);
    if ((object)context == null) context = new SequenceContext();
        if (context.IsDisposed()) 
            throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = func;
            object[] baseParams= {};
            CoRoutine.ExecuteSequence(context, baseParams);
}

    #endregion

    #region AddAllUnconfiguredToConfigured
    /// <summary>
    /// Each unconfigured tag with a non-zero DEVICE_ADDRESS takes the first configured tag whose
    /// DEVICE_SET_ADDRESS is 0, and the changed data objects are returned for writing. Example:
    /// unconfigured addresses 5, 0, 7 and configured set addresses 0, 3, 0 give 5, 3, 7 and two
    /// objects. With only 0 and 3 configured, 7 finds no free slot, an error is logged, scanning
    /// stops and one object is returned.
    /// </summary>
    private static IDataObjectBase[] AddAllUnconfiguredToConfigured(Briririx.ZenraFen.DeviceModel.Structure.Container.TBAdmSegmentOnlineSessionContainer segment)
    {
      ArrayList attributeValues;

      attributeValues = new ArrayList();
      bool found;

      foreach (Briririx.ZenraFen.DeviceModel.Structure.Container.TBAdmFDUnconfiguredOnlineContainer unconfigTag in segment.FDUnconfigured)
      {
        found = false;
        if (unconfigTag.DEVICE_ADDRESS.Value != 0)
        {
          foreach (Briririx.ZenraFen.DeviceModel.Structure.Container.TBAdmFDConfiguredOnlineContainer configTag in segment.FDConfigured)
            if (configTag.DEVICE_SET_ADDRESS.Value == 0)
            {
              configTag.DEVICE_SET_ADDRESS.Value = unconfigTag.DEVICE_ADDRESS.Value;
              attributeValues.Add(configTag.DEVICE_SET_ADDRESS);

              found = true;
              break;
            }
          if (!found)
          {
            Log.Error(typeof(CommissioningFieldbusMonitorContainer), "No free index found");
            // Stops at the first tag without a free slot; later unconfigured tags are not tried.
            break;
          }
        }
      }
      return attributeValues.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[];
    }

    #endregion

    #region ResetValues

    /// <summary>
    /// Sets progress to 0 of 100, empties label and status, and sets the tag import state to 0.
    /// </summary>
    private void ResetValues()
    {
      Monitoring.Progress.Value = 0;
      Monitoring.Progress.Max = 100;
      Monitoring.Progress.Label = BrinoLin.BasicDataTypes.LocalizedStringValue.Empty;
      Monitoring.Status.Value = BrinoLin.BasicDataTypes.LocalizedStringValue.Empty;

      this.TagImportState.Value = 0;
    }

    #endregion
    #endregion Method area

    #region Variable area

    /// <summary>
    /// Request identifier of a Sequence_Cancel waiting for the start sequence to end; -1 means none
    /// is waiting.
    /// </summary>
    private int _fieldbusMonitorRequestIdentifier = -1;

    #endregion Variable area
  }
}

/*
 * Exposes snapshot commands (start, start with oscilloscope recordings, cancel, store, reset
 * min/max) and drives a SnapshotReport through resumable sequences that run on a SequenceContext.
 * Decorate attaches the command handlers, and Initialize pulls services from initData and builds
 * the report, so it must run before StartMonitoringSequence. StartMonitoringSequence registers
 * subscribers and the entry-event delegate and then starts online monitoring.
 * Sequence_KillMonitoring removes those registrations, cancels the report and stops monitoring.
 * Each entry for the selected segment is retagged, turned into an AdmLoggingReport (optionally
 * against a cached baseline) and copied into System, Segment and Diagnosis; entries are collected
 * until the report is complete, and the final report is then kept for the store command.
 */
namespace Briririx.Adm.DeviceModel.Snapshot
{
  using System;
  using System.Collections;

  using System.Xml.XPath;
  using System.Collections.Generic;
  using PrireLin;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using PrireLin.Frameworks.DataObjects.DefaultTrees;
  using PrireLin.Services.Infrastructure.ModuleTimerService;
  using BrinoLin.Infrastructure.Localization;
  using BrinoLin.Infrastructure.DesignByContract;
  using BrinoLin.Infrastructure.AsynchronousExecution;
  using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
  using BrinoLin.Infrastructure.Logging;
  using Briririx.Services.Snapshot.Converter;
  using Briririx.DataTypes.Snapshot;
  using Briririx.DataTypes.Snapshot.DataStore;
  using Briririx.DataTypes;
  using Briririx.Adm.DeviceModel.Algorithms.Snapshot;


  //
  //------------------------------------------------------------
  //
  [SessionOnlyContainer]
  public class SnapshotSystem : PrireLin.Frameworks.DataObjects.DefaultTrees.ProgessStatusCommandContainer
  {
    //------------------------------------------------------------
    //
    //------------------------------------------------------------

    // AR: 150987
    // Please wait
    [NoConstraints]
    [ConstantLabel("Briririx.Adm.DeviceModel", "ShowSpinner.Label", "a96e4f59-785d-466d-b711-53654ee4ee55", "Please wait. Reading data...", "Label of the spinner which is shown until all snapshot data has been read")]

    public BooleanDataObject ShowSpinner;


    /// <summary>
    /// DisconnectedIndication sets this to true and ConnectedIndication sets it to false. It is one
    /// of the inputs to the writability rule of every start and reset command.
    /// CancelSnapshotSubscriber also watches it and cancels a running report when it changes to
    /// true.
    /// </summary>
    [NoConstraints]
    public BooleanDataObject Disconnected;

    /// <summary>
    /// Receives the expert-system messages of every processed entry; ResetMinMaxMessages restores
    /// it to defaults.
    /// </summary>
    public SnapshotDiagnosis Diagnosis;
    /// <summary>
    /// Live System values are copied here from each entry's logging report; ResetSnapshotSystem
    /// resets only its primary and secondary power trees.
    /// </summary>
    public SnapshotSystemContainer System;
    /// <summary>
    /// Live segment and field-device values are copied here; the segment reset and the node reset
    /// each cover part of its trees.
    /// </summary>
    public SnapshotSegment Segment;
    /// <summary>
    /// Used only when StartSnapshotWithOsciRecords is still executing as the report completes; it
    /// then generates recordings for the final report's nodes.
    /// </summary>
    public SnapshotOscilloscopeContainer SnapshotOscilloscope;


    /// <summary>
    /// The handler resets the System power trees and the listed Segment trees to defaults and
    /// finishes at once; per-node values are left unchanged.
    /// </summary>
    [DAWritable]
    [ConstantLabel( "Briririx.Adm.DeviceModel", "SnapshotResetMinMax", "34b2dd09-43d8-435b-bd28-e58949a0b677", "Reset", "Label Reset Min and Max in Snapshot" )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "SnapshotResetMinMax.HelpText", "c61c4063-68b5-4c0c-bc03-ae93ab5688cb", "Reset Minimum and Maxmum values", "Helptext Reset Min and Max in Snapshot" )]
    [NoConstraints]
    [Dependency(typeof(DAWritableIfFalseRule), "$.Monitoring.SnapshotMode", nameof(Disconnected))]
    new public CommandDataObject ResetMinMax;

    /// <summary>
    /// The handler resets only the per-node trees under Segment.Node and finishes synchronously
    /// with success.
    /// </summary>
    [DAWritable]
    [ConstantLabel( "Briririx.Adm.DeviceModel", "SnapshotResetNodeMinMax", "98b0d61d-99ee-4439-9f05-3de0edb15120", "Reset", "Label Reset Min and Max of the Nodes in Snapshot" )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "SnapshotResetNodeMinMax.HelpText", "3c8dfbcd-976b-49a7-add2-d38c8c279e48", "Reset Minimum and Maxmum values", "Helptext Reset Min and Max of the Nodes in Snapshot" )]
    [NoConstraints]
    [Dependency(typeof(DAWritableIfFalseRule), "$.Monitoring.SnapshotMode", nameof(Disconnected))]
    new public CommandDataObject ResetNodeMinMax;

    /// <summary>
    /// Unlike the reset commands, its dependency list adds ShowSpinner to the inputs of the
    /// writability rule.
    /// </summary>
    [DAWritable]
    [ConstantLabel( "Briririx.Adm.DeviceModel", "StartSnapshot.Label", "2b84324b-3cee-4106-8df5-3fdf5008c348", "Start Snapshot", "Starts the Snapshot function" )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "StartSnapshot.Help", "3621b48e-eea9-4318-8071-039ac8bbef19", "Start collecting snapshot data.", "StartSnapshot Helptext" )]
    [NoConstraints]
    [Dependency(typeof(DAWritableIfFalseRule), "$.Monitoring.SnapshotMode", "ShowSpinner", nameof( Disconnected ))]
    new public CommandDataObject StartSnapshot;

    /// <summary>
    /// Its handler makes the same Sequence_Start call as StartSnapshot. The difference only shows
    /// when the report completes: the entry event checks whether this command is still in the
    /// Executing state. Its writability also depends on the oscilloscope RecordingLocked value.
    /// </summary>
    [DAWritable]
    [ConstantLabel( "Briririx.Adm.DeviceModel", "StartSnapshotWithOsciRecords.Label", "6a235725-1d6d-4bdc-a578-749dde984d4b", "Create Snapshot including Oscilloscope Recordings", "Starts the Snapshot function including Oscilloscope Recordings" )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "StartSnapshotWithOsciRecords.Help", "09b81f83-7ed4-433f-af55-73085dc83281", "Start collecting snapshot data including oscilloscope recordings of the active field devices.", "StartSnapshotWithOsciRecords Helptext" )]
    [NoConstraints]
    [Dependency(typeof(DAWritableIfFalseRule), "$.Monitoring.SnapshotMode", "ShowSpinner", nameof(Disconnected), "$.Oscilloscope.Recording.RecordingLocked")]
    new public CommandDataObject StartSnapshotWithOsciRecords;

    /// <summary>
    /// Starts non-writable and has no Dependency attribute, so its writability is set outside this
    /// declaration. Its handler cancels with errorOccured false.
    /// </summary>
    [ConstantLabel( "Briririx.Adm.DeviceModel", "CancelSnapshot.Label", "685f67f5-91a4-4300-9d23-fdef070ae7ef", "Cancel Snapshot", "Cancels the Snapshot function" )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "CancelSnapshot.Help", "76ba1d50-373c-41b6-b994-5fe573ffc046", "Cancel collecting snapshot data.", "CancelSnapshot Helptext" )]
    [NoConstraints]
    [DAWritable(Initial=false)]
    new public CommandDataObject CancelSnapshot;


    /// <summary>
    /// Starts non-writable. The store sequence needs _loggingReport, which is set only when a
    /// snapshot completes, and makes the command non-writable again while it runs.
    /// </summary>
    [ConstantLabel( "Briririx.Adm.DeviceModel", "StoreSnapshot.Label", "688fad04-ea3a-46d2-bf5b-f589054ead69", "Store Snapshot", "StoreRecordedSnapshot Label" )]
    [ConstantHelp( "Briririx.Adm.DeviceModel", "StoreSnapshot.Help", "bd7b864a-7c14-4386-9bdd-490de9b66d72", "Store collected snapshot data.", "StoreRecordedSnapshot Helptext" )]
    [NoConstraints]
    [DAWritable(Initial=false)]
    public CommandDataObject StoreRecordedSnapshot;



    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    // Decoration Process
    //  Decorate is run before the object is inserted into the device model tree
    //  This is a good place to hook into events.
    //
    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      // Set appropriate parent class
      base.Decorate(name, forceInternal, initializationFinished, isSession);

      // Each handler below builds its own SequenceContext, so commands do not share sequence
      // state.
      DbC.Require(this, true, "STEQuality not sorted correctly");
      DbC.Require(this, true, "STEQuality not sorted correctly");
      DbC.Require(this, true, "STEQuality not sorted correctly");
      DbC.Require(this, true, "STEQuality not sorted correctly");
      DbC.Require(this, true, "STEQuality not sorted correctly");
      DbC.Require(this, true, "STEQuality not sorted correctly");
      
      //----------------
      // Register for events
      //----------------
      StartSnapshot.ExecuteCommandEvent += StartSnapshotExecuteCommandEvent;
      StartSnapshotWithOsciRecords.ExecuteCommandEvent += StartSnapshotWithOsciRecordsExecuteCommandEvent;
      CancelSnapshot.ExecuteCommandEvent += CancelSnapshotExecuteCommandEvent;
      ResetMinMax.ExecuteCommandEvent += ResetMinMaxExecuteCommandEvent;
      ResetNodeMinMax.ExecuteCommandEvent += ResetNodeMinMaxExecuteCommandEvent;
      StoreRecordedSnapshot.ExecuteCommandEvent += StoreRecordedSnapshotExecuteCommandEvent;
    }

    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private string _sequenceDomain;
    /// <summary>
    /// Services are read from initData in Initialize and must all be non-null.
    /// </summary>
    private IModuleTimerServer _moduleTimerServer;
    private IResourceManager _resourceManager;

    private IDatasetSessionManager _sessionManager;
    /// <summary>
    /// Receives the converted snapshot items from the store sequence through
    /// Sequence_AddSnapshotReport.
    /// </summary>
    private SnapshotStoreDeviceModel _snapshotStore;
    /// <summary>
    /// Number of entries that make up one snapshot. It is at least 1 and is also used as
    /// Progress.Max.
    /// </summary>
    private uint _snapshotCount;

    /// <summary>
    /// Created once in Initialize. It collects entries between Sequence_Start and completion and
    /// reports Started, Complete and Canceled.
    /// </summary>
    private Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotReport _snapshotReport;
    /// <summary>
    /// Built from the selected segment's baseline report and passed to Analyse. It is null whenever
    /// no baseline applies.
    /// </summary>
    private SnapshotDataStore _baseline;
    /// <summary>
    /// The same delegate instance is kept so that Sequence_KillMonitoring can unsubscribe it;
    /// non-null means it is subscribed.
    /// </summary>
    private Container.DmaSystem.MonitoringOnlineDeviceModelContainer.SnapshotEntryDelegate _snapshotEntryDelegate;


    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    public override void Initialize(IDictionary initData)
    {
      // Community interface
      base.Initialize(initData);

      // The values are read with "as", so a missing key or a value of the wrong type gives null,
      // which the following DbC checks reject.
      _sequenceDomain = initData["SequenceDomain"] as string;
      _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
      _resourceManager = initData["ResourceManager"] as IResourceManager;
      _sessionManager = initData["SessionManager"] as IDatasetSessionManager;

      DbC.RequireMemberNotNull(this, _sequenceDomain);
      DbC.RequireMemberNotNull(this, _moduleTimerServer);
      DbC.RequireMemberNotNull(this, _resourceManager);
      DbC.RequireMemberNotNull(this, _sessionManager);

      _snapshotStore = initData["SnapshotDataStore"] as SnapshotStoreDeviceModel;
      // The unboxing cast needs a boxed uint under "SnapshotCount". Math.Max then raises zero to
      // one: 0 gives 1, and 5 stays 5.
      _snapshotCount = Math.Max((uint)initData["SnapshotCount"], 1);

      DbC.RequireMemberNotNull(this, _snapshotStore);

      // The session is reached through its tree node's Container, which must be a
      // SnapshotSessionBase.
      _snapshotSession = ((IDataObjectTreeNode)_sessionManager.SessionManager.Session).Container as SnapshotSessionBase;
      DbC.RequireMemberNotNull(this, _snapshotSession);

      // Created last because it takes this container and the already clamped count.
      _snapshotReport = new Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotReport(this, _snapshotCount);
    }

    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private SnapshotSessionBase _snapshotSession;

    public SnapshotSessionBase SnapshotSession
    {
      // Null until Initialize has run.
      get { return _snapshotSession; }
    }

    //-------------------
    //
    //-------------------
    AdmLoggingReport _loggingReport;

    public AdmLoggingReport AdmReport
    {
      // Assigned only when a started snapshot completes in the entry event; until then it is null
      // and the store sequence fails its requirement.
      get { return _loggingReport; }
    }

    //------------------------------------------------------------
    //
    //------------------------------------------------------------

    FieldDeviceTagInfoList _nodesTagList;

    /// <summary>
    /// Read by RetagFieldDevices; a null list disables retagging. It is set from outside this
    /// class.
    /// </summary>
    public FieldDeviceTagInfoList NodesTagList
    {
      get { return _nodesTagList; }
      set { _nodesTagList = value; }
    }


    //-------------------
    //
    //-------------------
    public byte SelectedSegmentId
    {
      // Entries whose SegmentId differs from this value are ignored by the entry event.
      get { return _snapshotSession.UIMode_.SegmentId_.Value; }
    }

    public Container.DmaSegment.SegmentOnlineSessionContainer SelectedSegment
    {
      // Indexes the session's segment list by the selected id, for example id 2 selects
      // Segment_[2].
      get { return _snapshotSession.Segment_[(int)SelectedSegmentId]; }
    }

    //-------------------
    //
    //-------------------
    bool _ignoreBaseline;

    /// <summary>
    /// When true, no baseline is loaded and CreateLoggingReport passes useBaseline false.
    /// </summary>
    public bool IgnoreBaseline
    {
      get { return _ignoreBaseline; }
      set { _ignoreBaseline = value; }
    }

    //-------------------
    //
    //-------------------
    public void ConnectedIndication()
    {
      // Together with _lastSegment, the spinner stays visible through the first entry after a
      // reset and is hidden by the next entry for the same segment.
      Disconnected.Value = false;
      ShowSpinner.Value = true;
      SnapshotSystemHelper.ResetSourceSynchronized(this.System, Segment);
    }

    //-------------------
    //
    //-------------------
    public void DisconnectedIndication()
    {
      // If StartMonitoringSequence has registered CancelSnapshotSubscriber, this change to true
      // cancels a running report.
      Disconnected.Value = true;
      SnapshotSystemHelper.ResetSourceSynchronized(this.System, Segment);
    }

    //-------------------
    //
    //-------------------
    bool _expertSystemLicensed;

    /// <summary>
    /// Passed to Analyse for every logging report that is created.
    /// </summary>
    public bool ExpertSystemLicensed
    {
      get { return _expertSystemLicensed; }
      set { _expertSystemLicensed = value; }
    }



    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    int _lastSegment = -1;
    /// <summary>
    /// Holds the last baseline string that was deserialized, so an unchanged baseline is not parsed
    /// again. An empty value means none is loaded. _lastSegment is -1 for "no entry processed yet".
    /// </summary>
    string _previousBaseline = string.Empty;

    /// <summary>
    /// Requires Initialize to have run, because it uses _snapshotReport and _snapshotSession.
    /// </summary>
    public void StartMonitoringSequence()
    {
      // Resetting to -1 makes the next matching entry count as new, so min/max values and messages
      // are reset again and the spinner stays shown.
      _lastSegment = -1;
      ShowSpinner.Value = true;

      // The progress range equals the entry count, and the progress is marked not applicable here.
      Progress.Max = _snapshotCount;
      Progress.IsNotApplicable = true;

      // Reset Items before creating a snapshot thats provided without an report
      SnapshotSystemHelper.ResetSourceSynchronized(this.System, Segment);


      // Each registration below is guarded by a null check, so calling this again without
      // Sequence_KillMonitoring does not subscribe twice.
      if (_cancelSnapshotSubscriber == null)
      {
        // The subscriber calls Sequence_Cancel through this delegate with a new context and
        // errorOccured true.
        CancelSnapshotSubscriber.CancelHandler cancelHandler = new CancelSnapshotSubscriber.CancelHandler(_snapshotReport.Sequence_Cancel);

        // Register subscriber to device restart to cancel snapshot if restarted by another parameter editor (for example TTG client)
        _cancelSnapshotSubscriber = new CancelSnapshotSubscriber(_sequenceDomain, cancelHandler, this);
        // Any value change of D_ST_REV cancels the running report.
        _snapshotSession.Configuration.D_ST_REV.AddUsingSubscriber(_cancelSnapshotSubscriber);

        // Register subscriber to device disconnect to cancel snapshot 
        Disconnected.AddUsingSubscriber(_cancelSnapshotSubscriber);
      }

      if (_segmentIdChangedSubscriber == null)
      {
        // Observer device segment Id -> Reset snapshot
        _segmentIdChangedSubscriber = new SegmentIdChangedSubscriber(this);
        // A change of the selected segment shows the spinner and resets the synchronized state.
        _snapshotSession.UIMode_.SelectedSegment_.AddUsingSubscriber(_segmentIdChangedSubscriber);
      }

      if (_snapshotEntryDelegate == null)
      {
        // Each entry raised by online monitoring is routed into Sequence_SnapshotEntryEvent with a
        // null context, so each entry runs in a fresh context.
        _snapshotEntryDelegate = new Container.DmaSystem.MonitoringOnlineDeviceModelContainer.SnapshotEntryDelegate(Sequence_SnapshotEntryEvent);
        _snapshotSession.SystemOnlineDeviceModel.Monitoring.SnapshotEntryEvent += _snapshotEntryDelegate;
      }

      // Start monitoring
      _snapshotSession.SystemOnlineDeviceModel.Monitoring.StartMonitoringSequence();
    }

    #region Command Methods
    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    // Create seperate sequence context for each command (sync commands)
    private void StartSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Sequence_Start receives the executing command object together with a new context in the
      // sequence domain.
      SequenceContext context = new SequenceContext(_sequenceDomain);
      _snapshotReport.Sequence_Start(context, e.Command);
    }

    private void StartSnapshotWithOsciRecordsExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      SequenceContext context = new SequenceContext(_sequenceDomain);
      // Same call as StartSnapshot; the entry event later tells the two apart by this command's
      // state.
      _snapshotReport.Sequence_Start(context, e.Command);
    }

    private void CancelSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      SequenceContext context = new SequenceContext(_sequenceDomain);
      // errorOccured is false here, whereas the subscriber-driven cancel passes true.
      _snapshotReport.Sequence_Cancel(context, false);
    }

    private void ResetMinMaxExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // System trees first, then Segment trees. The command is finished with an empty message
      // array.
      ResetSnapshotSystem();
      ResetSnapshotSegment();

      e.Command.ExecutionFinishedWithSuccess(new string[0]);
    }


    private void ResetNodeMinMaxExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Only the node trees are reset; System and the other Segment values stay as they are.
      ResetSnapshotNodes();

      e.Command.ExecutionFinishedWithSuccess(new string[0]);
    }

    private void StoreRecordedSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // The command argument becomes the snapshot description stored with the report.
      Sequence_StoreRecordedSnapshot(new SequenceContext(_sequenceDomain), e.Command, e.Argument);
    }
    #endregion

    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private void Sequence_SnapshotEntryEvent_Impl_E683B893(SequenceContext context, Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotEntry entry)
    {
      // Declare local context variables
      DMALoggingRoot dmaBaselineRoot = null;
      // All locals are declared up front so they can be pushed onto the context when the sequence
      // suspends and restored when it resumes.
      CTDMALoggingReport dmaBaseline = null;
      FieldDeviceDataStore fieldDeviceValue = null;
      AdmLoggingReport loggingReport = null;
      object[] objectArray = null;
      FieldDeviceDataStore[] fieldDeviceArray = null;
      int fieldDeviceArrayIndex = 0;
      Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotEntry[] entries = null;
      byte segmentId = 0;

      bool stopReport = false;
      // Set when a child sequence has not finished yet; the locals are then saved and the method
      // returns, to be re-entered at the recorded position.
      bool waitingForResponse = false;

      // Avoid execution if execution is finished
      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();

      // A negative position means execution has not started, and such a call was rejected just
      // above.
      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

      // Restore context variables
      if (context.ExecutionPosition != 0)
      {
        // The values are popped in reverse order of the pushes at the end of this method, so
        // segmentId, which is pushed last, comes out first.
        segmentId = (byte)context.PopObject();
        entries = (Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotEntry[])context.PopObject();
        fieldDeviceArrayIndex = (int)context.PopObject();
        fieldDeviceArray = (FieldDeviceDataStore[])context.PopObject();
        objectArray = (object[])context.PopObject();
        loggingReport = (AdmLoggingReport)context.PopObject();
        fieldDeviceValue = (FieldDeviceDataStore)context.PopObject();
        dmaBaseline = (CTDMALoggingReport)context.PopObject();
        dmaBaselineRoot = (DMALoggingRoot)context.PopObject();
      }

      // Lookup current execution position
      switch (context.ExecutionPosition)
      {
        // CoroutineExecutionPosition = 0
        default:
          // The default branch handles position 0; any other position that has no case throws.
          if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();

          // Hide spinner
          if (_snapshotSession.UIMode_.SegmentId_.Value == entry.SegmentId)
          {
            // For example, with _lastSegment at -1 and segment 2 selected, the first entry for
            // segment 2 resets values and keeps the spinner, and the second entry hides it.
            if (_lastSegment != entry.SegmentId)
            {
              _lastSegment = entry.SegmentId;
              ResetMinMaxMessages();
            }
            else
              ShowSpinner.Value = false;


            // Check if baseline is available (only for demanded config snapshots)
            if (!_ignoreBaseline && SelectedSegment.General.IsCommissioned.Value)
            {
              // Since AM 3.0.9 baseline values are zero mapped:
              // DM-AM baseline mode requires all demanded config nodes in snapshot -> copy Parameters but zero map Values

              if (_snapshotSession.General.IsMobile.Value)
              {
                // On a mobile device in baseline mode, a missing or empty baseline report fails
                // these requirements instead of falling through to the no-baseline branch.
                DbC.RequireMemberNotNull(this, SelectedSegment.MeasuredData.BaselineReport.Value);
                DbC.Require(this, SelectedSegment.MeasuredData.BaselineReport.Value != string.Empty, "DM-AM baseline mode requires a baseline report!");
              }

              // An empty report string means no baseline; the else branch then drops any cached
              // baseline without resetting values.
              if (SelectedSegment.MeasuredData.BaselineReport.Value != string.Empty)
              {
                // The baseline is deserialized only when the string differs from the cached one;
                // otherwise _baseline from an earlier entry is reused.
                if (SelectedSegment.MeasuredData.BaselineReport.Value != _previousBaseline)
                {
                  _previousBaseline = SelectedSegment.MeasuredData.BaselineReport.Value;

                  // The root's Item must be a CTDMALoggingReport, which the checks below enforce.
                  dmaBaselineRoot = SnapshotReader.Deserialize(_previousBaseline);

                  // The array holds the root's item and is passed to the not-null requirement
                  // along with the root.
                  objectArray = new object[1] { dmaBaselineRoot.Item };
                  DbC.RequireMemberNotNull(this, dmaBaselineRoot, objectArray);
                  dmaBaseline = dmaBaselineRoot.Item as CTDMALoggingReport;
                  DbC.RequireMemberNotNull(this, dmaBaseline);

                  // Wraps the parsed report so that Analyse can compare live values against it.
                  _baseline = new SnapshotDataStore(dmaBaseline);

                  // Changing the baseline clears values and messages that were computed against
                  // the previous one.
                  ResetMinMaxMessages();
                }

                // Add all field devices configured in baseline to live snapshot
                if (_snapshotSession.General.IsMobile.Value)
                {
                  // This runs only on mobile devices. It adds one dummy per baseline field-device
                  // address to the live entry before the entry is retagged and analysed. The loop
                  // uses the saved locals but finishes before any yield.
                  fieldDeviceArray = _baseline.Segment.Nodes.Fielddevice;
                  for (fieldDeviceArrayIndex = 0; fieldDeviceArrayIndex < fieldDeviceArray.Length; fieldDeviceArrayIndex++)
                  {
                    fieldDeviceValue = fieldDeviceArray[fieldDeviceArrayIndex];
                    entry.AddFieldDeviceDummy(fieldDeviceValue.Address);
                  }
                }
              }
              else
              {
                // The baseline report is empty, so the cache is cleared; the next non-empty report
                // will be deserialized again.
                _baseline = null;
                _previousBaseline = string.Empty;
              }
            }
            else
            {
              // Either the segment is not commissioned or the baseline is ignored. Values are
              // reset only if a baseline had been loaded before, so switching away from it clears
              // baseline-based results.
              _baseline = null;
              if (_previousBaseline != string.Empty)
              {
                _previousBaseline = string.Empty;
                ResetMinMaxMessages();
              }
            }

            // Set TAG and device ID of field devices in snapshot entry
            RetagFieldDevices(entry);

            // Process entry
            entries = new Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotEntry[1] { entry };
            // Built from this single entry only, for the live display; the full snapshot report is
            // built separately once it is complete.
            loggingReport = CreateLoggingReport(entries);

            // Provide live data
            // 'true' for the third parameter keeps live Segment 2 Snapshot data from erroneously
            // updating Segment 1 Parameters
            SnapshotSystemHelper.CopySnapshotDataToSession(loggingReport.Snapshot, this.System, true, false);
            // The segment parameters and then the field-device values are copied from the same
            // single-entry report.
            SnapshotSystemHelper.CopySnapshotSegmentDataToSession(loggingReport.Snapshot, this.Segment, true, false);
            SnapshotSystemHelper.CopyFieldDeviceValues(loggingReport.Snapshot, this.Segment, true, false);

            // Messages are replaced from each live report's expert-system result.
            Diagnosis.Messages.UpdateExpertSystemMessages(loggingReport.ExpertSystemResult);

            // Add entry...
            if (_snapshotReport.Started)
            {

              // ...and stop snapshot as soon as snapshot is complete

              if (_snapshotReport.Complete)
              {
                // The final report covers all collected entries and is kept for the store command.
                // The entry that arrives while Complete is true is only shown live and is not
                // added.
                _loggingReport = CreateLoggingReport(_snapshotReport.SnapshotEntries);
                stopReport = true;

                // If the recordings command is still executing, oscilloscope recordings are
                // generated for the final report's nodes before the report is stopped.
                if (StartSnapshotWithOsciRecords.State == PrireLin.DataTypes.ECommandState.Executing)
                {
                  // The segment id is held in a saved local so it survives a suspension; it is
                  // passed as an invariant-culture string.
                  segmentId = _snapshotSession.UIMode_.SegmentId_.Value;
                  this.SnapshotOscilloscope.Sequence_GenerateOsciRecords(context.NewChild(), this._snapshotSession.Oscilloscope.RecordSettings, this._snapshotSession.Oscilloscope.Recording, this, this._loggingReport.Snapshot.Segment.Nodes, segmentId.ToString( global::System.Globalization.CultureInfo.InvariantCulture ), this._snapshotSession.Management.D_FIELDBUS_TYPE.Value);

                  // CoroutineExecutionPosition = 1
                  context.Yield();
                  // True means the recording child is still running. The locals are saved and the
                  // method resumes at case 1, which then stops the report. False means the child
                  // finished at once, so execution continues with stopReport already true.
                  if (context.WaitForResponse(1))
                    waitingForResponse = true;
                  else
                  {
                    context.BreakAfterYield = true;
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
                  }
                }
              }
              else
                _snapshotReport.AddSnapshotEntry(entry);
            }
          }
          else
            Log.Debug(this, "SnapshotEntry is out of sync", (Exception)null);
          // An out-of-sync entry only produces a debug log and leaves stopReport false, so nothing
          // is stopped.
          break;

        // CoroutineExecutionPosition = 1
        case 1:
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
          // Resumed after the oscilloscope recording has finished; the report stop below follows.
          stopReport = true;
          break;

        // CoroutineExecutionPosition = 2
        case 2:
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
          // Resumed after the stop sequence has finished; only finalizing remains.
          break;
      }

      // Stop the completed snapshot unless it was canceled
      if (!waitingForResponse && stopReport && !_snapshotReport.Canceled)
      {
        // A report that was canceled in the meantime is not stopped.
        _snapshotReport.Sequence_Stop(context.NewChild());

        // CoroutineExecutionPosition = 2
        context.Yield();
        // A pending stop saves the locals and resumes at case 2.
        if (context.WaitForResponse(2))
          waitingForResponse = true;
        else
        {
          context.BreakAfterYield = true;
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
        }
      }

      // The push order below must stay the exact reverse of the pops at the top of the method.
      if (waitingForResponse)
      {
        // Save context variables
        context.PushObject(dmaBaselineRoot);
        context.PushObject(dmaBaseline);
        context.PushObject(fieldDeviceValue);
        context.PushObject(loggingReport);
        context.PushObject(objectArray);
        context.PushObject(fieldDeviceArray);
        context.PushObject(fieldDeviceArrayIndex);
        context.PushObject(entries);
        context.PushObject(segmentId);
        // The entry is written back into the parameters so the proxy passes the same entry on
        // resume.
        context.SequenceParameters[0] = entry;
        return;
      }

      // Sequence is finished
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finalizing;
    }

    /// <summary>
    /// Entry point for the snapshot
    /// </summary>
    [SequenceImplementationFound]
    private void Sequence_SnapshotEntryEvent_Proxy_E683B893( SequenceContext context )
    {
      // Get parameters
      object[] parameters = context.SequenceParameters;
      // Unpacks the single entry parameter that Sequence_SnapshotEntryEvent stored.
      Sequence_SnapshotEntryEvent_Impl_E683B893(context, (Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotEntry)parameters[0]);
    }

    /// <summary>
    /// A null context is replaced by a new default one. A disposed context throws, so callers must
    /// pass a live context or null.
    /// </summary>
    private void Sequence_SnapshotEntryEvent( SequenceContext context, Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotEntry entry )
    {
      SequenceFunction sequenceFunction = new SequenceFunction(Sequence_SnapshotEntryEvent_Proxy_E683B893);

      if (context == null)
        context = new SequenceContext();

      // A disposed context cannot be used again
      if (context.IsDisposed())
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

      context.ContextInformation.SequenceFunction = sequenceFunction;
      object[] parameters = new object[1] { entry };
      // The proxy is registered as the sequence function and runs with the entry as its only
      // parameter.
      CoRoutine.ExecuteSequence(context, parameters);
    }


    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private CancelSnapshotSubscriber _cancelSnapshotSubscriber;
    /// <summary>
    /// Each subscriber field is non-null only while that subscriber is registered.
    /// </summary>
    private SegmentIdChangedSubscriber _segmentIdChangedSubscriber;

    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private void Sequence_KillMonitoring_Impl_976F47ED(SequenceContext context)
    {
      // Set on both the immediate path and the resumed path, once the report cancel has completed.
      bool killMonitoring = false;

      // Avoid execution if execution is finished
      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();

      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

      // Lookup current execution position
      switch (context.ExecutionPosition)
      {
        // CoroutineExecutionPosition = 0
        default:
          if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();

          // Each removal mirrors a registration made in StartMonitoringSequence. Clearing the
          // fields lets StartMonitoringSequence register again later.
          if (_cancelSnapshotSubscriber != null)
          {
            Disconnected.RemoveUsingSubscriber(_cancelSnapshotSubscriber);
            _snapshotSession.Configuration.D_ST_REV.RemoveUsingSubscriber(_cancelSnapshotSubscriber);
            _cancelSnapshotSubscriber = null;
          }


          if (_segmentIdChangedSubscriber != null)
          {
            _snapshotSession.UIMode_.SelectedSegment_.RemoveUsingSubscriber(_segmentIdChangedSubscriber);
            _segmentIdChangedSubscriber = null;
          }

          if (_snapshotEntryDelegate != null)
          {
            _snapshotSession.SystemOnlineDeviceModel.Monitoring.SnapshotEntryEvent -= _snapshotEntryDelegate;
            _snapshotEntryDelegate = null;
          }

          // Cancel 
          _snapshotReport.Sequence_Cancel(context.NewChild(), false);
          // CoroutineExecutionPosition = 1
          context.Yield();
          // If the cancel is still pending, the method returns without saving any locals, because
          // it has none; it resumes at case 1.
          if (context.WaitForResponse(1))
            return;

          context.BreakAfterYield = true;
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
          // The cancel finished at once, so monitoring is stopped in the same pass.
          killMonitoring = true;
          break;

        // CoroutineExecutionPosition = 1
        case 1:
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
          // Resumed after the cancel completed; monitoring is now stopped.
          killMonitoring = true;
          break;

        // CoroutineExecutionPosition = 2
        case 2:
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
          // Resumed after monitoring was stopped; only finalizing remains.
          break;
      }

      if (killMonitoring)
      {
        // Online monitoring is stopped only after the report cancel has finished.
        _snapshotSession.SystemOnlineDeviceModel.Monitoring.Sequence_KillMonitoring(context.NewChild());
        // CoroutineExecutionPosition = 2
        context.Yield();
        // A pending stop returns here and resumes at case 2.
        if (context.WaitForResponse(2))
          return;

        context.BreakAfterYield = true;
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
      }

      // Sequence is finished
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finalizing;
    }

    /// <summary>
    /// Entry point for the sequence
    /// </summary>
    [SequenceImplementationFound]
    private void Sequence_KillMonitoring_Proxy_976F47ED( SequenceContext context )
    {
      // Get parameters
      object[] parameters = context.SequenceParameters;
      // This sequence has no parameters, so the parameter array is not used.
      Sequence_KillMonitoring_Impl_976F47ED(context);
    }

    /// <summary>
    /// Public entry point. A null context is replaced and a disposed context throws, as in the
    /// other entry points.
    /// </summary>
    public void Sequence_KillMonitoring(SequenceContext context)
    {
      SequenceFunction sequenceFunction = new SequenceFunction(Sequence_KillMonitoring_Proxy_976F47ED);

      if (context == null)
        context = new SequenceContext();

      // A disposed context cannot be used again
      if (context.IsDisposed())
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

      context.ContextInformation.SequenceFunction = sequenceFunction;
      // An empty parameter array matches the proxy, which reads nothing from it.
      object[] parameters = new object[0];
      CoRoutine.ExecuteSequence(context, parameters);
    }




    #region Store Snapshot
    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private void Sequence_StoreRecordedSnapshot_Impl_F6568DFC(SequenceContext context, CommandDataObject sender, string snapshotDescription)
    {
      // Declare local context variables
      string snapshotReport = null;
      // The serialized report and item list are kept as locals so they survive a suspension while
      // the store is busy.
      Briririx.DataTypes.SnapshotItemsList snapshotItemsList = null;

      // Avoid execution if execution is finished
      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();

      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

      // Restore context variables
      if (context.ExecutionPosition != 0)
      {
        // The values are popped in reverse order of the pushes made before suspension.
        snapshotItemsList = (Briririx.DataTypes.SnapshotItemsList)context.PopObject();
        snapshotReport = (string)context.PopObject();
      }

      // Lookup current execution position
      switch (context.ExecutionPosition)
      {
        // CoroutineExecutionPosition = 0
        default:
          // Only positions 0 and 1 are valid here; higher positions throw.
          if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();

          // Fails unless a snapshot has completed and set _loggingReport.
          DbC.RequireMemberNotNull(this, _loggingReport);
          // The command is made non-writable before the store begins; this method does not enable
          // it again.
          sender.IsDAWritable = false;

          // The description is set before serialization so that it is included in the stored data.
          _loggingReport.Snapshot.Description = snapshotDescription;

          // Translate database format into backup restore format
          snapshotReport = SnapshotReader.Serialize(_loggingReport.Snapshot.SerializableReport);
          // The serialized report string is converted into the item list that the snapshot store
          // accepts.
          snapshotItemsList = SnapshotConverter.CreateSnapshotItems(snapshotReport);

          // The store runs as a child sequence; on resume, case 1 skips straight to finishing the
          // command.
          _snapshotStore.Sequence_AddSnapshotReport(context.NewChild(), snapshotItemsList);
          // CoroutineExecutionPosition = 1
          context.Yield();
          // While the store is pending, the locals and both parameters are saved for the resume at
          // position 1.
          if (context.WaitForResponse(1))
          {
            // Save context variables
            context.PushObject(snapshotReport);
            context.PushObject(snapshotItemsList);
            context.SequenceParameters[0] = sender;
            context.SequenceParameters[1] = snapshotDescription;
            return;
          }

          context.BreakAfterYield = true;
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
          // On both paths the command is finished with success once the store has completed.
          break;

        // CoroutineExecutionPosition = 1
        case 1:
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) global::System.Diagnostics.Debugger.Break();
          break;
      }

      // Sequence is finished
      sender.ExecutionFinishedWithSuccess(new string[0]);

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finalizing;
    }

    /// <summary>
    /// Entry point for the sequence
    /// </summary>
    [SequenceImplementationFound]
    private void Sequence_StoreRecordedSnapshot_Proxy_F6568DFC( SequenceContext context )
    {
      // Get parameters
      object[] parameters = context.SequenceParameters;
      // Unpacks the sender and description in the order that Sequence_StoreRecordedSnapshot stored
      // them.
      Sequence_StoreRecordedSnapshot_Impl_F6568DFC(context, (CommandDataObject)parameters[0], (string)parameters[1]);
    }

    private void Sequence_StoreRecordedSnapshot( SequenceContext context, CommandDataObject sender, string snapshotDescription )
    {
      SequenceFunction sequenceFunction = new SequenceFunction(Sequence_StoreRecordedSnapshot_Proxy_F6568DFC);

      if (context == null)
        context = new SequenceContext();

      // A disposed context cannot be used again
      if (context.IsDisposed())
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

      context.ContextInformation.SequenceFunction = sequenceFunction;
      // The parameter order must match the casts in the proxy: the command first, then the
      // description.
      object[] parameters = new object[2] { sender, snapshotDescription };
      CoRoutine.ExecuteSequence(context, parameters);
    }
    #endregion



    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    #region Reset Systems
    private void ResetSnapshotSystem()
    {
      // One visitor instance is applied in turn to each listed tree and resets the values in that
      // hierarchy.
      SetDefaultVisitorNotSessionModified visitor = new SetDefaultVisitorNotSessionModified();

      // Only the primary and secondary power trees of System are reset.
      this.System.D_U_PWR_PRI.Treenode.VisitHierarchy(visitor);
      this.System.D_U_PWR_SEC.Treenode.VisitHierarchy(visitor);
    }

    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private void ResetSnapshotSegment()
    {
       SetDefaultVisitorNotSessionModified visitor = new SetDefaultVisitorNotSessionModified();

      // Only these Segment members are reset; the per-node trees are handled by
      // ResetSnapshotNodes.
      this.Segment.H1_COMMUNICATION_ACTIVE.Treenode.VisitHierarchy(visitor);
      this.Segment.H1_TRUNKALARM.Treenode.VisitHierarchy(visitor);
      this.Segment.ModuleA.Treenode.VisitHierarchy(visitor);
      this.Segment.ModuleB.Treenode.VisitHierarchy(visitor);
      this.Segment.Statistics.Treenode.VisitHierarchy(visitor);
      this.Segment.H1_U.Treenode.VisitHierarchy(visitor);
      this.Segment.H1_I.Treenode.VisitHierarchy(visitor);
      this.Segment.H1_NOISE_LEVEL.Treenode.VisitHierarchy(visitor);
      this.Segment.H1_DC_UNBALANCE.Treenode.VisitHierarchy(visitor);
      this.Segment.H1_JITTER_LEVEL.Treenode.VisitHierarchy(visitor);
      this.Segment.H1_SIGNAL_LEVEL_MIN.Treenode.VisitHierarchy(visitor);
      this.Segment.H1_SIGNAL_LEVEL_MAX.Treenode.VisitHierarchy(visitor);
      this.Segment.NodeCouplerErrors.Treenode.VisitHierarchy(visitor);
    }

    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private void ResetSnapshotNodes()
    {
      SetDefaultVisitorNotSessionModified visitor = new SetDefaultVisitorNotSessionModified();

      // Every node in Segment.Node is reset, whatever its address or state.
      foreach (SnapshotNode snapshotNode in this.Segment.Node)
        snapshotNode.Treenode.VisitHierarchy(visitor);
    }

    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private void ResetMinMaxMessages()
    {
      // Used when the segment or the baseline changes. It covers System, Segment, nodes and
      // diagnosis messages together.
      ResetSnapshotSystem();
      ResetSnapshotSegment();
      ResetSnapshotNodes();

      this.Diagnosis.Messages.ResetToDefault();
    }
    #endregion

    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private void RetagFieldDevices( Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotEntry entry )
    {
      // A null tag list skips retagging. Devices whose address is not in the list keep their TAG
      // and DeviceID.
      if (_nodesTagList != null)
      {
        foreach (FieldDeviceValue fieldDeviceValue in entry.FieldDevices)
        {
          FieldDeviceTagInfo tagInfo = _nodesTagList.GetTagInfo(fieldDeviceValue.Address);
          if (tagInfo != null)
          {
            fieldDeviceValue.TAG = tagInfo.Tag;
            fieldDeviceValue.DeviceID = tagInfo.DeviceId;
          }
        }
      }
    }

    //------------------------------------------------------------
    //
    //------------------------------------------------------------
    private AdmLoggingReport CreateLoggingReport(Briririx.Adm.DeviceModel.Algorithms.Snapshot.SnapshotEntry[] entries)
    {
      // useBaseline is true only when the selected segment is commissioned and the baseline is not
      // ignored. The module type is Modem on mobile devices and DMA otherwise.
      AdmLoggingReport report = new AdmLoggingReport(
        //                                                    useBaseline
        SelectedSegment.General.IsCommissioned.Value && !_ignoreBaseline,

        //                                                    STEType
        _snapshotSession.General.IsMobile.Value ? STEFieldbusModuleType.Modem : STEFieldbusModuleType.DMA,

        //                                                    SerialNumber
        _snapshotSession.DeviceIdentification.SERIAL_NUMBER.Value,

        //                                                    SoftwareVersion
        _snapshotSession.DeviceIdentification.SW_REVISION.Value,

        _snapshotSession.DeviceTypeInformation.DeviceName.Value,    // device name

        //                                                    AdmVersion
        _snapshotSession.DtmInformation.Version.Value,

        //                                                    TopologyData
        SnapshotSystemHelper.GetTopologyData(SelectedSegment.General.RAW_DATA),

        //                                                    ProtocolRevision
        _snapshotSession.DeviceIdentification.PROTOCOL_REVISION.Compatible.Value,

        //                                                    Capabilities
        _snapshotSession.Capabilities.Value);

      // Process snapshot
      report.Fill(entries);
      // Fill runs first, then Analyse. _baseline may be null here, for example when no baseline
      // report exists.
      report.Analyse(false, _expertSystemLicensed, _baseline, _resourceManager);

      // The caller decides whether the report is used only for the live display or kept as
      // _loggingReport.
      return report;
    }

    #region Observers
    //----------------------------------------------------------
    //
    //----------------------------------------------------------
    class CancelSnapshotSubscriber : ISyncSubscriber
    {
      /// <summary>
      /// Holds the owning container and the sequence domain so that every cancel gets its own new
      /// context.
      /// </summary>
      public CancelSnapshotSubscriber(string sequenceDomain, CancelHandler cancelHandler, SnapshotSystem snapshotSystem)
      {
        _snapshotSystem = snapshotSystem;
        _sequenceDomain = sequenceDomain;
        _cancelHandler = cancelHandler;
      }

      SnapshotSystem _snapshotSystem;
      string _sequenceDomain;
      CancelHandler _cancelHandler;

      public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
      {
        // Any value change of D_ST_REV cancels. A Disconnected change cancels only when the new
        // value is true, so reconnecting does not cancel.
        if (reason.ValueChanged)
          if ((sender == _snapshotSystem.SnapshotSession.Configuration.D_ST_REV) ||
            (sender == _snapshotSystem.Disconnected && _snapshotSystem.Disconnected.Value == true))
            _cancelHandler(new SequenceContext(_sequenceDomain), true);
      }

      /// <summary>
      /// The signature matches _snapshotReport.Sequence_Cancel, which StartMonitoringSequence binds
      /// here.
      /// </summary>
      public delegate void CancelHandler( SequenceContext context, bool errorOccured );
    }
      //----------------------------------------------------------
      //
      //----------------------------------------------------------
      class SegmentIdChangedSubscriber : ISyncSubscriber
    {
      /// <summary>
      /// Keeps the owning container so that selection changes can update its spinner and values.
      /// </summary>
      public SegmentIdChangedSubscriber(SnapshotSystem snapshotSystem)
      {
        _snapshotSystem = snapshotSystem;
      }

      SnapshotSystem _snapshotSystem;

      public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
      {
        // Any value change shows the spinner and resets synchronization. _lastSegment is not
        // touched here, but the entry event sees the new segment id differ from it and resets
        // values.
        if (reason.ValueChanged)
        {
          _snapshotSystem.ShowSpinner.Value = true;
          SnapshotSystemHelper.ResetSourceSynchronized(_snapshotSystem.System, _snapshotSystem.Segment);
        }
      }
    }
    #endregion
  }
}

#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using Briririx.DataTypes;
using Briririx.DataTypes.RelayOutputReport;
using Briririx.Services.Snapshot.Converter;

#endregion


namespace Briririx.Adm.DeviceModel.Snapshot
{
  /// <summary>
  /// Abstract base device model of <see cref="SnapshotStoreDeviceModel"/>, it is generated
  /// from the XSD-Schema, shown below.
  /// </summary>
  /// <remarks>
  /// <xmp>
  ///     <xs:element name="SnapshotStoreDeviceModel" type="SnapshotStoreDeviceModel" PrireLin.Frameworks.DataObjects:deviceModelOnlyContainer="true">
  ///       <xs:annotation>
  ///         <xs:documentation>Complete snapshot store of the device model.</xs:documentation>
  ///       </xs:annotation>
  ///     </xs:element>
  ///     <xs:complexType name="SnapshotStoreDeviceModel">
  ///       <xs:all>
  ///         <xs:element name="ImportCounter" type="UnsignedDecimal" PrireLin.Frameworks.DataObjects:default="0" PrireLin.Frameworks.DataObjects:constant="true" PrireLin.Frameworks.DataObjects:noConstraints="true">
  ///           <xs:annotation>
  ///             <xs:documentation>Number of successful imported snapshots</xs:documentation>
  ///           </xs:annotation>
  ///         </xs:element>
  ///         <xs:element name="ImportCounterMax" type="UnsignedDecimal" PrireLin.Frameworks.DataObjects:default="0" PrireLin.Frameworks.DataObjects:constant="true" PrireLin.Frameworks.DataObjects:noConstraints="true">
  ///           <xs:annotation>
  ///             <xs:documentation>Maximum number of snapshots to import</xs:documentation>
  ///           </xs:annotation>
  ///         </xs:element>
  ///         <xs:element name="RelayOutputReports" type="AnyXml" PrireLin.Frameworks.DataObjects:persistent="true" PrireLin.Frameworks.DataObjects:noConstraints="true" minOccurs="1">
  ///           <xs:annotation>
  ///             <xs:documentation>Contains all Relay output reports of the Ip Mux as list container.</xs:documentation>
  ///           </xs:annotation>
  ///         </xs:element>
  ///       </xs:all>
  ///     </xs:complexType>
  /// </xmp>
  /// </remarks>
  [DeviceModelOnlyContainer]
  public abstract class SnapshotStoreDeviceModelBase : DataObjectContainerBase
  {
    #region Xml XPath Strings

    /// <summary>
    /// Xml Path to the relay output node within this element
    /// </summary>
    private const string XPathRelayOutputContainer = "default:RelayOutputContainer";

    #endregion

    #region Exported Element

    /// <summary>
    /// Number of successful imported snapshots
    /// </summary>
    // <value name="default">0</value> <value name="noconstraints">true</value>
    [ConstantU32Default(0)]
    [NoConstraints]
    public U32DataObject ImportCounter;

    /// <summary>
    /// Maximum number of snapshots to import
    /// </summary>
    // <value name="default">0</value> <value name="noconstraints">true</value>
    [NoConstraints]
    [ConstantU32Default(0)]
    public U32DataObject ImportCounterMax;

    /// <summary>
    /// Contains all Relay output reports of the Ip Mux as list container.
    /// </summary>
    // <value name="noconstraints">true</value> <value name="persistent">true</value>
    [Persistent]
    [NoConstraints]
    public XmlDocumentDataObject RelayOutputReports;

    #endregion

    #region Synchronization

    // global mutex, only one thread must have concurrent access to report
    // methods (to prevent simultaneous insert and remove of reports at index +/-1!)
    private readonly CoRoutineMutex _mutexSnapshotReports =
      new CoRoutineMutex("SnapshotStoreDeviceModel.SnapshotReports");

    #endregion

    #region Properties

    /// <summary>
    /// Abstract accessor method to access derived Segment DeviceModel
    /// </summary>
    public abstract SnapshotStoreSegmentDeviceModel[] Segment_ { get; }

    /// <summary>
    /// Abstract accessor method to access module type by derived device model
    /// </summary>
    public abstract string SupportedModuleType { get; }

    #endregion

    #region Private member vars

    private string _sequenceDomain;
    private IMessagingServer _messagingServer;
    private IModuleTimerServer _moduleTimerServer;

    #endregion

    #region Initialization

    /// <summary>
    /// Initializes the instance with the data provided in the initialization
    /// dictionary.
    /// </summary>
    /// <param name="initData">The initialization data as hashtable</param>
    public override void Initialize(IDictionary initData)
    {
      _sequenceDomain = initData["SequenceDomain"] as string;
      _messagingServer =
        initData["MessagingService"] as IMessagingServer;
      _moduleTimerServer =
        initData["ModuleTimerServer"] as IModuleTimerServer;

      DbC.RequireMemberNotNull(this, _sequenceDomain);
      DbC.RequireMemberNotNull(this, _messagingServer);
      DbC.RequireMemberNotNull(this, _moduleTimerServer);

      base.Initialize(initData);
    }

    #endregion

    #region Sequence_AddSnapshotReport

    /// <summary>
    /// Adds a snapshot report to the store in all segments.
    /// Ignores attempt to add a snapshot with an ID that already exists.
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> of this sequence.</param>
    /// <param name="snapshotItem">The snapshot item to be added</param>
    private void Sequence_AddSnapshotReport_Impl_8A93EC56(SequenceContext context, SnapshotItemsList snapshotItem)
    {
      DateTime startTime = default(DateTime);
      ArrayList existingSnapshots = null;
      int segmentNumber = 0;
      bool snapshotAdded = false;
      SnapshotItem snapshotItemOfSegment = null;
      CoDIAException ex = null;
      LocalizedStringValue messageCaption = null;
      LocalizedStringValue messageText = null;
      Guid existingId = Guid.Empty;
      SnapshotItem[] snapshotItemArrayOfSegment = null;
      int sni = 0;
      object[] messageArgs = null;
      IEnumerator enumerator = null;
      IDisposable disposable = null;
      object[] reportArgs = null;
      DateTime endTime1 = default(DateTime);
      TimeSpan ts = default(TimeSpan);
      DateTime endTime2 = default(DateTime);

      // Initialize spezial sequence variables, do not remove or modify this code
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      //##region Resume states - restore local variables at current execution state
      if (context.ExecutionPosition != 0)
      {
        // Restore order must be the exact reverse of the push order in the suspend block at the
        // end of this method. Adding, removing or reordering a local means changing both lists, or
        // the casts here throw or pick up the wrong values.
        endTime2 = (DateTime) context.PopObject();
        ts = (TimeSpan) context.PopObject();
        endTime1 = (DateTime) context.PopObject();
        reportArgs = (object[]) context.PopObject();
        disposable = (IDisposable) context.PopObject();
        enumerator = (IEnumerator) context.PopObject();
        messageArgs = (object[]) context.PopObject();
        sni = (int) context.PopObject();
        snapshotItemArrayOfSegment = (SnapshotItem[]) context.PopObject();
        existingId = (Guid) context.PopObject();
        messageText = (LocalizedStringValue) context.PopObject();
        messageCaption = (LocalizedStringValue) context.PopObject();
        ex = (CoDIAException) context.PopObject();
        snapshotItemOfSegment = (SnapshotItem) context.PopObject();
        snapshotAdded = (bool) context.PopObject();
        segmentNumber = (int) context.PopObject();
        existingSnapshots = (ArrayList) context.PopObject();
        startTime = (DateTime) context.PopObject();
      }
      //##endregion

      int resumePosition = context.ExecutionPosition;
      // Set when a yield inside the nested loops must leave the switch. A plain break there only
      // exits the innermost loop.
      bool suspended = false;

      // All resume positions enter the same case body. The resumePosition checks inside it skip
      // the steps that already ran before the suspension.
      switch (context.ExecutionPosition)
      {
        case 0:
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
          #region STEP_0 / STEP_1 - Initial and start
          // This block only runs on the first entry (0) or after the mutex wait (1). Later resume
          // positions skip past it.
          if (resumePosition <= 1)
          {
            if (resumePosition == 0)
            {
              if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
              // When WaitOne returns true, the mutex is not free yet. The sequence yields and
              // comes back at step 1 once it owns the mutex. When it returns false, execution
              // simply continues without yielding.
              if (_mutexSnapshotReports.WaitOne(context.RequestIdentifier))
              {
                // Suspend the execution and process other requests until execution is continued at STEP_1
                context.Yield();
                if (context.WaitForResponse(1)) break;
                context.BreakAfterYield = true;
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
              }
            }
            else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
              Debugger.Break();
            }

            // The parameter is checked only after the mutex is held. The mutex must therefore
            // still be released on every normal path below, which ends at ReleaseMutex.
            DbC.RequireParameterNotNull(this, snapshotItem);
            startTime = DateTime.Now;      // save time stamp

            // Reset import status related DomainObjects
            ImportCounter.ResetToDefault();
            // ImportCounterMax is first reset to its default of 0, so the += below effectively
            // assigns the total. For example, a list holding 10 snapshots gives ImportCounterMax =
            // 10 and ImportCounter = 0.
            ImportCounterMax.ResetToDefault();
            if (snapshotItem != null)
            {
              // Convert.ToUInt32 throws OverflowException if GetTotalCount yields a negative value
              // or one above UInt32.MaxValue.
              ImportCounterMax.Value += Convert.ToUInt32(snapshotItem.GetTotalCount());
            }

            // Synchronize maximum value itemCount with GUI
            _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
            // The yield lets the GUI read the new maximum before any counter increments arrive.
            // The sequence resumes at step 2.
            context.Yield();
            if (context.WaitForResponse(2)) break;
            context.BreakAfterYield = true;
          }
          #endregion

          #region STEP_2 to STEP_4 - add snapshots to the segments
          // On resume at 3, 4 or 5 the list and loop index must keep their restored values, so
          // they are only initialised when entering step 2.
          if (resumePosition <= 2)
          {
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // Collects the Ids of snapshots that a segment refused because the Id already exists.
            // The count feeds both the message box and the final "Added" log line.
            existingSnapshots = new ArrayList(); // List of snapshots with ID that already exists
            segmentNumber = 0;
          }

          // Resuming at 5 means the message box has already been shown. The add loop and the
          // message must not run again, so execution goes straight to the logging step.
          bool reportExisting = resumePosition == 5;
          if (!reportExisting)
          {
            // Iterate over segments and add snapshotReport
            // The sequence SynchronizePersistentSnapshots is called in every segment
            if (snapshotItem != null)
            {
              // segmentNumber is a 0-based index into Segment_. The snapshot list and the segment
              // sequences are addressed 1-based, which is why +1 is used when asking the list.
              for (; segmentNumber < Segment_.Length; segmentNumber++)
              {
                // Resuming at 4 means this segment has already been added and synchronized. The
                // index is cleared so the next segment runs normally, and the for-increment moves
                // on.
                if (resumePosition == 4)
                {
                  // continued after synchronization of the persistent snapshots
                  resumePosition = 0;
                }
                else
                {
                  // Resuming at 3 means execution is in the middle of this segment's items. The
                  // restored item array, sni and snapshotAdded must be kept, so they are not
                  // reloaded.
                  if (resumePosition != 3)
                  {
                    snapshotAdded = false; // Flag indicates at least 1 snapshoItem was added
                    // Segments with no snapshots in the list are skipped entirely. They are
                    // neither synced nor persisted.
                    if (!snapshotItem.ContainsSnapshotsForSegment(segmentNumber + 1))
                      continue; // snapshotItem contains no snapshot for this segment.

                    // Retrieve SnapshotItem of this segment
                    snapshotItemArrayOfSegment =
                      snapshotItem.GetSnapshotsForSegment(segmentNumber + 1);
                    sni = 0;
                  }

                  // sni survives suspension, so after a counter sync the loop continues with the
                  // item after the one already added.
                  for (; sni < snapshotItemArrayOfSegment.Length; sni++)
                  {
                    // Returning at 3, the item at sni was already added and counted. Only
                    // snapshotAdded is set below before sni advances.
                    if (resumePosition == 3)
                    {
                      // continued after synchronization of the actual counter
                      resumePosition = 0;
                    }
                    else
                    {
                      snapshotItemOfSegment = snapshotItemArrayOfSegment[sni];

                      ex = Segment_[segmentNumber].
                        AddSnapshotReport(snapshotItemOfSegment); // add snapshot to segment
                      // A failed add is treated as a duplicate Id. The item is recorded, not
                      // counted, and does not trigger a GUI sync.
                      if (!ex.IsSuccess()) // report with existing ID
                      {
                        existingSnapshots.Add(snapshotItemOfSegment.Id);
                        continue;
                      }

                      // Each successful add increases the counter by one and is pushed to the GUI.
                      // With 10 items and 3 duplicates, the GUI ends at 7 of 10.
                      ImportCounter.Value += 1;

                      // Synchronize actual counter itemCount with GUI
                      _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                      context.Yield();
                      // On a suspend, the outer loops must also be left so the locals can be
                      // pushed. The suspended flag carries that out through the two breaks below.
                      if (context.WaitForResponse(3))
                      {
                        suspended = true;
                        break;
                      }
                      context.BreakAfterYield = true;
                    }

                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    // One successful add was made
                    snapshotAdded = true; // this storage will be persistified
                  }
                  // Leaves the segment loop when the item loop suspended. Without this the next
                  // segment would run before the state is saved.
                  if (suspended) break;

                  // Persisting is skipped when every item of this segment was a duplicate.
                  if (!snapshotAdded) continue;

                  // refresh snapshots, save store in persistent pool
                  Segment_[segmentNumber].SyncSnapshotListAfterAdd();
                  // The child sequence receives the 0-based segment index. Execution resumes at
                  // step 4 once it finishes.
                  Sequence_SynchronizePersistentSnapshots(context.NewChild(), segmentNumber);
                  context.Yield();
                  if (context.WaitForResponse(4))
                  {
                    suspended = true;
                    break;
                  }
                  context.BreakAfterYield = true;
                }

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
              }
              // Leaves the switch so the suspend block saves state. The mutex is still held and is
              // released only when the sequence finishes.
              if (suspended) break;
            }

            // Check for reports with existing IDs
            if (existingSnapshots.Count > 0)
            {
              // show *any* Messagebox, problem: multiple message boxes stay open
              messageCaption = new LocalizedStringValue(
                "Briririx.Adm.DeviceModel",
                "ErrorMessage.Add.Title",
                "2bb92e09-b09d-4fa4-8621-5f6529ad87fa",
                "Error adding DMS-file",
                "Error message title when adding of a snapshot failed because of a already existing identical Snapshot ID"
                );
              // Arguments fill "{0} of {1}": the duplicate count and the total number of snapshots
              // submitted. For example, 3 of 10.
              messageArgs = new object[] { existingSnapshots.Count, ImportCounterMax.Value };
              messageText = new LocalizedStringValue(
                "Briririx.Adm.DeviceModel",
                "ErrorMessage.SnapshotStore.Add",
                "00000000-0003-0000-0003-000000000019",
                "{0} of {1} Snapshots already exist.",
                "Error message text when adding of a snapshot failed because of a already existing identical Snapshot ID.",
                messageArgs);
              _messagingServer.ShowErrorMessageRequest(context.RequestIdentifier, messageCaption, messageText);
              context.Yield();
              // Resumes at step 5 after the user has seen the message. The flag set below covers
              // the case where no suspension happened.
              if (context.WaitForResponse(5)) break;
              context.BreakAfterYield = true;
              reportExisting = true;
            }
          }
          #endregion

          #region STEP_5 - report existing snapshots
          if (reportExisting)
          {
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            Log.Debug(this, "Following Snapshots already exist: ");
            // The enumerator is stored in a sequence local because every local here is saved on
            // suspend. No yield occurs inside this loop.
            enumerator = existingSnapshots.GetEnumerator();
            try
            {
              while (enumerator.MoveNext())
              {
                existingId = (Guid) enumerator.Current;
                Log.Debug(this, existingId.ToString());
              }
            }
            finally
            {
              // ArrayList's enumerator is not IDisposable, so this normally finds null. The
              // pattern mirrors what a foreach loop would generate.
              disposable = enumerator as IDisposable;
              if (disposable != null) disposable.Dispose();
            }
          }
          #endregion

          // log info and release internal mutex
          endTime1 = DateTime.Now;
          ts = endTime1.Subtract(startTime);
          endTime2 = DateTime.Now;
          // The added count is derived as max minus duplicates. For example, 10 − 3 logs "Added
          // 7".
          reportArgs = new object[] { "Added ", ImportCounterMax.Value - existingSnapshots.Count,
              " Snapshot(s) to SnapshotStore. Duration [ms]: ", ts.TotalMilliseconds,
              " - ", endTime2.ToString("HH:mm:ss,ffff") };
          Log.Debug(this, String.Concat(reportArgs));
          // This is the single release point for the mutex acquired at step 0. Any new early
          // return above must also release the mutex, or later store sequences wait forever.
          _mutexSnapshotReports.ReleaseMutex();

          // A finished context cannot be re-entered. The default case throws if it is resumed
          // again.
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;

        #region Default - illegal step

        default:
          // Reached for any position outside 0..5, meaning a resume of a sequence whose steps are
          // already exhausted.
          throw new ExecutionFinishedException();

        #endregion
      }

      //##region Suspend - save local variables of current execution state
      context.PushObject(startTime);
      context.PushObject(existingSnapshots);
      context.PushObject(segmentNumber);
      context.PushObject(snapshotAdded);
      context.PushObject(snapshotItemOfSegment);
      context.PushObject(ex);
      context.PushObject(messageCaption);
      context.PushObject(messageText);
      context.PushObject(existingId);
      context.PushObject(snapshotItemArrayOfSegment);
      context.PushObject(sni);
      context.PushObject(messageArgs);
      context.PushObject(enumerator);
      context.PushObject(disposable);
      context.PushObject(reportArgs);
      context.PushObject(endTime1);
      context.PushObject(ts);
      context.PushObject(endTime2);
      // The parameter is written back so the proxy can pass it again when the sequence resumes.
      context.SequenceParameters[0] = snapshotItem;
      //##endregion
    }

    /// <summary>
    /// Proxy implementation of Sequence_AddSnapshotReport()<br />
    /// Parameters are passed as array
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> under which this sequence is executed.</param>
    [SequenceImplementationFound]
    [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
    private void Sequence_AddSnapshotReport_Proxy_8A93EC56(SequenceContext context)
    {
      object[] args = context.SequenceParameters;

      // args[0] holds whatever the public method packed. On resume it is the value stored by the
      // suspend block.
      Sequence_AddSnapshotReport_Impl_8A93EC56(context, (SnapshotItemsList) args[0]);
    }


    /// <summary>
    /// Adds a snapshot report to the store in all segments.
    /// Ignores attempt to add a snapshot with an ID that already exists.
    /// </summary>
    /// <param name="snapshotItem">The snapshot item to be added</param>
    public void Sequence_AddSnapshotReport(SequenceContext context, SnapshotItemsList snapshotItem)
    {
      SequenceFunction sequenceFunction = Sequence_AddSnapshotReport_Proxy_8A93EC56;
      // A null context starts a new top-level sequence. Callers wanting the result or nesting pass
      // context.NewChild().
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
        "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = sequenceFunction;
      object[] args = new object[] { snapshotItem };
      CoRoutine.ExecuteSequence(context, args);
    }

    #endregion


    #region Sequence_GetSnapshotReport

    /// <summary>
    /// Retrieves a snapshot report from the store with given GUID.
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> of this sequence.</param>
    /// <param name="guid">
    /// GUID of the snapshot report to be returned - <br />
    /// the response SequenceResult is the snapshot of the report
    /// if a report with the requested GUID exists,<br />
    /// or the response SequenceResult contains a CoDIAException if no
    /// report with the given GUID exists.<br />
    /// </param>
    private void Sequence_GetSnapshotReport_Impl_86B29FE1(SequenceContext context, Guid guid)
    {
      DateTime startTime = default(DateTime);
      SnapshotItem snapshotItem = null;
      int segmentNr = 0;
      object[] resultArgs = null;
      object[] reportArgs = null;
      DateTime endTime1 = default(DateTime);
      TimeSpan ts = default(TimeSpan);
      DateTime endTime2 = default(DateTime);

      // Initialize spezial sequence variables, do not remove or modify this code
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      //##region Resume states - restore local variables at current execution state
      if (context.ExecutionPosition != 0)
      {
        endTime2 = (DateTime)context.PopObject();
        ts = (TimeSpan)context.PopObject();
        endTime1 = (DateTime)context.PopObject();
        reportArgs = (object[])context.PopObject();
        resultArgs = (object[])context.PopObject();
        segmentNr = (int)context.PopObject();
        snapshotItem = (SnapshotItem)context.PopObject();
        startTime = (DateTime)context.PopObject();
      }
      //##endregion

      switch (context.ExecutionPosition)
      {
        #region STEP_0 / STEP_1 - Initial and start
        case 0:
        case 1:
          if (context.ExecutionPosition == 0)
          {
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            if (_mutexSnapshotReports.WaitOne(context.RequestIdentifier))
            {
              // Suspend the execution and process other requests until execution is continued at STEP_1
              context.Yield();
              if (context.WaitForResponse(1)) break;
              context.BreakAfterYield = true;
              if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            }
          }
          else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          {
            Debugger.Break();
          }

          // An empty Guid is rejected only after the mutex is held. A contract failure here leaves
          // the release below unreached.
          DbC.Require(this, guid != Guid.Empty, "Invalid GUID!");
          startTime = DateTime.Now;

          // segmentNr comes back 1-based, and 0 when the Guid is not found. It is unused here
          // apart from being saved on suspend.
          GetSnapshotItem(guid, out snapshotItem, out segmentNr);
          if (snapshotItem != null)
          {
            // On success the result argument is the item's Snapshot, not the SnapshotItem itself.
            // Export returns the SnapshotItem instead.
            resultArgs = new object[] { snapshotItem.Snapshot };
            context.SetSequenceResult(CoDIAException.Success, resultArgs);
          }
          else
          {
            // A missing Guid is reported through the sequence result, not as a thrown exception,
            // and the mutex is still released below.
            context.SetSequenceResult(new CoDIAException("Snapshot GUID " + guid + " not found!"));
          }

          // log info and release internal mutex
          endTime1 = DateTime.Now;
          ts = endTime1.Subtract(startTime);
          endTime2 = DateTime.Now;
          reportArgs = new object[] { "Found Snapshot (ID: ", guid, "). Duration [ms]: ",
              ts.TotalMilliseconds, " - ", endTime2.ToString("HH:mm:ss,ffff") };

          Log.Debug(this, String.Concat(reportArgs));
          _mutexSnapshotReports.ReleaseMutex();

          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;

        #endregion

        #region Default - illegal step

        default:
          throw new ExecutionFinishedException();

        #endregion
      }

      //##region Suspend - save local variables of current execution state
      context.PushObject(startTime);
      context.PushObject(snapshotItem);
      context.PushObject(segmentNr);
      context.PushObject(resultArgs);
      context.PushObject(reportArgs);
      context.PushObject(endTime1);
      context.PushObject(ts);
      context.PushObject(endTime2);
      context.SequenceParameters[0] = guid;
      //##endregion
    }

    /// <summary>
    /// Proxy implementation of Sequence_GetSnapshotReport()<br />
    /// Parameters are passed as array
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> under which this sequence is executed.</param>
    [SequenceImplementationFound]
    private void Sequence_GetSnapshotReport_Proxy_86B29FE1(SequenceContext context)
    {
      object[] args = context.SequenceParameters;

      Sequence_GetSnapshotReport_Impl_86B29FE1(context, (Guid) args[0]);
    }

    /// <summary>
    /// Retrieves a snapshot report from the store with given GUID.
    /// </summary>
    /// <param name="guid">
    /// GUID of the snapshot report to be returned - <br />
    /// the response SequenceResult is the snapshot of the report
    /// if a report with the requested GUID exists,<br />
    /// or the response SequenceResult contains a CoDIAException if no
    /// report with the given GUID exists.<br />
    /// </param>
    public void Sequence_GetSnapshotReport(SequenceContext context, Guid guid)
    {
      SequenceFunction sequenceFunction = Sequence_GetSnapshotReport_Proxy_86B29FE1;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
        "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = sequenceFunction;
      object[] args = new object[] { guid };
      CoRoutine.ExecuteSequence(context, args);
    }

    #endregion

    #region Sequence_DeleteSnapshotReport

    /// <summary>
    /// Delete a snapshot report from the store with given GUID.
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> of this sequence.</param>
    /// <param name="guid">GUID of the snapshot report to be deleted</param>
    private void Sequence_DeleteSnapshotReport_Impl_09D13DB2(SequenceContext context, Guid guid)
    {
      DateTime startTime = default(DateTime);
      SnapshotItem snapshotItem = null;
      int segmentNr = 0;
      CoDIAException ex = null;
      object[] reportArgs = null;
      DateTime endTime1 = default(DateTime);
      TimeSpan ts = default(TimeSpan);
      DateTime endTime2 = default(DateTime);

      // Initialize spezial sequence variables, do not remove or modify this code
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      //##region Resume states - restore local variables at current execution state
      if (context.ExecutionPosition != 0)
      {
        endTime2 = (DateTime)context.PopObject();
        ts = (TimeSpan)context.PopObject();
        endTime1 = (DateTime)context.PopObject();
        reportArgs = (object[])context.PopObject();
        ex = (CoDIAException)context.PopObject();
        segmentNr = (int)context.PopObject();
        snapshotItem = (SnapshotItem)context.PopObject();
        startTime = (DateTime)context.PopObject();
      }
      //##endregion

      int resumePosition = context.ExecutionPosition;

      switch (context.ExecutionPosition)
      {
        #region STEP_0 to STEP_2
        case 0:
        case 1:
        case 2:
          // Resuming at 2 means the delete and sync have already run. Only the logging and the
          // mutex release remain.
          if (resumePosition != 2)
          {
            if (resumePosition == 0)
            {
              if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
              if (_mutexSnapshotReports.WaitOne(context.RequestIdentifier))
              {
                // Suspend the execution and process other requests until execution is continued at STEP_1
                context.Yield();
                if (context.WaitForResponse(1)) break;
                context.BreakAfterYield = true;
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
              }
            }
            else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
              Debugger.Break();
            }

            DbC.Require(this, guid != Guid.Empty, "Invalid GUID!");
            startTime = DateTime.Now;

            GetSnapshotItem(guid, out snapshotItem, out segmentNr);
            if (snapshotItem != null)
            {
              // GetSnapshotItem returns a 1-based segment number, so 1 is subtracted for the
              // Segment_ index and for the sync sequence.
              ex = Segment_[segmentNr - 1].DeleteSnapshotReport(guid);
              DbC.Assert(this, ex.IsSuccess(), string.Concat("DeleteSnapshotReport failed"), ex);
              // The delete is persisted through the segment's synchronization sequence. Execution
              // resumes at step 2.
              Sequence_SynchronizePersistentSnapshots(context.NewChild(), segmentNr - 1);
              context.Yield();
              if (context.WaitForResponse(2)) break;
              context.BreakAfterYield = true;
              if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            }
            else
            {
              // When the Guid is not found, no sync runs and the sequence falls through directly
              // to the logging and mutex release.
              context.SetSequenceResult(new CoDIAException("Snapshot GUID " + guid + " not found!"));
            }
          }
          else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          {
            Debugger.Break();
          }

          // log info and release internal mutex
          endTime1 = DateTime.Now;
          ts = endTime1.Subtract(startTime);
          endTime2 = DateTime.Now;
          reportArgs = new object[] { "Deleted Snapshot (ID: ", guid, "). Duration [ms]: ",
              ts.TotalMilliseconds, " - ", endTime2.ToString("HH:mm:ss,ffff") };
          Log.Debug(this, String.Concat(reportArgs));
          _mutexSnapshotReports.ReleaseMutex();

          // no more execution steps
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;

        #endregion

        #region Default - illegal step

        default:
          throw new ExecutionFinishedException();

        #endregion
      }

      //##region Suspend - save local variables of current execution state
      context.PushObject(startTime);
      context.PushObject(snapshotItem);
      context.PushObject(segmentNr);
      context.PushObject(ex);
      context.PushObject(reportArgs);
      context.PushObject(endTime1);
      context.PushObject(ts);
      context.PushObject(endTime2);
      context.SequenceParameters[0] = guid;
      //##endregion
    }

    /// <summary>
    /// Proxy implementation of Sequence_DeleteSnapshotReport()<br />
    /// Parameters are passed as array
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> under which this sequence is executed.</param>
    [SequenceImplementationFound]
    private void Sequence_DeleteSnapshotReport_Proxy_09D13DB2(SequenceContext context)
    {
      object[] args = context.SequenceParameters;

      Sequence_DeleteSnapshotReport_Impl_09D13DB2(context, (Guid) args[0]);
    }

    /// <summary>
    /// Delete a snapshot report from the store with given GUID.
    /// </summary>
    /// <param name="guid">GUID of the snapshot report to be deleted</param>
    public void Sequence_DeleteSnapshotReport(SequenceContext context, Guid guid)
    {
      SequenceFunction sequenceFunction = Sequence_DeleteSnapshotReport_Proxy_09D13DB2;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
        "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = sequenceFunction;
      object[] args = new object[] { guid };
      CoRoutine.ExecuteSequence(context, args);
    }

    #endregion

    #region Sequence_DeleteAllSnapshotReports

    /// <summary>
    /// Deletes all snapshot reports of given segments.
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> of this sequence.</param>
    /// <param name="segmentNr">Segment numbers to be deleted</param>
    private void Sequence_DeleteAllSnapshotReports_Impl_3034029F(SequenceContext context, int[] segmentNr)
    {
      DateTime startTime = default(DateTime);
      int segmentNumber = 0;
      int[] segmentNrArray = null;
      int i = 0;
      object[] reportArgs = null;
      DateTime endTime1 = default(DateTime);
      TimeSpan ts = default(TimeSpan);
      DateTime endTime2 = default(DateTime);

      // Initialize spezial sequence variables, do not remove or modify this code
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      //##region Resume states - restore local variables at current execution state
      if (context.ExecutionPosition != 0)
      {
        endTime2 = (DateTime)context.PopObject();
        ts = (TimeSpan)context.PopObject();
        endTime1 = (DateTime)context.PopObject();
        reportArgs = (object[])context.PopObject();
        i = (int)context.PopObject();
        segmentNrArray = (int[])context.PopObject();
        segmentNumber = (int)context.PopObject();
        startTime = (DateTime)context.PopObject();
      }
      //##endregion

      int resumePosition = context.ExecutionPosition;
      // Needed because the yield happens inside the for loop, and a break there only leaves the
      // loop.
      bool suspended = false;

      switch (context.ExecutionPosition)
      {
        #region STEP_0 to STEP_2
        case 0:
        case 1:
        case 2:
          // Resuming at 2 must keep the restored index i, so the initialisation block is skipped.
          if (resumePosition != 2)
          {
            if (resumePosition == 0)
            {
              if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
              if (_mutexSnapshotReports.WaitOne(context.RequestIdentifier))
              {
                // Suspend the execution and process other requests until execution is continued at STEP_1
                context.Yield();
                if (context.WaitForResponse(1)) break;
                context.BreakAfterYield = true;
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
              }
            }
            else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
              Debugger.Break();
            }

            startTime = DateTime.Now;

            // The array is checked only after the mutex is held. An empty array deletes nothing
            // and just logs and releases.
            DbC.RequireParameterNotNull(this, segmentNr);

            segmentNrArray = segmentNr;
            i = 0;
          }

          // i survives suspension, so each segment is reset and synced once, in the order given.
          for (; i < segmentNrArray.Length; i++)
          {
            // Returning at 2, segment i has already been reset and synced. The for-increment moves
            // on to the next one.
            if (resumePosition == 2)
            {
              // continued after synchronization of the persistent snapshots
              resumePosition = 0;
            }
            else
            {
              segmentNumber = segmentNrArray[i];

              // Segment numbers are 1-based. For example, with 4 segments the valid values are
              // 1..4, mapped to indices 0..3.
              DbC.Require(this, segmentNumber - 1 >= Segment_.GetLowerBound(0) && (segmentNumber - 1 <= Segment_.GetUpperBound(0)), "Invalid segmentNr!");
              // The reset is persisted by the sync below. Both happen while the mutex is held.
              Segment_[segmentNumber - 1].ResetContainer();
              Sequence_SynchronizePersistentSnapshots(context.NewChild(), segmentNumber - 1);
              context.Yield();
              if (context.WaitForResponse(2))
              {
                suspended = true;
                break;
              }
              context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
          }
          // Leaves the switch so i and the other locals are pushed before yielding.
          if (suspended) break;

          // log info and release internal mutex
          endTime1 = DateTime.Now;
          ts = endTime1.Subtract(startTime);
          endTime2 = DateTime.Now;
          // Logs the original parameter array. segmentNrArray refers to the same array.
          reportArgs = new object[] { "Deleted all Snapshot(s) of Segments ",
              PrireLin.Infrastructure.Helper.StringUtils.ArrayToStringBuilder(segmentNr), ". Duration [ms]: ",
              ts.TotalMilliseconds, " - ", endTime2.ToString("HH:mm:ss,ffff") };
          Log.Debug(this, String.Concat(reportArgs));
          _mutexSnapshotReports.ReleaseMutex();

          // Break after processing
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;

        #endregion

        #region Default - illegal step

        default:
          throw new ExecutionFinishedException();

        #endregion
      }

      //##region Suspend - save local variables of current execution state
      context.PushObject(startTime);
      context.PushObject(segmentNumber);
      context.PushObject(segmentNrArray);
      context.PushObject(i);
      context.PushObject(reportArgs);
      context.PushObject(endTime1);
      context.PushObject(ts);
      context.PushObject(endTime2);
      context.SequenceParameters[0] = segmentNr;
      //##endregion
    }

    /// <summary>
    /// Proxy implementation of Sequence_DeleteAllSnapshotReports()<br />
    /// Parameters are passed as array
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> under which this sequence is executed.</param>
    [SequenceImplementationFound]
    private void Sequence_DeleteAllSnapshotReports_Proxy_3034029F(SequenceContext context)
    {
      object[] args = context.SequenceParameters;

      Sequence_DeleteAllSnapshotReports_Impl_3034029F(context, (int[]) args[0]);
    }

    /// <summary>
    /// Deletes all snapshot reports of given segments.
    /// </summary>
    /// <param name="segmentNr">Segment numbers to be deleted</param>
    public void Sequence_DeleteAllSnapshotReports(SequenceContext context, int[] segmentNr)
    {
      SequenceFunction sequenceFunction = Sequence_DeleteAllSnapshotReports_Proxy_3034029F;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
        "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = sequenceFunction;
      object[] args = new object[] { segmentNr };
      CoRoutine.ExecuteSequence(context, args);
    }

    #endregion

    #region Sequence_ImportSnapshotReport

    /// <summary>
    /// Imports given snapshot report from file.
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> of this sequence.</param>
    /// <param name="filename">Filename of the report to be imported</param>
    private void Sequence_ImportSnapshotReport_Impl_B44A4A15(SequenceContext context, string filename)
    {
      DateTime startTime = default(DateTime);
      LocalizedStringValue errorText = null;
      DmsConverter converter = null;
      LocalizedStringValue errorCaption = null;
      object[] errorTextArgs = null;
      object[] errorTextArgs2 = null;
      object[] reportArgs = null;
      DateTime endTime1 = default(DateTime);
      TimeSpan ts = default(TimeSpan);
      DateTime endTime2 = default(DateTime);

      // Initialize spezial sequence variables, do not remove or modify this code
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      //##region Resume states - restore local variables at current execution state
      if (context.ExecutionPosition != 0)
      {
        endTime2 = (DateTime)context.PopObject();
        ts = (TimeSpan)context.PopObject();
        endTime1 = (DateTime)context.PopObject();
        reportArgs = (object[])context.PopObject();
        errorTextArgs2 = (object[])context.PopObject();
        errorTextArgs = (object[])context.PopObject();
        errorCaption = (LocalizedStringValue)context.PopObject();
        converter = (DmsConverter)context.PopObject();
        errorText = (LocalizedStringValue)context.PopObject();
        startTime = (DateTime)context.PopObject();
      }
      //##endregion

      int resumePosition = context.ExecutionPosition;

      switch (context.ExecutionPosition)
      {
        #region STEP_0 to STEP_2
        case 0:
        case 1:
        case 2:
          // Positions: 1 follows the child add sequence and 2 follows the error message box.
          // Import does not wait on the snapshot mutex itself; the child add sequence acquires it.
          if (resumePosition != 2)
          {
            if (resumePosition == 0)
            {
              if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

              // Filename checks run only on the first entry. On resume, the restored filename from
              // SequenceParameters is used.
              DbC.RequireParameterNotNull(this, filename);
              DbC.Require(this, filename != string.Empty, "Invalid filename");
              startTime = DateTime.Now;

              errorText = null;
              converter = new DmsConverter();
              // Load failing and a module type mismatch both set errorText and end in the same
              // message box below. No snapshots are added in either case.
              if (converter.Load(filename))
              {
                // Only files whose module type equals SupportedModuleType of the derived model are
                // added. Anything else produces the mismatch message.
                if (converter.ModuleType == SupportedModuleType)
                {
                  // The child add sequence runs the whole add, including its own duplicate
                  // message. This sequence resumes at step 1 afterwards.
                  Sequence_AddSnapshotReport(context.NewChild(), converter.SnapshotItems);
                  context.Yield();
                  if (context.WaitForResponse(1)) break;
                  context.BreakAfterYield = true;
                  if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                }
                else
                {
                  errorTextArgs = new object[] { converter.ModuleType, SupportedModuleType };
                  errorText = new LocalizedStringValue(
                    "Briririx.Adm.DeviceModel",
                    "ErrorMessage.SnapshotStore.ModuleType",
                    "00000000-0003-0000-0003-000000000017",
                    "Could not import DMS-file, because Module Type is incorrect!\r\nReport's Module Type is {0}, expected {1}.",
                    "Error message text when DMS-file import failed because of module type.",
                    errorTextArgs);
                }
              }
              else
              {
                errorTextArgs2 = new object[] { filename };
                errorText = new LocalizedStringValue(
                  "Briririx.Adm.DeviceModel",
                  "ErrorMessage.SnapshotStore.Load",
                  "00000000-0003-0000-0003-000000000018",
                  "Could not load DMS-file {0}.",
                  "Error message text when DMS-file load failed.",
                  errorTextArgs2);
              }
            }
            else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
              Debugger.Break();
            }

            // errorText is null after a successful add. On resume at 1 it is restored as null, so
            // no message box is shown.
            if (errorText != null)
            {
              errorCaption = new LocalizedStringValue(
                "Briririx.Adm.DeviceModel",
                "ErrorMessage.Import.Title",
                "ee86c24a-d4d6-4dd4-97fe-3b98cec1adc5",
                "Error importing DMS-file",
                "Error message title when DMS-file import failed because of module type");
              _messagingServer.ShowErrorMessageRequest(context.RequestIdentifier, errorCaption, errorText);
              context.Yield();
              // Resumes at step 2 once the user has closed the message, and then only logs.
              if (context.WaitForResponse(2)) break;
              context.BreakAfterYield = true;
              if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            }
          }
          else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          {
            Debugger.Break();
          }

          // log info
          endTime1 = DateTime.Now;
          ts = endTime1.Subtract(startTime);
          endTime2 = DateTime.Now;
          reportArgs = new object[] { "Imported Snapshot file ", filename, ". Duration [ms]: ",
              ts.TotalMilliseconds, " - ", endTime2.ToString("HH:mm:ss,ffff") };
          Log.Debug(this, String.Concat(reportArgs));

          // Break after processing
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;

        #endregion

        #region Default - illegal step

        default:
          throw new ExecutionFinishedException();

        #endregion
      }

      //##region Suspend - save local variables of current execution state
      context.PushObject(startTime);
      context.PushObject(errorText);
      context.PushObject(converter);
      context.PushObject(errorCaption);
      context.PushObject(errorTextArgs);
      context.PushObject(errorTextArgs2);
      context.PushObject(reportArgs);
      context.PushObject(endTime1);
      context.PushObject(ts);
      context.PushObject(endTime2);
      context.SequenceParameters[0] = filename;
      //##endregion
    }

    /// <summary>
    /// Proxy implementation of Sequence_ImportSnapshotReport()<br />
    /// Parameters are passed as array
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> under which this sequence is executed.</param>
    [SequenceImplementationFound]
    [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
    private void Sequence_ImportSnapshotReport_Proxy_B44A4A15(SequenceContext context)
    {
      object[] args = context.SequenceParameters;

      Sequence_ImportSnapshotReport_Impl_B44A4A15(context, (string) args[0]);
    }

    /// <summary>
    /// Imports given snapshot report from file.
    /// </summary>
    /// <param name="filename">Filename of the report to be imported</param>
    public void Sequence_ImportSnapshotReport(SequenceContext context, string filename)
    {
      SequenceFunction sequenceFunction = Sequence_ImportSnapshotReport_Proxy_B44A4A15;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
        "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = sequenceFunction;
      object[] args = new object[] { filename };
      CoRoutine.ExecuteSequence(context, args);
    }

    #endregion

    #region Sequence_ExportSnapshotReport

    /// <summary>
    /// Exports given snapshot report to file.
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> of this sequence.</param>
    /// <param name="guid">GUID of the snapshot report to be exported</param>
    /// <param name="filename">Filename of the report to be saved</param>
    private void Sequence_ExportSnapshotReport_Impl_DA2A6487(SequenceContext context, Guid guid, string filename)
    {
      DateTime startTime = default(DateTime);
      SnapshotItem snapshotItem = null;
      int segmentNr = 0;
      DmsConverter converter = null;
      SnapshotItem[] snapshotItemArray = null;
      object[] resultArgs = null;
      object[] reportArgs = null;
      DateTime endTime1 = default(DateTime);
      TimeSpan ts = default(TimeSpan);
      DateTime endTime2 = default(DateTime);

      // Initialize spezial sequence variables, do not remove or modify this code
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      //##region Resume states - restore local variables at current execution state
      if (context.ExecutionPosition != 0)
      {
        endTime2 = (DateTime)context.PopObject();
        ts = (TimeSpan)context.PopObject();
        endTime1 = (DateTime)context.PopObject();
        reportArgs = (object[])context.PopObject();
        resultArgs = (object[])context.PopObject();
        snapshotItemArray = (SnapshotItem[])context.PopObject();
        converter = (DmsConverter)context.PopObject();
        segmentNr = (int)context.PopObject();
        snapshotItem = (SnapshotItem)context.PopObject();
        startTime = (DateTime)context.PopObject();
      }
      //##endregion

      switch (context.ExecutionPosition)
      {
        #region STEP_0 / STEP_1 - Initial and start
        case 0:
        case 1:
          if (context.ExecutionPosition == 0)
          {
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            if (_mutexSnapshotReports.WaitOne(context.RequestIdentifier))
            {
              // Suspend the execution and process other requests until execution is continued at STEP_1
              context.Yield();
              if (context.WaitForResponse(1)) break;
              context.BreakAfterYield = true;
              if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            }
          }
          else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          {
            Debugger.Break();
          }

          // These checks run only after the mutex is held, so a failing contract leaves the
          // release below unreached.
          DbC.Require(this, guid != Guid.Empty, "Invalid GUID!");
          DbC.RequireParameterNotNull(this, filename);
          DbC.Require(this, filename != string.Empty, "Invalid filename");
          startTime = DateTime.Now;

          GetSnapshotItem(guid, out snapshotItem, out segmentNr);
          if (snapshotItem != null)
          {
            converter = new DmsConverter();
            // The converter saves an array, so a single item is wrapped. The file then holds
            // exactly one snapshot.
            snapshotItemArray = new SnapshotItem[] { snapshotItem };
            converter.Save(snapshotItemArray, filename);
            // The result carries the exported SnapshotItem, unlike the get sequence, which returns
            // its Snapshot.
            resultArgs = new object[] { snapshotItem };
            context.SetSequenceResult(CoDIAException.Success, resultArgs);
          }
          else
          {
            context.SetSequenceResult(new CoDIAException("Snapshot GUID " + guid + " not found!"));
          }

          // log info and release internal mutex
          endTime1 = DateTime.Now;
          ts = endTime1.Subtract(startTime);
          endTime2 = DateTime.Now;
          reportArgs = new object[] { "Exported Snapshot (ID: ", guid, "). Duration [ms]: ",
              ts.TotalMilliseconds, " - ", endTime2.ToString("HH:mm:ss,ffff") };
          Log.Debug(this, String.Concat(reportArgs));
          _mutexSnapshotReports.ReleaseMutex();

          // Break after processing
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;

        #endregion

        #region Default - illegal step

        default:
          throw new ExecutionFinishedException();

        #endregion
      }

      //##region Suspend - save local variables of current execution state
      context.PushObject(startTime);
      context.PushObject(snapshotItem);
      context.PushObject(segmentNr);
      context.PushObject(converter);
      context.PushObject(snapshotItemArray);
      context.PushObject(resultArgs);
      context.PushObject(reportArgs);
      context.PushObject(endTime1);
      context.PushObject(ts);
      context.PushObject(endTime2);
      context.SequenceParameters[0] = guid;
      context.SequenceParameters[1] = filename;
      //##endregion
    }

    /// <summary>
    /// Proxy implementation of Sequence_ExportSnapshotReport()<br />
    /// Parameters are passed as array
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> under which this sequence is executed.</param>
    [SequenceImplementationFound]
    private void Sequence_ExportSnapshotReport_Proxy_DA2A6487(SequenceContext context)
    {
      object[] args = context.SequenceParameters;

      Sequence_ExportSnapshotReport_Impl_DA2A6487(context, (Guid) args[0], (string) args[1]);
    }

    /// <summary>
    /// Exports given snapshot report to file.
    /// </summary>
    /// <param name="guid">GUID of the snapshot report to be exported</param>
    /// <param name="filename">Filename of the report to be saved</param>
    public void Sequence_ExportSnapshotReport(SequenceContext context, Guid guid, string filename)
    {
      SequenceFunction sequenceFunction = Sequence_ExportSnapshotReport_Proxy_DA2A6487;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
        "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = sequenceFunction;
      object[] args = new object[] { guid, filename };
      CoRoutine.ExecuteSequence(context, args);
    }

    #endregion

    #region Sequence_ExportSegmentsSnapshotReports

    /// <summary>
    /// Exports all snapshot reports of given segments to file.
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> of this sequence.</param>
    /// <param name="segmentNr">Segment numbers to be saved</param>
    /// <param name="filename">Filename of the reports to be saved</param>
    private void Sequence_ExportSegmentsSnapshotReports_Impl_409309DC(SequenceContext context, int[] segmentNr,
      string filename)
    {
      ArrayList snapshotItemArrayList = null;
      DateTime startTime = default(DateTime);
      int segmentNumber = 0;
      SnapshotItem[] snapshotItemArray = null;
      DmsConverter converter = null;
      int[] segmentNrArray = null;
      int i = 0;
      object[] reportArgs = null;
      DateTime endTime1 = default(DateTime);
      TimeSpan ts = default(TimeSpan);
      DateTime endTime2 = default(DateTime);

      // Initialize spezial sequence variables, do not remove or modify this code
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      //##region Resume states - restore local variables at current execution state
      if (context.ExecutionPosition != 0)
      {
        endTime2 = (DateTime)context.PopObject();
        ts = (TimeSpan)context.PopObject();
        endTime1 = (DateTime)context.PopObject();
        reportArgs = (object[])context.PopObject();
        i = (int)context.PopObject();
        segmentNrArray = (int[])context.PopObject();
        converter = (DmsConverter)context.PopObject();
        snapshotItemArray = (SnapshotItem[])context.PopObject();
        segmentNumber = (int)context.PopObject();
        startTime = (DateTime)context.PopObject();
        snapshotItemArrayList = (ArrayList)context.PopObject();
      }
      //##endregion

      switch (context.ExecutionPosition)
      {
        #region STEP_0 / STEP_1 - Initial and start
        case 0:
        case 1:
          if (context.ExecutionPosition == 0)
          {
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            if (_mutexSnapshotReports.WaitOne(context.RequestIdentifier))
            {
              // Suspend the execution and process other requests until execution is continued at STEP_1
              context.Yield();
              if (context.WaitForResponse(1)) break;
              context.BreakAfterYield = true;
              if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            }
          }
          else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          {
            Debugger.Break();
          }

          // Collects the items of all requested segments in the given order. A segment listed
          // twice has its items written twice.
          snapshotItemArrayList = new ArrayList();
          startTime = DateTime.Now;

          segmentNrArray = segmentNr;
          // There is no yield in this loop, so i and the list are never resumed mid-iteration. The
          // whole export runs at step 0 or 1.
          for (i = 0; i < segmentNrArray.Length; i++)
          {
            segmentNumber = segmentNrArray[i];

            // Segment numbers are 1-based and must lie within Segment_. The filename checks repeat
            // for every segment but only depend on the parameter.
            DbC.Require(this, segmentNumber - 1 >= Segment_.GetLowerBound(0) && (segmentNumber - 1 <= Segment_.GetUpperBound(0)), "Invalid segmentNr!");
            DbC.RequireParameterNotNull(this, filename);
            DbC.Require(this, filename != string.Empty, "Invalid filename");
            snapshotItemArrayList.AddRange(Segment_[segmentNumber - 1].SnapshotReports.Value);
          }

          // With an empty segment array, the file is still written with zero snapshots.
          snapshotItemArray =
            ((SnapshotItem[])snapshotItemArrayList.ToArray(typeof (SnapshotItem)));
          converter = new DmsConverter();
          // Saving happens while the mutex is held, so no add or delete can change the segments
          // between collecting and writing.
          converter.Save(snapshotItemArray, filename);

          // log info and release internal mutex
          endTime1 = DateTime.Now;
          ts = endTime1.Subtract(startTime);
          endTime2 = DateTime.Now;
          reportArgs = new object[] { "Exported all Snapshot(s) of Segments ",
              PrireLin.Infrastructure.Helper.StringUtils.ArrayToStringBuilder(segmentNr), " to file ", filename, ". Duration [ms]: ",
              ts.TotalMilliseconds, " - ", endTime2.ToString("HH:mm:ss,ffff") };
          Log.Debug(this, String.Concat(reportArgs));
          _mutexSnapshotReports.ReleaseMutex();

          // Break after processing
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;

        #endregion

        #region Default - illegal step

        default:
          throw new ExecutionFinishedException();

        #endregion
      }

      //##region Suspend - save local variables of current execution state
      context.PushObject(snapshotItemArrayList);
      context.PushObject(startTime);
      context.PushObject(segmentNumber);
      context.PushObject(snapshotItemArray);
      context.PushObject(converter);
      context.PushObject(segmentNrArray);
      context.PushObject(i);
      context.PushObject(reportArgs);
      context.PushObject(endTime1);
      context.PushObject(ts);
      context.PushObject(endTime2);
      context.SequenceParameters[0] = segmentNr;
      context.SequenceParameters[1] = filename;
      //##endregion
    }

    /// <summary>
    /// Proxy implementation of Sequence_ExportSegmentsSnapshotReports()<br />
    /// Parameters are passed as array
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> under which this sequence is executed.</param>
    [SequenceImplementationFound]
    private void Sequence_ExportSegmentsSnapshotReports_Proxy_409309DC(SequenceContext context)
    {
      object[] args = context.SequenceParameters;

      Sequence_ExportSegmentsSnapshotReports_Impl_409309DC(context, (int[]) args[0],
        (string) args[1]);
    }

    /// <summary>
    /// Exports all snapshot reports of given segments to file.
    /// </summary>
    /// <param name="segmentNr">Segment numbers to be saved</param>
    /// <param name="filename">Filename of the reports to be saved</param>
    public void Sequence_ExportSegmentsSnapshotReports(SequenceContext context, int[] segmentNr,
      string filename)
    {
      SequenceFunction sequenceFunction = Sequence_ExportSegmentsSnapshotReports_Proxy_409309DC;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
        "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = sequenceFunction;
      object[] args = new object[] { segmentNr, filename };
      CoRoutine.ExecuteSequence(context, args);
    }

    #endregion

    #region Sequence_SynchronizePersistentSnapshots

    /// <summary>
    /// <dl>
    ///   <dt>Description</dt>
    ///   <dd>Sequence to synchronize persistent SnapshotReports of specific segment.</dd>
    /// </dl>
    /// </summary>
    /// <param name="context">The <see cref="SequenceContext"/> under which this sequence is executed.</param>
    /// <param name="index">The index of the segment to synchronize</param>
    public abstract void Sequence_SynchronizePersistentSnapshots(SequenceContext context, int index);

    #endregion

    #region Sequences extended by EFS

    /// <summary>
    /// Adds the given RelayOutputReport (encoded in Xml string)
    /// to the store.
    /// </summary>
    /// <param name="report">The report.</param>
    public void AddRelayOutputReport(string report)
    {
      // These are plain synchronous methods and do not take the snapshot mutex.
      DbC.RequireParameterNotNull(this, report);
      DbC.Require(this, report != string.Empty, "Report string is empty!");

      // Create an empty RelayOutputReports document if it does not exist yet
      if (RelayOutputReports.Value.ChildNodes.Count == 0)
        RelayOutputReports.Value = CreateEmptyRelayOutputContainer();

      // The changes are made on a wrapper document and assigned back at the end, so the data
      // object receives the whole updated document.
      ExtendedXmlDocument doc = new ExtendedXmlDocument(RelayOutputReports.Value);

      // Select relay output container node in original document
      XmlNode nodeOriginal = doc.SelectSingleNode(XPathRelayOutputContainer);
      // The stored document must contain a RelayOutputContainer reachable with the "default"
      // namespace prefix. This holds for the document created by CreateEmptyRelayOutputContainer.
      DbC.Assert(this, nodeOriginal != null, "No RelayOutputContainer node found");


      // Load relay output report from string
      ExtendedXmlDocument docRelayOutputReport = new ExtendedXmlDocument(report);

      // Select relay output container node in report document
      XmlNode nodeNew = docRelayOutputReport.SelectSingleNode(XPathRelayOutputContainer);
      // The incoming report string must have the same container shape. Only its children are
      // merged; the container element itself is not.
      DbC.Assert(this, nodeNew != null, "No RelayOutputContainer node found");

      // Insert the relay output reports of the given document
      foreach (XmlNode meltNode in nodeNew.ChildNodes)
      {
        // Nodes from another document must be imported before they can be appended. A deep import
        // copies the whole report subtree. Duplicate report Ids are not checked, so adding the
        // same report twice stores it twice.
        XmlNode importedNode = doc.ImportNode(meltNode, true);
        nodeOriginal.AppendChild(importedNode);
      }


      // Reassigning the value is what stores the result. Changing nodes alone would not replace
      // RelayOutputReports.Value with the merged document.
      RelayOutputReports.Value = doc;
    }

    /// <summary>
    /// Deletes a specific RelayOutputReport.
    /// </summary>
    /// <param name="guid">The Id of the report to delete</param>
    public void DeleteRelayOutputReport(Guid guid)
    {
      DbC.Require(this, guid != Guid.Empty, "Invalid GUID!");
      // Deleting from a store that was never created is a contract violation, not a no-op.
      DbC.Require(this, RelayOutputReports.Value.ChildNodes.Count > 0, "No Relay Output Reports available!");

      ExtendedXmlDocument doc = new ExtendedXmlDocument(RelayOutputReports.Value);

      // Select Relay Output Container node
      XmlNode nodeOriginal = doc.SelectSingleNode(XPathRelayOutputContainer);
      DbC.Assert(this, nodeOriginal != null, "No RelayOutputContainer node  found");

      // Select node with the given guid to delete in original document
      string xpath = @"default:RelayOutputContainer/default:RelayOutputReport[@Id='" + guid + "']";
      XmlNode nodeDelete = doc.SelectSingleNode(xpath);
      // An unknown Guid fails this assertion instead of being silently ignored.
      DbC.Assert(this, nodeDelete != null, "No report of given GUID found");

      // Delete the RelayOutputReport from the Original Document:
      nodeOriginal.RemoveChild(nodeDelete);

      // Reassigns the document so the removal is stored, as in AddRelayOutputReport.
      RelayOutputReports.Value = doc;
    }


    /// <summary>
    /// Delete all RelayOutputReports
    /// and creates an empty report container
    /// </summary>
    public void DeleteAllRelayOutputReports()
    {
      // Replaces any existing reports with an empty container instead of clearing the nodes in
      // place.
      RelayOutputReports.Value = CreateEmptyRelayOutputContainer();
    }



    /// <summary>
    /// Create an empty Xml Relay Output container
    /// </summary>
    /// <returns>
    /// A reference to the created xml document
    /// </returns>
    private XmlDocument CreateEmptyRelayOutputContainer()
    {
      RelayOutputContainer relayOutputContainer = new RelayOutputContainer();
      XmlDocument docContainer = new XmlDocument();
      // Building the container through the same serializer as the reports gives the element and
      // namespace that the "default:" XPath queries expect.
      docContainer.LoadXml(RelayOutputReportReader.Serialize(relayOutputContainer));
      return docContainer;
    }


    #endregion


    /// <summary>
    /// Searches all segments for the Guid. segmentNr is returned 1-based (index + 1), and 0
    /// together with a null item means not found. Callers subtract 1 before indexing Segment_.
    /// </summary>
    private void GetSnapshotItem(
      Guid guid,
      out SnapshotItem snapshotItem,
      out int segmentNr
      )
    {
      snapshotItem = null;
      segmentNr = 0;

      for (int i = 0; i < Segment_.Length; i++)
      {
        foreach (SnapshotItem s in Segment_[i].SnapshotReports.Value)
          if (s.Id == guid)
          {
            snapshotItem = s;
            segmentNr = i + 1;
            // This break only leaves the inner foreach. The outer loop keeps scanning the
            // remaining segments.
            break;
          }
      }
    }
  }
}

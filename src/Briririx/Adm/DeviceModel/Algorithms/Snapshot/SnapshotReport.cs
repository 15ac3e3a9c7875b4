/*
 * Runs a snapshot recording on a SnapshotSystem as three resumable sequences. Start acquires
 * direct communication and then snapshot mode, and sets up an entry array and progress bar. Stop
 * releases both in reverse order and finishes the start command with success. Cancel tears down a
 * running recording, cancels the oscilloscope recording, and finishes the start command with an
 * error or as canceled. Each public Sequence_ method stores its proxy on the SequenceContext and
 * hands it to CoRoutine.ExecuteSequence; the proxy unpacks SequenceParameters and calls the Impl,
 * which jumps on ExecutionPosition to resume after each awaited child. Between Start and Stop or
 * Cancel, callers fill the array through AddSnapshotEntry.
 */
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using static BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{

    public class SnapshotReport
    {

        #region fields

        readonly SnapshotSystem _snapshotSystem;
        /// <summary>
        /// True while this report holds direct communication. It is set only after the request in
        /// Start succeeds and cleared after Stop or Cancel releases it, so Cancel knows whether a
        /// release is due.
        /// </summary>
        bool _locked;
        /// <summary>
        /// True from the end of a successful Start until Stop or Cancel. It gates AddSnapshotEntry
        /// and decides whether Cancel has a recording to tear down.
        /// </summary>
        bool _started;
        /// <summary>
        /// Set only by Cancel on a started report, and cleared again at the next Start.
        /// </summary>
        bool _canceled;
        /// <summary>
        /// Stays active from Start until Stop finishes it with success or Cancel finishes it with
        /// an error or as canceled; both first check that it is still active.
        /// </summary>
        PrireLin.Frameworks.DataObjects.CommandDataObject _startCommand;
        readonly uint _snapshotCount;
        /// <summary>
        /// Number of entries added since the last Start, which is also the next free index in
        /// _snapshotEntries.
        /// </summary>
        uint _currentSnapshotCount;
        /// <summary>
        /// Allocated with _snapshotCount slots in Start and set to null by Cancel; it is null
        /// before the first Start.
        /// </summary>
        SnapshotEntry[] _snapshotEntries;

        #endregion

        #region Constructors
        
        /// <summary>
        /// snapshotCount fixes the array size and the progress maximum for every Start. Zero is
        /// rejected, which also keeps Complete false until entries arrive.
        /// </summary>
        public SnapshotReport(SnapshotSystem snapshotSystem, uint snapshotCount)
        {
            DbC.RequireParameterNotNull(this, snapshotSystem);
            DbC.Assert(this, (snapshotCount != 0), "Parameter snapshotCount has to be greater than 0");

            _snapshotSystem = snapshotSystem;
            _snapshotCount = snapshotCount;
        }

        #endregion

#region Sequences

        #region Start
        /// <summary>
        /// Passes startCommand as the single sequence parameter. A null context is replaced by a
        /// new one, and a disposed one is refused, so a finished sequence is never re-run on the
        /// same context.
        /// </summary>
        public void Sequence_Start(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject startCommand) 
        {
        SequenceFunction function = new SequenceFunction(
            Sequence_Start_Proxy_B819C677          );
        if (context == null) 
            context = new SequenceContext();
        if (context.IsDisposed())
            throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
        context.ContextInformation.SequenceFunction = function;
        CoRoutine.ExecuteSequence(
            context,
            startCommand );
    }

        /// <summary>
        /// Position 0 is the first entry, 1 resumes after direct communication is answered, and 2
        /// resumes after snapshot mode is answered. Any larger position means the sequence already
        /// ran to its end.
        /// </summary>
        private void Sequence_Start_Impl_B819C677(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject startCommand) 
        {
        LocalizedStringValue snapshotSystemStatus = null;
            
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Started;
            // On every resume, the status local is restored from the context stack, where L2
            // pushed it.
            if (context.ExecutionPosition != 0)
                
                snapshotSystemStatus = (LocalizedStringValue)context.PopObject();
            
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition == 2)
                    goto L0;
                if (context.ExecutionPosition > 2)
                    throw new ExecutionFinishedException();
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                // Both checks run only on the first entry, before anything is acquired.
                DbC.Require(this, (!_started), "SnapshotReport already started!");
                DbC.Require(this, (startCommand.State == PrireLin.DataTypes.ECommandState.Active_), "Start-command has to be active!");

                _canceled = false;

                // Acquired first here and released last by Stop and Cancel, after snapshot mode.
                _snapshotSystem.SnapshotSession.UIMode_.Sequence_RequestDirectCommunication(
                    context.NewChild(),
                     SegmentEnum.DontCare, 
                        true, 
                        true,
                        5000);

                context.Yield();
                // A true result jumps to L2, which saves the local and the parameter and returns;
                // re-entry at position 1 then continues below this block. Otherwise execution runs
                // straight on.
                if (context.WaitForResponse(1))
                    goto L2;
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            // If direct communication was refused, execution skips to L1 with _started still
            // false, so the start command is finished with an error and nothing is set up.
            if (!context.ExecutionResult.IsSuccessful())
                goto L1;

            // Set before snapshot mode is requested, so a Cancel on a report that never reached
            // _started still releases the direct communication.
            _locked = true;
            _snapshotSystem.SnapshotSession.SystemOnlineDeviceModel.Monitoring.Sequence_RequestSnapshotMode(
                context.NewChild());

            context.Yield();
            if (context.WaitForResponse(2))
                goto L2;
            context.BreakAfterYield = true;
        L0:

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            // Resets for this run. With _snapshotCount 3, a new three-slot array is made and the
            // counter returns to 0, so a report can be started again after Stop.
            _currentSnapshotCount = 0;
            _snapshotEntries = new SnapshotEntry[_snapshotCount];

            // Not finished here; it stays active until Stop or Cancel finishes it.
            _startCommand = startCommand;

            _snapshotSystem.Status.Value = _snapshotSystem.Progress.Label = snapshotSystemStatus = new LocalizedStringValue("Briririx.Adm.DeviceModel", "Snapshot.Progress.Label", "968d3c1c-ebbd-4ef0-9ebd-7bd5f2c457c1", "Recording Physical Layer data.", "Default label of the snapshot progress bar.");
            _snapshotSystem.Progress.Value = 0;
            // The bar counts entries: Max is the entry count, and AddSnapshotEntry sets Value to
            // the number added so far.
            _snapshotSystem.Progress.Max = _snapshotCount;
            _snapshotSystem.Progress.IsNotApplicable = false;
            // While recording, only cancel is writable; storing becomes writable in Stop.
            _snapshotSystem.CancelSnapshot.IsDAWritable = true;
            _snapshotSystem.StoreRecordedSnapshot.IsDAWritable = false;

            _started = true;

           // Reached with _started true on success, which leaves the start command active, or with
           // it false from the refused-communication path.
           L1:

            if (!_started)
                startCommand.ExecutionFinishedWithError();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;
        // Suspension point that saves the local and the parameter, so the proxy can pass them back
        // in on re-entry.
        L2:
            context.PushObject(snapshotSystemStatus);
            context.SequenceParameters[0] = startCommand;
            return;

    }
/// <summary>
/// Rebuilds the typed argument from SequenceParameters on every entry, including resumes.
/// </summary>
[SequenceImplementationFound()]
        private void Sequence_Start_Proxy_B819C677(SequenceContext context) 
        {
        object[] parameter = context.SequenceParameters;
             Sequence_Start_Impl_B819C677(context,
            (PrireLin.Frameworks.DataObjects.CommandDataObject)parameter[0]        );

    }
#endregion

        #region Stop
        public void Sequence_Stop(SequenceContext context) 
        {
        SequenceFunction function = new SequenceFunction(
            Sequence_Stop_Proxy_70F5C75E          );
        if (context == null) 
            context = new SequenceContext();
        if (context.IsDisposed())
            throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
        context.ContextInformation.SequenceFunction = function;
        CoRoutine.ExecuteSequence(
            context  );
    }

        /// <summary>
        /// Position 1 resumes after snapshot mode is released, and position 2 after direct
        /// communication is released. There are no locals, so a pending child simply returns.
        /// </summary>
        private void Sequence_Stop_Impl_70F5C75E(SequenceContext context) 
        {
            
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Started;
            
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition == 2)
                    goto L0;
                if (context.ExecutionPosition > 2)
                    throw new ExecutionFinishedException();
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                // Requires a running report. _started is cleared at once, so AddSnapshotEntry is
                // refused from here on.
                DbC.Require(this, _started, "SnapshotReport was not started!");

                _started = false;

                // Releases in the reverse of Start's acquisition order: snapshot mode first, then
                // direct communication.
                _snapshotSystem.SnapshotSession.SystemOnlineDeviceModel.Monitoring.Sequence_ReleaseSnapshotMode(
                    context.NewChild());

                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            
            _snapshotSystem.SnapshotSession.UIMode_.Sequence_ReleaseDirectCommunication(
                context.NewChild());

            context.Yield();
            if (context.WaitForResponse(2))
                return;
            context.BreakAfterYield = true;        
        L0:

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            _locked = false;

            // Stop is the only path that finishes the start command with success.
            DbC.Ensure(this, (_startCommand.State == PrireLin.DataTypes.ECommandState.Active_), "Start-command has to be active!");
            _startCommand.ExecutionFinishedWithSuccess();

            // Hides progress, closes cancel and opens storing; the entries array is kept for
            // storing.
            _snapshotSystem.Progress.IsNotApplicable = true;
            _snapshotSystem.CancelSnapshot.IsDAWritable = false;
            _snapshotSystem.StoreRecordedSnapshot.IsDAWritable = true;

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;

    }
[SequenceImplementationFound()]
        private void Sequence_Stop_Proxy_70F5C75E(SequenceContext context) 
        {
        object[] parameter = context.SequenceParameters;
             Sequence_Stop_Impl_70F5C75E(context);

    }
#endregion



        #region Cancel
        /// <summary>
        /// errorOccured chooses how the start command ends: with an error when true, or as canceled
        /// when false.
        /// </summary>
        public void Sequence_Cancel(SequenceContext context, bool errorOccured) 
        {
        SequenceFunction function = new SequenceFunction(
            Sequence_Cancel_Proxy_48BD4322          );
        if (context == null) 
            context = new SequenceContext();
        if (context.IsDisposed())
            throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
        context.ContextInformation.SequenceFunction = function;
        CoRoutine.ExecuteSequence(
            context,
            errorOccured );
    }

        /// <summary>
        /// Position 1 resumes after the oscilloscope cancel-recording command finishes, 2 after
        /// snapshot mode is released (to L1), and 3 after direct communication is released (to L3).
        /// The waiter is the local kept across suspensions.
        /// </summary>
        private void Sequence_Cancel_Impl_48BD4322(SequenceContext context, bool errorOccured) 
        {
        CoroutineCommandWaiter oscilloscopeCancelRecordingWaiter = null;
            
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Started;
            if (context.ExecutionPosition != 0)
                
                oscilloscopeCancelRecordingWaiter = (CoroutineCommandWaiter)context.PopObject();
            
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition == 2)
                    goto L1;
                if (context.ExecutionPosition == 3)
                    goto L3;
                if (context.ExecutionPosition > 3)
                    throw new ExecutionFinishedException();
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                // A report that has not started skips teardown and start-command handling and goes
                // straight to L2, which still releases a lock taken by a Start that did not reach
                // _started.
                if (!_started)
                    goto L2;

                _canceled = true;

                _started = false;
                // Discards any entries recorded so far; SnapshotEntries then returns null, and
                // storing is made unwritable.
                _snapshotEntries = null;

                _snapshotSystem.Progress.IsNotApplicable = true;
                _snapshotSystem.CancelSnapshot.IsDAWritable = false;
                _snapshotSystem.StoreRecordedSnapshot.IsDAWritable = false;

                // If the oscilloscope's cancel-recording command is already active, it is not
                // started again and execution goes straight to cancelling the snapshot.
                if (_snapshotSystem.SnapshotSession.Oscilloscope.Recording.CancelRecording.State == PrireLin.DataTypes.ECommandState.Active_)
                    goto L0;

                // Starts the cancel-recording command under this context's request identifier. The
                // waiter is pushed at L5 so it survives the suspension.
                oscilloscopeCancelRecordingWaiter = new CoroutineCommandWaiter();
                oscilloscopeCancelRecordingWaiter.StartCommandAndWaitFinishedRequest(
                    context.RequestIdentifier,
                    _snapshotSystem.SnapshotSession.Oscilloscope.Recording.CancelRecording

                );
                context.Yield();
                if (context.WaitForResponse(1))
                    goto L5;
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

           // Cancels the pending snapshot on the monitoring model before releasing snapshot mode.
           L0:      
            _snapshotSystem.SnapshotSession.SystemOnlineDeviceModel.Monitoring.CancelSnapshot();
            _snapshotSystem.SnapshotSession.SystemOnlineDeviceModel.Monitoring.Sequence_ReleaseSnapshotMode(
                context.NewChild());

            context.Yield();
            if (context.WaitForResponse(2))
                goto L5;
            context.BreakAfterYield = true;
        L1:

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            // Reached only when the report was started, so _startCommand is the one stored by
            // Start.
            DbC.Ensure(this, _startCommand.State == PrireLin.DataTypes.ECommandState.Active_, "Start-command has to be active!");
            if (errorOccured)
                _startCommand.ExecutionFinishedWithError();
            else
                _startCommand.ExecutionCanceled();

          L2:

            if (!_snapshotSystem.SnapshotSession.UIMode_.IsLockOwner_.Value || !_locked)
                goto L4;

            _snapshotSystem.SnapshotSession.UIMode_.Sequence_ReleaseDirectCommunication(
                context.NewChild());

            context.Yield();
            if (context.WaitForResponse(3))
                goto L5;
            context.BreakAfterYield = true;        
        L3:

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            _locked = false;
        // Every path that does not suspend reaches this point, so an active CancelSnapshot command
        // is completed even when the report never started.
        L4:

            if (_snapshotSystem.CancelSnapshot.State == PrireLin.DataTypes.ECommandState.Active_)
                _snapshotSystem.CancelSnapshot.ExecutionFinishedWithSuccess();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;
        // Suspension point shared by all three waits; it saves the waiter and errorOccured for
        // re-entry.
        L5:
            context.PushObject(oscilloscopeCancelRecordingWaiter);
            context.SequenceParameters[0] = errorOccured;
            return;

    }
[SequenceImplementationFound()]
        private void Sequence_Cancel_Proxy_48BD4322(SequenceContext context) 
        {
        object[] parameter = context.SequenceParameters;
             Sequence_Cancel_Impl_48BD4322(context,
            (bool)parameter[0]        );

    }
#endregion

#endregion

#region Properties

        public bool Started
        {
            get { return _started; }
        }

        public bool Canceled
        {
            get { return _canceled; }
        }

        /// <summary>
        /// With a count of 3, this is true only after the third AddSnapshotEntry. It is false
        /// before any Start because the count is nonzero.
        /// </summary>
        public bool Complete
        {
            get { return (_snapshotCount == _currentSnapshotCount); }
        }

        /// <summary>
        /// Null before the first Start and after Cancel; after Stop it still holds the recorded
        /// entries.
        /// </summary>
        public SnapshotEntry[] SnapshotEntries
        {
            get
            {
                return _snapshotEntries;
            }
        }

#endregion

#region methods

        /// <summary>
        /// Stores one complete entry in the next slot and advances progress. The !Complete check
        /// keeps the index in range: with 3 slots, the fourth call is refused before it would write
        /// index 3.
        /// </summary>
        public void AddSnapshotEntry(SnapshotEntry entry)
        {
            DbC.Require(this, _started, "SnapshotReport was not started!");
            DbC.RequireParameterNotNull(this, entry);
            DbC.Require(this, entry.Complete, "SnapshotEntry is not complete!");
            DbC.Require(this, !Complete, "Snapshot entries already complete!");
            // Also requires the monitoring model to still report snapshot mode, which Stop and
            // Cancel release.
            DbC.Require(this, _snapshotSystem.SnapshotSession.SystemOnlineDeviceModel.Monitoring.SnapshotMode.Value, "Snapshot mode has to be enabled when adding a Snapshot entry!");

            _snapshotEntries[_currentSnapshotCount] = entry;
            _currentSnapshotCount++;
            _snapshotSystem.Progress.Value = _currentSnapshotCount;
        }

#endregion

    }
}

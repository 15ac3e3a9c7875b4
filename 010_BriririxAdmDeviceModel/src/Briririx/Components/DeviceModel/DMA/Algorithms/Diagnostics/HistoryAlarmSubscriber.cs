using System;
using System.Collections;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;
using static Briririx.Services.CommonLibrary.CommonFunctions;
using System.ComponentModel;
using Briririx.Adm.DeviceModel;

namespace Briririx.Components.DeviceModel.DMA.Algorithms.Diagnostics
{
    /// <summary>
    /// Reads the device's alarm history in chunks and keeps it in sync with the device, restarting
    /// or resetting when the mode, segment or counter changes while a read is running.
    /// </summary>
    internal class HistoryAlarmSubscriber : ISyncSubscriber
    {
        /// <summary>
        /// Number of history entries the device returns per data read. The chunk loop reads (count
        /// / 12) full chunks plus one more when there is a remainder, e.g. 30 new entries gives 2
        /// full reads and 1 partial read.
        /// </summary>
        private const int ENTRIES_PER_TRANSACTION = 12;

        private readonly DiagnosticsSession _session;
        private bool _sequenceRunning;
        private bool _repeatSequence;
        private bool _resetAfterSequenceFinished;
        private readonly EAdmTime _mode;
        private readonly ArrayList _historyList = new ArrayList();
        /// <summary>
        /// Highest counter already read, or -1 when nothing has been read yet. With -1 the next
        /// read starts at index 0; otherwise it starts at counter + 1.
        /// </summary>
        private int _lastAHCounter = -1;
        private TimeSpan _timeCorrection = TimeSpan.Zero; 

        public HistoryAlarmSubscriber(DiagnosticsSession session, EAdmTime mode)
        { 
            _session = session;
            _mode = mode;
        }

        #region Implementation of ISyncSubscriber

        public void Activate()
        {
            // The counter subscription fires an update right away, so activation starts a read
            // without waiting for a change.
            _session.AlarmHistoryManagement.D_AH_LAST_COUNTER.AddUsingSubscriberFireUpdate(this);
            _session.UIMode.SegmentId.AddUsingSubscriber(this);
            _session.UIMode.Enabled.AddUsingSubscriber(this);
            _session.AlarmHistoryManagement.C_AH_CLEAR.AddListeningSubscriber(this);
        }

        public void Deactivate()
        {
            _session.AlarmHistoryManagement.D_AH_LAST_COUNTER.RemoveUsingSubscriber(this);
            _session.UIMode.SegmentId.RemoveUsingSubscriber(this);
            _session.UIMode.Enabled.RemoveUsingSubscriber(this);
            _session.AlarmHistoryManagement.C_AH_CLEAR.RemoveListeningSubscriber(this);
        }

        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // Only value or flag changes with secure segment and enabled states are handled. Any
            // other sender that gets this far asks for the history to be reset.
            if (_session.CommunicationInformation.ConnectionState.Value == EConnectionState.csUnknown)
                if (reason.ValueChanged || reason.FlagsChanged)
                    if (!_session.UIMode.SegmentId.IsInsecure && !_session.UIMode.Enabled.IsInsecure)
                        if (sender == _session.UIMode.SegmentId || sender == _session.UIMode.Enabled || 
                            sender == _session.AlarmHistoryManagement.D_AH_LAST_COUNTER)              
                        {
                            // A change during a running sequence is never handled directly. It
                            // only sets a flag that the running loop checks between its
                            // asynchronous steps.
                            if (!_sequenceRunning)
                            {
                                // A segment or enable change makes the shown list stale until the
                                // next read replaces it.
                                if (sender == _session.UIMode.SegmentId || sender == _session.UIMode.Enabled)
                                    _session.AlarmHistory.AlarmHistoryList.IsSourceSynchronized = false;
                                
                                // When the screen is disabled, no read is started, but the list
                                // stays marked as not synchronized.
                                if (!_session.UIMode.Enabled.Value)                                                                    
                                    return;
                                var context = new SequenceContext(_session.SequenceDomain);
                                Sequence_ReadAlarmHistory(context);
                            }                                
                            else                            
                                _repeatSequence = true;
                        }
                        else                        
                            if (_sequenceRunning)                            
                                _resetAfterSequenceFinished = true;                            
                            else
                            {
                                // With no sequence running, the reset can happen at once.
                                // Otherwise it is deferred through _resetAfterSequenceFinished.
                                _lastAHCounter = -1;
                                _historyList.Clear();
                            }
        }
           
        #endregion               

        [Sequence(ExecutionContext = SeqCtx.Any, Programmers = "Dev Team", Originators  =  "Jane Doe", 
           Reviewers = "John Roe")]
        void Sequence_ReadAlarmHistory(SequenceContext context)
        {
            try
            {              
                // The body repeats while _repeatSequence is set. A change noticed during a pass
                // causes a full new pass after the current one ends.
                do
                {
                    _repeatSequence = false;
                    _resetAfterSequenceFinished = false;
                    _session.UIExceptions.Warning.Value = false;
                    _session.UIExceptions.Failure.Value = false;
                    // This is set before the first yield, so any change signalled from here on is
                    // queued through the flags instead of starting a second sequence.
                    _sequenceRunning = true;                
                    uint begin;

                    // Clear alarm history
                    if (_resetAfterSequenceFinished)
                    {
                        // The flag was just cleared, so this block cannot run here. Resets are
                        // instead handled by the checks after each yield.
                        _repeatSequence = true;
                        _lastAHCounter = -1;
                        _historyList.Clear();
                        break;
                    }
                    try
                    {
                        context.YieldForScheduling(_session.BackgroundWorker);                   
                        context.YieldForScheduling(_session.CoRoutineDelay);
                        // After each yield, a pending reset leaves the pass at once. The finally
                        // block then skips restoring the timeout and segment.
                        context.YieldForScheduling(_session.AlarmHistoryManagement.C_AH_CLEAR.WriteRequest());
                        if (_resetAfterSequenceFinished)
                            break;
                        context.YieldForScheduling(_session.AlarmHistoryManagement.D_AH_LAST_COUNTER.ReadRequest());
                        if (_resetAfterSequenceFinished)
                            break;
                        // Any non-zero counter skips to the loop condition. A further pass runs
                        // only if _repeatSequence was set during the yields.
                        if (_session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value != 0)
                            continue;

                        // A non-zero mode first drives the device's download state machine back to
                        // idle before the history area is queried.
                        if (_mode != 0)
                        {
                            while (_session.UIMode.DownloadState.Value 
                                == EDownloadStateExternalOnly.DownloadRequested)
                            {
                                if (_resetAfterSequenceFinished)
                                    break;
                                context.YieldForScheduling(_session.UIMode.DownloadState.ReadRequest());
                            }

                            while (_session.UIMode.DownloadState.Value
                                == EDownloadStateExternalOnly.DownloadDataAvailable)
                            {                            
                                if (_resetAfterSequenceFinished)
                                    break;                           
                                // Writing 2 and then 1 steps the download state away from "data
                                // available". This is repeated until the device leaves that state.
                                context.YieldForScheduling(_session.UIMode.DownloadState.Write(2));
                                if (_resetAfterSequenceFinished)
                                    break;                                
                                context.YieldForScheduling(_session.UIMode.DownloadState.Write(1));
                            }

                            // Selects the history segment for the given mode before waiting for
                            // the download state to reach 0.
                            context.YieldForScheduling(_session.UIMode.SegmentId.Write((uint) _mode));

                            while (_session.UIMode.DownloadState.Value != 0)
                            {
                                context.YieldForScheduling(_session.UIMode.DownloadState.ReadRequest());
                                if (_resetAfterSequenceFinished)
                                    break;                             
                            }
                                                          
                            // Polls until the device reports a valid start address (not
                            // 0xffffffff) and a non-zero entry count.
                            while (_session.AlarmHistoryManagement.D_AH_CALL_START_ADR.Value == 0xffffffff 
                                || _session.AlarmHistoryManagement.D_AH_CALL_NUM_ENTRIES.Value == 0
                                || _session.AlarmHistoryManagement.D_AH_CALL_NUM_ENTRIES.Value == 0)
                            {
                                if (_resetAfterSequenceFinished)
                                    break;
                                context.YieldForScheduling(_session.AlarmHistoryManagement.D_AH_CALL_START_ADR.ReadRequest());
                                if (_resetAfterSequenceFinished)
                                    break;
                                context.YieldForScheduling(_session.AlarmHistoryManagement.D_AH_CALL_NUM_ENTRIES.ReadRequest());
                                if (_resetAfterSequenceFinished)
                                    break;
                                context.YieldForScheduling(_session.AlarmHistoryManagement.D_AH_CALL_NUM_ENTRIES.ReadRequest()); 
                            }                                                                                       
                        }

                        // Get the whole alarm history
                        _historyList.Clear();
                        
                        // The download start address is captured before the loop and read again
                        // after each transfer.
                        begin = _session.AlarmHistoryManagement.D_AH_CALL_START_ADR.Value;
                        
                        _session.CoRoutineDelay.TimeOut = 0;
                        // A counter lower than the one already read means the device history was
                        // reset, so reading starts again from index 0.
                        if (_session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value < _lastAHCounter)
                            _lastAHCounter = -1;
                        
                        if (_lastAHCounter == -1)                    
                            context.YieldForScheduling(_session.BackgroundWorker);                        

                        // Reads ranges until the local counter matches the device counter. Each
                        // pass requests the entries from _lastAHCounter + 1 up to the current
                        // counter.
                        while (_lastAHCounter != (int) _session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value)
                        {
                            if (_resetAfterSequenceFinished)
                                break;
                            if (_lastAHCounter == -1)
                                context.YieldForScheduling(_session.AlarmHistoryManagement.A_AH_START_INDEX.WriteRequest(
                                        0));
                            else
                                context.YieldForScheduling(_session.AlarmHistoryManagement.A_AH_START_INDEX.WriteRequest(
                                        _lastAHCounter+1));
                            if (_resetAfterSequenceFinished)
                                break;
                            // Entry count example: with the device counter at 40 and
                            // _lastAHCounter at 27, 40 - 28 = 12 entries are requested starting at
                            // index 28.
                            context.YieldForScheduling(_session.AlarmHistoryManagement.A_AH_NUM_ENTRIES.WriteRequest(
                                (uint) (_session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value - (_lastAHCounter+1))));
                            if (_resetAfterSequenceFinished)
                                break;
                            context.YieldForScheduling(_session.UIMode.SegmentId.Write((uint)_mode));
                            if (_resetAfterSequenceFinished)
                                break;
                            context.YieldForScheduling(_session.UIMode.DownloadState.Write(2));                         
                            if (_resetAfterSequenceFinished)
                                break;
                            // Transfer length is (counter - _lastAHCounter) * 16 bytes. For
                            // example, 13 * 16 = 208 bytes.
                            context.YieldForScheduling(_session.FileTransfer.DownloadFile(
                                                           (uint) _mode,
                                                           begin,                           
                                                           (uint) (_session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value -
                                                                _lastAHCounter)*16,
                                                           0));

                            begin = _session.AlarmHistoryManagement.D_AH_CALL_START_ADR.Value;
                            for (int iCounter = 0; iCounter <
                                ((int) _session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value -
                                        _lastAHCounter)/ENTRIES_PER_TRANSACTION; iCounter++)
                            {
                                context.YieldForScheduling(_session.AlarmHistoryManagement.D_AH_DATA[iCounter].ReadRequest(2));
                                if (_resetAfterSequenceFinished)
                                    break;
                                _historyList.Add(_session.AlarmHistoryManagement.D_AH_DATA);
                            }
                            if (_resetAfterSequenceFinished)
                                break;
                            // One more read picks up the remainder that does not fill a whole
                            // 12-entry chunk.
                            if (_session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value > _lastAHCounter &&
                                (_session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value - _lastAHCounter) %
                                    ENTRIES_PER_TRANSACTION != 0)
                            {                                
                                context.YieldForScheduling(_session.AlarmHistoryManagement.D_AH_DATA[0].ReadRequest(2));
                                if (_resetAfterSequenceFinished)
                                    break;
                                _historyList.Add(_session.AlarmHistoryManagement.D_AH_DATA);
                            }
                            if (_resetAfterSequenceFinished)
                                break;
                            // This is advanced only after a range has been read completely. An
                            // aborted pass leaves it where it was, so the next pass starts from
                            // the same point.
                            _lastAHCounter = (int) _session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value;
                            _session.CoRoutineDelay.TimeOut = 0;
                            Trace.WriteDebug("<DIA>", DateTime.Now.ToString()+ ": Read alarm history from " 
                                + _session.DeviceData.TagAliasIdentification.Tag.Value + " (ID: "
                                + _session.DeviceData.TagAliasIdentification.Alias.Value + ")");
                            context.YieldForScheduling(_session.BackgroundWorker);
                        }
                        if (_resetAfterSequenceFinished)
                            break;
                        // The shown list is replaced only once the whole loop has finished without
                        // a reset.
                        context.YieldForScheduling(_session.AlarmHistory.AlarmHistoryList.ReplaceListAndYield(_historyList));
                    }
                    finally
                    {
                        // Restores the normal communication timeout and the mode's segment, unless
                        // a reset is pending.
                        if (!_resetAfterSequenceFinished)
                        {
                            _session.CoRoutineDelay.TimeOut = _session.UIData.Timeout;
                            _session.UIMode.SegmentId.Write((uint) _mode);
                        }                            
                    }
                }
                while (_repeatSequence);                
            }
            finally
            {                
                // Cleared before any recursive restart, so the new sequence can set it again
                // itself.
                _sequenceRunning = false;
                // A pending reset starts a fresh sequence in the same context once this one has
                // ended.
                if (_resetAfterSequenceFinished && _resetAfterSequenceFinished)            
                    Sequence_ReadAlarmHistory(context);             
            }
        } 

    }
}

using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes;
using static Briririx.Services.CommonLibrary.CommonFunctions;
using Briririx.Adm.DeviceModel;

namespace Briririx.Components.DeviceModel.DMA.Algorithms.Diagnostics
{
    /// <summary>
    /// Reads the device's alarm history in chunks and keeps it in sync with the device, restarting
    /// or resetting when the mode, segment or counter changes while a read is running.
    /// The device numbers its entries by a counter (D_AH_LAST_COUNTER: the entries made so far);
    /// a range is asked for by its start index and number of entries (A_AH_START_INDEX,
    /// A_AH_NUM_ENTRIES, at most one entry block per communication container of AlarmHistory),
    /// and each container's ALARMHISTORYDATA (context "Adm.AlarmHistoryChunk": the chunk number)
    /// then holds 12 entries of the range, 16 bytes each: alarm index (2 bytes, high byte first),
    /// field device address, category, the time the entry was made and the device's time when it
    /// was read (4 bytes each, seconds since 1970-01-01 UTC, high byte first), 4 bytes reserved.
    /// </summary>
    internal class HistoryAlarmSubscriber : ISyncSubscriber
    {
        /// <summary>
        /// Number of history entries the device returns per data read. The chunk loop reads (count
        /// / 12) full chunks plus one more when there is a remainder, e.g. 30 new entries gives 2
        /// full reads and 1 partial read.
        /// </summary>
        private const int ENTRIES_PER_TRANSACTION = 12;

        private const int ENTRY_SIZE = 16;

        /// <summary>The context entry of ALARMHISTORYDATA that selects the chunk of the range read.</summary>
        public const string ChunkContextKey = "Adm.AlarmHistoryChunk";

        private readonly DiagnosticsSession _session;
        private bool _sequenceRunning;
        private bool _repeatSequence;
        private bool _resetAfterSequenceFinished;
        private readonly EAdmTime _mode;
        private readonly ArrayList _historyList = new ArrayList();
        /// <summary>
        /// Counter up to which the entries are read, or -1 when nothing has been read yet. With -1
        /// the next read starts at index 0; otherwise it starts at this counter.
        /// </summary>
        private int _lastAHCounter = -1;
        private int _rangeStart;
        private int _rangeCount;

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
            // Only value or flag changes with secure segment and enabled states are handled while
            // the device is connected. Any other sender that gets this far asks for the history
            // to be reset.
            if (_session.CommunicationInformation.ConnectionState.Value == EConnectionState.Connected)
                if (reason.ValueChanged || reason.FlagsChanged)
                    if (!_session.UIMode.SegmentId.IsInsecure && !_session.UIMode.Enabled.IsInsecure)
                        if (sender == _session.UIMode.SegmentId || sender == _session.UIMode.Enabled || 
                            sender == _session.AlarmHistoryManagement.D_AH_LAST_COUNTER)              
                        {
                            // A change during a running sequence is never handled directly. It
                            // only sets a flag that the running sequence checks between its
                            // steps.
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
                                _sequenceRunning = true;
                                Sequence_ReadAlarmHistory(new SequenceContext(_session.SequenceDomain));
                            }                                
                            else                            
                                _repeatSequence = true;
                        }
                        // (a clear asked for changes the command's value; the pass's own write of
                        // it changes only its flags, and resetting there would start the pass anew)
                        else if (reason.ValueChanged)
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

        /// <summary>
        /// Asks the device for the next range of entries after the ones read (at most one chunk
        /// per communication container); the sequence goes on at position 3.
        /// </summary>
        private bool RequestRange(SequenceContext context)
        {
            int counter = _session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value;
            _rangeStart = Math.Max(_lastAHCounter, 0);
            _rangeCount = Math.Min(counter - _rangeStart, ENTRIES_PER_TRANSACTION * _session.AlarmHistory.Communication.Length);
            _session.AlarmHistoryManagement.A_AH_START_INDEX.Value = (ushort)_rangeStart;
            _session.AlarmHistoryManagement.A_AH_NUM_ENTRIES.Value = (ushort)_rangeCount;
            _session.ExplicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 0,
                _session.AlarmHistoryManagement.A_AH_START_INDEX, _session.AlarmHistoryManagement.A_AH_NUM_ENTRIES);
            return Wait(context, 3);
        }

        /// <summary>
        /// Reads the chunks of the range asked for: the full ones and one more for the remainder
        /// that does not fill a whole 12-entry chunk; the sequence goes on at position 4.
        /// </summary>
        private bool RequestChunks(SequenceContext context)
        {
            int chunks = (_rangeCount + ENTRIES_PER_TRANSACTION - 1) / ENTRIES_PER_TRANSACTION;
            IDataObjectBase[] dataObjects = new IDataObjectBase[chunks];
            for (int i = 0; i < chunks; i++)
            {
                ByteArrayDataObject chunk = _session.AlarmHistory.Communication[i].CommunicationDataObject;
                chunk.SetContextEntry(ChunkContextKey, new U8Value((byte)i));
                dataObjects[i] = chunk;
            }
            _session.ExplicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0, dataObjects);
            return Wait(context, 4);
        }

        private static bool Wait(SequenceContext context, int position)
        {
            context.Yield();
            if (context.WaitForResponse(position))
                return true;
            context.BreakAfterYield = true;
            return false;
        }

        private void AddEntries()
        {
            for (int i = 0; i < _rangeCount; i++)
            {
                byte[] data = _session.AlarmHistory.Communication[i / ENTRIES_PER_TRANSACTION].CommunicationDataObject.Value;
                int offset = (i % ENTRIES_PER_TRANSACTION) * ENTRY_SIZE;
                if (data == null || data.Length < offset + ENTRY_SIZE)
                    break;
                _historyList.Add(new AlarmHistorySessionItem((ushort)(data[offset] << 8 | data[offset + 1]), data[offset + 2],
                    (enumAlarmHistoryCategory)data[offset + 3], U32(data, offset + 4), U32(data, offset + 8)));
            }
        }

        private static uint U32(byte[] data, int offset)
        {
            return (uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3]);
        }

        /// <summary>
        /// A pass: the clear command is written (a pending clear reaches the device), the counter
        /// read, the entries after the ones read asked for and read range by range, and the shown
        /// list replaced once all are read. A change noticed during a pass causes a full new pass
        /// after the current one ends; a pending reset leaves the pass at its next step and starts
        /// a new one from index 0.
        /// </summary>
        private void Sequence_ReadAlarmHistory_Impl_5D1C0A2E(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 4)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            int position = context.ExecutionPosition;
            while (true)
            {
                if (position > 0 && !_resetAfterSequenceFinished && !context.ExecutionResult.IsSuccessful())
                {
                    Log.Error(this, "Reading the alarm history failed: " + context.ExecutionResult.Result.ResponseCode.Message);
                    _session.AlarmHistory.AlarmHistoryList.IsSourceSynchronized = false;
                    _repeatSequence = false;
                    position = 5;
                }
                else if (position > 0 && _resetAfterSequenceFinished)
                {
                    _lastAHCounter = -1;
                    _historyList.Clear();
                    position = 0;
                }
                switch (position)
                {
                    case 0:
                        _repeatSequence = false;
                        _resetAfterSequenceFinished = false;
                        _session.ExplicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _session.AlarmHistoryManagement.C_AH_CLEAR);
                        if (Wait(context, 1))
                            return;
                        position = 1;
                        continue;
                    case 1:
                        _session.ExplicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), _session.AlarmHistoryManagement.D_AH_LAST_COUNTER);
                        if (Wait(context, 2))
                            return;
                        position = 2;
                        continue;
                    case 2:
                        // A counter lower than the one already read means the device history was
                        // reset, so reading starts again from index 0.
                        if (_session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value < _lastAHCounter)
                        {
                            _lastAHCounter = -1;
                            _historyList.Clear();
                        }
                        break;
                    case 3:
                        if (RequestChunks(context))
                            return;
                        position = 4;
                        continue;
                    case 4:
                        AddEntries();
                        // This is advanced only after a range has been read completely. An
                        // aborted pass leaves it where it was, so the next pass starts from
                        // the same point.
                        _lastAHCounter = _rangeStart + _rangeCount;
                        break;
                }

                if (position == 2 || position == 4)
                {
                    // Reads ranges until the local counter matches the device counter.
                    if (Math.Max(_lastAHCounter, 0) != _session.AlarmHistoryManagement.D_AH_LAST_COUNTER.Value)
                    {
                        if (RequestRange(context))
                            return;
                        position = 3;
                        continue;
                    }
                    Log.Debug(this, "Read alarm history from " + _session.General.Tag.Value);
                    // The shown list is replaced only once the whole history has been read
                    // without a reset.
                    _session.AlarmHistory.AlarmHistoryList.Value = (AlarmHistorySessionItem[])_historyList.ToArray(typeof(AlarmHistorySessionItem));
                    _session.AlarmHistory.AlarmHistoryList.IsSourceSynchronized = true;
                }

                // The pass is repeated while _repeatSequence was set during it.
                if (_repeatSequence)
                {
                    position = 0;
                    continue;
                }
                _sequenceRunning = false;
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                return;
            }
        }

        [SequenceImplementationFound]
        private void Sequence_ReadAlarmHistory_Proxy_5D1C0A2E(SequenceContext context)
        {
            Sequence_ReadAlarmHistory_Impl_5D1C0A2E(context);
        }

        [Sequence(ExecutionContext = SeqCtx.Any, Programmers = "Dev Team", Originators  =  "Jane Doe", 
           Reviewers = "John Roe")]
        void Sequence_ReadAlarmHistory(SequenceContext context)
        {
            context.ContextInformation.SequenceFunction = new SequenceFunction(Sequence_ReadAlarmHistory_Proxy_5D1C0A2E);
            CoRoutine.ExecuteSequence(context);
        }
    }
}

using System;
using Briririx.Adm.DeviceModel.DmaStructure.Container.HistoryExport;
using Briririx.Services.History.Writer;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Container.HistoryExport
{
    /// <summary>
    /// The history download (Sequence_HistoryDownload): first the device's last history index and
    /// the values the history file names (product code, serial number, software revision, fieldbus
    /// type, history period) are read, then the entries from the last history index backwards, at
    /// most NumberOfEntries of them (and, with ExportUntilReboot, up to the entry that marks the
    /// last reboot). Each entry is read through the explicit communication as its system, segment
    /// and node group history data objects, each with its history request settings in its context
    /// ("Adm.HistorySettings": the entry's index, segment 0 for the system, else the one-based
    /// segment, the one-based first node of a node group and the count of its nodes), and added to
    /// a history writer. It ends with the response parameters the StartHistoryExport sequence
    /// reads: the history revision of the data and the writer, or on failure the main and detail
    /// status texts.
    /// </summary>
    public partial class HistoryExportContainer
    {
        private HistoryWriter _downloadWriter;
        private HWSystemHandler _downloadSystemHandler;
        private HWSegmentHandler _downloadSegmentHandler;
        private HWNodeHandler _downloadNodeHandler;
        private ushort _downloadIndex;
        private uint _downloadCount;
        private uint _downloadRead;
        private byte _downloadRevision;

        private IDataObjectBase[] HistoryDataObjects()
        {
            IDataObjectBase[] dataObjects = new IDataObjectBase[2 + HISTORYDATA_Nodes.Length];
            dataObjects[0] = HISTORYDATA_System;
            dataObjects[1] = HISTORYDATA_Segment;
            for (int i = 0; i < HISTORYDATA_Nodes.Length; i++)
                dataObjects[2 + i] = HISTORYDATA_Nodes[i].HistoryData;
            return dataObjects;
        }

        /// <summary>
        /// Asks for the entry at _downloadIndex; the sequence goes on at position 2 with the answer.
        /// </summary>
        private bool RequestHistoryEntry(SequenceContext context)
        {
            IDataObjectBase[] dataObjects = HistoryDataObjects();
            byte segment = (byte)(_segmentId + 1);
            HISTORYDATA_System.SetContextEntry(ModbusCommunicationContext.KeyHistorySettings, new ModbusCommunicationContext.HistorySettings(_downloadIndex, 0, 0, 1));
            HISTORYDATA_Segment.SetContextEntry(ModbusCommunicationContext.KeyHistorySettings, new ModbusCommunicationContext.HistorySettings(_downloadIndex, segment, 0, 1));
            for (int i = 0; i < HISTORYDATA_Nodes.Length; i++)
                HISTORYDATA_Nodes[i].HistoryData.SetContextEntry(ModbusCommunicationContext.KeyHistorySettings,
                    new ModbusCommunicationContext.HistorySettings(_downloadIndex, segment, (byte)(i * NODES_PER_READ + 1), NODES_PER_READ));
            return RequestRead(context, 2, dataObjects);
        }

        /// <summary>Reads the data objects; the sequence goes on at the position with the answer.</summary>
        private bool RequestRead(SequenceContext context, int position, params IDataObjectBase[] dataObjects)
        {
            _explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0, dataObjects);
            context.Yield();
            if (context.WaitForResponse(position))
                return true;
            context.BreakAfterYield = true;
            return false;
        }

        private void Sequence_HistoryDownload_Impl_08310144(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition == 0)
            {
                BreakIfRequested(context);
                DbC.RequireMemberNotNull(this, _explicitCommServer);
                if (RequestRead(context, 1, _dataObjectLastHistoryIndex, _dataObjectProductCode, _dataObjectSerialNumber, _dataObjectSwRevision, _dataObjectFieldbusType, _dataObjectHistoryPeriod))
                    return;
            }

            if (context.ExecutionPosition <= 1)
            {
                if (!context.ExecutionResult.IsSuccessful())
                {
                    context.SetSequenceResult(new CoDIAException("History download failed"), new object[] { _errMsgFailed, _errMsgFailed_ErrorOccured });
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                _newExportDate = DateTime.Now;
                _downloadWriter = new HistoryWriter(_deviceTag, _dataObjectProductCode.Value, _segmentTag, _dataObjectSerialNumber.Value,
                    _dataObjectFieldbusType.Value.ToString(), _newExportDate, _dataObjectHistoryPeriod.Value, _dataObjectSwRevision.Value,
                    _dataObjectDtmInformationVersion.Value, new AdmHistoryRevisionHandler());
                _downloadSystemHandler = _downloadWriter.getNewSystemHandler();
                _downloadSegmentHandler = _downloadWriter.getNewSegmentHandler();
                _downloadNodeHandler = _downloadWriter.getNewNodeHandler();
                _downloadIndex = _dataObjectLastHistoryIndex.Value;
                _downloadCount = NumberOfEntries.Value;
                _downloadRead = 0;
                _downloadRevision = 0;
                CommandContainer.Progress.Value = CommandContainer.Progress.Min;

                if (_downloadCount > 0 && RequestHistoryEntry(context))
                    return;
            }

            bool more = _downloadCount > 0;
            while (more)
            {
                if (!context.ExecutionResult.IsSuccessful())
                {
                    context.SetSequenceResult(new CoDIAException("History download failed"), new object[] { _errMsgFailed, _errMsgFailed_ErrorOccured });
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                HWContext entry = _downloadWriter.getNewEntry(_downloadIndex);
                HWSystemContext system = _downloadSystemHandler.Add(HISTORYDATA_System.Value, entry, false, ExportUntilReboot.Value ? (HWHandler.StopHandlerDelegate)RebootStopHandler : null);
                if (_downloadRead == 0)
                    _downloadRevision = system.HistoryRevision;
                HWSegmentContext segment = _downloadSegmentHandler.Add(_segmentId, HISTORYDATA_Segment.Value, system);
                for (int i = 0; i < HISTORYDATA_Nodes.Length; i++)
                {
                    byte[] nodesData = HISTORYDATA_Nodes[i].HistoryData.Value;
                    HandleNodesData(_downloadNodeHandler, nodesData, segment, (byte)(i * NODES_PER_READ), NODES_PER_READ, nodesData.Length / NODES_PER_READ, null);
                }
                _downloadRead++;
                CommandContainer.Progress.Value = Math.Min(_downloadRead, CommandContainer.Progress.Max);

                if (_cancelPending)
                {
                    context.SetSequenceResult(new CoDIAException("History download canceled"), new object[] { _errMsgFailed, _errMsgFailed_Canceled });
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                // the entry that marks the reboot is the last one exported; index 0 is the oldest
                more = !system.IsStopRequestPending && _downloadRead < _downloadCount && _downloadIndex > 0;
                if (more)
                {
                    _downloadIndex--;
                    if (RequestHistoryEntry(context))
                        return;
                }
            }

            context.SetSequenceResult(CoDIAException.Success, new object[] { (uint)_downloadRevision, _downloadWriter });
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
    }
}

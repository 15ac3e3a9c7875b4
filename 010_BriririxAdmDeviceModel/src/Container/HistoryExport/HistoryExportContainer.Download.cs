using System;
using Briririx.Adm.DeviceModel.DmaStructure.Container.HistoryExport;
using Briririx.Services.History.Writer;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Container.HistoryExport
{
    /// <summary>
    /// The history download (Sequence_HistoryDownload): the entries from the device's last history
    /// index backwards, at most NumberOfEntries of them (and, with ExportUntilReboot, up to the
    /// entry that marks the last reboot). Each entry is read through the explicit communication
    /// as its system, segment and node group history data objects, the entry's index in their
    /// context ("Adm.HistoryIndex"), and added to a history writer. It ends with the response
    /// parameters the StartHistoryExport sequence reads: the history revision of the data and the
    /// writer, or on failure the main and detail status texts.
    /// </summary>
    public partial class HistoryExportContainer
    {
        /// <summary>The context entry of the history data objects that selects the entry read.</summary>
        public const string HistoryIndexContextKey = "Adm.HistoryIndex";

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
        /// Asks for the entry at _downloadIndex; the sequence goes on at position 1 with the answer.
        /// </summary>
        private bool RequestHistoryEntry(SequenceContext context)
        {
            IDataObjectBase[] dataObjects = HistoryDataObjects();
            foreach (IDataObjectBase dataObject in dataObjects)
                ((DataObjectBase)dataObject).SetContextEntry(HistoryIndexContextKey, new U16Value(_downloadIndex));
            _explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0, dataObjects);
            context.Yield();
            if (context.WaitForResponse(1))
                return true;
            context.BreakAfterYield = true;
            return false;
        }

        private void Sequence_HistoryDownload_Impl_08310144(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition == 0)
            {
                BreakIfRequested(context);
                DbC.RequireMemberNotNull(this, _explicitCommServer);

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

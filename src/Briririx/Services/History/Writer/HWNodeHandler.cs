/*
 * Writes one node's history record. Raw bytes, given directly or as hex text, are queued and
 * handed with the enclosing segment context to the inherited AddInternal, and the resulting node
 * row is stamped with the node index. The node element layout for a revision comes from the shared
 * HistoryRevisionHandler.
 */
namespace Briririx.Services.History.Writer
{
    using System;
    using System.Collections;

    using Briririx.Services.CommonLibrary;
    using Briririx.Services.History.DataTypes;

    public class HWNodeHandler : HWHandler
    {
        public HWNodeHandler(HistoryDataSet.NodeDataDataTable baseTable, HistoryDataSet.NodeElementDataTable elementTable, HistoryRevisionHandler revElementHandler)
            : base(baseTable, elementTable, revElementHandler)
        {
        }

        protected void Add(UInt16 nodeIndex, string hexString, HWSegmentContext ctx, StopHandlerDelegate stopHandler)
        {
            Add(nodeIndex, HexEncoder.GetBytes(hexString), ctx, stopHandler);
        }

        public void Add(UInt16 nodeIndex, byte[] byteArray, HWSegmentContext ctx, StopHandlerDelegate stopHandler = null)
        {
            Queue dataQueue = new Queue(byteArray);
            // The as cast yields null when AddInternal returns no row or a row of another type; in
            // that case the node index is not written.
            HistoryDataSet.NodeDataRow currentEntry = AddInternal(ctx, dataQueue, stopHandler) as HistoryDataSet.NodeDataRow;

            if (currentEntry != null)
                currentEntry.Index = nodeIndex;
        }

        protected override HistoryDataElement[] GetHistoryRevisionElementsInternal(byte revision)
        {
            return m_revElementHandler.GetNodeHistoryRevisionElements(revision); ;
        }
    }
}

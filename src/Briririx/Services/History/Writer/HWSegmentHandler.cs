/*
 * Writes one segment's history record from bytes or hex text and stamps the resulting segment row
 * with its index. It returns a new HWSegmentContext carrying the system context, the index and
 * that row, so node records for this segment can be added under it with HWNodeHandler.
 */
namespace Briririx.Services.History.Writer
{
    using System;
    using System.Collections;

    using Briririx.Services.CommonLibrary;
    using Briririx.Services.History.DataTypes;

    public class HWSegmentHandler : HWHandler
    {
        public HWSegmentHandler(HistoryDataSet.SegmentDataDataTable baseTable, HistoryDataSet.SegmentElementDataTable elementTable, HistoryRevisionHandler revElementHandler)
            : base(baseTable, elementTable, revElementHandler)
        {
        }

        public HWSegmentContext Add(UInt16 segmentIndex, string hexString, HWSystemContext ctx, StopHandlerDelegate stopHandler)
        {
            return Add(segmentIndex, HexEncoder.GetBytes(hexString), ctx, stopHandler);
        }

        public HWSegmentContext Add(UInt16 segmentIndex, byte[] byteArray, HWSystemContext ctx, StopHandlerDelegate stopHandler = null)
        {
            Queue dataQueue = new Queue(byteArray);
            HistoryDataSet.SegmentDataRow currentEntry = AddInternal(ctx, dataQueue, stopHandler) as HistoryDataSet.SegmentDataRow;
            currentEntry.Index = segmentIndex;
            return new HWSegmentContext(ctx, segmentIndex, currentEntry);
        }

        /// <summary>
        /// Returns the segment element layout registered for the revision, or null when the
        /// revision handler has no entry for it.
        /// </summary>
        protected override HistoryDataElement[] GetHistoryRevisionElementsInternal(byte revision)
        {
            return m_revElementHandler.GetSegmentHistoryRevisionElements(revision);
        }
    }
}

/*
 * Writes the system part of a history entry. It picks the history revision and parses the bytes
 * through the inherited AddInternal inside a fresh HWSystemContext. When the revision handler
 * reports sync-time support, it appends a computed E_SYNC_TIME element to the new row. The
 * sync-time calculator is built from the first row and kept in the handler, so later Add calls on
 * the same instance build on it and the order of calls matters.
 */
namespace Briririx.Services.History.Writer
{
    using System.Collections;
    using System.Data;
    using System.Globalization;
    using Briririx.Services.History.DataTypes;
    using Briririx.Services.History.Reader;
    using Briririx.Services.CommonLibrary;
    
    public class HWSystemHandler : HWHandler
    {
        private readonly uint _expDate;
        private readonly uint _tPeriod;
        /// <summary>
        /// Created lazily by AddSyncTime from the first row's actual time together with the export
        /// date and period, then reused for every later row of this handler.
        /// </summary>
        private HWSyncTimeHandler _syncTimeHdl;

        public HWSystemHandler(HistoryDataSet.SystemDataDataTable baseTable, HistoryDataSet.SystemElementDataTable elementTable, HistoryRevisionHandler revElementHandler, uint expDate, uint hisPeriod)
            : base(baseTable, elementTable, revElementHandler)
        {
            _expDate = expDate;
            _tPeriod = hisPeriod;
            _syncTimeHdl = null;
        }

        public HWSystemContext Add(string hexString, HWContext ctx, bool compatibilityModeEnabled, StopHandlerDelegate stopHandler)
        {
            return Add(HexEncoder.GetBytes(hexString), ctx, compatibilityModeEnabled, stopHandler);
        }

        public HWSystemContext Add(byte[] byteArray, HWContext ctx, bool compatibilityModeEnabled = false, StopHandlerDelegate stopHandler = null)
        {
            // Compatibility mode forces revision 1. Otherwise the revision is the byte at
            // HISTORY_REVISION_INDEX: index 2 in { 0x10, 0x20, 0x03 } gives revision 3, and an
            // array too short for that index throws IndexOutOfRangeException.
            byte revision;
            if (compatibilityModeEnabled)
                revision = 1;
            else
                revision = byteArray[m_revElementHandler.HISTORY_REVISION_INDEX];

            // The whole array, revision byte included, is queued for parsing.
            Queue dataQueue = new Queue(byteArray);
            HWSystemContext systemContext = new HWSystemContext(ctx, revision);
            DataRow currentRow = AddInternal(systemContext, dataQueue, stopHandler);

            if (m_revElementHandler.D_LAST_TIME_SYNC_Supported)
                AddSyncTime(currentRow as HistoryDataSet.SystemDataRow);
            
            return systemContext;
        }

        private void AddSyncTime(HistoryDataSet.SystemDataRow row)
        {
            HistoryDataElement e = new HistoryDataElement("E_SYNC_TIME", new HT_U32(), HistoryDataElement.Mask.ACT);
            HWComplexDataElement syncTimeData = new HWComplexDataElement(e);
            HRSystem hrSystem = new HRSystem(row);
            if (_syncTimeHdl == null)
                _syncTimeHdl = new HWSyncTimeHandler(_expDate, hrSystem.ActualTime, _tPeriod);

            uint eSyncTime; 
            // Calc reads the row's actual time, last sync time and reboot flag, and its output is
            // attached as a new element under this row in invariant-culture text.
            _syncTimeHdl.Calc(hrSystem.ActualTime, hrSystem.LastTimeSync, hrSystem.Rebooted, out eSyncTime);
            syncTimeData.attach(m_elementTable, row, eSyncTime.ToString(CultureInfo.InvariantCulture), "","");
        }

        protected override HistoryDataElement[] GetHistoryRevisionElementsInternal(byte revision)
        {
            return m_revElementHandler.GetSystemHistoryRevisionElements(revision);
        }
    }
}

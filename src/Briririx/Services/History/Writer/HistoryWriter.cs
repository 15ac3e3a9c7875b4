/*
 * Builds and exports a history data set. One constructor wraps an existing HistoryDataSet; the
 * other creates a new one and fills its single InfoData row with header elements. Callers then
 * take an entry context from getNewEntry and fresh system, segment and node handlers, which all
 * write into the same set and share the one revision handler. The result is read back as XML text
 * or written to a file. getNewSystemHandler reads the export date and history period back from the
 * first InfoData row, so that row must exist before it is called.
 */
namespace Briririx.Services.History.Writer
{
    using System;
    using System.Data;
    using System.Globalization;

    using Briririx.Services.CommonLibrary;
    using Briririx.Services.History.Reader;

    /// <summary>
    /// Writes a history file
    /// </summary>
    public class HistoryWriter
    {
        private readonly HistoryRevisionHandler m_revisionHandler;

        private readonly HistoryDataSet m_historyDataSet;

        public HistoryWriter(HistoryDataSet historyDataSet, HistoryRevisionHandler revisionHandler)
        {
            m_historyDataSet = historyDataSet;
            m_revisionHandler = revisionHandler;
        }

        /// <summary>
        /// Initializes a new instance of the HistoryWriter class. 
        /// </summary>
        public HistoryWriter(string dmaTag, string dmaType, string segmentTag, string serialNo, string fieldbusType,
                             DateTime exportDate, int period, string dmaRev, string dtmRev, HistoryRevisionHandler revisionHandler)
        {
            m_revisionHandler = revisionHandler;

            // Create HistoryDataSet object
            m_historyDataSet = new HistoryDataSet();
            m_historyDataSet.DataSetName = "HistoryDataSet";
            // Fixed en-US locale for the data set, independent of the machine culture.
            m_historyDataSet.Locale = new System.Globalization.CultureInfo("en-US");

            // Add data to InfoData table
            DataRow infoDataRow = m_historyDataSet.InfoData.NewRow();
            m_historyDataSet.InfoData.Rows.Add(infoDataRow);

            // The offset is the local wall time minus its UTC equivalent, in whole seconds. An
            // export date of 12:00 local in UTC+2 gives 10:00 UTC, a 2 hour span and an offset of
            // 7200. An exportDate already of Kind Utc converts to itself and gives 0, and
            // Math.Floor rounds fractional negative spans downward.
            DateTime localDate = exportDate.ToUniversalTime();
            TimeSpan span = exportDate - localDate;
            int offset = (int)Math.Floor(span.TotalSeconds);

            // The order of this array is the order in which the header rows land in InfoElement.
            // DATE stores the UTC time converted by ConvertUTCTimeToAdmTime, and numbers are
            // written in the invariant culture.
            HWSimpleDataElement[] dataElements = new HWSimpleDataElement[]
                                 {
                                     new HWSimpleDataElement("XML_REV", "2.0"),
                                     new HWSimpleDataElement("DMA_TAG", dmaTag),
                                     new HWSimpleDataElement("DMA_TYPE", dmaType),
                                     new HWSimpleDataElement("SEGMENT_TAG", segmentTag),
                                     new HWSimpleDataElement("SERIAL_NO", serialNo),
                                     new HWSimpleDataElement("FIELDBUS_TYPE", fieldbusType),
                                     new HWSimpleDataElement("DATE", CommonFunctions.ConvertUTCTimeToAdmTime(localDate)),
                                     new HWSimpleDataElement("DMA_FIRMWARE_REV", dmaRev),
                                     new HWSimpleDataElement("DTM_SOFTWARE_REV", dtmRev),
                                     new HWSimpleDataElement("HISTORY_PERIOD", period.ToString(CultureInfo.InvariantCulture)),
                                     new HWSimpleDataElement("TIME_ZONE_OFFSET", offset.ToString(CultureInfo.InvariantCulture))
                                 };
            // insert
            foreach (HWSimpleDataElement data in dataElements)
                data.add(m_historyDataSet.InfoElement, infoDataRow);
        }

        public string getXml()
        {
            return m_historyDataSet.GetXml();
        }

        public void writeXmlToFile(string filename)
        {
            m_historyDataSet.WriteXml(filename);
        }

        public HWNodeHandler getNewNodeHandler()
        {
            return new HWNodeHandler(m_historyDataSet.NodeData, m_historyDataSet.NodeElement, m_revisionHandler);
        }
        
        public HWSegmentHandler getNewSegmentHandler()
        {
            return new HWSegmentHandler(m_historyDataSet.SegmentData, m_historyDataSet.SegmentElement, m_revisionHandler);
        }

        /// <summary>
        /// Each call makes a new system handler with its own sync-time state, so one instance
        /// should be reused across entries to keep that state.
        /// </summary>
        public HWSystemHandler getNewSystemHandler()
        {
            // Get the stored time period. Always available at this stage.
            HRInfo hrInfo = new HRInfo(m_historyDataSet.InfoData[0]);
            // Convert.ToUInt32 throws if the stored date or period cannot be converted to an
            // unsigned 32-bit value.
            uint exportDate = Convert.ToUInt32(hrInfo.Date);
            uint tPeriod = Convert.ToUInt32(hrInfo.HistoryPeriod);

            // Return system handler
            return new HWSystemHandler(m_historyDataSet.SystemData, m_historyDataSet.SystemElement, m_revisionHandler, exportDate, tPeriod);
        }

        /// <summary>
        /// Adds an entry row with the given index and wraps it in a context whose stop flag starts
        /// false. The optional stopHandler sees the context and the row, and its return value
        /// becomes IsStopRequestPending.
        /// </summary>
        public HWContext getNewEntry(ushort index, HWHandler.StopHandlerDelegate stopHandler = null)
        {
            // Create a new history entry row
            DataRow entryDataRow = m_historyDataSet.Entry.AddEntryRow(index);

            // return a simple DataRowContext
            HWContext entryContext = new HWContext(index, entryDataRow, false);

            // STOPPOINT: check if this entries should not be parsed!
            if (stopHandler != null)
                entryContext.IsStopRequestPending = stopHandler(entryContext, entryDataRow);

            return entryContext;
        }

        public HistoryDataSet DataSet
        {
            get
            {
                return m_historyDataSet;
            }
        }
    }
}

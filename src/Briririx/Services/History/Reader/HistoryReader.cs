/*
 * Reads an XML history document into a typed data set and indexes its Entry rows by their
 * HistoryIndex value. The stream and string constructors load at once, while the parameterless one
 * leaves everything empty until load is called. Each load reads the XML, then clears both lookups
 * and rebuilds them from every row now in the Entry table: a table from HistoryIndex to row
 * position and a sorted list of the indexes. Entries and InfoEntries wrap the current rows in new
 * HREntry and HRInfo objects on each access.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Collections;
using System.Data;

namespace Briririx.Services.History.Reader
{
    public class HistoryReader
    {
        public delegate bool NodeFilterDelegate(int entryIndex, int segmentIndex, int nodeIndex, string nodeAddress);


        private readonly HistoryDataSet historyDataSet;
        /// <summary>
        /// Keys are boxed ushort HistoryIndex values and values are row positions in the Entry
        /// table, so lookups must also use ushort keys.
        /// </summary>
        private readonly Hashtable h2eHT; //HistoryIndex2EntryIndex
        /// <summary>
        /// Holds every loaded HistoryIndex, sorted ascending at the end of load.
        /// </summary>
        private readonly ArrayList hIndexList;

        public HistoryReader()
        {
            historyDataSet = new HistoryDataSet();
            historyDataSet.DataSetName = "HistoryDataSet";
            // A fixed locale keeps the data set's string comparisons independent of the machine's
            // culture.
            historyDataSet.Locale = new CultureInfo("en-US");

            h2eHT = new Hashtable();
            hIndexList = new ArrayList();
        }
    
        public HistoryReader(Stream stream)
            : this()
        {
            load(stream);
        }

        public HistoryReader(String xmlString)
            :this()
        {
            load(xmlString);
        }

        /// <summary>
        /// creates the entries for the history xml parser
        /// input = Stream
        /// </summary>
        public void load(Stream stream)
        {
            historyDataSet.ReadXml(stream);

            h2eHT.Clear();
            hIndexList.Clear();

            int entriesCount = historyDataSet.Entry.Rows.Count;

            // For rows with HistoryIndex 7, 3 and 5 this yields 7→0, 3→1 and 5→2 in the table, and
            // the list 3, 5, 7 after sorting.
            for (int i = 0; i < entriesCount; i++)
            {
                ushort hIndex = getHistoryIndex(i);
                // Hashtable.Add throws on a duplicate HistoryIndex in the loaded data, leaving the
                // list unsorted and partly filled.
                h2eHT.Add(hIndex, i); 
                hIndexList.Add(hIndex);
            }

            hIndexList.Sort();
        }

        /// <summary>
        /// creates the entries for the history xml parser
        /// input = xmlString
        /// </summary>
        public void load(String xmlString)
        {
            // Characters outside ASCII are turned into '?' bytes before the XML is parsed.
            MemoryStream xmlStream = new MemoryStream(AsciiStringToByteArray(xmlString));
            load(xmlStream);
        }

        public ushort getHistoryIndex(int entryIndex)
        {
            HistoryDataSet.EntryRow entryRow = (HistoryDataSet.EntryRow)historyDataSet.Entry.Rows[entryIndex];
            return entryRow.HistoryIndex;
        }

        public int historyIndex2entryIndex(ushort hIndex)
        {
            // An index not seen in the last load yields null from the table, and unboxing it
            // throws NullReferenceException.
            return (int) h2eHT[hIndex];
        }

        private static byte[] AsciiStringToByteArray(string str)
        {  
            System.Text.ASCIIEncoding encoding=new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        public HistoryDataSet DataSet
        {
            get
            {
                return historyDataSet;
            }
        }

        public HREntry[] Entries
        {
            get
            {
                ArrayList entries = new ArrayList();
                foreach (HistoryDataSet.EntryRow row in historyDataSet.Entry)
                    entries.Add(new HREntry(row));

                return entries.ToArray(typeof(HREntry)) as HREntry[];
            }
        }

        public HRInfo[] InfoEntries
        {
            get
            {
                ArrayList entries = new ArrayList();
                foreach (HistoryDataSet.InfoDataRow row in historyDataSet.InfoData)
                    entries.Add(new HRInfo(row));

                return entries.ToArray(typeof(HRInfo)) as HRInfo[];
            }
        }
    }
}

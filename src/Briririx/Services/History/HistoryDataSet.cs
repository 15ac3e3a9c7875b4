/*
 * Holds a history file as a typed ADO.NET DataSet of nine tables linked into a tree: the info row
 * with its tag/data rows, and entries, each with system rows and segment rows, segments with node
 * rows, and each record with its element rows. The constructor creates and registers every table,
 * then calls Nest once per parent/child pair. Nest asks the parent for its hidden auto-increment
 * key through HistoryDataTable.Id and adds a matching hidden column to the child. Row classes read
 * typed columns and reach their children by relation names of the form "Parent_Child" built in
 * Nest, so renaming a table breaks those lookups.
 */
namespace Briririx.Services.History
{
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// The data set of a history file: the info block (tag/data pairs) and the history entries.
    /// Each entry holds its system record and its segment records, each segment record its node
    /// records; every record holds its element rows (Tag, Unit, Min, Max, Act). Written and read
    /// as nested XML by HistoryWriter and HistoryReader.
    /// </summary>
    public class HistoryDataSet : DataSet
    {
        public HistoryDataSet()
        {
            // DataSetName becomes the root element name when the set is written as XML.
            DataSetName = "HistoryDataSet";

            InfoData = new InfoDataDataTable();
            InfoElement = new InfoElementDataTable();
            Entry = new EntryDataTable();
            SystemData = new SystemDataDataTable();
            SystemElement = new SystemElementDataTable();
            SegmentData = new SegmentDataDataTable();
            SegmentElement = new SegmentElementDataTable();
            NodeData = new NodeDataDataTable();
            NodeElement = new NodeElementDataTable();

            // Relations.Add needs both tables inside this set, so the tables must be added before
            // any Nest call.
            Tables.AddRange(new DataTable[] { InfoData, InfoElement, Entry, SystemData, SystemElement, SegmentData, SegmentElement, NodeData, NodeElement });

            // Each child table is nested under exactly one parent. Entry and SegmentData are
            // parents twice; their Id column is created on the first call and reused on the
            // second.
            Nest(InfoData, InfoElement);
            Nest(Entry, SystemData);
            Nest(SystemData, SystemElement);
            Nest(Entry, SegmentData);
            Nest(SegmentData, SegmentElement);
            Nest(SegmentData, NodeData);
            Nest(NodeData, NodeElement);
        }

        public InfoDataDataTable InfoData { get; private set; }
        public InfoElementDataTable InfoElement { get; private set; }
        public EntryDataTable Entry { get; private set; }
        public SystemDataDataTable SystemData { get; private set; }
        public SystemElementDataTable SystemElement { get; private set; }
        public SegmentDataDataTable SegmentData { get; private set; }
        public SegmentElementDataTable SegmentElement { get; private set; }
        public NodeDataDataTable NodeData { get; private set; }
        public NodeElementDataTable NodeElement { get; private set; }

        /// <summary>
        /// Links the child rows to their parent through a hidden id column, so that the XML nests
        /// them inside the parent's element and reading it back restores the link.
        /// </summary>
        private void Nest(HistoryDataTable parent, DataTable child)
        {
            // For Nest(SegmentData, NodeData) this adds "SegmentData_Id" to NodeData, the same
            // name as the parent key. Nesting the same pair twice would make Columns.Add throw a
            // duplicate-name error.
            string idName = parent.TableName + "_Id";
            DataColumn childId = child.Columns.Add(idName, typeof(int));
            // Hidden keeps the key out of the XML as an element or attribute, so the link is
            // carried only by the nesting.
            childId.ColumnMapping = MappingType.Hidden;
            // The relation name, e.g. "Entry_SystemData", is the exact string the row classes pass
            // to GetChildRows.
            DataRelation relation = Relations.Add(parent.TableName + "_" + child.TableName, parent.Id, childId);
            relation.Nested = true;
        }

        /// <summary>
        /// A table of the data set; its rows can be enumerated as rows of the table's row type.
        /// </summary>
        public abstract class HistoryDataTable : DataTable, IEnumerable
        {
            protected HistoryDataTable(string tableName)
                : base(tableName)
            {
            }

            /// <summary>
            /// The hidden key that the child rows refer to; created on the first relation.
            /// </summary>
            internal DataColumn Id
            {
                // Created lazily, so only parent tables get a key. InfoElement, SystemElement,
                // SegmentElement and NodeElement never do.
                get
                {
                    string idName = TableName + "_Id";
                    if (!Columns.Contains(idName))
                    {
                        DataColumn id = Columns.Add(idName, typeof(int));
                        // With seed 0 and the default step of 1, the first row added gets 0, the
                        // next 1, and so on; Unique and AllowDBNull false let it serve as the
                        // parent side of a relation.
                        id.AutoIncrement = true;
                        id.AutoIncrementSeed = 0;
                        id.ColumnMapping = MappingType.Hidden;
                        id.AllowDBNull = false;
                        id.Unique = true;
                    }
                    return Columns[idName];
                }
            }

            /// <summary>
            /// Yields DataRow objects, so a typed loop variable, e.g. foreach (SegmentDataRow r in
            /// table), casts each row.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            /// <summary>
            /// All five element values are stored as text; numeric use, such as HRSystem's time
            /// fields, parses Act on read.
            /// </summary>
            protected void AddElementColumns()
            {
                foreach (string name in new string[] { "Tag", "Unit", "Min", "Max", "Act" })
                    Columns.Add(name, typeof(string));
            }
        }

        public class InfoDataDataTable : HistoryDataTable
        {
            public InfoDataDataTable() : base("InfoData") { }

            public InfoDataRow this[int index]
            {
                // The cast holds because NewRowFromBuilder creates every row of this table as
                // InfoDataRow.
                get { return (InfoDataRow)Rows[index]; }
            }

            /// <summary>
            /// GetRowType sets the element type of row arrays such as those from GetChildRows; the
            /// array casts in EntryRow and SegmentDataRow depend on it. NewRowFromBuilder makes
            /// NewRow and XML loading create the typed row.
            /// </summary>
            protected override Type GetRowType() { return typeof(InfoDataRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfoDataRow(builder); }
        }

        public class InfoElementDataTable : HistoryDataTable
        {
            public InfoElementDataTable()
                : base("InfoElement")
            {
                Columns.Add("Tag", typeof(string));
                Columns.Add("Data", typeof(string));
            }
        }

        public class EntryDataTable : HistoryDataTable
        {
            public EntryDataTable()
                : base("Entry")
            {
                Columns.Add("HistoryIndex", typeof(ushort));
            }

            /// <summary>
            /// NewRow returns an EntryRow through the override below, and adding it to Rows assigns
            /// the next Entry_Id.
            /// </summary>
            public EntryRow AddEntryRow(ushort historyIndex)
            {
                EntryRow row = (EntryRow)NewRow();
                row.HistoryIndex = historyIndex;
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Without these two overrides the casts to EntryRow and the array casts from parent
            /// rows would fail.
            /// </summary>
            protected override Type GetRowType() { return typeof(EntryRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EntryRow(builder); }
        }

        public class SystemDataDataTable : HistoryDataTable
        {
            public SystemDataDataTable()
                : base("SystemData")
            {
                Columns.Add("RawData", typeof(string));
            }

            protected override Type GetRowType() { return typeof(SystemDataRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SystemDataRow(builder); }
        }

        public class SystemElementDataTable : HistoryDataTable
        {
            public SystemElementDataTable() : base("SystemElement") { AddElementColumns(); }
        }

        public class SegmentDataDataTable : HistoryDataTable
        {
            public SegmentDataDataTable()
                : base("SegmentData")
            {
                Columns.Add("Index", typeof(ushort));
                Columns.Add("RawData", typeof(string));
            }

            protected override Type GetRowType() { return typeof(SegmentDataRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SegmentDataRow(builder); }
        }

        public class SegmentElementDataTable : HistoryDataTable
        {
            public SegmentElementDataTable() : base("SegmentElement") { AddElementColumns(); }
        }

        public class NodeDataDataTable : HistoryDataTable
        {
            public NodeDataDataTable()
                : base("NodeData")
            {
                Columns.Add("Index", typeof(ushort));
                Columns.Add("RawData", typeof(string));
            }

            protected override Type GetRowType() { return typeof(NodeDataRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NodeDataRow(builder); }
        }

        public class NodeElementDataTable : HistoryDataTable
        {
            public NodeElementDataTable() : base("NodeElement") { AddElementColumns(); }
        }

        public class InfoDataRow : DataRow
        {
            internal InfoDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// InfoElement has no row type of its own, so these are plain DataRows.
            /// </summary>
            public DataRow[] GetInfoElementRows() { return GetChildRows("InfoData_InfoElement"); }
        }

        public class EntryRow : DataRow
        {
            internal EntryRow(DataRowBuilder builder) : base(builder) { }

            public ushort HistoryIndex
            {
                // Unboxing throws InvalidCastException if the column holds DBNull; rows from
                // AddEntryRow always have a value.
                get { return (ushort)this["HistoryIndex"]; }
                set { this["HistoryIndex"] = value; }
            }

            /// <summary>
            /// Several system rows are possible here; HREntry.System uses only the first.
            /// </summary>
            public SystemDataRow[] GetSystemDataRows() { return (SystemDataRow[])GetChildRows("Entry_SystemData"); }
            public SegmentDataRow[] GetSegmentDataRows() { return (SegmentDataRow[])GetChildRows("Entry_SegmentData"); }
        }

        public class SystemDataRow : DataRow
        {
            internal SystemDataRow(DataRowBuilder builder) : base(builder) { }

            public string RawData
            {
                // The as cast turns DBNull into null.
                get { return this["RawData"] as string; }
                set { this["RawData"] = value; }
            }

            public DataRow[] GetSystemElementRows() { return GetChildRows("SystemData_SystemElement"); }
        }

        public class SegmentDataRow : DataRow
        {
            internal SegmentDataRow(DataRowBuilder builder) : base(builder) { }

            public ushort Index
            {
                // Throws like HistoryIndex if Index was never set.
                get { return (ushort)this["Index"]; }
                set { this["Index"] = value; }
            }

            public string RawData
            {
                get { return this["RawData"] as string; }
                set { this["RawData"] = value; }
            }

            public DataRow[] GetSegmentElementRows() { return GetChildRows("SegmentData_SegmentElement"); }
            /// <summary>
            /// Relies on GetRowType of NodeDataDataTable for the array cast to succeed.
            /// </summary>
            public NodeDataRow[] GetNodeDataRows() { return (NodeDataRow[])GetChildRows("SegmentData_NodeData"); }
        }

        public class NodeDataRow : DataRow
        {
            internal NodeDataRow(DataRowBuilder builder) : base(builder) { }

            public ushort Index
            {
                get { return (ushort)this["Index"]; }
                set { this["Index"] = value; }
            }

            public string RawData
            {
                get { return this["RawData"] as string; }
                set { this["RawData"] = value; }
            }

            public DataRow[] GetNodeElementRows() { return GetChildRows("NodeData_NodeElement"); }
        }
    }
}

// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Collections.ReadOnlyDataRowList), which
// cannot be had here: a fixed list of data rows (e.g. the rows of a group in their sorted order).
using System.Collections;
using System.Collections.Generic;

namespace Xceed.Grid.Collections
{
    public class ReadOnlyDataRowList : IEnumerable
    {
        private readonly List<DataRow> _rows;

        public ReadOnlyDataRowList(IEnumerable<DataRow> rows)
        {
            _rows = new List<DataRow>(rows);
        }

        public int Count { get { return _rows.Count; } }
        public DataRow this[int index] { get { return _rows[index]; } }

        public bool Contains(DataRow row)
        {
            return _rows.Contains(row);
        }

        public int IndexOf(DataRow row)
        {
            return _rows.IndexOf(row);
        }

        public IEnumerator GetEnumerator()
        {
            return _rows.GetEnumerator();
        }
    }
}

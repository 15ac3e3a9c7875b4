// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Collections.DataRowList): the data rows of a grid.
namespace Xceed.Grid
{
    public class DataRowList : System.Collections.Generic.IEnumerable<DataRow>
    {
        private readonly GridControl _grid;

        internal DataRowList(GridControl grid)
        {
            _grid = grid;
        }

        public int Count
        {
            get { return _grid.DataRowsInternal.Count; }
        }

        public DataRow this[int index]
        {
            get { return (DataRow)_grid.DataRowsInternal[index]; }
        }

        /// <summary>Adds a row made from the grid's data row template (a bare row when it has none).</summary>
        public DataRow AddNew()
        {
            DataRow row = _grid.DataRowTemplate != null ? _grid.DataRowTemplate.CreateFromTemplate() : new DataRow();
            if (_grid.DataRowTemplate == null)
            {
                foreach (Column column in _grid.Columns)
                {
                    DataCell cell = new DataCell();
                    cell.Initialize(column.FieldName);
                    row.Cells.Add(cell);
                }
            }
            _grid.DataRowsInternal.Add(row);
            _grid.OnDataRowsChanged();
            return row;
        }

        /// <summary>Takes the row out of the grid.</summary>
        public void Remove(DataRow row)
        {
            _grid.DataRowsInternal.Remove(row);
            _grid.OnDataRowsChanged();
        }

        public void Clear()
        {
            _grid.DataRowsInternal.Clear();
            _grid.OnDataRowsChanged();
        }

        public int IndexOf(DataRow row)
        {
            return _grid.DataRowsInternal.IndexOf(row);
        }

        public System.Collections.Generic.IEnumerator<DataRow> GetEnumerator()
        {
            foreach (Row row in _grid.DataRowsInternal)
            {
                yield return (DataRow)row;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

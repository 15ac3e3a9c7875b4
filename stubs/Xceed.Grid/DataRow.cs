// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.DataRow): a row of data; the grid's data
// row template is one, and AddNew makes each new row from it.
namespace Xceed.Grid
{
    public class DataRow : CellRow
    {
        private bool _editing;

        public bool IsBeingEdited
        {
            get { return _editing; }
        }

        public void BeginEdit()
        {
            _editing = true;
        }

        public void EndEdit()
        {
            _editing = false;
            Invalidate();
        }

        internal override void CellValueChanged()
        {
            if (!_editing)
            {
                Invalidate();
            }
        }

        /// <summary>A new row with a cell for each cell of this (template) row.</summary>
        internal DataRow CreateFromTemplate()
        {
            DataRow row = new DataRow();
            foreach (Cell templateCell in Cells)
            {
                DataCell cell = new DataCell();
                cell.Initialize(templateCell.FieldName);
                cell.Template = templateCell;
                row.Cells.Add(cell);
            }
            return row;
        }
    }
}

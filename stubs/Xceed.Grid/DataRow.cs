// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.DataRow): a row of data; the grid's data
// row template is one, and AddNew makes each new row from it.
namespace Xceed.Grid
{
    public class DataRow : CellRow
    {
        /// <summary>Where the row's cells stand up and down.</summary>
        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>A new row with a cell for each cell of this (template) row.</summary>
        /// <summary>A new, empty row of the template's class.</summary>
        protected virtual DataRow CreateInstance()
        {
            return new DataRow();
        }

        /// <summary>A new cell of this row's class for the field.</summary>
        protected virtual Cell CreateCell(string fieldName)
        {
            DataCell cell = new DataCell();
            cell.Initialize(fieldName);
            return cell;
        }

        internal DataRow CreateFromTemplate()
        {
            DataRow row = CreateInstance();
            foreach (Cell templateCell in Cells)
            {
                Cell cell = row.CreateCell(templateCell.FieldName);
                cell.Template = templateCell;
                row.Cells.Add(cell);
            }
            return row;
        }
    }
}

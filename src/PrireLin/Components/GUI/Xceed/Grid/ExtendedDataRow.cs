namespace PrireLin.Components.GUI.Xceed.Grid
{
    /// <summary>
    /// A data row (template) of an extended grid: the rows made from it are extended rows of
    /// extended cells.
    /// </summary>
    public class ExtendedDataRow : global::Xceed.Grid.DataRow
    {
        /// <summary>The row's cell of the column.</summary>
        public ExtendedDataCell this[global::Xceed.Grid.Column column]
        {
            get { return (ExtendedDataCell)Cells[column.FieldName]; }
        }

        protected override global::Xceed.Grid.DataRow CreateInstance()
        {
            return new ExtendedDataRow();
        }

        protected override global::Xceed.Grid.Cell CreateCell(string fieldName)
        {
            ExtendedDataCell cell = new ExtendedDataCell();
            cell.Initialize(fieldName);
            return cell;
        }
    }
}

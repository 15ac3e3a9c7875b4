// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Collections.CellList): the cells of a row,
// by position (the column's Index) or by field name.
using System.Collections.ObjectModel;

namespace Xceed.Grid
{
    public class CellList : Collection<Cell>
    {
        private readonly CellRow _row;

        internal CellList(CellRow row)
        {
            _row = row;
        }

        protected override void InsertItem(int index, Cell item)
        {
            item.ParentRow = _row;
            base.InsertItem(index, item);
        }

        public Cell this[string fieldName]
        {
            get
            {
                foreach (Cell cell in this)
                {
                    if (cell.FieldName == fieldName)
                    {
                        return cell;
                    }
                }
                return null;
            }
        }
    }
}

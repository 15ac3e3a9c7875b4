// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Collections.ColumnList): the columns of a grid.
using System.Collections.ObjectModel;

namespace Xceed.Grid
{
    public class ColumnList : Collection<Column>
    {
        private readonly GridControl _grid;

        internal ColumnList(GridControl grid)
        {
            _grid = grid;
        }

        protected override void InsertItem(int index, Column item)
        {
            item.GridControl = _grid;
            base.InsertItem(index, item);
        }

        public Column this[string fieldName]
        {
            get
            {
                foreach (Column column in this)
                {
                    if (column.FieldName == fieldName)
                    {
                        return column;
                    }
                }
                return null;
            }
        }
    }
}

// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Collections.SortedColumnList): the columns a
// grid sorts its data rows by, the first one first; each sorts by its SortDirection (None as Ascending).
using System.Collections.ObjectModel;

namespace Xceed.Grid
{
    public class SortedColumnList : Collection<Column>
    {
        private readonly GridControl _grid;

        internal SortedColumnList(GridControl grid)
        {
            _grid = grid;
        }

        public void AddRange(Column[] columns)
        {
            foreach (Column column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, Column item)
        {
            base.InsertItem(index, item);
            _grid.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _grid.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _grid.Invalidate();
        }
    }
}

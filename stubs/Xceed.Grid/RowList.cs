// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Collections.RowList): the header, footer or
// group rows of a grid.
using System.Collections.ObjectModel;

namespace Xceed.Grid
{
    public class RowList : Collection<Row>
    {
        internal RowList(GridControl grid)
        {
            Grid = grid;
        }

        internal GridControl Grid { get; private set; }

        protected override void InsertItem(int index, Row item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
            if (Grid != null)
            {
                Grid.Invalidate();
            }
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            if (Grid != null)
            {
                Grid.Invalidate();
            }
        }
    }
}

// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.CellRow): a row made of cells.
using System.ComponentModel;

namespace Xceed.Grid
{
    public abstract class CellRow : Row, ISupportInitialize
    {
        private readonly CellList _cells;

        protected CellRow()
        {
            _cells = new CellList(this);
        }

        public CellList Cells
        {
            get { return _cells; }
        }

        internal virtual void CellValueChanged()
        {
            Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

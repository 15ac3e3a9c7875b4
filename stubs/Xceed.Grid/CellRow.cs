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

        /// <summary>Raised when the value of one of the row's cells changed.</summary>
        public event System.EventHandler CellValueChanged;

        internal void OnCellValueChanged()
        {
            RepaintCellValue();
            if (CellValueChanged != null)
            {
                CellValueChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>Shows a changed cell value.</summary>
        internal virtual void RepaintCellValue()
        {
            if (!IsBeingEdited)
            {
                Invalidate();
            }
        }

        /// <summary>Whether the row is between BeginEdit and EndEdit (its cell changes are shown at EndEdit).</summary>
        public bool IsBeingEdited { get; private set; }

        public void BeginEdit()
        {
            IsBeingEdited = true;
        }

        public void EndEdit()
        {
            IsBeingEdited = false;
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

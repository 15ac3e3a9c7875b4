using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;

namespace PrireLin.Components.GUI.Xceed.Grid
{
    /// <summary>
    /// A data cell of an extended grid's rows; its CellAdapter fills it.
    /// </summary>
    public class ExtendedDataCell : global::Xceed.Grid.DataCell
    {
        private CellAdapterBase _cellAdapter;

        public virtual CellAdapterBase CellAdapter
        {
            get { return _cellAdapter; }
            set
            {
                _cellAdapter = value;
                if (value != null)
                {
                    value.AssignedCell = this;
                }
            }
        }

        /// <summary>The colours the cell adapter gives the cell (the cell's own colours).</summary>
        public System.Drawing.Color CellAdapterBackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public System.Drawing.Color CellAdapterForeColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        /// <summary>The text colour back to the grid's.</summary>
        public void ResetCellAdapterForeColor()
        {
            ForeColor = System.Drawing.Color.Empty;
        }

        /// <summary>The cell whose background this one takes.</summary>
        public global::Xceed.Grid.Cell BackColorMasterCell { get; set; }
    }
}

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

        /// <summary>The cell whose background this one takes.</summary>
        public global::Xceed.Grid.Cell BackColorMasterCell { get; set; }
    }
}

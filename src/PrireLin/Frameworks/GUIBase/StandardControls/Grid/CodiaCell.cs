using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid
{
    /// <summary>
    /// A cell of a Codia grid row. Its data lies at its row's path followed by its column's and
    /// then its own DataPath (each where set); its CellAdapter fills it from that data.
    /// </summary>
    public class CodiaCell : ExtendedDataCell, IDataPathProvider, IDataStateProvider
    {
        public DataPath DataPath { get; set; }

        public bool DataPathValid { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>The width of the line above the cell (-1: the grid's own, 0: none).</summary>
        public int TopBorder { get; set; } = -1;

        /// <summary>The width of the line below the cell (-1: the grid's own, 0: none).</summary>
        public int BottomBorder { get; set; } = -1;

        public CodiaColumn ParentColumn
        {
            get
            {
                CodiaRow row = ParentRow as CodiaRow;
                return row != null && row.Grid != null ? row.Grid.InnerGridControl.Columns[FieldName] as CodiaColumn : null;
            }
        }

        public DataPath FullDataPath
        {
            get
            {
                CodiaRow row = ParentRow as CodiaRow;
                DataPath rowPath = row != null ? row.FullDataPath : null;
                CodiaColumn column = ParentColumn;
                DataPath columnPath = column != null ? column.DataPath : null;
                DataPath own = columnPath != null && DataPath != null ? columnPath.Append(DataPath) : DataPath ?? columnPath;
                if (rowPath == null)
                {
                    return own;
                }
                return own != null ? rowPath.Append(own) : rowPath;
            }
        }

        public override CellAdapterBase CellAdapter
        {
            get { return base.CellAdapter; }
            set
            {
                base.CellAdapter = value;
                if (value != null)
                {
                    CodiaRow row = ParentRow as CodiaRow;
                    if (row != null && row.Grid != null)
                    {
                        row.Grid.ConnectCell(this);
                    }
                }
            }
        }
    }
}

using System;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid
{
    /// <summary>
    /// A column of a Codia grid; its DataPath (below the row's path) selects the data its cells
    /// show where a cell names no path of its own.
    /// </summary>
    public class CodiaColumn : global::Xceed.Grid.Column
    {
        public CodiaColumn(string fieldName, Type dataType)
        {
            Initialize(fieldName, dataType);
        }

        public DataPath DataPath { get; set; }

        public bool DataPathValid { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>Shows the column only while its data says so (registered with the control manager, or connected by the grid).</summary>
        public GridElementVisibilityController ColumnController { get; set; }

        /// <summary>The width of the line right of the column's cells (0: none).</summary>
        public CellBorderStyle CellRightBorder { get; set; } = CellBorderStyle.Solid;

        /// <summary>The line left of the column's cells (None: none).</summary>
        public CellBorderStyle CellLeftBorder { get; set; } = CellBorderStyle.Solid;
    }
}

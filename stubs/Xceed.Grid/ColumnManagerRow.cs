// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.ColumnManagerRow): the row of column titles.
namespace Xceed.Grid
{
    public class ColumnManagerRow : CellRow
    {
        /// <summary>Whether the row shows the splitter after the fixed columns.</summary>
        public ShowFixedColumnSplitter ShowFixedColumnSplitter { get; set; }

        /// <summary>Whether the columns can be dragged to another place.</summary>
        public bool AllowColumnReorder { get; set; } = true;

        /// <summary>Whether the keyboard moves the current cell through the row's cells.</summary>
        public bool AllowCellNavigation { get; set; } = true;

        /// <summary>Lets the column titles wrap onto several lines.</summary>
        public bool WordWrap { get; set; }

        /// <summary>Whether the columns can be resized by dragging their edges.</summary>
        public bool AllowColumnResize { get; set; } = true;

        /// <summary>Whether a click on a title sorts the rows by that column.</summary>
        public bool AllowSort { get; set; } = true;
    }
}

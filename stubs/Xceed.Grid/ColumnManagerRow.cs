// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.ColumnManagerRow): the row of column titles.
namespace Xceed.Grid
{
    public class ColumnManagerRow : CellRow
    {
        /// <summary>Whether the row shows the splitter after the fixed columns.</summary>
        public ShowFixedColumnSplitter ShowFixedColumnSplitter { get; set; }
    }
}

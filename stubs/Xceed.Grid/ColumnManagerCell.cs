// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.ColumnManagerCell): the title cell of a column.
namespace Xceed.Grid
{
    public class ColumnManagerCell : Cell
    {
        /// <summary>Whether the title cell is shown.</summary>
    }
}

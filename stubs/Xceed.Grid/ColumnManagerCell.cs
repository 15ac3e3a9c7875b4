// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.ColumnManagerCell): the title cell of a column.
namespace Xceed.Grid
{
    public class ColumnManagerCell : Cell
    {
    }
}

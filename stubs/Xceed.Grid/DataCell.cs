// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.DataCell): a cell of a data row.
namespace Xceed.Grid
{
    public class DataCell : Cell
    {
    }
}

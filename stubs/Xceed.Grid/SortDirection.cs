// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.SortDirection): how a column sorts its rows.
namespace Xceed.Grid
{
    public enum SortDirection
    {
        None,
        Ascending,
        Descending
    }
}

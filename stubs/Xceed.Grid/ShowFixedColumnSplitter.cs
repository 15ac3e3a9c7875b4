// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.ShowFixedColumnSplitter): whether a column
// manager row shows the splitter after the fixed columns.
namespace Xceed.Grid
{
    public enum ShowFixedColumnSplitter
    {
        Never,
        Visible,
        WhenRowsFixed,
        AfterFixedColumns = Visible,
        OnVisibleFrozenColumnDependent = WhenRowsFixed
    }
}

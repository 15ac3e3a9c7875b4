// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.GroupManagerRow): the title row of a group;
// TitleFormat's %ColumnTitle% and %GroupTitle% are replaced by the grouping column's title and value.
namespace Xceed.Grid
{
    public class GroupManagerRow : Row
    {
        public string TitleFormat { get; set; }
    }
}

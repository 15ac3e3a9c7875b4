// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.GroupByRow): the row that shows by which
// columns the grid groups.
namespace Xceed.Grid
{
    public class GroupByRow : Row
    {
        /// <summary>Whether lines join the grouping columns shown.</summary>
        public bool ShowTreeLine { get; set; }
    }
}

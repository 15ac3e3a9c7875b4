// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Group): a group template; the grid groups
// its data rows by the value of the GroupBy column.
namespace Xceed.Grid
{
    public class Group
    {
        private readonly RowList _headerRows = new RowList(null);
        private readonly Margin _sideMargin = new Margin();

        public string GroupBy { get; set; }

        public RowList HeaderRows
        {
            get { return _headerRows; }
        }

        public Margin SideMargin
        {
            get { return _sideMargin; }
        }
    }
}

// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.VerticalAlignment): where a cell's content stands up and down.
namespace Xceed.Grid
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }
}

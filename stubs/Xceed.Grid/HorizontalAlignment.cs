// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.HorizontalAlignment): where a cell's content stands across it.
namespace Xceed.Grid
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}

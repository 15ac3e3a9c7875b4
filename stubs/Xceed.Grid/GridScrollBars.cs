// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.GridScrollBars): which scroll bars a grid may show.
namespace Xceed.Grid
{
    public enum GridScrollBars
    {
        Vertical,
        ForcedVertical
    }
}

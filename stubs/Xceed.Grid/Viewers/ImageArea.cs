// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Viewers.ImageArea), which cannot be had here:
// where in a cell a viewer draws the value's image beside its text.
namespace Xceed.Grid.Viewers
{
    public enum ImageArea
    {
        Left,
        Right,
        Center
    }
}

// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.AutoHeightMode), which cannot be had here: how
// a row's height follows its cells' content (None: the fixed height; Height: the tallest fitted cell).
namespace Xceed.Grid
{
    public enum AutoHeightMode
    {
        None,
        Height,
        AllContent = Height,
        AutoHeight = Height,
        CachedMaximum = Height,
        CellContent = Height,
        CurrentOnly = Height,
        DynamicRows = Height,
        UseCurrentCell = Height,
        Minimum = None
    }
}

// Stand-in for the Xceed Editors for .NET library (Xceed.Editors.EnhancedBorderStyle), which cannot be had
// here: the border an editor control draws around its text area.
namespace Xceed.Editors
{
    public enum EnhancedBorderStyle
    {
        None,
        FixedSingle,
        Fixed3D
    }
}

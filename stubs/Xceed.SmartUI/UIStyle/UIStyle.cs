// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.UIStyle.UIStyle), which cannot be had here:
// the look a smart control is drawn in; the stand-in draws every style plainly.
namespace Xceed.SmartUI.UIStyle
{
    public enum UIStyle
    {
        WindowsClassic,
        Windows98,
        WindowsXP
    }
}

// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem),
// which cannot be had here: a separator between the entries of a smart menu.
namespace Xceed.SmartUI.Controls.MenuBar
{
    public class SeparatorMenuItem : SmartItem
    {
    }
}

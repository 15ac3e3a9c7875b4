// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.ToolBar.SeparatorTool),
// which cannot be had here: a separator between the buttons of a smart tool bar.
namespace Xceed.SmartUI.Controls.ToolBar
{
    public class SeparatorTool : SmartItem
    {
    }
}

// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.ToolBar.Tool), which cannot
// be had here: a button of a smart tool bar; a click raises its Click.
namespace Xceed.SmartUI.Controls.ToolBar
{
    public class Tool : SmartItem
    {
        public Tool()
        {
        }

        public Tool(string text)
            : base(text)
        {
        }
    }
}

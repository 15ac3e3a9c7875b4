// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.MenuBar.MenuItem), which
// cannot be had here: an entry of a smart menu; a click raises its Click.
namespace Xceed.SmartUI.Controls.MenuBar
{
    public class MenuItem : SmartItem
    {
        public MenuItem()
        {
        }

        public MenuItem(string text)
            : base(text)
        {
        }
    }
}

// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.ToolBar.MenuTool), which
// cannot be had here: a tool bar button that drops down its Items as a menu; a click on one of them
// raises that item's Click, and the closing of the menu raises DropDownClosed.
using System;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.ToolBar
{
    public class MenuTool : Tool
    {
        public MenuTool()
        {
        }

        public MenuTool(string text)
            : base(text)
        {
        }

        public event EventHandler DropDownClosed;

        protected override void OnClick(SmartItemClickEventArgs e)
        {
            base.OnClick(e);
            Control owner = ParentSmartControl;
            if (owner == null) return;
            var menu = new ContextMenuStrip();
            foreach (SmartItem item in Items)
            {
                if (!item.Visible) continue;
                if (item is MenuBar.SeparatorMenuItem || item is SeparatorTool)
                {
                    menu.Items.Add(new ToolStripSeparator());
                    continue;
                }
                SmartItem clicked = item;
                var entry = new ToolStripMenuItem(item.Text, item.Image, (s, a) => clicked.PerformClick());
                entry.Enabled = item.Enabled;
                menu.Items.Add(entry);
            }
            menu.Closed += (s, a) => { if (DropDownClosed != null) DropDownClosed(this, EventArgs.Empty); };
            menu.Show(owner, owner.PointToClient(Cursor.Position));
        }
    }
}

// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.TreeView.SmartTreeView),
// which cannot be had here: a smart control whose items are tree nodes, shown indented under their parents.
using System.ComponentModel;

namespace Xceed.SmartUI.Controls.TreeView
{
    public class SmartTreeView : SmartControl
    {
        public SmartTreeView()
        {
        }

        public SmartTreeView(IContainer container)
            : base(container)
        {
        }
    }
}

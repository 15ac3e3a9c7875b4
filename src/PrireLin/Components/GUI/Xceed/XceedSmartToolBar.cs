using System.ComponentModel;
using global::Xceed.SmartUI.Controls.ToolBar;

namespace PrireLin.Components.GUI.Xceed
{
    /// <summary>The SmartUI tool bar the framework's controls put their tools on.</summary>
    public class XceedSmartToolBar : SmartToolBar
    {
        public XceedSmartToolBar()
        {
        }

        public XceedSmartToolBar(IContainer container)
            : base(container)
        {
        }
    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// An <see cref="AdvancedTabControlBase"/> with its tabs in a row above the pages.
    /// </summary>
    public class AdvancedTabControl : AdvancedTabControlBase
    {
        private const int StripHeight = 26;
        private const int MenuButtonWidth = 18;

        public AdvancedTabControl()
        {
            Padding = new Padding(0, StripHeight, 0, 0);
        }

        protected override Rectangle MenuButtonBounds
        {
            get { return new Rectangle(Width - MenuButtonWidth - 2, 4, MenuButtonWidth, StripHeight - 8); }
        }

        protected override IList<KeyValuePair<AdvancedTabPageBase, Rectangle>> LayoutTabs(Graphics g)
        {
            var tabs = new List<KeyValuePair<AdvancedTabPageBase, Rectangle>>();
            int x = 0;
            foreach (AdvancedTabPageBase page in VisibleTabs())
            {
                int width = TextRenderer.MeasureText(g, page.Text, new Font(Font, FontStyle.Bold)).Width + 12;
                if (page.Image != null)
                    width += StripHeight;
                tabs.Add(new KeyValuePair<AdvancedTabPageBase, Rectangle>(page, new Rectangle(x, 0, width, StripHeight - 1)));
                x += width;
            }
            return tabs;
        }
    }
}

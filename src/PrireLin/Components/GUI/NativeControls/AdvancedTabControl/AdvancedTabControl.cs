/*
 * Lays the tabs out in one row along the top of the control, inside the top padding that the
 * constructor reserves for the strip. LayoutTabs places the visible tabs left to right, pinned
 * ones first, and the base class uses these rectangles both to paint and to find the tab under a
 * click. Spacer tabs only leave a gap, perhaps with a line, and can never be selected.
 */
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
            // The base DisplayRectangle subtracts this padding, so pages dock below the strip.
            Padding = new Padding(0, StripHeight, 0, 0);
        }

        /// <summary>The widest a tab may be (0: as its text needs); longer texts end in an ellipsis.</summary>
        public int MaximumTabWidth { get; set; }

        protected override bool IsSelectable(AdvancedTabPageBase page)
        {
            return base.IsSelectable(page) && !(page is AdvancedSpacerTab);
        }

        protected override void PaintTab(Graphics g, AdvancedTabPageBase page, Rectangle bounds, bool selected)
        {
            var spacer = page as AdvancedSpacerTab;
            if (spacer == null)
            {
                base.PaintTab(g, page, bounds, selected);
                return;
            }
            if (spacer.ShowLine)
            {
                // Centred in the gap: a 12 px spacer at x 100 gets its line at x 106, inset 4 px
                // at top and bottom.
                int x = bounds.X + bounds.Width / 2;
                g.DrawLine(SystemPens.ControlDark, x, bounds.Y + 4, x, bounds.Bottom - 4);
            }
        }

        protected override Rectangle MenuButtonBounds
        {
            // With a width of 300: x = 300 - 18 - 2 = 280, y 4, height 26 - 8 = 18.
            get { return new Rectangle(Width - MenuButtonWidth - 2, 4, MenuButtonWidth, StripHeight - 8); }
        }

        protected override IList<KeyValuePair<AdvancedTabPageBase, Rectangle>> LayoutTabs(Graphics g)
        {
            var tabs = new List<KeyValuePair<AdvancedTabPageBase, Rectangle>>();
            int x = 0;
            foreach (AdvancedTabPageBase page in VisibleTabs())
            {
                var spacer = page as AdvancedSpacerTab;
                // Measured in bold, as the base PaintTab draws the selected caption, so selecting
                // a tab does not change its width; 12 px is margin.
                int width = TextRenderer.MeasureText(g, page.Text, new Font(Font, FontStyle.Bold)).Width + 12;
                if (page.Image != null)
                    width += StripHeight;
                // Caps apply in order: the control's first, then the page's own; a spacer's width
                // overrides both.
                if (MaximumTabWidth > 0)
                    width = System.Math.Min(width, MaximumTabWidth);
                var tabPage = page as AdvancedTabPage;
                if (tabPage != null && tabPage.MaximumTabWidth > 0)
                    width = System.Math.Min(width, tabPage.MaximumTabWidth);
                if (spacer != null)
                    width = spacer.SpacerWidth;
                // Each tab starts where the previous one ended.
                tabs.Add(new KeyValuePair<AdvancedTabPageBase, Rectangle>(page, new Rectangle(x, 0, width, StripHeight - 1)));
                x += width;
            }
            return tabs;
        }
    }
}

/*
 * Stacks the tabs in a column at the left and keeps that strip clear of the pages through the
 * control's left padding. Spacer tabs take their own height, cannot be selected and draw at most a
 * separator line.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// An <see cref="AdvancedTabControlBase"/> with its tabs stacked in a strip left of the pages;
    /// <see cref="AdvancedVerticalSpacerTab"/> pages leave a gap in the strip.
    /// </summary>
    public class AdvancedVerticalTabControl : AdvancedTabControlBase
    {
        private const int TabHeight = 44;
        private int _tabStripWidth = 200;
        private int _tabWidth = 195;

        public AdvancedVerticalTabControl()
        {
            // Reserving the strip width plus one pixel on the left keeps docked pages right of the
            // strip: with 200 the pages start at x = 201.
            Padding = new Padding(_tabStripWidth + 1, 0, 0, 0);
        }

        /// <summary>
        /// Width of the strip that holds the tabs.
        /// </summary>
        public int TabStripWidth
        {
            get { return _tabStripWidth; }
            set
            {
                _tabStripWidth = value;
                // The padding must follow the width, or pages would cover or leave a gap beside
                // the strip.
                Padding = new Padding(value + 1, 0, 0, 0);
                Invalidate();
            }
        }

        /// <summary>
        /// Width of one tab in the strip.
        /// </summary>
        public int TabWidth
        {
            get { return _tabWidth; }
            set
            {
                _tabWidth = value;
                Invalidate();
            }
        }

        protected override Rectangle MenuButtonBounds
        {
            // An 18 by 18 square at the strip's bottom right, two pixels in from each edge: with a
            // 200 wide strip it spans x 180 to 198.
            get { return new Rectangle(_tabStripWidth - 20, Height - 20, 18, 18); }
        }

        protected override bool IsSelectable(AdvancedTabPageBase page)
        {
            return base.IsSelectable(page) && !(page is AdvancedVerticalSpacerTab);
        }

        protected override IList<KeyValuePair<AdvancedTabPageBase, Rectangle>> LayoutTabs(Graphics g)
        {
            var tabs = new List<KeyValuePair<AdvancedTabPageBase, Rectangle>>();
            int y = 2;
            // Tabs sit flush right in the strip: 200 - 195 leaves a 5 pixel margin on the left.
            int x = _tabStripWidth - _tabWidth;
            foreach (AdvancedTabPageBase page in VisibleTabs())
            {
                var spacer = page as AdvancedVerticalSpacerTab;
                int height = spacer != null ? spacer.SpacerHeight : TabHeight;
                tabs.Add(new KeyValuePair<AdvancedTabPageBase, Rectangle>(page, new Rectangle(x, y, _tabWidth, height)));
                // Two pixels between tabs: the first standard tab spans y 2 to 46, the next starts
                // at 48.
                y += height + 2;
            }
            return tabs;
        }

        protected override void PaintTab(Graphics g, AdvancedTabPageBase page, Rectangle bounds, bool selected)
        {
            var spacer = page as AdvancedVerticalSpacerTab;
            if (spacer == null)
            {
                base.PaintTab(g, page, bounds, selected);
                return;
            }
            if (spacer.ShowLine)
            {
                // The line runs through the gap's middle, inset 4 pixels at each end; without
                // ShowLine the gap stays blank.
                int y = bounds.Y + bounds.Height / 2;
                g.DrawLine(SystemPens.ControlDark, bounds.X + 4, y, bounds.Right - 4, y);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// A tab control whose pages (<see cref="AdvancedTabPageBase"/>) are its child controls. The tab
    /// strip is painted in the control's padding (top for the horizontal, left for the vertical kind),
    /// so the pages dock into the rest; only the selected page is visible. A click selects a tab; a
    /// middle click, or the close command of its context menu, closes a page that is not fixed.
    /// </summary>
    public abstract class AdvancedTabControlBase : Control, ISupportInitialize
    {
        private readonly AdvancedTabPageCollection _tabPages;
        private AdvancedTabPageBase _selectedTabPage;
        private AdvancedTabPageBase _preSelectedTabPage;
        private bool _initializing;
        private bool _showMenuButton;
        private AnchorStyles _tabPageBorders = AnchorStyles.None;

        /// <summary>
        /// Raised when a page is about to close; a handler may cancel it.
        /// </summary>
        public event TabPageCancelEventHandler TabPageClosing;

        /// <summary>
        /// Raised when another page has been selected.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>Raised when another page has been selected, with that page.</summary>
        public event TabPageEventHandler SelectedTabPageChanged;

        /// <summary>Raised when a page has been taken out of the control.</summary>
        public event TabPageEventHandler TabPageRemoved;

        protected AdvancedTabControlBase()
        {
            _tabPages = new AdvancedTabPageCollection(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public AdvancedTabPageCollection TabPages
        {
            get { return _tabPages; }
        }

        /// <summary>
        /// The page shown; null while the control has no selectable page.
        /// </summary>
        [Browsable(false)]
        public AdvancedTabPageBase SelectedTabPage
        {
            get { return _selectedTabPage; }
            set
            {
                if (value != null && (!_tabPages.Contains(value) || !IsSelectable(value)))
                    return;
                if (_selectedTabPage == value)
                    return;
                _selectedTabPage = value;
                foreach (AdvancedTabPageBase page in _tabPages)
                    page.Visible = page == _selectedTabPage;
                Invalidate();
                EventHandler handler = SelectedIndexChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
                TabPageEventHandler pageHandler = SelectedTabPageChanged;
                if (pageHandler != null)
                    pageHandler(this, new TabPageEventArgs(value));
            }
        }

        /// <summary>
        /// The page selected once initialization ends.
        /// </summary>
        public AdvancedTabPageBase PreSelectedTabPage
        {
            get { return _preSelectedTabPage; }
            set
            {
                _preSelectedTabPage = value;
                if (!_initializing && value != null)
                    SelectedTabPage = value;
            }
        }

        /// <summary>
        /// Offers the close command on the tabs (middle click, the tab's menu); on by default.
        /// </summary>
        public bool ShowCloseButton
        {
            get { return _showCloseButton; }
            set { _showCloseButton = value; }
        }

        private bool _showCloseButton = true;

        /// <summary>The same as <see cref="ShowCloseButton"/> (the name the diagnosis details use).</summary>
        public bool ShowTabCloseButtons
        {
            get { return _showCloseButton; }
            set { _showCloseButton = value; }
        }

        /// <summary>
        /// Shows a button at the end of the strip that lists the pages to select.
        /// </summary>
        public bool ShowMenuButton
        {
            get { return _showMenuButton; }
            set
            {
                _showMenuButton = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The sides of the page area that get a border line.
        /// </summary>
        public AnchorStyles TabPageBorders
        {
            get { return _tabPageBorders; }
            set
            {
                _tabPageBorders = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Whether the page area has a border line on all its sides (TabPageBorders all or none).
        /// </summary>
        public bool TabPageBorder
        {
            get { return _tabPageBorders != AnchorStyles.None; }
            set { TabPageBorders = value ? AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right : AnchorStyles.None; }
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            if (_preSelectedTabPage != null && _tabPages.Contains(_preSelectedTabPage))
                SelectedTabPage = _preSelectedTabPage;
            else if (_selectedTabPage == null)
                SelectedTabPage = FirstSelectable(null);
        }

        /// <summary>
        /// The rectangles of the visible tabs, in strip order.
        /// </summary>
        protected abstract IList<KeyValuePair<AdvancedTabPageBase, Rectangle>> LayoutTabs(Graphics g);

        /// <summary>
        /// The rectangle of the menu button (meaningful when <see cref="ShowMenuButton"/> is set).
        /// </summary>
        protected abstract Rectangle MenuButtonBounds { get; }

        protected virtual bool IsSelectable(AdvancedTabPageBase page)
        {
            return page.TabVisible && page.TabEnabled;
        }

        /// <summary>
        /// The visible pages, pinned ones first, each group in the order of the child controls.
        /// </summary>
        protected List<AdvancedTabPageBase> VisibleTabs()
        {
            var pinned = new List<AdvancedTabPageBase>();
            var others = new List<AdvancedTabPageBase>();
            foreach (AdvancedTabPageBase page in _tabPages)
            {
                if (!page.TabVisible)
                    continue;
                if (page.Pinned)
                    pinned.Add(page);
                else
                    others.Add(page);
            }
            pinned.AddRange(others);
            return pinned;
        }

        internal void OnTabPageClosing(TabPageCancelEventArgs e)
        {
            TabPageCancelEventHandler handler = TabPageClosing;
            if (handler != null)
                handler(this, e);
        }

        internal void OnTabVisibleChanged(AdvancedTabPageBase page)
        {
            if (page == _selectedTabPage && !IsSelectable(page))
                SelectedTabPage = FirstSelectable(page);
            else if (_selectedTabPage == null && !_initializing)
                SelectedTabPage = FirstSelectable(null);
            Invalidate();
        }

        private AdvancedTabPageBase FirstSelectable(AdvancedTabPageBase except)
        {
            foreach (AdvancedTabPageBase page in VisibleTabs())
                if (page != except && IsSelectable(page))
                    return page;
            return null;
        }

        /// <summary>
        /// The area the pages dock into: the client area less the padding that holds the tab strip
        /// (Mono's docking layout does not take the padding off by itself).
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle client = ClientRectangle;
                return new Rectangle(client.Left + Padding.Left, client.Top + Padding.Top,
                    Math.Max(0, client.Width - Padding.Horizontal), Math.Max(0, client.Height - Padding.Vertical));
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var page = e.Control as AdvancedTabPageBase;
            if (page == null)
                return;
            page.Visible = page == _selectedTabPage;
            if (_selectedTabPage == null && !_initializing && IsSelectable(page))
                SelectedTabPage = page;
            Invalidate();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control == _selectedTabPage)
            {
                _selectedTabPage = null;
                SelectedTabPage = FirstSelectable(null);
            }
            Invalidate();
            AdvancedTabPageBase page = e.Control as AdvancedTabPageBase;
            TabPageEventHandler handler = TabPageRemoved;
            if (page != null && handler != null)
                handler(this, new TabPageEventArgs(page));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_showMenuButton && MenuButtonBounds.Contains(e.Location))
            {
                ShowPageMenu(e.Location);
                return;
            }
            AdvancedTabPageBase page = TabAt(e.Location);
            if (page == null || !IsSelectable(page))
                return;
            if (e.Button == MouseButtons.Middle && !page.Fixed && _showCloseButton)
            {
                page.Close();
                return;
            }
            SelectedTabPage = page;
            if (e.Button == MouseButtons.Right && !page.Fixed && _showCloseButton)
            {
                var menu = new ContextMenuStrip();
                menu.Items.Add("Close", null, (s, a) => page.Close());
                menu.Show(this, e.Location);
            }
        }

        private void ShowPageMenu(Point location)
        {
            var menu = new ContextMenuStrip();
            foreach (AdvancedTabPageBase page in VisibleTabs())
            {
                if (!IsSelectable(page))
                    continue;
                AdvancedTabPageBase target = page;
                var item = new ToolStripMenuItem(page.Text, page.Image, (s, a) => SelectedTabPage = target);
                item.Checked = page == _selectedTabPage;
                menu.Items.Add(item);
            }
            menu.Show(this, location);
        }

        private AdvancedTabPageBase TabAt(Point location)
        {
            using (Graphics g = CreateGraphics())
            {
                foreach (KeyValuePair<AdvancedTabPageBase, Rectangle> tab in LayoutTabs(g))
                    if (tab.Value.Contains(location))
                        return tab.Key;
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            foreach (KeyValuePair<AdvancedTabPageBase, Rectangle> tab in LayoutTabs(g))
                PaintTab(g, tab.Key, tab.Value, tab.Key == _selectedTabPage);
            if (_showMenuButton)
            {
                Rectangle r = MenuButtonBounds;
                ControlPaint.DrawComboButton(g, r, ButtonState.Flat);
            }
            Rectangle area = DisplayRectangle;
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                if ((_tabPageBorders & AnchorStyles.Top) != 0)
                    g.DrawLine(pen, area.Left, area.Top - 1, area.Right, area.Top - 1);
                if ((_tabPageBorders & AnchorStyles.Left) != 0)
                    g.DrawLine(pen, area.Left - 1, area.Top, area.Left - 1, area.Bottom);
                if ((_tabPageBorders & AnchorStyles.Bottom) != 0)
                    g.DrawLine(pen, area.Left, area.Bottom, area.Right, area.Bottom);
                if ((_tabPageBorders & AnchorStyles.Right) != 0)
                    g.DrawLine(pen, area.Right, area.Top, area.Right, area.Bottom);
            }
        }

        /// <summary>
        /// Paints one tab: its image, caption and additional text.
        /// </summary>
        protected virtual void PaintTab(Graphics g, AdvancedTabPageBase page, Rectangle bounds, bool selected)
        {
            using (var back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                g.FillRectangle(back, bounds);
            g.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            int x = bounds.X + 4;
            if (page.Image != null)
            {
                int size = Math.Min(page.Image.Height, bounds.Height - 4);
                g.DrawImage(page.Image, x, bounds.Y + (bounds.Height - size) / 2, size, size);
                x += size + 4;
            }
            var textBounds = new Rectangle(x, bounds.Y + 2, bounds.Right - x - 2, bounds.Height - 4);
            string text = page.Text;
            if (!string.IsNullOrEmpty(page.AdditionalTabText) && page.AdditionalTabText.Trim().Length > 0)
                text += Environment.NewLine + page.AdditionalTabText;
            TextRenderer.DrawText(g, text, selected ? new Font(Font, FontStyle.Bold) : Font, textBounds, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}

// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.SmartControl), which cannot be had
// here: a plain owner-drawn control that shows its items and their expanded children as an indented
// list (one line an item, a +/- box before an item with children, image then text; disabled items
// grey). A click on the box or a double-click on the item expands or collapses it; a click on an
// enabled item selects it and raises its Click; the wheel and EnsureVisible scroll the lines; SuspendUpdate/ResumeUpdate hold the repaint while many items change.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI
{
    public class SmartControl : Control, ISupportInitialize
    {
        private const int Indent = 16;
        private readonly SmartItemCollection _items;
        private readonly List<KeyValuePair<SmartItem, int>> _lines = new List<KeyValuePair<SmartItem, int>>();
        private SmartItem _selectedItem;
        private int _suspendCount;
        private int _topLine;

        public SmartControl()
        {
            _items = new SmartItemCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
        }

        public SmartControl(IContainer container)
            : this()
        {
            if (container != null) container.Add(this);
        }

        public event EventHandler SelectedItemChanged;

        public SmartItemCollection Items { get { return _items; } }
        /// <summary>
        /// The style is only stored and never read in this stub, so the control paints the same
        /// whatever value is set, unlike SmartUI, whose controls draw themselves in the style
        /// given.
        /// </summary>
        public Xceed.SmartUI.UIStyle.UIStyle UIStyle { get; set; }

        public SmartItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem == value) return;
                _selectedItem = value;
                RefreshItems();
                OnSelectedItemChanged(EventArgs.Empty);
            }
        }

        public void SuspendUpdate()
        {
            _suspendCount++;
        }

        public void ResumeUpdate()
        {
            if (_suspendCount > 0) _suspendCount--;
            RefreshItems();
        }

        /// <summary>The visible item drawn at the point (client coordinates), null on empty space.</summary>
        public SmartItem GetItemAtPoint(Point point)
        {
            BuildLines();
            int line = point.Y / LineHeight + _topLine;
            return point.Y >= 0 && line < _lines.Count ? _lines[line].Key : null;
        }

        void ISupportInitialize.BeginInit()
        {
            SuspendUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            ResumeUpdate();
        }

        protected virtual void OnSelectedItemChanged(EventArgs e)
        {
            if (SelectedItemChanged != null) SelectedItemChanged(this, e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            SmartItem item = GetItemAtPoint(e.Location);
            if (item == null) return;
            int line = _lines.FindIndex(l => l.Key == item);
            int glyphX = 2 + _lines[line].Value * Indent;
            if (item.Items.Count > 0 && e.X >= glyphX && e.X < glyphX + Indent)
            {
                item.Expanded = !item.Expanded;
                return;
            }
            if (!item.Enabled) return;
            SelectedItem = item;
            item.PerformClick();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            SmartItem item = GetItemAtPoint(e.Location);
            if (item != null && item.Items.Count > 0) item.Expanded = !item.Expanded;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BuildLines();
            _topLine = Math.Max(0, Math.Min(_topLine, _lines.Count - 1));
            for (int i = _topLine; i < _lines.Count; i++)
            {
                SmartItem item = _lines[i].Key;
                int x = 2 + _lines[i].Value * Indent;
                var bounds = new Rectangle(0, (i - _topLine) * LineHeight, ClientSize.Width, LineHeight);
                if (item.Items.Count > 0)
                {
                    var box = new Rectangle(x + 2, bounds.Y + (LineHeight - 9) / 2, 8, 8);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
                    e.Graphics.DrawLine(SystemPens.ControlText, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
                    if (!item.Expanded) e.Graphics.DrawLine(SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                }
                x += Indent;
                Color fore = item.Enabled ? ForeColor : SystemColors.GrayText;
                if (item == _selectedItem)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                    fore = SystemColors.HighlightText;
                }
                if (item.Image != null)
                {
                    e.Graphics.DrawImage(item.Image, new Rectangle(x, bounds.Y + 1, LineHeight - 2, LineHeight - 2));
                    x += LineHeight;
                }
                TextRenderer.DrawText(e.Graphics, item.Text, Font, new Point(x, bounds.Y + 1), fore);
            }
            if (_items.Borders != null)
                using (var pen = new Pen(_items.Borders.Color))
                    e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            _topLine = Math.Max(0, _topLine - Math.Sign(e.Delta) * 3);
            Invalidate();
        }

        internal void ScrollIntoView(SmartItem item)
        {
            BuildLines();
            int line = _lines.FindIndex(l => l.Key == item);
            if (line < 0) return;
            int shown = Math.Max(1, ClientSize.Height / LineHeight);
            if (line < _topLine) _topLine = line;
            else if (line >= _topLine + shown) _topLine = line - shown + 1;
            Invalidate();
        }

        internal void RefreshItems()
        {
            if (_suspendCount == 0) Invalidate();
        }

        private int LineHeight
        {
            get { return Math.Max(Font.Height + 2, 18); }
        }

        private void BuildLines()
        {
            _lines.Clear();
            AddLines(_items, 0);
        }

        private void AddLines(SmartItemCollection items, int depth)
        {
            foreach (SmartItem item in items)
            {
                if (!item.Visible) continue;
                _lines.Add(new KeyValuePair<SmartItem, int>(item, depth));
                if (item.Expanded) AddLines(item.Items, depth + 1);
            }
        }
    }
}

/*
 * Draws a caption bar and holds a list of child controls below it. Clicking the caption flips
 * Collapsed, which hides or shows every item, saves or restores the height, lays out the group and
 * its parent, and raises StateChanged. Items join through ItemCollection, which also adds each one
 * to Controls, matches its visibility to the collapsed state and forces a layout. OnLayout sets
 * the height from PreferredHeight when sizing automatically or when collapsed, and with AutoLayout
 * stacks the items under the caption at full width inside SpecialPadding and their margins.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.XPExplorerBar
{
    /// <summary>
    /// A collapsible group of a task pane: a caption bar (a click on it collapses or expands the
    /// group where CanCollapse) over its items, which AutoLayout stacks one below the other.
    /// </summary>
    public class Expando : Panel, ISupportInitialize
    {
        /// <summary>
        /// Height in pixels of the caption strip; painting, click tests, PreferredHeight and layout
        /// all start from it.
        /// </summary>
        private const int CaptionHeight = 25;

        private readonly ItemCollection _items;
        private readonly ExpandoSettings _customSettings = new ExpandoSettings();
        private bool _collapsed;
        /// <summary>
        /// The height saved when collapsing. It is 0 until the first collapse, so expanding before
        /// then keeps the current height.
        /// </summary>
        private int _expandedHeight;

        public Expando()
        {
            _items = new ItemCollection(this);
            // By default the group can collapse; AutoLayout and SpecialGroup start false.
            CanCollapse = true;
            Animated = true;
            // Double buffering with all painting in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints the whole control on each resize because the caption and border span its
            // full width.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The group was collapsed or expanded.</summary>
        public event EventHandler StateChanged;

        /// <summary>
        /// Content serialization makes the designer write code that fills this existing collection
        /// rather than assigning a new one.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemCollection Items
        {
            get { return _items; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ExpandoSettings CustomSettings
        {
            get { return _customSettings; }
        }

        public ExpandoSizeMode SizeMode { get; set; }

        /// <summary>Whether the caption is drawn as the pane's main group.</summary>
        public bool SpecialGroup { get; set; }

        public bool CanCollapse { get; set; }

        /// <summary>Whether collapsing is animated (it is not here: the group changes at once).</summary>
        public bool Animated { get; set; }

        /// <summary>Whether the items are stacked one below the other.</summary>
        public bool AutoLayout { get; set; }

        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                // Setting the current value does nothing, and collapsing is refused while
                // CanCollapse is false; expanding is always allowed.
                if (value == _collapsed || (value && !CanCollapse))
                {
                    return;
                }
                if (value)
                {
                    // The height is saved before layout shrinks the group to the caption, so a
                    // later expand can restore it.
                    _expandedHeight = Height;
                }
                _collapsed = value;
                foreach (Control item in _items)
                {
                    item.Visible = !value;
                }
                // In AutoHeight mode OnLayout recomputes the height, so the saved height is
                // restored only in Manual mode.
                if (!value && _expandedHeight > 0 && SizeMode == ExpandoSizeMode.Manual)
                {
                    Height = _expandedHeight;
                }
                // The group's own layout resizes it first; the parent's layout then sees the new
                // height.
                PerformLayout();
                if (Parent != null)
                {
                    Parent.PerformLayout();
                }
                if (StateChanged != null)
                {
                    StateChanged(this, EventArgs.Empty);
                }
                Invalidate();
            }
        }

        /// <summary>The height of the caption and the items (the caption alone while collapsed).</summary>
        public int PreferredHeight
        {
            get
            {
                if (_collapsed)
                {
                    return CaptionHeight;
                }
                // Example: with padding of 4 at top and bottom, and two items 20 px high with
                // margins of 3 all round, the height is 25 + 8 + 2 × (20 + 6) = 85.
                int height = CaptionHeight + _customSettings.SpecialPadding.Vertical;
                foreach (Control item in _items)
                {
                    height += item.Height + item.Margin.Vertical;
                }
                return height;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The caption shows Text, so a new text needs a repaint.
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only clicks inside the caption strip toggle; clicks on the body below it do nothing
            // here.
            if (e.Y < CaptionHeight && CanCollapse)
            {
                Collapsed = !Collapsed;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // A collapsed group always shrinks to the caption height, whatever the size mode.
            if (SizeMode == ExpandoSizeMode.AutoHeight || _collapsed)
            {
                Height = PreferredHeight;
            }
            if (AutoLayout && !_collapsed)
            {
                Padding padding = _customSettings.SpecialPadding;
                // The first item starts below the caption and the top padding; each later one
                // starts after the previous item's height and its vertical margin.
                int y = CaptionHeight + padding.Top;
                foreach (Control item in _items)
                {
                    // Each item is stretched to the inner width, never below 0, and keeps its own
                    // height. Example: Width 200, padding of 4 left and right, and margins of 3
                    // give x = 7 and width 200 − 8 − 6 = 186.
                    item.SetBounds(padding.Left + item.Margin.Left, y + item.Margin.Top,
                        Math.Max(0, Width - padding.Horizontal - item.Margin.Horizontal), item.Height);
                    y += item.Height + item.Margin.Vertical;
                }
            }
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            // SpecialGroup switches the bar and its text to the active caption colours.
            using (Brush brush = new SolidBrush(SpecialGroup ? SystemColors.ActiveCaption : SystemColors.ControlLight))
            {
                e.Graphics.FillRectangle(brush, caption);
            }
            // A collapsible group prefixes the caption with "+ " while collapsed and "- " while
            // expanded. NoPrefix keeps an '&' in Text from becoming a mnemonic underline.
            TextRenderer.DrawText(e.Graphics, (CanCollapse ? (_collapsed ? "+ " : "- ") : string.Empty) + Text, new Font(Font, FontStyle.Bold),
                new Rectangle(6, 0, Width - 12, CaptionHeight), SpecialGroup ? SystemColors.ActiveCaptionText : SystemColors.ControlText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Nothing is deferred at BeginInit; EndInit lays the group out once the designer code has
        /// set all properties and items.
        /// </summary>
        public void EndInit()
        {
            PerformLayout();
        }

        /// <summary>The items of an expando (the controls shown in it, in order).</summary>
        public class ItemCollection : Collection<Control>
        {
            /// <summary>
            /// The back reference lets every insert and removal update the expando's Controls and
            /// layout.
            /// </summary>
            private readonly Expando _owner;

            internal ItemCollection(Expando owner)
            {
                _owner = owner;
            }

            /// <summary>Adds the items (each a control), as the designer code lists them.</summary>
            public void AddRange(object[] items)
            {
                // Each element must be a Control. Any other element throws InvalidCastException,
                // and the items already added stay in the collection.
                foreach (object item in items)
                {
                    Add((Control)item);
                }
            }

            public void AddRange(Control[] items)
            {
                foreach (Control item in items)
                {
                    Add(item);
                }
            }

            protected override void InsertItem(int index, Control item)
            {
                base.InsertItem(index, item);
                // Add and Insert both come through here, so every new item follows the current
                // state and is hidden while the group is collapsed.
                item.Visible = !_owner.Collapsed;
                // Adding the item to Controls makes it a child of the expando, so it is shown and
                // placed within it.
                _owner.Controls.Add(item);
                _owner.PerformLayout();
            }

            protected override void RemoveItem(int index)
            {
                // The control is taken out of Controls while this[index] still refers to it,
                // before the list drops it.
                _owner.Controls.Remove(this[index]);
                base.RemoveItem(index);
                // A new layout closes the gap left by the item and, in AutoHeight mode, shrinks
                // the group.
                _owner.PerformLayout();
            }
        }
    }
}

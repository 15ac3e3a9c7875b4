// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.SmartItem), which cannot be had here:
// an item of a smart control (tree node, tool, menu item) with its text, image, state and child items;
// a change of the item repaints the control that shows it.
using System;
using System.Drawing;

namespace Xceed.SmartUI
{
    public class SmartItem : System.ComponentModel.Component
    {
        private readonly SmartItemCollection _items;
        private string _text = string.Empty;
        private Image _image;
        private bool _enabled = true;
        private bool _visible = true;
        private bool _expanded = true;

        public SmartItem()
        {
            _items = new SmartItemCollection(this);
        }

        public SmartItem(string text)
            : this()
        {
            _text = text ?? string.Empty;
        }

        public event SmartItemClickEventHandler Click;
        public event EventHandler EnabledChanged;
        public event EventHandler VisibleChanged;
        /// <summary>Raised when the item's children were shown or hidden.</summary>
        public event EventHandler ExpandedChanged;

        public string Name { get; set; }
        public object Tag { get; set; }
        public string AccessibleDescription { get; set; }
        public SmartItemCollection Items { get { return _items; } }

        /// <summary>The collection that holds this item, null while it is in none.</summary>
        public SmartItemCollection ContainingCollection { get; internal set; }

        public SmartItem ParentItem
        {
            get { return ContainingCollection == null ? null : ContainingCollection.Owner; }
        }

        public int Index
        {
            get { return ContainingCollection == null ? -1 : ContainingCollection.IndexOf(this); }
        }

        /// <summary>The control that shows this item (through its ancestors), null if none.</summary>
        public SmartControl ParentSmartControl
        {
            get
            {
                if (ContainingCollection == null) return null;
                if (ContainingCollection.OwnerControl != null) return ContainingCollection.OwnerControl;
                return ParentItem == null ? null : ParentItem.ParentSmartControl;
            }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; Refresh(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Refresh(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                Refresh();
                if (EnabledChanged != null) EnabledChanged(this, EventArgs.Empty);
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                Refresh();
                if (VisibleChanged != null) VisibleChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Whether the item's children are shown under it.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value) return;
                _expanded = value;
                Refresh();
                if (ExpandedChanged != null) ExpandedChanged(this, EventArgs.Empty);
            }
        }
        public bool Selected
        {
            get { var c = ParentSmartControl; return c != null && c.SelectedItem == this; }
            set
            {
                var c = ParentSmartControl;
                if (c == null) return;
                if (value) c.SelectedItem = this;
                else if (c.SelectedItem == this) c.SelectedItem = null;
            }
        }

        /// <summary>Makes this item the selected item of the control that shows it.</summary>
        public void Select()
        {
            Selected = true;
        }

        /// <summary>Scrolls the control that shows this item until the item's line is in view.</summary>
        public void EnsureVisible()
        {
            var c = ParentSmartControl;
            if (c != null) c.ScrollIntoView(this);
        }

        /// <summary>Raises Click as a click by the user does (only while the item is enabled).</summary>
        public void PerformClick()
        {
            if (_enabled) OnClick(new SmartItemClickEventArgs(this));
        }

        protected virtual void OnClick(SmartItemClickEventArgs e)
        {
            if (Click != null) Click(this, e);
        }

        public override string ToString()
        {
            return _text;
        }

        internal void Refresh()
        {
            var c = ParentSmartControl;
            if (c != null) c.RefreshItems();
        }
    }
}

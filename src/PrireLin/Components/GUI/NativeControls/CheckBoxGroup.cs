/*
 * Shows a list of CheckBoxGroupItem objects as a stack of check boxes and keeps both sides in
 * step. The item collection calls ShowItems after each change, and an item's Checked setter calls
 * ItemCheckedChanged. A click on a box writes into the item behind it and comes back the same way,
 * so code and user changes both resync the boxes and raise CheckedChanged. The _showing flag,
 * shared by ShowItems and BoxCheckedChanged, keeps the boxes' own events from writing back while
 * they are being set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A column of check boxes, one per item, each checked on its own. CheckedChanged is raised for
    /// each item whose state changed, by the user or by code; CollectionGotFocus/CollectionLostFocus
    /// when the focus comes into the group's boxes or leaves them all.
    /// </summary>
    public class CheckBoxGroup : AdvancedPanel, ISupportInitialize
    {
        private readonly CheckBoxGroupItemCollection _items;
        private readonly List<CheckBox> _boxes = new List<CheckBox>();
        private FrameStyle _frameStyle;
        /// <summary>
        /// True only while ShowItems sets the boxes; box events raised in that span are not passed
        /// to any item.
        /// </summary>
        private bool _showing;

        public event CheckedChangedEventHandler CheckedChanged;

        public event EventHandler CollectionGotFocus;

        public event EventHandler CollectionLostFocus;

        public CheckBoxGroup()
        {
            _items = new CheckBoxGroupItemCollection(this);
            AutoSize = true;
            AutoSizeDirection = AutoSizeDirection.Vertical;
        }

        public CheckBoxGroupItemCollection Items
        {
            get { return _items; }
        }

        public FrameStyle FrameStyle
        {
            get { return _frameStyle; }
            set
            {
                _frameStyle = value;
                // One pixel of padding keeps the docked boxes off the border that OnPaint draws
                // for the Flat style.
                Padding = value == FrameStyle.Flat ? new Padding(1) : Padding.Empty;
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void ItemCheckedChanged(CheckBoxGroupItem item)
        {
            // Resyncs first, so the boxes already show the new state when handlers run.
            ShowItems();
            CheckedChangedEventHandler handler = CheckedChanged;
            if (handler != null)
            {
                // IndexOf gives the first position, so an item added twice reports the earlier
                // one.
                handler(this, new CheckedChangedEventArgs(_items.IndexOf(item)));
            }
        }

        /// <summary>Brings the boxes in line with the items.</summary>
        internal void ShowItems()
        {
            _showing = true;
            SuspendLayout();
            // Surplus boxes go from the end; the rest are reused by position and get their item in
            // the loop below.
            while (_boxes.Count > _items.Count)
            {
                CheckBox last = _boxes[_boxes.Count - 1];
                _boxes.RemoveAt(_boxes.Count - 1);
                Controls.Remove(last);
                last.Dispose();
            }
            while (_boxes.Count < _items.Count)
            {
                CheckBox box = new CheckBox();
                box.AutoSize = true;
                // Docking lays out the front control last, so each new box, brought to front,
                // lands under the earlier ones and the boxes read in item order.
                box.Dock = DockStyle.Top;
                box.CheckedChanged += BoxCheckedChanged;
                box.KeyDown += BoxKeyDown;
                _boxes.Add(box);
                Controls.Add(box);
                box.BringToFront();
            }
            for (int i = 0; i < _items.Count; i++)
            {
                _boxes[i].Text = _items[i].Text;
                _boxes[i].Checked = _items[i].Checked;
                // Tag is set after Checked, so while Checked changes the Tag can still be the
                // previous item, or null on a new box; the _showing guard keeps the change from
                // reaching it.
                _boxes[i].Tag = _items[i];
            }
            ResumeLayout(true);
            _showing = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_frameStyle == FrameStyle.Flat)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        private void BoxCheckedChanged(object sender, EventArgs e)
        {
            if (!_showing)
            {
                // Setting the item calls ItemCheckedChanged, which resyncs and raises
                // CheckedChanged; an unchanged value stops there.
                CheckBox box = (CheckBox)sender;
                ((CheckBoxGroupItem)box.Tag).Checked = box.Checked;
            }
        }

        /// <summary>The focus came to one of the boxes from outside the group.</summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            EventHandler handler = CollectionGotFocus;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>The focus left the group's boxes.</summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            EventHandler handler = CollectionLostFocus;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void BoxKeyDown(object sender, KeyEventArgs e)
        {
            // Keys pressed in a box are raised as the group's own KeyDown.
            OnKeyDown(e);
        }
    }
}

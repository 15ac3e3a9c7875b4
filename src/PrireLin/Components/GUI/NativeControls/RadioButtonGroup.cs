/*
 * Shows a list of items as a column of docked radio buttons, and keeps the items' checked state as
 * the truth that the buttons only mirror. Every change to the item collection, and to an item's
 * Enabled or Checked, calls back into ShowItems, which rebuilds the buttons so that button i shows
 * item i. The buttons do not check themselves. A click goes through ButtonClick to item.Checked
 * and then to SetChecked, which sets every item's state, refreshes the buttons and only then
 * raises CheckedChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A column of radio buttons, one per item; at most one item is checked. CheckedChanged is
    /// raised for each item whose state changed, by the user or by code.
    /// </summary>
    public class RadioButtonGroup : AdvancedPanel
    {
        /// <summary>
        /// Created with this group, so inserting, replacing or removing items calls back into
        /// ShowItems.
        /// </summary>
        private readonly RadioButtonGroupItemCollection _items;
        /// <summary>
        /// After each ShowItems, this list is parallel to _items by index.
        /// </summary>
        private readonly List<RadioButton> _buttons = new List<RadioButton>();

        /// <summary>
        /// Raised once for each item index whose state changed, after all the states are set and
        /// the buttons are refreshed.
        /// </summary>
        public event CheckedChangedEventHandler CheckedChanged;

        public RadioButtonGroup()
        {
            _items = new RadioButtonGroupItemCollection(this);
            // The group grows downwards to fit its stacked buttons.
            AutoSize = true;
            AutoSizeDirection = AutoSizeDirection.Vertical;
        }

        private FrameStyle _frameStyle;
        private Padding _paddingInner;

        /// <summary>The frame drawn around the items.</summary>
        public FrameStyle FrameStyle
        {
            get { return _frameStyle; }
            set
            {
                _frameStyle = value;
                // Setting PaddingInner again recomputes Padding, so that the frame pixel is added
                // or dropped. For example, PaddingInner 4 with a flat frame gives Padding 5.
                PaddingInner = _paddingInner;
                Invalidate();
            }
        }

        /// <summary>The space between the frame and the items.</summary>
        public Padding PaddingInner
        {
            get { return _paddingInner; }
            set
            {
                _paddingInner = value;
                // A flat frame takes one pixel on each side; OnPaint draws it there.
                int frame = _frameStyle == FrameStyle.Flat ? 1 : 0;
                Padding = new Padding(value.Left + frame, value.Top + frame, value.Right + frame, value.Bottom + frame);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_frameStyle == FrameStyle.Flat)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, System.Drawing.SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>The space below each item.</summary>
        public int ItemSpacing
        {
            get { return _itemSpacing; }
            set
            {
                _itemSpacing = value;
                ShowItems();
            }
        }

        private int _itemSpacing;

        public RadioButtonGroupItemCollection Items
        {
            get { return _items; }
        }

        /// <summary>The checked items (none or one).</summary>
        public IList<RadioButtonGroupItem> SelectedItems
        {
            get
            {
                // A new list on each call, so editing it does not change the items.
                List<RadioButtonGroupItem> selected = new List<RadioButtonGroupItem>();
                foreach (RadioButtonGroupItem item in _items)
                {
                    if (item.Checked)
                    {
                        selected.Add(item);
                    }
                }
                return selected;
            }
        }

        internal void SetChecked(RadioButtonGroupItem item, bool value)
        {
            // Indexes are collected first, so handlers run only once the whole group is
            // consistent; a handler reading SelectedItems sees the final state.
            List<int> changed = new List<int>();
            for (int i = 0; i < _items.Count; i++)
            {
                // Checking an item clears all the others. Unchecking it leaves the others as they
                // are. For example, with A checked and B not, B.Checked = true sets A to false and
                // B to true, and raises events for 0 and 1. Setting an already checked item to
                // true changes nothing and raises no event.
                bool state = _items[i] == item ? value : (value ? false : _items[i].Checked);
                if (_items[i].Checked != state)
                {
                    _items[i].SetCheckedState(state);
                    changed.Add(i);
                }
            }
            ShowItems();
            CheckedChangedEventHandler handler = CheckedChanged;
            foreach (int index in changed)
            {
                if (handler != null)
                {
                    handler(this, new CheckedChangedEventArgs(index));
                }
            }
        }

        /// <summary>Brings the buttons in line with the items.</summary>
        internal void ShowItems()
        {
            SuspendLayout();
            // Surplus buttons are removed from the end and disposed.
            while (_buttons.Count > _items.Count)
            {
                RadioButton last = _buttons[_buttons.Count - 1];
                _buttons.RemoveAt(_buttons.Count - 1);
                Controls.Remove(last);
                last.Dispose();
            }
            while (_buttons.Count < _items.Count)
            {
                RadioButton button = new RadioButton();
                // With AutoCheck off, WinForms does not toggle the button or uncheck its siblings;
                // only the item state set below decides.
                button.AutoCheck = false;
                button.AutoSize = true;
                button.Dock = DockStyle.Top;
                button.Click += ButtonClick;
                _buttons.Add(button);
                Controls.Add(button);
                // Docking lays out controls from the back of the z-order. Bringing each new button
                // to the front docks it last, so it sits below the earlier ones and the column
                // keeps the item order.
                button.BringToFront();
            }
            for (int i = 0; i < _items.Count; i++)
            {
                RadioButton button = _buttons[i];
                RadioButtonGroupItem item = _items[i];
                button.Text = item.Text;
                button.Image = item.Image;
                button.Enabled = item.Enabled;
                button.Checked = item.Checked;
                button.Tag = item;
                // (the spacing inside the button: a margin would add it once more below the docked button)
                button.Margin = Padding.Empty;
                button.Padding = new Padding(0, 0, 0, _itemSpacing);
            }
            ResumeLayout(true);
        }

        private void ButtonClick(object sender, EventArgs e)
        {
            // Tag was set to the item in ShowItems.
            RadioButtonGroupItem item = (RadioButtonGroupItem)((RadioButton)sender).Tag;
            // Clicks on disabled, read-only or already checked items do nothing, and the button
            // keeps showing the item's state.
            if (item.Enabled && !item.ReadOnly && !item.Checked)
            {
                item.Checked = true;
            }
        }
    }
}

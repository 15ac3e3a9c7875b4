// Stand-in for the Xceed Editors for .NET library (Xceed.Editors.WinComboBox), which cannot be had here:
// an editor control that picks one of its Items from a drop-down list (or, with AllowFreeText, takes
// any typed text); SelectedValueChanged is raised when the pick changes.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Editors
{
    public class WinComboBox : WinTextBox
    {
        private readonly ArrayList _items = new ArrayList();
        private object _selectedItem;

        public WinComboBox()
            : this(EnhancedBorderStyle.Fixed3D)
        {
        }

        public WinComboBox(EnhancedBorderStyle borderStyle)
            : base(borderStyle)
        {
            AllowFreeText = true;
            MaxDropDownItems = 8;
            DropDownButton.Visible = true;
            TextBoxArea.TextChanged += (s, e) => TextTyped();
        }

        public event EventHandler SelectedValueChanged;

        public IList Items { get { return _items; } }
        public int MaxDropDownItems { get; set; }

        public bool AllowFreeText
        {
            get { return !TextBoxArea.ReadOnly; }
            set { TextBoxArea.ReadOnly = !value; }
        }

        public object SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value)) return;
                _selectedItem = value;
                if (value != null && Text != value.ToString()) Text = value.ToString();
                if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty);
            }
        }

        public object SelectedValue
        {
            get { return _selectedItem; }
            set { SelectedItem = value; }
        }

        /// <summary>Typed free text picks the item of that text (none when no item has it).</summary>
        private void TextTyped()
        {
            if (!AllowFreeText || (_selectedItem != null && _selectedItem.ToString() == Text)) return;
            object match = null;
            foreach (object item in _items)
                if (item != null && item.ToString() == Text) { match = item; break; }
            SelectedItem = match;
        }

        /// <summary>A new combo box with the settings and items of this one.</summary>
        public object Clone()
        {
            var copy = new WinComboBox(BorderStyle)
            {
                AllowFreeText = AllowFreeText,
                TextPadding = TextPadding,
                MaxDropDownItems = MaxDropDownItems,
                Size = Size,
                Font = Font
            };
            copy.TextBoxArea.SelectOnFocus = TextBoxArea.SelectOnFocus;
            copy._items.AddRange(_items);
            return copy;
        }

        protected override void ShowDropDown()
        {
            var list = new ListBox { IntegralHeight = true, Width = Math.Max(Width, 60) };
            foreach (object item in _items) list.Items.Add(item);
            list.Height = list.ItemHeight * Math.Max(1, Math.Min(MaxDropDownItems, _items.Count)) + 4;
            if (_selectedItem != null) list.SelectedItem = _selectedItem;
            var dropDown = new ToolStripDropDown();
            dropDown.Items.Add(new ToolStripControlHost(list));
            list.Click += (s, e) =>
            {
                if (list.SelectedItem != null) SelectedItem = list.SelectedItem;
                dropDown.Close();
            };
            dropDown.Show(this, new Point(0, Height));
        }
    }
}

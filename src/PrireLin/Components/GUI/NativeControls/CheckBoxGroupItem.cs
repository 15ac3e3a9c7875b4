namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// One entry of a CheckBoxGroup: its text, whether it is checked, and the object it stands for (Tag).
    /// </summary>
    public class CheckBoxGroupItem
    {
        private bool _checked;

        public CheckBoxGroupItem(string text, bool isChecked, object tag)
        {
            Text = text;
            _checked = isChecked;
            Tag = tag;
        }

        public string Text { get; private set; }

        public object Tag { get; private set; }

        /// <summary>The group the item was added to, or null.</summary>
        internal CheckBoxGroup Group { get; set; }

        /// <summary>Changing the state of an item of a group shows it and raises the group's CheckedChanged.</summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                {
                    return;
                }
                _checked = value;
                if (Group != null)
                {
                    Group.ItemCheckedChanged(this);
                }
            }
        }
    }
}

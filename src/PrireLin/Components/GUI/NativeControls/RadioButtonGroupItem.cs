using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// One choice of a RadioButtonGroup: its text (and image), whether the user may choose it,
    /// whether it is chosen, and the object it stands for (Tag).
    /// </summary>
    public class RadioButtonGroupItem
    {
        private bool _checked;
        private bool _enabled;

        /// <param name="readOnly">the user cannot change the item's state (it only shows it)</param>
        public RadioButtonGroupItem(string text, bool enabled, bool isChecked, object tag, Image image, bool readOnly)
        {
            Text = text;
            _enabled = enabled;
            _checked = isChecked;
            Tag = tag;
            Image = image;
            ReadOnly = readOnly;
        }

        public string Text { get; private set; }

        public object Tag { get; private set; }

        public Image Image { get; private set; }

        public bool ReadOnly { get; private set; }

        /// <summary>The group the item was added to, or null.</summary>
        internal RadioButtonGroup Group { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                if (Group != null)
                {
                    Group.ShowItems();
                }
            }
        }

        /// <summary>Checking an item of a group unchecks the others.</summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (Group != null)
                {
                    Group.SetChecked(this, value);
                }
                else
                {
                    _checked = value;
                }
            }
        }

        internal void SetCheckedState(bool value)
        {
            _checked = value;
        }
    }
}

// Stand-in for the Xceed Editors for .NET library (Xceed.Editors.ComboBoxItem), which cannot be had
// here: an entry of a WinComboBox's list, shown by the text of its value.
namespace Xceed.Editors
{
    public class ComboBoxItem
    {
        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }
}

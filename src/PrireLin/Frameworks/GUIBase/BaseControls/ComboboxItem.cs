using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// An entry of a ComboboxBase: the list value it stands for and the text shown for it.
    /// </summary>
    public class ComboboxItem
    {
        private readonly CoDIAValue _listEntry;
        private readonly string _text;

        protected ComboboxItem()
        {
        }

        public ComboboxItem(CoDIAValue listEntry, string text)
        {
            _listEntry = listEntry;
            _text = text;
        }

        /// <summary>The value written when the entry is chosen, and matched when a value is shown.</summary>
        public virtual CoDIAValue ListEntry
        {
            get { return _listEntry; }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}

using System.ComponentModel;
using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The settings of the check box inside a boolean parameter control: its size, its look and
    /// the text beside it (Text says where it comes from; FixedText is used for Static).
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CheckboxOptions : PrireLin.Components.GUI.NativeControls.AdvancedCheckBoxOptions
    {
        private readonly CheckBox _checkBox;
        private CaptionStyle _text;
        private string _fixedText = string.Empty;

        public CheckboxOptions(CheckBox checkBox)
            : base(checkBox)
        {
            _checkBox = checkBox;
        }

        public CaptionStyle Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (value == CaptionStyle.Static)
                {
                    _checkBox.Text = _fixedText;
                }
            }
        }

        public string FixedText
        {
            get { return _fixedText; }
            set
            {
                _fixedText = value ?? string.Empty;
                if (_text == CaptionStyle.Static)
                {
                    _checkBox.Text = _fixedText;
                }
            }
        }
    }
}

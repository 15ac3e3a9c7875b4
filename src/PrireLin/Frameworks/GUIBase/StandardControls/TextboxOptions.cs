using System.ComponentModel;
using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// The settings of the text box inside a parameter control: its size and text alignment.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextboxOptions : ControlOptions
    {
        private readonly TextBox _textBox;

        public TextboxOptions(TextBox textBox)
            : base(textBox)
        {
            _textBox = textBox;
        }

        public HorizontalAlignment TextAlign
        {
            get { return _textBox.TextAlign; }
            set { _textBox.TextAlign = value; }
        }
    }
}

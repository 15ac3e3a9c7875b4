// Stand-in for the Xceed Editors for .NET library (Xceed.Editors.WinNumericTextBox), which cannot be
// had here: an editor control whose Value is the number typed in its text area (null while the text is
// no number in the current culture).
using System;
using System.Globalization;

namespace Xceed.Editors
{
    public class WinNumericTextBox : WinTextBox
    {
        public WinNumericTextBox()
        {
        }

        public WinNumericTextBox(EnhancedBorderStyle borderStyle)
            : base(borderStyle)
        {
        }

        public object Value
        {
            get
            {
                decimal number;
                return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number) ? (object)number : null;
            }
            set { Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }
        }
    }
}

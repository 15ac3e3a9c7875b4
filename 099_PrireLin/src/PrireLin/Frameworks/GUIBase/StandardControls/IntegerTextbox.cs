using System;
using System.Globalization;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A text box showing an integer data object (see <see cref="NumericTextboxBase"/>).
    /// </summary>
    public class IntegerTextbox : NumericTextboxBase
    {
        protected override bool TryParseNumber(string text, out double number)
        {
            long integer;
            bool parsed = long.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out integer);
            number = integer;
            return parsed;
        }
    }
}

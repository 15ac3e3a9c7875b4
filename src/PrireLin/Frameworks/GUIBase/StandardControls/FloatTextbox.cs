using System;
using System.Globalization;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A text box showing a floating-point data object (see <see cref="NumericTextboxBase"/>).
    /// </summary>
    public class FloatTextbox : NumericTextboxBase
    {
        protected override bool TryParseNumber(string text, out double number)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
        }
    }
}

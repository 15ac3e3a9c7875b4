/*
 * Parses typed text as a whole number for the numeric text box, and lets a preset force it
 * read-only on top of the state the base class asks for.
 */
using System;
using System.Globalization;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A text box showing an integer data object (see <see cref="NumericTextboxBase"/>).
    /// </summary>
    public class IntegerTextbox : NumericTextboxBase, IParameterControl
    {
        /// <summary>True: the text cannot be edited, whatever the data object allows.</summary>
        public PrireLin.Components.GUI.NativeControls.BooleanSetting ReadOnlyPreset
        {
            get { return _readOnlyPreset; }
            set
            {
                _readOnlyPreset = value;
                // Reapplies the last remembered state with the new preset, so the change shows at
                // once.
                ControlStateChanged(_enabled, _readOnly);
            }
        }

        private PrireLin.Components.GUI.NativeControls.BooleanSetting _readOnlyPreset;
        private bool _enabled = true;
        private bool _readOnly;

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            _enabled = enabled;
            // The unmodified state is kept, so clearing the preset gives back whatever the data
            // object allowed.
            _readOnly = readOnly;
            base.ControlStateChanged(enabled, readOnly || _readOnlyPreset == PrireLin.Components.GUI.NativeControls.BooleanSetting.True);
        }

        protected override bool TryParseNumber(string text, out double number)
        {
            long integer;
            // Integer style takes a sign and surrounding blanks but no decimal or group
            // separators, so "12.5" fails and the base shows the old value again.
            bool parsed = long.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out integer);
            number = integer;
            return parsed;
        }
    }
}

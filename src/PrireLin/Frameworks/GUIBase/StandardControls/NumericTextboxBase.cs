/*
 * Keeps the last data object value it received and shows it as current-culture text. On leaving or
 * Enter, Commit compares the text, lets the subclass parse it, rebuilds a value of the same
 * concrete type through Activator and writes it. Subclasses supply only the parsing; the text
 * box's enabled and read-only state follow ControlStateChanged, and a second subscription fills
 * the unit label.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A text box showing a numeric data object, with its unit behind it. What the user types is
    /// written when the box is left or Enter is pressed, as a value of the type the data object
    /// last sent (text that is no number of that type brings the shown value back).
    /// </summary>
    public abstract class NumericTextboxBase : ManagedStandardControlBase
    {
        private readonly TextBox _textBox = new TextBox();
        private readonly AdvancedLabel _unitLabel = new AdvancedLabel();
        private readonly TextboxOptions _textboxOptions;
        private readonly CaptionLabelOptions _unitSettings = new CaptionLabelOptions();
        /// <summary>
        /// The last value received or committed; its type decides what Commit builds, and null
        /// means nothing can be committed.
        /// </summary>
        private CoDIAValue _value;

        protected NumericTextboxBase()
        {
            _textboxOptions = new TextboxOptions(_textBox);
            _textBox.Dock = DockStyle.Left;
            _textBox.Leave += delegate { Commit(); };
            _textBox.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Commit();
                }
            };
            // The unit stays hidden until EndInit copies these settings to the label.
            _unitSettings.Visible = false;
            _unitLabel.AutoSize = false;
            _unitLabel.Dock = DockStyle.Left;
            _unitLabel.Visible = false;
            // Both dock left, and the control added last is docked first, so the text box sits at
            // the left edge with the unit after it.
            Controls.Add(_unitLabel);
            Controls.Add(_textBox);
        }

        public TextboxOptions TextboxOptions
        {
            get { return _textboxOptions; }
        }

        /// <summary>Whether the unit is shown behind the text box, and its width.</summary>
        public CaptionLabelOptions UnitSettings
        {
            get { return _unitSettings; }
        }

        public override object Value
        {
            get { return _value == null ? null : _value.BoxedValue; }
            set
            {
                // A plain value replaces only the text; the stored value, and so the type Commit
                // writes, stays the one last received.
                _value = value as CoDIAValue ?? _value;
                _textBox.Text = value == null ? string.Empty : FormatNumber(value is CoDIAValue ? ((CoDIAValue)value).BoxedValue : value);
            }
        }

        /// <summary>The text a number is shown as.</summary>
        private static string FormatNumber(object number)
        {
            return Convert.ToString(number, CultureInfo.CurrentCulture);
        }

        /// <summary>The number the text stands for, or false where it is none.</summary>
        protected abstract bool TryParseNumber(string text, out double number);

        private void Commit()
        {
            double number;
            // Unchanged text writes nothing, so leaving the box right after an update sends no
            // value back.
            if (_value == null || _textBox.Text == FormatNumber(_value.BoxedValue))
            {
                return;
            }
            if (!TryParseNumber(_textBox.Text, out number))
            {
                // Setting Value to the stored value brings its text back.
                Value = _value;
                return;
            }
            try
            {
                // Example: text "7" for a value whose internal type is an integer parses to 7.0,
                // is converted to that type and passed to the value type's constructor.
                _value = (CoDIAValue)Activator.CreateInstance(_value.GetType(), Convert.ChangeType(number, _value.InternalType, CultureInfo.InvariantCulture));
            }
            catch (OverflowException)
            {
                // A number outside the internal type's range throws during the conversion, and the
                // old value is shown again instead of written.
                Value = _value;
                return;
            }
            // Only after the new value is stored is it written and the change announced.
            WriteValue();
            OnControlValueChanged(this, EventArgs.Empty);
        }

        protected override CoDIAValue GetCurrentValue()
        {
            return _value;
        }

        protected override Control GetEditControl()
        {
            return _textBox;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.TEXTBOX;
        }

        protected override void ResetControl()
        {
            _value = null;
            _textBox.Text = string.Empty;
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            _textBox.Enabled = enabled;
            _textBox.ReadOnly = readOnly;
        }

        public override void EndInit()
        {
            base.EndInit();
            _unitLabel.Visible = _unitSettings.Visible;
            _unitLabel.Width = _unitSettings.Size.Width;
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value != null)
            {
                // A null value is ignored, so the text keeps showing the last one.
                Value = updateEvent.Value;
            }
            else if (updateEvent.ClientReference == UnitSubscriptionId)
            {
                _unitLabel.Text = TextOf(updateEvent.Value);
            }
        }
    }
}

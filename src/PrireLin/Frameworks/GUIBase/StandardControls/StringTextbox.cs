/*
 * Edits a string data object in a text box and writes back only what the user changed. Values from
 * the data object go through Show, which sets both the box and _value, so they are never written
 * back. Commit writes and raises the value-changed event only while the box text differs from
 * _value, whether the user leaves the box, presses Enter or the Value setter runs. The box is
 * read-only when either the state from ControlStateChanged or ReadOnlyPreset says so.
 */
using System;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A text box showing a string data object; what the user types is written to it when the
    /// box is left or Enter is pressed, a Value set by the GUI at once.
    /// </summary>
    public class StringTextbox : ManagedStandardControlBase, IParameterControl
    {
        private readonly TextBox _textBox = new TextBox();
        private readonly ControlOptions _textboxOptions;
        /// <summary>
        /// The text last shown from the data object or last committed. Commit compares the box
        /// against it, so an untouched empty box is never written.
        /// </summary>
        private string _value = string.Empty;

        public StringTextbox()
        {
            _textboxOptions = new ControlOptions(_textBox);
            _textBox.Dock = DockStyle.Left;
            // Leaving the box after Enter commits again, but the text then equals _value, so
            // nothing is written a second time.
            _textBox.Leave += delegate { Commit(); };
            _textBox.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Commit();
                }
            };
            Controls.Add(_textBox);
        }

        public ControlOptions TextboxOptions
        {
            get { return _textboxOptions; }
        }

        /// <summary>True: the text cannot be edited, whatever the data object allows.</summary>
        public BooleanSetting ReadOnlyPreset
        {
            get { return _readOnlyPreset; }
            set
            {
                _readOnlyPreset = value;
                // The state's read-only flag is kept apart in _readOnly, so clearing the preset
                // cannot make editable a box that the state keeps read-only.
                _textBox.ReadOnly = _readOnly || value == BooleanSetting.True;
            }
        }

        private BooleanSetting _readOnlyPreset;
        private bool _readOnly;

        /// <summary>False: the text is not checked against the data object's constraints.</summary>
        public bool ValidationEnabled { get; set; } = true;

        public override object Value
        {
            get { return _value; }
            set
            {
                // Null becomes an empty text. Setting the current value again finds the text equal
                // to _value, so nothing is written.
                _textBox.Text = value == null ? string.Empty : value.ToString();
                Commit();
            }
        }

        /// <summary>Shows the data object's value (nothing is written).</summary>
        private void Show(string text)
        {
            // Setting _value along with the box keeps a later Commit, on Leave or Enter, from
            // writing the received value back.
            _value = text;
            _textBox.Text = text;
        }

        private void Commit()
        {
            if (_textBox.Text != _value)
            {
                _value = _textBox.Text;
                WriteValue();
                OnControlValueChanged(this, EventArgs.Empty);
            }
        }

        protected override CoDIAValue GetCurrentValue()
        {
            return new StringValue(_value);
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
            Show(string.Empty);
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            _textBox.Enabled = enabled;
            _readOnly = readOnly;
            // The same rule as the ReadOnlyPreset setter: either flag alone makes the box
            // read-only.
            _textBox.ReadOnly = readOnly || _readOnlyPreset == BooleanSetting.True;
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == ValueSubscriptionId)
            {
                // Only the value subscription changes the text; updates with other client
                // references are ignored here.
                Show(TextOf(updateEvent.Value));
            }
        }
    }
}

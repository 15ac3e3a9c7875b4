/*
 * Shows a boolean data object in a child CheckBox and writes the user's clicks back to it. Values
 * set in code, from ResetControl or from a device-model update, go through the Value setter, which
 * raises _updating so that the resulting CheckedChanged neither writes back nor raises
 * ValueChanged; only user changes reach WriteValue. ValueUpdated fires after each BooleanValue
 * arrives on the value subscription, and label updates replace the caption unless its style is
 * Static.
 */
using System;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A check box showing a boolean data object; a click of the user writes the new state to
    /// it. ValueChanged is raised when the user changes the value, ValueUpdated when the device
    /// model sends one.
    /// </summary>
    public class BooleanCheckbox : ManagedStandardControlBase
    {
        private readonly CheckBox _checkBox = new CheckBox();
        private readonly CheckboxOptions _checkboxOptions;
        /// <summary>
        /// True only inside the Value setter; it tells CheckBoxCheckedChanged that the change came
        /// from code, not the user.
        /// </summary>
        private bool _updating;

        public event EventHandler ValueChanged;

        public event EventHandler ValueUpdated;

        public BooleanCheckbox()
        {
            _checkboxOptions = new CheckboxOptions(_checkBox);
            _checkBox.Dock = DockStyle.Left;
            _checkBox.CheckedChanged += CheckBoxCheckedChanged;
            Controls.Add(_checkBox);
        }

        public CheckboxOptions CheckboxOptions
        {
            get { return _checkboxOptions; }
        }

        public override object Value
        {
            get { return _checkBox.Checked; }
            set
            {
                // Convert.ToBoolean turns null into false and throws for a value it cannot
                // convert; the finally clears the flag either way, so later clicks are still
                // written.
                _updating = true;
                try
                {
                    _checkBox.Checked = Convert.ToBoolean(value);
                }
                finally
                {
                    _updating = false;
                }
            }
        }

        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (_updating)
            {
                return;
            }
            // Reached only for user clicks; setting Checked to the value it already holds raises
            // no CheckedChanged at all.
            WriteValue();
            OnControlValueChanged(this, e);
            EventHandler handler = ValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override CoDIAValue GetCurrentValue()
        {
            return new BooleanValue(_checkBox.Checked);
        }

        protected override Control GetEditControl()
        {
            return _checkBox;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.CHECKBOX;
        }

        protected override void ResetControl()
        {
            Value = false;
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            // A read-only control also disables the box, so the user cannot click a value in.
            _checkBox.Enabled = enabled && !readOnly;
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            // A value that is not a BooleanValue on the value subscription is ignored and leaves
            // the box as it is; ValueUpdated is raised even when the new value equals the one
            // shown.
            if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value is BooleanValue)
            {
                Value = ((BooleanValue)updateEvent.Value).Value;
                EventHandler handler = ValueUpdated;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
            else if (updateEvent.ClientReference == LabelSubscriptionId && CheckboxOptions.Text != CaptionStyle.Static)
            {
                _checkBox.Text = TextOf(updateEvent.Value);
            }
        }
    }
}

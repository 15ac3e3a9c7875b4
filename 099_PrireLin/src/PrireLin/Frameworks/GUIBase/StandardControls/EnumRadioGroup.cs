using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows an enumeration data object as one radio button a visible entry of its enumeration
    /// list; Value is the chosen entry's number (a boxed int). A choice of the user is written to
    /// the data object.
    /// </summary>
    public class EnumRadioGroup : ParameterControlBase
    {
        private readonly FlowLayoutPanel _group = new FlowLayoutPanel();
        private readonly List<RadioButton> _buttons = new List<RadioButton>();
        private int _value;
        private bool _updating;

        public EnumRadioGroup()
        {
            _group.FlowDirection = FlowDirection.TopDown;
            _group.WrapContents = false;
            _group.AutoSize = true;
            _group.Dock = DockStyle.Left;
            Controls.Add(_group);
        }

        public override object Value
        {
            get { return _value; }
            set
            {
                _value = Convert.ToInt32(value);
                ShowValue();
            }
        }

        private void ShowValue()
        {
            _updating = true;
            try
            {
                foreach (RadioButton button in _buttons)
                {
                    button.Checked = ((EnumerationListEntry)button.Tag).Value.Value == _value;
                }
            }
            finally
            {
                _updating = false;
            }
        }

        private void ButtonCheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (_updating || !button.Checked)
            {
                return;
            }
            _value = ((EnumerationListEntry)button.Tag).Value.Value;
            OnControlValueChanged(this, EventArgs.Empty);
            WriteValue();
        }

        protected override CoDIAValue GetCurrentValue()
        {
            return new I32Value(_value);
        }

        protected override Control GetEditControl()
        {
            return _group;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.RADIOBUTTON;
        }

        protected override void ResetControl()
        {
            _group.Controls.Clear();
            _buttons.Clear();
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == EnumerationListSubscriptionId && updateEvent.Value is EnumerationListValue)
            {
                ResetControl();
                foreach (EnumerationListEntry entry in ((EnumerationListValue)updateEvent.Value).Value)
                {
                    if (entry != null && entry.Visible)
                    {
                        RadioButton button = new RadioButton();
                        button.AutoSize = true;
                        button.Text = TextOf(entry.Label);
                        button.Tag = entry;
                        button.CheckedChanged += ButtonCheckedChanged;
                        _buttons.Add(button);
                        _group.Controls.Add(button);
                    }
                }
                ShowValue();
                validationParamaterChanged = true;
            }
            else if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value is I32Value)
            {
                Value = ((I32Value)updateEvent.Value).Value;
            }
        }
    }
}

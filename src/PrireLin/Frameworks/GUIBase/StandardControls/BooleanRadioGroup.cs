using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows a boolean data object as radio buttons, one an entry of its enumeration list (the
    /// entry 0 is false, 1 is true); Value is the boolean. A choice of the user writes the boolean.
    /// </summary>
    public class BooleanRadioGroup : EnumRadioGroup
    {
        public override object Value
        {
            get { return Convert.ToInt32(base.Value) != 0; }
            set { base.Value = Convert.ToBoolean(value) ? 1 : 0; }
        }

        protected override CoDIAValue GetCurrentValue()
        {
            return new BooleanValue((bool)Value);
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value is BooleanValue)
            {
                validationParamaterChanged = false;
                Value = ((BooleanValue)updateEvent.Value).Value;
                return;
            }
            base.ObserverValueChanged(updateEvent, out validationParamaterChanged);
        }
    }
}

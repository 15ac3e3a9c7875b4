/*
 * Shows a list of named strings as a group of checkboxes and returns them as a list value of name
 * and selected pairs. The items arrive through ObserverValueChanged when an update carries
 * ClientReference -2147483647, and each such update replaces the whole list. Each toggle raises
 * CheckedChanged, which is passed to OnControlValueChanged so the base class can read the new
 * state through GetCurrentValue. ResetControl empties the group, and ValidateContent always
 * reports success.
 */
using System.Windows.Forms;


using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI.NativeControls;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.BasicDataTypes;
using Briririx.DataTypes;

namespace Briririx.Alvatec.Controls {
    public partial class SelectableStringArrayListControl : ParameterControlBase {
        public SelectableStringArrayListControl() {
            InitializeComponent();
            // Focus and key events of the inner group go to the base handlers, so the composite
            // control acts as if it held focus itself.
            checkboxgroupComPorts.CollectionGotFocus += OnControlEnter;
            checkboxgroupComPorts.CollectionLostFocus += OnControlLeave;
            checkboxgroupComPorts.KeyDown += OnControlKeyDown;
            checkboxgroupComPorts.CheckedChanged += new CheckedChangedEventHandler(checkboxgroupComPorts_CheckedChanged);
            tooltipControlClient.AddTooltipControl(this.checkboxgroupComPorts);
        }

        protected override Control GetEditControl()
        {
            return this.checkboxgroupComPorts;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.StringArrayList;
        }

        protected override CoDIAValue GetCurrentValue()
        {
	// The array is sized from Items.Count so each item fills one slot in list order, and an empty
	// group gives an empty list.
	SelectableString[] selectableStringArray = new SelectableString[this.checkboxgroupComPorts.Items.Count];
	int iterator = 0;
	foreach (CheckBoxGroupItem comPortItem in this.checkboxgroupComPorts.Items)
	{
	        selectableStringArray[iterator] = new SelectableString(comPortItem.Text, comPortItem.Checked);
		++iterator;
	}

	return new BrinoLin.BasicDataTypes.GenericListValue<SelectableString>(selectableStringArray);
}

        protected override void ResetControl()
        {
            this.checkboxgroupComPorts.Items.Clear();
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            // Read-only is shown by disabling the group, so boxes can't be toggled when the
            // control is disabled or read-only.
            checkboxgroupComPorts.Enabled = enabled && !readOnly;
        }

        protected override void AddObserver(Observer parameterObserver)
        {
            //no Observer.
        }

        protected override void ObserverValueChanged(BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
	// Updates with any other ClientReference are ignored and the current items stay.
	if (updateEvent.ClientReference == -2147483647)
	{
        // Clearing first makes the update replace the list rather than append to it.
        this.checkboxgroupComPorts.Items.Clear();
	    foreach (SelectableString element in (updateEvent.Value as BrinoLin.BasicDataTypes.GenericListValue<SelectableString>).Value)
	    {
	      this.checkboxgroupComPorts.Items.Add(new CheckBoxGroupItem(element.Name, element.Selected, null));
	    }
	}
        }

        protected override void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
        {
            // Any combination of checked boxes is accepted.
            isValid = true;
            isDataTypeCompliant = true;
        }

        private void checkboxgroupComPorts_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            OnControlValueChanged(sender, e);
        }


    }
}

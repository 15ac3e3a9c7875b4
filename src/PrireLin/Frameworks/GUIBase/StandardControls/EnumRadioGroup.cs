/*
 * Shows an enumeration or bit-enumeration data object as a group of radio buttons. Each published
 * list rebuilds the items and checks the one matching the stored value. A published value only
 * rechecks the matching item and raises ValueUpdated. A user's check goes through
 * OnRadioGroupValue_CheckedChanged, which stores the entry's number, raises the change events and
 * writes it back. The checked-changed handler is detached while the code itself changes the check
 * marks, so only clicks of the user count as choices.
 */
using System;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows an enumeration data object as one radio button a visible entry of its (bit)
    /// enumeration list; Value is the chosen entry's number. A choice of the user is written to
    /// the data object. Each item's Tag is its list entry.
    /// </summary>
    public class EnumRadioGroup : ParameterControlBase
    {
        protected RadioButtonGroup radioGroupValue = new RadioButtonGroup();
        /// <summary>
        /// Wraps the radio group itself, not this parameter control.
        /// </summary>
        private readonly ControlOptions _groupOptions;
        /// <summary>
        /// A long holds both the signed numbers of I32 values and the full range of U32 values.
        /// </summary>
        private long _value;

        public EnumRadioGroup()
        {
            _groupOptions = new ControlOptions(radioGroupValue);
            radioGroupValue.Dock = DockStyle.Fill;
            radioGroupValue.CheckedChanged += new CheckedChangedEventHandler(OnRadioGroupValue_CheckedChanged);
            Controls.Add(radioGroupValue);
        }

        /// <summary>The settings of the group of buttons (its size).</summary>
        public ControlOptions GroupOptions
        {
            get { return _groupOptions; }
        }

        /// <summary>Raised when the value shown changes (from the data object or by the user's choice).</summary>
        public event EventHandler ValueChanged;

        public override object Value
        {
            get { return (int)_value; }
            set
            {
                long old = _value;
                // Convert.ToInt64 accepts a boxed int or uint.
                _value = Convert.ToInt64(value);
                ShowValue();
                // Events fire only on a real change, unlike the observer path, which raises only
                // ValueUpdated.
                if (old != _value)
                {
                    OnValueChanged();
                }
            }
        }

        /// <summary>Raised with ValueChanged, and on every value the data object publishes (its first one too, changed or not).</summary>
        public event EventHandler ValueUpdated;

        private void OnValueUpdated()
        {
            EventHandler updated = ValueUpdated;
            if (updated != null)
            {
                updated(this, EventArgs.Empty);
            }
        }

        private void OnValueChanged()
        {
            // ValueUpdated is raised before ValueChanged.
            OnValueUpdated();
            EventHandler handler = ValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Checks the item whose entry has the value, without handling it as a choice.</summary>
        private void ShowValue()
        {
            // Removal works with a new delegate instance because delegates compare equal by target
            // and method.
            radioGroupValue.CheckedChanged -= new CheckedChangedEventHandler(OnRadioGroupValue_CheckedChanged);
            try
            {
                foreach (RadioButtonGroupItem item in radioGroupValue.Items)
                {
                    // If no item matches, the check marks are left as they are.
                    if (EntryValue(item.Tag) == _value)
                    {
                        item.Checked = true;
                    }
                }
            }
            finally
            {
                radioGroupValue.CheckedChanged += new CheckedChangedEventHandler(OnRadioGroupValue_CheckedChanged);
            }
        }

        private static long EntryValue(object entry)
        {
            // Bit entries carry an unsigned value, which widens into the long without a sign
            // change; Tags of any other kind give -1.
            if (entry is BitEnumerationListEntry)
            {
                return ((BitEnumerationListEntry)entry).Value.Value;
            }
            return entry is EnumerationListEntry ? ((EnumerationListEntry)entry).Value.Value : -1;
        }

        /// <summary>An item was checked or unchecked by the user: a checked one is the new value, written to the data object.</summary>
        protected virtual void OnRadioGroupValue_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Only the item that became checked carries the choice; the unchecked counterpart of
            // the same click is ignored.
            RadioButtonGroupItem item = radioGroupValue.Items[e.ChangedItemIndex];
            if (!item.Checked)
            {
                return;
            }
            long old = _value;
            _value = EntryValue(item.Tag);
            if (old != _value)
            {
                OnValueChanged();
            }
            // These run even when the value is unchanged, so picking the same entry again still
            // writes it.
            OnControlValueChanged(this, EventArgs.Empty);
            WriteValue();
        }

        /// <summary>The entries are about to be replaced (the selection is lost with them).</summary>
        protected virtual void ObserverUpdateStarted(int updateEventCount)
        {
        }

        /// <summary>The entries were replaced and the last value shown again.</summary>
        protected virtual void ObserverUpdateFinished()
        {
        }

        protected override CoDIAValue GetCurrentValue()
        {
            // The value type follows the selected item's entry: bit entries are written as U32,
            // all others, and the case with nothing selected, as I32.
            if (radioGroupValue.SelectedItems.Count > 0 && radioGroupValue.SelectedItems[0].Tag is BitEnumerationListEntry)
            {
                return new U32Value((uint)_value);
            }
            return new I32Value((int)_value);
        }

        protected override Control GetEditControl()
        {
            return radioGroupValue;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.RADIOBUTTON;
        }

        protected override void ResetControl()
        {
            radioGroupValue.Items.Clear();
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            EnumerationListValue entries = updateEvent.Value as EnumerationListValue;
            BitEnumerationListValue bitEntries = updateEvent.Value as BitEnumerationListValue;
            // Any list publication rebuilds the items, whatever its client reference.
            if (entries != null || bitEntries != null)
            {
                ObserverUpdateStarted(1);
                // Detached so the new items don't trigger the handler while they are added.
                radioGroupValue.CheckedChanged -= new CheckedChangedEventHandler(OnRadioGroupValue_CheckedChanged);
                try
                {
                    radioGroupValue.SuspendLayout();
                    ResetControl();
                    if (entries != null)
                    {
                        foreach (EnumerationListEntry entry in entries.Value)
                        {
                            if (entry != null && entry.Visible)
                            {
                                radioGroupValue.Items.Add(new RadioButtonGroupItem(TextOf(entry.Label), entry.Selectable, false, entry, null, false));
                            }
                        }
                    }
                    else
                    {
                        foreach (BitEnumerationListEntry entry in bitEntries.Value)
                        {
                            if (entry != null && entry.Visible)
                            {
                                radioGroupValue.Items.Add(new RadioButtonGroupItem(TextOf(entry.Label), entry.Selectable, false, entry, null, false));
                            }
                        }
                    }
                    radioGroupValue.ResumeLayout(true);
                }
                finally
                {
                    radioGroupValue.CheckedChanged += new CheckedChangedEventHandler(OnRadioGroupValue_CheckedChanged);
                }
                // Marks the parameter state initialized once items exist.
                parameterState.IsInitialized = true;
                // Resetting the items lost the check mark, so the current value is checked again
                // among the new ones.
                ShowValue();
                ObserverUpdateFinished();
                validationParamaterChanged = true;
            }
            else if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value is I32Value)
            {
                _value = ((I32Value)updateEvent.Value).Value;
                ShowValue();
                // A value from the data object raises only ValueUpdated, not ValueChanged, and
                // nothing is written back.
                OnValueUpdated();
            }
            else if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value is U32Value)
            {
                // The U32 value is stored in the long without becoming negative.
                _value = ((U32Value)updateEvent.Value).Value;
                ShowValue();
                OnValueUpdated();
            }
        }
    }
}

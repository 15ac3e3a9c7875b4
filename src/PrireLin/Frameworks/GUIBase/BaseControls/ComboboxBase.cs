/*
 * Shows a value as the chosen entry of a drop-down list whose entries arrive through a second
 * subscription beside the value's own. ObserverValueChanged tells the two apart by client
 * reference: an entries update rebuilds the list and re-applies the held value, a value update
 * sets Value. A choice by the user raises the control-value change and writes the value, while
 * rebuilds and selections made in code set _updating so they write nothing. Derived controls
 * supply the entries path and select by list value through SetComboboxValue.
 */
using System;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// A drop-down list whose entries come from the (bit) enumeration list at ComboboxEntriesDataPath.
    /// Derived controls say where the entries are and how a value set from outside selects one
    /// (SetComboboxValue); the entry the user chooses is written to the data object.
    /// </summary>
    public abstract class ComboboxBase : ManagedStandardControlBase
    {
        /// <summary>
        /// Client reference of the entries subscription; ObserverValueChanged compares it against
        /// ValueSubscriptionId to route each update, so the two must differ.
        /// </summary>
        public const int ComboboxEntriesSubscriptionId = int.MinValue + 10;

        private readonly ComboBox _comboBox;
        private readonly ControlOptions _comboboxOptions;
        /// <summary>
        /// Set while the list is filled or selected from code, so ComboBoxSelectedIndexChanged does
        /// not write those changes back.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// A combo box that the derived control lays out and fills itself (its entries, what a
        /// choice writes); ComboboxOptions are its settings.
        /// </summary>
        protected ComboboxBase(ComboBox comboBox)
        {
            // This constructor neither adds the box to Controls nor hooks SelectedIndexChanged, so
            // a choice in it writes nothing unless the derived control wires that up.
            _comboBox = comboBox;
            _comboboxOptions = new ControlOptions(_comboBox);
        }

        protected ComboboxBase()
            : this(new ComboBox())
        {
            // DropDownList keeps the user from typing a value that is not in the list.
            _comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBox.Dock = DockStyle.Left;
            _comboBox.SelectedIndexChanged += ComboBoxSelectedIndexChanged;
            Controls.Add(_comboBox);
        }

        public ControlOptions ComboboxOptions
        {
            get { return _comboboxOptions; }
        }

        /// <summary>Where the list of the entries is read (null: the derived control reads them).</summary>
        protected abstract DataPath ComboboxEntriesDataPath { get; }

        /// <summary>Selects the entry whose list value equals the given one (none if there is no such entry).</summary>
        protected void SetComboboxValue(CoDIAValue value)
        {
            _updating = true;
            try
            {
                // Clearing first leaves nothing selected when no entry matches; with duplicate
                // values the first match wins, and every item must be a ComboboxItem or the cast
                // throws.
                _comboBox.SelectedIndex = -1;
                for (int i = 0; i < _comboBox.Items.Count; i++)
                {
                    if (Equals(((ComboboxItem)_comboBox.Items[i]).ListEntry, value))
                    {
                        _comboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
            finally
            {
                _updating = false;
            }
        }

        private void ComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 comes from clearing or from an unmatched value, and neither is a user's
            // choice.
            if (_updating || _comboBox.SelectedIndex < 0)
            {
                return;
            }
            OnControlValueChanged(this, EventArgs.Empty);
            WriteValue();
        }

        protected override CoDIAValue GetCurrentValue()
        {
            ComboboxItem item = _comboBox.SelectedItem as ComboboxItem;
            // Null while nothing is selected, e.g. right after the list is cleared.
            return item == null ? null : item.ListEntry;
        }

        protected override Control GetEditControl()
        {
            return _comboBox;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.COMBOBOX;
        }

        protected override void ResetControl()
        {
            _comboBox.Items.Clear();
        }

        protected override void AddObserver(Observer paramObserver)
        {
            base.AddObserver(paramObserver);
            // Without a path only the value subscription is added, and the entries come from the
            // derived control.
            if (ComboboxEntriesDataPath != null)
            {
                paramObserver.AddSubscription(ComboboxEntriesSubscriptionId, ComboboxEntriesDataPath);
            }
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == ComboboxEntriesSubscriptionId)
            {
                _updating = true;
                try
                {
                    _comboBox.Items.Clear();
                    BitEnumerationListValue bitEntries = updateEvent.Value as BitEnumerationListValue;
                    EnumerationListValue entries = updateEvent.Value as EnumerationListValue;
                    // A bit enumeration list is tried first; a value of neither list type leaves
                    // the list empty, and null or hidden entries are skipped.
                    if (bitEntries != null)
                    {
                        foreach (BitEnumerationListEntry entry in bitEntries.Value)
                        {
                            if (entry != null && entry.Visible)
                            {
                                _comboBox.Items.Add(new ComboboxItem(entry.Value, TextOf(entry.Label)));
                            }
                        }
                    }
                    else if (entries != null)
                    {
                        foreach (EnumerationListEntry entry in entries.Value)
                        {
                            if (entry != null && entry.Visible)
                            {
                                _comboBox.Items.Add(new ComboboxItem(entry.Value, TextOf(entry.Label)));
                            }
                        }
                    }
                }
                finally
                {
                    _updating = false;
                }
                // The control counts as initialized only once its entries are known; reassigning
                // the held value matches it against the rebuilt list, e.g. a value that arrived
                // before its entries.
                parameterState.IsInitialized = true;
                validationParamaterChanged = true;
                if (base.Value != null)
                {
                    Value = base.Value;
                }
            }
            else if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value != null)
            {
                Value = updateEvent.Value.BoxedValue;
            }
        }
    }
}

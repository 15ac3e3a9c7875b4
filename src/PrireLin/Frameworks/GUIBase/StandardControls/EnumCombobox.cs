/*
 * Lists the visible entries of an enumeration data object as Item wrappers in a drop-down. A
 * published list rebuilds the items, and a published value selects the matching item. Value
 * updates from the device model and choices of the user both go through SetValue, which stores the
 * number, reselects it and raises the change events only when the number differs. The _updating
 * flag keeps selections made in code from being taken as choices of the user, so only a real
 * choice reaches WriteValue. A separate subscription fills the unit label.
 */
using System;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A drop-down list of the visible entries of an enumeration data object (its enumeration
    /// list); Value is the chosen entry's number (a boxed int). A choice of the user is written
    /// to the data object; ValueChanged is raised whenever Value changes, from the user or from
    /// the device model.
    /// </summary>
    public class EnumCombobox : ComboboxBase, IParameterControl
    {
        private readonly ComboBox _comboBox;
        /// <summary>
        /// Shows the text published on the unit subscription.
        /// </summary>
        private readonly PrireLin.Components.GUI.NativeControls.AdvancedLabel _unitLabel = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
        private readonly CaptionLabelOptions _unitSettings = new CaptionLabelOptions();
        /// <summary>
        /// The full list as last published, hidden entries included.
        /// </summary>
        private EnumerationListEntry[] _entries = new EnumerationListEntry[0];
        private int _value;
        /// <summary>
        /// False until the first SetValue, so the first value raises ValueChanged even when it
        /// equals the initial 0.
        /// </summary>
        private bool _hasValue;
        /// <summary>
        /// Set while the code itself changes the selection, so ComboBoxSelectedIndexChanged ignores
        /// those changes.
        /// </summary>
        private bool _updating;

        public event EventHandler ValueChanged;

        public EnumCombobox()
            : this(new ComboBox())
        {
        }

        /// <summary>
        /// Takes the combo box as a parameter so the base class and the field hold the same
        /// instance.
        /// </summary>
        private EnumCombobox(ComboBox comboBox)
            : base(comboBox)
        {
            _comboBox = comboBox;
            // DropDownList only allows picking one of the listed entries, not typing free text.
            _comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBox.Dock = DockStyle.Left;
            _comboBox.SelectedIndexChanged += ComboBoxSelectedIndexChanged;
            _unitSettings.Visible = false;
            _unitLabel.AutoSize = false;
            _unitLabel.Dock = DockStyle.Left;
            _unitLabel.Visible = false;
            Controls.Add(_unitLabel);
            // The combo box is added last, so it is docked first and sits at the left edge, with
            // the unit label to its right.
            Controls.Add(_comboBox);
        }

        /// <summary>True: the combo box only shows the value, whether the data object is writable or not.</summary>
        public PrireLin.Components.GUI.NativeControls.BooleanSetting ReadOnlyPreset
        {
            get { return _readOnlyPreset; }
            set
            {
                _readOnlyPreset = value;
                // Reapplies the last known state, so a new preset takes effect right away.
                ControlStateChanged(_enabled, _readOnly);
            }
        }

        private PrireLin.Components.GUI.NativeControls.BooleanSetting _readOnlyPreset;
        private bool _enabled = true;
        private bool _readOnly;

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            _enabled = enabled;
            _readOnly = readOnly;
            // The state is stored for the ReadOnlyPreset setter, and a preset of True forces
            // read-only whatever the data object reports.
            base.ControlStateChanged(enabled, readOnly || _readOnlyPreset == PrireLin.Components.GUI.NativeControls.BooleanSetting.True);
        }

        /// <summary>The label of the data object's unit right of the combo box.</summary>
        public CaptionLabelOptions UnitSettings
        {
            get { return _unitSettings; }
        }

        public override void EndInit()
        {
            base.EndInit();
            _unitLabel.Visible = _unitSettings.Visible;
            // The unit options are copied to the label only here, so settings made after
            // initialization don't reach it.
            _unitLabel.Width = _unitSettings.Size.Width;
        }

        /// <summary>The entries come from the data object's own enumeration list.</summary>
        protected override DataPath ComboboxEntriesDataPath
        {
            get { return null; }
        }

        /// <summary>The text of the chosen entry (empty while none is chosen).</summary>
        public string StringValue
        {
            get { return _comboBox.SelectedItem == null ? string.Empty : _comboBox.SelectedItem.ToString(); }
        }

        public override object Value
        {
            get { return _value; }
            // Convert.ToInt32 of a null object gives 0.
            set { SetValue(Convert.ToInt32(value)); }
        }

        private void SetValue(int value)
        {
            // For example, a first SetValue(0) with _hasValue false counts as a change, while a
            // later SetValue(3) with _value 3 does not.
            bool changed = value != _value || !_hasValue;
            _value = value;
            _hasValue = true;
            ShowValue();
            if (changed)
            {
                OnValueChanged();
            }
        }

        protected virtual void OnValueChanged()
        {
            EventHandler handler = ValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            // The base notification follows this control's own event.
            OnControlValueChanged(this, EventArgs.Empty);
        }

        private void ShowValue()
        {
            _updating = true;
            try
            {
                // Clearing first means a value with no matching item shows an empty box instead of
                // the previous choice.
                _comboBox.SelectedIndex = -1;
                for (int i = 0; i < _comboBox.Items.Count; i++)
                {
                    // Matching goes by entry value rather than by index, because hidden entries
                    // are skipped and indexes in the combo box differ from those in the list.
                    if (((Item)_comboBox.Items[i]).Entry.Value.Value == _value)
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
            // Ignores selections made in code and the cleared selection (-1).
            if (_updating || _comboBox.SelectedIndex < 0)
            {
                return;
            }
            // SetValue runs before WriteValue, so GetCurrentValue already returns the new number.
            SetValue(((Item)_comboBox.SelectedItem).Entry.Value.Value);
            WriteValue();
        }

        protected override CoDIAValue GetCurrentValue()
        {
            return new I32Value(_value);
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
            // Only the items are cleared; the stored value is kept and selected again when a new
            // list arrives.
            _comboBox.Items.Clear();
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            // This check is not part of the else chain below, so a unit update is also tested
            // against the other references.
            if (updateEvent.ClientReference == UnitSubscriptionId)
            {
                _unitLabel.Text = TextOf(updateEvent.Value);
            }
            if (updateEvent.ClientReference == EnumerationListSubscriptionId && updateEvent.Value is EnumerationListValue)
            {
                _entries = ((EnumerationListValue)updateEvent.Value).Value;
                // Clearing and refilling the items would otherwise raise selection changes that
                // look like choices of the user.
                _updating = true;
                try
                {
                    _comboBox.Items.Clear();
                    foreach (EnumerationListEntry entry in _entries)
                    {
                        // Null and hidden entries get no item.
                        if (entry != null && entry.Visible)
                        {
                            _comboBox.Items.Add(new Item(entry, TextOf(entry.Label)));
                        }
                    }
                }
                finally
                {
                    _updating = false;
                }
                // The cleared selection is restored by selecting the current value among the new
                // items.
                ShowValue();
                validationParamaterChanged = true;
            }
            else if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value is I32Value)
            {
                // Only I32Value updates are taken; values of any other type on this reference are
                // ignored.
                SetValue(((I32Value)updateEvent.Value).Value);
            }
        }

        /// <summary>An entry of the list with the text it shows.</summary>
        private sealed class Item
        {
            /// <summary>
            /// Read by ShowValue and by the selection handler for the entry's number.
            /// </summary>
            public readonly EnumerationListEntry Entry;
            private readonly string _text;

            public Item(EnumerationListEntry entry, string text)
            {
                Entry = entry;
                _text = text;
            }

            public override string ToString()
            {
                return _text;
            }
        }
    }
}

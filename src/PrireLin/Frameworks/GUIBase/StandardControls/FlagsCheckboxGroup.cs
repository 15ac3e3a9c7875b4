/*
 * Shows a bit-field data object as a column of check boxes, one for each visible bit-enumeration
 * entry whose bits overlap Mask. AddObserver adds a subscription for the bit-enumeration list
 * beside the base ones. A published list rebuilds the boxes, and a published value sets their
 * check marks. A click sets or clears that box's bits in _value and writes the result in the value
 * type the data object last sent. The _updating flag keeps check marks set in code from being
 * written back. A rebuild reapplies the enabled state, because new boxes start enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Services.Application.DataAccess;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows a bit field data object as one check box a bit, for the visible entries of its bit
    /// enumeration list whose bits Mask lets through. A click of the user sets or clears that bit
    /// and writes the new value (as the type the data object last sent).
    /// </summary>
    public class FlagsCheckboxGroup : ManagedStandardControlBase, IParameterControl
    {
        /// <summary>
        /// The client reference that tells list publications apart from value publications in
        /// ObserverValueChanged.
        /// </summary>
        public const int BitEnumerationListSubscriptionId = int.MinValue + 8;

        private readonly FlowLayoutPanel _group = new FlowLayoutPanel();
        private readonly ControlOptions _groupOptions;
        private readonly List<CheckBox> _boxes = new List<CheckBox>();
        private BitEnumerationListEntry[] _entries = new BitEnumerationListEntry[0];
        /// <summary>
        /// By default all 32 bits get a box.
        /// </summary>
        private long _mask = 0xFFFFFFFFL;
        private uint _value;
        /// <summary>
        /// The last value object received; GetCurrentValue uses its type when writing back.
        /// </summary>
        private CoDIAValue _received;
        private bool _updating;
        private bool _enabled = true;
        private bool _readOnly;
        private PrireLin.Components.GUI.NativeControls.BooleanSetting _readOnlyPreset;

        /// <summary>True: the check boxes only show the flags, whether the data object is writable or not.</summary>
        public PrireLin.Components.GUI.NativeControls.BooleanSetting ReadOnlyPreset
        {
            get { return _readOnlyPreset; }
            set
            {
                _readOnlyPreset = value;
                // Reapplies the stored state, so the preset takes effect on the existing boxes
                // right away.
                ControlStateChanged(_enabled, _readOnly);
            }
        }

        public FlagsCheckboxGroup()
        {
            _groupOptions = new ControlOptions(_group);
            _group.FlowDirection = FlowDirection.TopDown;
            _group.WrapContents = false;
            _group.Dock = DockStyle.Left;
            Controls.Add(_group);
        }

        public ControlOptions GroupOptions
        {
            get { return _groupOptions; }
        }

        /// <summary>The bits that get a check box.</summary>
        public long Mask
        {
            get { return _mask; }
            set
            {
                _mask = value;
                // Rebuilds at once; before a list has arrived there are no entries, so no boxes
                // are made.
                CreateBoxes();
            }
        }

        public override object Value
        {
            get { return _value; }
            set
            {
                _value = Convert.ToUInt32(value);
                ShowValue();
            }
        }

        protected override void AddObserver(Observer paramObserver)
        {
            base.AddObserver(paramObserver);
            // The list is read from the attribute under the data object's own path, subscribed
            // after the base subscriptions.
            paramObserver.AddSubscription(BitEnumerationListSubscriptionId, FullDataPath.Append(new DataPath(AttributeNames.BitEnumerationListAttributeName)));
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == BitEnumerationListSubscriptionId && updateEvent.Value is BitEnumerationListValue)
            {
                _entries = ((BitEnumerationListValue)updateEvent.Value).Value;
                CreateBoxes();
            }
            else if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value != null)
            {
                _received = updateEvent.Value;
                // Going through the Value setter only updates the check marks; nothing is written
                // back and no change event is raised.
                Value = updateEvent.Value.BoxedValue;
            }
        }

        private void CreateBoxes()
        {
            _group.Controls.Clear();
            _boxes.Clear();
            foreach (BitEnumerationListEntry entry in _entries)
            {
                uint bit = entry.Value.Value;
                // For example, with Mask 0x0F an entry for bit 0x10 gives 0x10 & 0x0F = 0 and gets
                // no box.
                if (!entry.Visible || (bit & _mask) == 0)
                {
                    continue;
                }
                CheckBox box = new CheckBox();
                box.AutoSize = true;
                box.Text = TextOf(entry.Label);
                // The Tag holds a boxed uint, which ShowValue and BoxCheckedChanged unbox as uint.
                box.Tag = bit;
                box.CheckedChanged += BoxCheckedChanged;
                _boxes.Add(box);
                _group.Controls.Add(box);
            }
            ShowValue();
            // New boxes start enabled, so the stored state has to be applied to them.
            ControlStateChanged(_enabled, _readOnly);
        }

        private void ShowValue()
        {
            _updating = true;
            try
            {
                foreach (CheckBox box in _boxes)
                {
                    // For example, with _value 0x05 the box for 0x04 is checked and the one for
                    // 0x02 is not; an entry with several bits is checked if any of them is set.
                    box.Checked = (_value & (uint)box.Tag) != 0;
                }
            }
            finally
            {
                _updating = false;
            }
        }

        private void BoxCheckedChanged(object sender, EventArgs e)
        {
            if (_updating)
            {
                return;
            }
            CheckBox box = (CheckBox)sender;
            uint bit = (uint)box.Tag;
            // For example, unchecking 0x04 with _value 0x05 leaves 0x01, and checking 0x02 then
            // gives 0x03.
            _value = box.Checked ? _value | bit : _value & ~bit;
            // The write comes before the notification, so listeners see a value that has already
            // been sent.
            WriteValue();
            OnControlValueChanged(this, e);
        }

        /// <summary>
        /// Before any value has been received, the value is written as U32. After that, the type
        /// last received is rebuilt through its constructor from the value converted to its
        /// internal type, and a value outside that type's range makes Convert.ChangeType throw
        /// OverflowException.
        /// </summary>
        protected override CoDIAValue GetCurrentValue()
        {
            // written as the type the data object sent
            return _received == null ? new U32Value(_value)
                : (CoDIAValue)Activator.CreateInstance(_received.GetType(), Convert.ChangeType(_value, _received.InternalType));
        }

        protected override Control GetEditControl()
        {
            return _group;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.CHECKBOX;
        }

        protected override void ResetControl()
        {
            // Clears every check mark; ShowValue runs under _updating, so nothing is written.
            Value = 0u;
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            _enabled = enabled;
            _readOnly = readOnly;
            foreach (CheckBox box in _boxes)
            {
                // A box is editable only when the control is enabled, isn't read-only and the
                // preset doesn't force read-only.
                box.Enabled = enabled && !readOnly && _readOnlyPreset != PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
            }
        }
    }
}

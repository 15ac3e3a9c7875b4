using System.Collections.Generic;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows the value of any data object as text, read-only.
    /// </summary>
    public class UniversalLabel : ManagedStandardControlBase
    {
        /// <summary>The kind of data object the label shows.</summary>
        public enum DataObjectType
        {
            Auto,

            None,

            Bit,

            ResourceStatus,

            Integer,

            Float,

            DateTime,

            Bool,

            CoDIANumericType,

            /// <summary>An enumeration value, shown by its label.</summary>
            DiscreteVariable = Auto,

            Enumeration = Auto,

            String = Auto,

            FloatVariable = Float,

            /// <summary>Information about the object (revisions, versions), shown as it comes.</summary>
            ObjectInformation = Auto,

            /// <summary>A bit field shown by the labels of its set bits (from the data object's bit enumeration list).</summary>
            BitEnumeration,

            Bitfield32Enumeration = BitEnumeration,

            uint64 = Integer,

            Unsigned32 = Integer,

            Int = Integer,

            Byte = Integer,

            Short = Integer,

            Integer32 = Integer,

            UInt32 = Integer,

            Enum = Auto,

            LocalizedString = Auto,

            /// <summary>The result of a procedure (an enumeration value), shown by its label.</summary>
            ProcedureResultValue = Auto,

            Default = Auto,

            Double = Float,

            /// <summary>A real value of a unit that changes with it (as Float).</summary>
            RealDynamicUnit = Float,

            /// <summary>An enumeration value of a generic method, shown by its label.</summary>
            GenMethodEnum = Auto,

            /// <summary>A word value shown by the text mapped to it (its label).</summary>
            WordValueWithMappedText = Auto,

            /// <summary>A number of a fieldbus data structure (e.g. a revision or address), shown as an integer.</summary>
            DS_66_Address = Integer,

            /// <summary>The mode block of a fieldbus block: the labels of its set mode bits.</summary>
            DS_69_BlockMode = BitEnumeration,

            /// <summary>The same as Auto: the kind is taken from the value.</summary>
            Value = Auto,

            Variable = Auto,

            Unknown = Auto,

            /// <summary>Further names the GUIs give the kinds (as the kind of the same values).</summary>
            U8 = Integer,
            UINT = Integer,
            Numeric = CoDIANumericType,
            Text = Auto,
            BoolArray = Auto,
            ByteArray = Auto,
            TypeString = Auto,
            TEXTSTRING = Auto,
            DateTimeType = DateTime,
            Date = DateTime
        }

        public const int BitEnumerationListSubscriptionId = int.MinValue + 11;
        public const int TrueStringSubscriptionId = int.MinValue + 12;
        public const int FalseStringSubscriptionId = int.MinValue + 13;

        private readonly AdvancedLabel _label = new AdvancedLabel();
        private readonly LabelOptions _labelOptions;

        public UniversalLabel()
        {
            _labelOptions = new LabelOptions(_label);
            _label.AutoSize = false;
            // the value takes the control's width beside the caption, as the control's AutoSize or size says
            _label.Dock = DockStyle.Fill;
            Controls.Add(_label);
        }

        /// <summary>The kind of data object the label shows (Auto: taken from the value).</summary>
        private string _valueText = string.Empty;
        private string _unitText = string.Empty;
        private CoDIAValue _value;
        private BitEnumerationListValue _bitEntries;
        private EnumerationListValue _entries;
        private CoDIAValue _trueString;
        private CoDIAValue _falseString;
        private string _bitEnumerationSeparator = ", ";

        public DataObjectType DataType { get; set; }

        /// <summary>Whether the data object's unit follows the value ("24.1 V").</summary>
        public bool AddUnitToValue { get; set; }

        /// <summary>What stands between the labels of the set bits of a bit enumeration.</summary>
        public string BitEnumerationSeparator
        {
            get { return _bitEnumerationSeparator; }
            set { _bitEnumerationSeparator = value ?? string.Empty; }
        }

        public LabelOptions LabelOptions
        {
            get { return _labelOptions; }
        }

        /// <summary>Raised when the text the label shows changed.</summary>
        public event System.EventHandler ValueChanged;

        /// <summary>The data object's value (null until one arrives); setting it shows it as text.</summary>
        public override object Value
        {
            get { return _value == null ? null : _value.BoxedValue; }
            set
            {
                string text = value == null ? string.Empty : value.ToString();
                if (text == _label.Text)
                {
                    return;
                }
                _label.Text = text;
                if (AutoSize && Parent != null)
                {
                    Parent.PerformLayout(this, "Text");
                }
                System.EventHandler handler = ValueChanged;
                if (handler != null)
                {
                    handler(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>A multi-line label is as high as the lines of its text at its width.</summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            System.Drawing.Size size = base.GetPreferredSize(proposedSize);
            int lines = TextRenderer.MeasureText(_label.Text, _label.Font, new System.Drawing.Size(_label.Width, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix).Height;
            return _label.ForceSingleLine ? size : new System.Drawing.Size(size.Width, System.Math.Max(size.Height, lines + Padding.Vertical));
        }

        protected override Control GetEditControl()
        {
            return _label;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.LABEL;
        }

        protected override void ResetControl()
        {
            _label.Text = string.Empty;
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            _label.Enabled = enabled;
        }

        protected override void AddObserver(Observer paramObserver)
        {
            if (DataType == DataObjectType.BitEnumeration)
            {
                paramObserver.AddSubscription(BitEnumerationListSubscriptionId, FullDataPath.Append(new DataPath(AttributeNames.BitEnumerationListAttributeName)));
            }
            if (DataType == DataObjectType.Bool)
            {
                paramObserver.AddSubscription(TrueStringSubscriptionId, FullDataPath.Append(new DataPath(AttributeNames.TrueStringAttributeName)));
                paramObserver.AddSubscription(FalseStringSubscriptionId, FullDataPath.Append(new DataPath(AttributeNames.FalseStringAttributeName)));
            }
        }

        /// <summary>The labels of the entries whose bits are all set in the value, in the list's order.</summary>
        private string BitEnumerationText(U32Value value)
        {
            List<string> labels = new List<string>();
            foreach (BitEnumerationListEntry entry in _bitEntries.Value)
            {
                uint bits = entry.Value.Value;
                if (bits == 0 ? value.Value == 0 : (value.Value & bits) == bits)
                {
                    labels.Add(TextOf(entry.Label));
                }
            }
            return string.Join(_bitEnumerationSeparator, labels.ToArray());
        }

        private string ValueText()
        {
            if (DataType == DataObjectType.BitEnumeration && _bitEntries != null && _value is U32Value)
            {
                return BitEnumerationText((U32Value)_value);
            }
            if (_entries != null && _value is I32Value)
            {
                foreach (EnumerationListEntry entry in _entries.Value)
                {
                    if (entry != null && entry.Value.Value == ((I32Value)_value).Value)
                    {
                        return TextOf(entry.Label);
                    }
                }
            }
            CoDIAValue booleanText = _value is BooleanValue ? (((BooleanValue)_value).Value ? _trueString : _falseString) : null;
            return TextOf(booleanText ?? _value);
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == ValueSubscriptionId)
            {
                _value = updateEvent.Value;
                _valueText = ValueText();
            }
            else if (updateEvent.ClientReference == BitEnumerationListSubscriptionId)
            {
                _bitEntries = updateEvent.Value as BitEnumerationListValue;
                _valueText = ValueText();
            }
            else if (updateEvent.ClientReference == EnumerationListSubscriptionId)
            {
                _entries = updateEvent.Value as EnumerationListValue;
                _valueText = ValueText();
            }
            else if (updateEvent.ClientReference == TrueStringSubscriptionId)
            {
                _trueString = updateEvent.Value;
                _valueText = ValueText();
            }
            else if (updateEvent.ClientReference == FalseStringSubscriptionId)
            {
                _falseString = updateEvent.Value;
                _valueText = ValueText();
            }
            else if (updateEvent.ClientReference == UnitSubscriptionId)
            {
                _unitText = TextOf(updateEvent.Value);
            }
            else
            {
                return;
            }
            Value = AddUnitToValue && _unitText.Length > 0 ? _valueText + " " + _unitText : _valueText;
        }
    }
}

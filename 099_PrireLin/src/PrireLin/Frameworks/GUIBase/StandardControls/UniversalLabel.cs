using System.Windows.Forms;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows the value of any data object as text, read-only.
    /// </summary>
    public class UniversalLabel : ParameterControlBase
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

            FloatVariable = Float,

            /// <summary>Information about the object (revisions, versions), shown as it comes.</summary>
            ObjectInformation = Auto
        }

        private readonly AdvancedLabel _label = new AdvancedLabel();
        private readonly LabelOptions _labelOptions;

        public UniversalLabel()
        {
            _labelOptions = new LabelOptions(_label);
            _label.AutoSize = false;
            _label.Dock = DockStyle.Left;
            Controls.Add(_label);
        }

        /// <summary>The kind of data object the label shows (Auto: taken from the value).</summary>
        private string _valueText = string.Empty;
        private string _unitText = string.Empty;

        public DataObjectType DataType { get; set; }

        /// <summary>Whether the data object's unit follows the value ("24.1 V").</summary>
        public bool AddUnitToValue { get; set; }

        public LabelOptions LabelOptions
        {
            get { return _labelOptions; }
        }

        public override object Value
        {
            get { return _label.Text; }
            set { _label.Text = value == null ? string.Empty : value.ToString(); }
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

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == ValueSubscriptionId)
            {
                _valueText = TextOf(updateEvent.Value);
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

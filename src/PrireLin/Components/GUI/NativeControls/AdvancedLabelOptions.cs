using System.ComponentModel;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>The settings of an AdvancedLabel inside a control (its size, whether it wraps).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AdvancedLabelOptions : ControlPropertyClass
    {
        private readonly AdvancedLabel _label;

        public AdvancedLabelOptions(AdvancedLabel label)
            : base(label)
        {
            _label = label;
        }

        public bool MultiLine
        {
            get { return !_label.ForceSingleLine; }
            set { _label.ForceSingleLine = !value; }
        }
    }
}

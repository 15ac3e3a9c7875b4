using System.ComponentModel;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>The settings of a check box inside a control (its size and look).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AdvancedCheckBoxOptions : ControlPropertyClass
    {
        private readonly CheckBox _checkBox;

        public AdvancedCheckBoxOptions(CheckBox checkBox)
            : base(checkBox)
        {
            _checkBox = checkBox;
        }

        /// <summary>Shown as a check box (Normal) or as a toggle button (Button).</summary>
        public Appearance Appearance
        {
            get { return _checkBox.Appearance; }
            set { _checkBox.Appearance = value; }
        }
    }
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>Settings of a part of a control (its size), kept on the part itself.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ControlPropertyClass
    {
        private readonly Control _control;

        public ControlPropertyClass(Control control)
        {
            _control = control;
        }

        public Size Size
        {
            get { return _control.Size; }
            set { _control.Size = value; }
        }

        protected Control Control
        {
            get { return _control; }
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// The settings of the edit control inside a parameter control (its size).
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ControlOptions
    {
        private readonly Control _control;

        public ControlOptions(Control control)
        {
            _control = control;
        }

        public Size Size
        {
            get { return _control.Size; }
            set { _control.Size = value; }
        }

        /// <summary>The control's own Click (e.g. the button of a command button).</summary>
        public event EventHandler Click
        {
            add { _control.Click += value; }
            remove { _control.Click -= value; }
        }
    }
}

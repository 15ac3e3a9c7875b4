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
    public class ControlOptions : PrireLin.Components.GUI.NativeControls.ControlPropertyClass
    {
        public ControlOptions(Control control)
            : base(control)
        {
        }

        /// <summary>The control's own Click (e.g. the button of a command button).</summary>
        public event EventHandler Click
        {
            add { Control.Click += value; }
            remove { Control.Click -= value; }
        }
    }
}

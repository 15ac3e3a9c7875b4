using System.ComponentModel;
using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// Whether a control's label is shown, and its size.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LabelOptions
    {
        public LabelOptions()
        {
            Visible = true;
        }

        public bool Visible { get; set; }

        public Size Size { get; set; }

        public int Width
        {
            get { return Size.Width; }
            set { Size = new Size(value, Size.Height); }
        }
    }
}

using System.ComponentModel;
using System.Drawing;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// Whether a parameter control shows its caption label, and its size.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CaptionLabelOptions
    {
        public CaptionLabelOptions()
        {
            Visible = true;
            Size = new Size(174, 13);
        }

        public bool Visible { get; set; }

        public Size Size { get; set; }

        /// <summary>The caption's width (the width of <see cref="Size"/>).</summary>
        public int Width
        {
            get { return Size.Width; }
            set { Size = new Size(value, Size.Height); }
        }
    }
}

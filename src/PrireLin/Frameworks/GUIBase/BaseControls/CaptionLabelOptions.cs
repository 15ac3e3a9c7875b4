using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// Whether a parameter control shows its caption label, its size and where its text comes from.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CaptionLabelOptions : DynamicLabelOptions
    {
        public CaptionLabelOptions()
        {
            Visible = true;
            ShowColon = true;
            FixedText = string.Empty;
            Size = new Size(174, 13);
        }

        /// <summary>Whether a colon follows the caption.</summary>
        public bool ShowColon { get; set; }

        /// <summary>Where the caption stands in its label (Left unless set).</summary>
        public HorizontalAlignment Alignment { get; set; }
    }
}

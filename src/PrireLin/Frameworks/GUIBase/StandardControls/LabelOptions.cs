/*
 * Exposes the label's alignment and visibility as settings that expand in a property grid, reading
 * and writing them straight through on the wrapped label.
 */
using System.ComponentModel;
using System.Drawing;
using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// The settings of the label inside a parameter control: its size, alignment, visibility and
    /// whether its text may wrap over several lines.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LabelOptions : AdvancedLabelOptions
    {
        private readonly AdvancedLabel _label;

        public LabelOptions(AdvancedLabel label)
            : base(label)
        {
            _label = label;
        }

        public ExtendedHorizontalAlignment TextAlign
        {
            get
            {
                ContentAlignment alignment = _label.TextAlign;
                // Only the middle row is told apart: MiddleCenter reads as Center, MiddleRight as
                // Right, and any other alignment, such as TopRight, as Left.
                return alignment == ContentAlignment.MiddleCenter ? ExtendedHorizontalAlignment.Center
                    : alignment == ContentAlignment.MiddleRight ? ExtendedHorizontalAlignment.Right : ExtendedHorizontalAlignment.Left;
            }
            set
            {
                // Always writes the middle row; any value other than Center or Right becomes
                // MiddleLeft.
                _label.TextAlign = value == ExtendedHorizontalAlignment.Center ? ContentAlignment.MiddleCenter
                    : value == ExtendedHorizontalAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }

        public bool Visible
        {
            get { return _label.Visible; }
            set { _label.Visible = value; }
        }
    }
}

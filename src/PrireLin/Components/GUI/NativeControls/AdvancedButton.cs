using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A button that, while auto-sized, grows in the direction(s) <see cref="AutoSizeDirection"/>
    /// names only (a dialog's buttons keep their width and fit their height to the text).
    /// </summary>
    public class AdvancedButton : Button
    {
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.BOTH_DIRECTIONS;

        /// <summary>
        /// The direction in which the button grows while <see cref="Control.AutoSize"/> is set.
        /// </summary>
        public AutoSizeDirection AutoSizeDirection
        {
            get { return _autoSizeDirection; }
            set
            {
                _autoSizeDirection = value;
                PerformLayout();
            }
        }

        /// <summary>
        /// Lets the text wrap onto several lines; off, an auto-sized button fits its text on one line.
        /// </summary>
        public bool MultiLine { get; set; } = true;

        // the width set (by the designer), below which a GrowOnly button does not shrink
        private int _specifiedWidth;

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Width) != 0)
            {
                _specifiedWidth = width;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size preferred = base.GetPreferredSize(proposedSize);
            Size oneLine = TextRenderer.MeasureText(Text, Font, Size.Empty, TextFormatFlags.SingleLine) + Padding.Size + new Size(16, 10);
            if (!MultiLine)
            {
                preferred = new Size(System.Math.Max(preferred.Width, oneLine.Width), preferred.Height);
            }
            else if (AutoSizeMode == AutoSizeMode.GrowOnly && _specifiedWidth > 0)
            {
                // grown for a longer text (the designer's, before the localized one), it takes the
                // width set again: GrowOnly grows from the size set, not from the size it grew to
                preferred.Width = System.Math.Min(preferred.Width, System.Math.Max(_specifiedWidth, oneLine.Width));
            }
            return AutoSizing.Limit(_autoSizeDirection, Size, preferred);
        }
    }
}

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

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size preferred = base.GetPreferredSize(proposedSize);
            if (!MultiLine)
            {
                Size oneLine = TextRenderer.MeasureText(Text, Font, Size.Empty, TextFormatFlags.SingleLine) + Padding.Size + new Size(16, 10);
                preferred = new Size(System.Math.Max(preferred.Width, oneLine.Width), preferred.Height);
            }
            return AutoSizing.Limit(_autoSizeDirection, Size, preferred);
        }
    }
}

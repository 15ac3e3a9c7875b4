using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A radio button that, when auto-sized, grows either in width (one line) or in height (its
    /// text wrapped to its width).
    /// </summary>
    public class AdvancedRadioButton : RadioButton
    {
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.Horizontal;

        /// <summary>
        /// The direction in which the radio button grows while <see cref="Control.AutoSize"/> is set.
        /// </summary>
        public AutoSizeDirection AutoSizeDirection
        {
            get { return _autoSizeDirection; }
            set
            {
                _autoSizeDirection = value;
                if (AutoSize)
                {
                    Size = GetPreferredSize(Size);
                }
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (_autoSizeDirection == AutoSizeDirection.Vertical)
            {
                int width = Width;
                int glyph = SystemInformation.MenuCheckSize.Width + 4;
                Size textSize = TextRenderer.MeasureText(Text, Font, new Size(width - glyph - Padding.Horizontal, int.MaxValue),
                                                     TextFormatFlags.WordBreak);
                return new Size(width, System.Math.Max(textSize.Height, glyph) + Padding.Vertical);
            }
            return base.GetPreferredSize(proposedSize);
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A link label whose font style the forms set directly.
    /// </summary>
    public class AdvancedLinkLabel : LinkLabel
    {
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.Horizontal;

        /// <summary>
        /// The direction in which the label grows while <see cref="Control.AutoSize"/> is set:
        /// vertically it keeps its width and wraps its text.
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
                Size text = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
                return new Size(Width, text.Height + Padding.Vertical);
            }
            return base.GetPreferredSize(proposedSize);
        }

        /// <summary>
        /// Style of the label's font.
        /// </summary>
        public FontStyle FontStyle
        {
            get { return Font.Style; }
            set
            {
                if (Font.Style != value)
                    Font = new Font(Font, value);
            }
        }
    }
}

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
                Size text = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue),
                    ForceSingleLine ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak);
                return new Size(Width, text.Height + Padding.Vertical);
            }
            return base.GetPreferredSize(proposedSize);
        }

        /// <summary>Whether the text is kept on one line (growing vertically it takes one line's height).</summary>
        public bool ForceSingleLine { get; set; }

        /// <summary>How a text too long for the label is cut: with an ellipsis unless None.</summary>
        public AdvancedLabelEllipsis Ellipsis
        {
            get { return AutoEllipsis ? AdvancedLabelEllipsis.Auto : AdvancedLabelEllipsis.None; }
            set { AutoEllipsis = value != AdvancedLabelEllipsis.None; }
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

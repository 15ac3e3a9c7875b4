using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A label that can be kept on one line, ends text that does not fit with an ellipsis, grows
    /// either in width or in height when auto-sized, and hands the focus to a control of its own
    /// when clicked.
    /// </summary>
    public class AdvancedLabel : Label
    {
        private bool _forceSingleLine;
        private bool _keepOneLineOnAutoSize;
        private AdvancedLabelEllipsis _ellipsis = AdvancedLabelEllipsis.None;
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.Horizontal;
        private ToolTip _toolTip;
        private int _placeWidth;

        /// <summary>
        /// The text shown as tooltip over the label (null: none).
        /// </summary>
        public string Tooltip
        {
            get { return _toolTip == null ? null : _toolTip.GetToolTip(this); }
            set
            {
                if (_toolTip == null)
                {
                    _toolTip = new ToolTip();
                }
                _toolTip.SetToolTip(this, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _toolTip != null)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the text on a single line: it does not wrap.
        /// </summary>
        public bool ForceSingleLine
        {
            get { return _forceSingleLine; }
            set
            {
                _forceSingleLine = value;
                Invalidate();
            }
        }

        /// <summary>
        /// How text that does not fit is shortened.
        /// </summary>
        public AdvancedLabelEllipsis Ellipsis
        {
            get { return _ellipsis; }
            set
            {
                _ellipsis = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The direction in which the label grows while <see cref="Control.AutoSize"/> is set.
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

        /// <summary>
        /// While auto-sized, the label grows in width only and keeps its text on one line.
        /// </summary>
        public bool KeepOneLineOnAutoSize
        {
            get { return _keepOneLineOnAutoSize; }
            set
            {
                _keepOneLineOnAutoSize = value;
                if (AutoSize)
                {
                    Size = GetPreferredSize(Size);
                }
                Invalidate();
            }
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

        /// <summary>
        /// The control that gets the focus when the label is clicked, or null.
        /// </summary>
        public Control FocusControl { get; set; }

        private TextFormatFlags GetTextFormatFlags()
        {
            TextFormatFlags flags = TextFormatFlags.NoPrefix;
            switch (TextAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Right;
                    break;
            }
            switch (TextAlign)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Bottom;
                    break;
            }
            flags |= _forceSingleLine || (_keepOneLineOnAutoSize && AutoSize) ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak;
            if (_ellipsis == AdvancedLabelEllipsis.Auto)
            {
                flags |= TextFormatFlags.EndEllipsis;
            }
            return flags;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (_autoSizeDirection == AutoSizeDirection.Vertical && !_keepOneLineOnAutoSize)
            {
                // as wide as its place: the width a layout proposes, else the one it was last given
                int width = proposedSize.Width > 1 && proposedSize.Width < int.MaxValue ? proposedSize.Width : _placeWidth;
                Size textSize = TextRenderer.MeasureText(Text, Font, new Size(width - Padding.Horizontal, int.MaxValue),
                                                     TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
                return new Size(width, textSize.Height + Padding.Vertical);
            }
            return base.GetPreferredSize(proposedSize);
        }

        /// <summary>
        /// Mono's label takes an auto-sized label's bounds from its preferred size: the width a
        /// layout gives a Vertical one is kept as its place.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            _placeWidth = width;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color color = Enabled ? ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, color, GetTextFormatFlags());
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            if (FocusControl != null && FocusControl.CanFocus)
            {
                FocusControl.Focus();
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A panel headed by a caption with a line running from the caption to the right edge; it
    /// groups the controls placed below the caption.
    /// </summary>
    public class GroupingSection : Panel, ISupportInitialize
    {
        private readonly GroupingSectionCaption _headerCaption = new GroupingSectionCaption();
        private bool _initializing;
        private Padding _paddingInner;

        public GroupingSection()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            _headerCaption.Changed += HeaderCaptionChanged;
        }

        /// <summary>
        /// The space around the grouped controls, below the header: the panel's padding is this
        /// with the header's height added on top.
        /// </summary>
        public Padding PaddingInner
        {
            get { return _paddingInner; }
            set
            {
                _paddingInner = value;
                Padding = new Padding(value.Left, value.Top + Font.Height, value.Right, value.Bottom);
            }
        }

        /// <summary>
        /// The direction in which the section grows while auto-sized: vertically it keeps its width.
        /// </summary>
        public AutoSizeDirection AutoSizeDirection { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            return AutoSizeDirection == AutoSizeDirection.Vertical ? new Size(Width, size.Height) : size;
        }

        /// <summary>
        /// The caption shown in the header.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GroupingSectionCaption HeaderCaption
        {
            get { return _headerCaption; }
        }

        private void HeaderCaptionChanged(object sender, EventArgs e)
        {
            if (!_initializing)
            {
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = new Font(Font, _headerCaption.FontStyle))
            {
                const TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
                Rectangle textBounds = new Rectangle(Padding.Left, 0, Math.Max(0, Width - Padding.Horizontal), font.Height);
                TextRenderer.DrawText(e.Graphics, _headerCaption.Text, font, textBounds, ForeColor, flags);
                int textWidth = _headerCaption.Text.Length > 0
                    ? TextRenderer.MeasureText(e.Graphics, _headerCaption.Text, font, textBounds.Size, flags).Width + 4
                    : 0;
                int lineY = font.Height / 2;
                int lineStart = Padding.Left + textWidth;
                if (lineStart < Width)
                {
                    e.Graphics.DrawLine(SystemPens.ControlDark, lineStart, lineY, Width - 1, lineY);
                    e.Graphics.DrawLine(SystemPens.ControlLightLight, lineStart, lineY + 1, Width - 1, lineY + 1);
                }
            }
        }

        #region ISupportInitialize Members

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            Invalidate();
        }

        #endregion
    }
}

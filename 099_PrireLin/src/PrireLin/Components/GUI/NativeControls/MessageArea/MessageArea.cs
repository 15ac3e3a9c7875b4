using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>
    /// Shows a list of messages one below the other. While auto-sized it keeps its width and
    /// takes the height of its messages, so it has no height while it holds none.
    /// </summary>
    public class MessageArea : Control
    {
        private const int Spacing = 4;

        private readonly MessageCollection _messages = new MessageCollection();

        public MessageArea()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            _messages.Changed += MessagesChanged;
        }

        /// <summary>
        /// The direction in which the area grows while auto-sized; it keeps its width and takes
        /// the height of its messages whatever is set.
        /// </summary>
        public AutoSizeDirection AutoSizeDirection { get; set; }

        public MessageCollection Messages
        {
            get { return _messages; }
        }

        private void MessagesChanged(object sender, EventArgs e)
        {
            if (AutoSize)
            {
                Height = GetPreferredSize(Size).Height;
            }
            if (Parent != null)
            {
                Parent.PerformLayout();
            }
            Invalidate();
        }

        private int TextLeft(MessageTemplate message)
        {
            return message.Image == null ? Padding.Left : Padding.Left + message.Image.Width + Spacing;
        }

        private Size MeasureMessage(MessageTemplate message, int width)
        {
            int textWidth = Math.Max(1, width - TextLeft(message) - Padding.Right);
            int height = 0;
            if (!string.IsNullOrEmpty(message.Title))
            {
                using (Font bold = new Font(Font, FontStyle.Bold))
                {
                    height += TextRenderer.MeasureText(message.Title, bold, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak).Height;
                }
            }
            if (!string.IsNullOrEmpty(message.Text))
            {
                height += TextRenderer.MeasureText(message.Text, Font, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak).Height;
            }
            if (message.Image != null)
            {
                height = Math.Max(height, message.Image.Height);
            }
            return new Size(width, height);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int height = 0;
            foreach (MessageTemplate message in _messages)
            {
                height += MeasureMessage(message, Width).Height + Spacing;
            }
            return new Size(Width, height == 0 ? 0 : height + Padding.Vertical);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = Padding.Top;
            foreach (MessageTemplate message in _messages)
            {
                Size size = MeasureMessage(message, Width);
                if (message.Image != null)
                {
                    e.Graphics.DrawImage(message.Image, Padding.Left, y, message.Image.Width, message.Image.Height);
                }
                int left = TextLeft(message);
                int textWidth = Math.Max(1, Width - left - Padding.Right);
                int textY = y;
                if (!string.IsNullOrEmpty(message.Title))
                {
                    using (Font bold = new Font(Font, FontStyle.Bold))
                    {
                        Rectangle bounds = new Rectangle(left, textY, textWidth, size.Height);
                        TextRenderer.DrawText(e.Graphics, message.Title, bold, bounds, ForeColor, TextFormatFlags.WordBreak);
                        textY += TextRenderer.MeasureText(message.Title, bold, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak).Height;
                    }
                }
                if (!string.IsNullOrEmpty(message.Text))
                {
                    Rectangle bounds = new Rectangle(left, textY, textWidth, size.Height);
                    TextRenderer.DrawText(e.Graphics, message.Text, Font, bounds, ForeColor, TextFormatFlags.WordBreak);
                }
                y += size.Height + Spacing;
            }
        }
    }
}

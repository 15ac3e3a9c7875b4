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

        /// <summary>The layout of the area's messages that name none of their own.</summary>
        public virtual MessageLayout DefaultDefaultMessageLayout
        {
            get { return MessageLayout.Heading; }
        }

        /// <summary>The space between two messages, and between a message's image and its text.</summary>
        public virtual int DefaultMessageSpacing
        {
            get { return 4; }
        }

        /// <summary>The space between two messages (DefaultMessageSpacing until set).</summary>
        public int MessageSpacing
        {
            get { return _messageSpacing ?? DefaultMessageSpacing; }
            set
            {
                _messageSpacing = value;
                MessagesChanged(this, EventArgs.Empty);
            }
        }

        private int? _messageSpacing;

        /// <summary>The message's image as laid out: none for the layouts without one.</summary>
        private static Image ImageOf(MessageTemplate message)
        {
            return message.Layout == MessageLayout.TextOnly || message.Layout == MessageLayout.NoIcon ? null : message.Image;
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
            return ImageOf(message) == null ? Padding.Left : Padding.Left + message.Image.Width + DefaultMessageSpacing;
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
            if (ImageOf(message) != null)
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
                height += MeasureMessage(message, Width).Height + MessageSpacing;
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
                if (ImageOf(message) != null)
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
                y += size.Height + MessageSpacing;
            }
        }
    }
}

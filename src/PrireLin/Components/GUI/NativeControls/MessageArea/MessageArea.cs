using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>
    /// Shows a list of messages one below the other, each with the commands it offers (a click runs one). While auto-sized it keeps its width and
    /// takes the height of its messages, so it has no height while it holds none.
    /// </summary>
    public class MessageArea : Control
    {

        private readonly MessageCollection _messages = new MessageCollection();
        private readonly List<KeyValuePair<Rectangle, MessageCommand>> _commandBounds = new List<KeyValuePair<Rectangle, MessageCommand>>();
        private MessageCommand _hotCommand;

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

        /// <summary>The layout of the area's messages that name none of their own (DefaultDefaultMessageLayout until set).</summary>
        public MessageLayout DefaultMessageLayout
        {
            get { return _defaultMessageLayout ?? DefaultDefaultMessageLayout; }
            set { _defaultMessageLayout = value; }
        }

        private MessageLayout? _defaultMessageLayout;

        /// <summary>The layout the area's messages take while DefaultMessageLayout is not set.</summary>
        public virtual MessageLayout DefaultDefaultMessageLayout
        {
            get { return MessageLayout.Heading; }
        }

        /// <summary>The space between two messages, and between a message's image and its text.</summary>
        public virtual int DefaultMessageSpacing
        {
            get { return 4; }
        }

        /// <summary>
        /// The colour the area's background is blended from: half of it over the BlendControl's
        /// background, or plain where there is no blend control. Empty: the area's own BackColor.
        /// </summary>
        public Color BlendColor
        {
            get { return _blendColor; }
            set
            {
                _blendColor = value;
                Invalidate();
            }
        }

        private Color _blendColor = Color.Empty;

        /// <summary>The control whose background the BlendColor is blended with (none while null).</summary>
        public Control BlendControl
        {
            get { return _blendControl; }
            set
            {
                _blendControl = value;
                Invalidate();
            }
        }

        private Control _blendControl;

        private Color BlendedBackColor()
        {
            if (_blendColor.IsEmpty)
            {
                return BackColor;
            }
            if (_blendControl == null)
            {
                return _blendColor;
            }
            Color under = _blendControl.BackColor;
            return Color.FromArgb((_blendColor.R + under.R) / 2, (_blendColor.G + under.G) / 2, (_blendColor.B + under.B) / 2);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_blendColor.IsEmpty)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (Brush brush = new SolidBrush(BlendedBackColor()))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        /// <summary>While read-only the commands are shown disabled and none runs.</summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                Invalidate();
            }
        }

        private bool _readOnly;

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
        private Image ImageOf(MessageTemplate message)
        {
            MessageLayout layout = message.Layout == MessageLayout.Heading ? DefaultMessageLayout : message.Layout;
            return layout == MessageLayout.TextOnly || layout == MessageLayout.NoIcon ? null : message.Image;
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

        /// <summary>The command shown at the point, or null.</summary>
        private MessageCommand CommandAt(Point point)
        {
            foreach (KeyValuePair<Rectangle, MessageCommand> command in _commandBounds)
            {
                if (command.Key.Contains(point))
                {
                    return command.Value;
                }
            }
            return null;
        }

        /// <summary>A click on an (enabled) command runs it.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            MessageCommand command = CommandAt(e.Location);
            if (command != null && !_readOnly)
            {
                command.Execute();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MessageCommand command = CommandAt(e.Location);
            Cursor = command != null && command.Enabled ? Cursors.Hand : Cursors.Default;
            if (command != _hotCommand)
            {
                _hotCommand = command;
                Invalidate();
            }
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
            height += message.Commands.Count * Font.Height;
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
                if (!message.Visible)
                {
                    continue;
                }
                height += MeasureMessage(message, Width).Height + MessageSpacing;
            }
            return new Size(Width, height == 0 ? 0 : height + Padding.Vertical);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _commandBounds.Clear();
            int y = Padding.Top;
            for (int index = 0; index < _messages.Count; index++)
            {
                MessageTemplate message = _messages[index];
                if (!message.Visible)
                {
                    continue;
                }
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
                    textY += TextRenderer.MeasureText(message.Text, Font, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak).Height;
                }
                foreach (MessageCommand command in message.Commands)
                {
                    using (Font font = new Font(Font, command == _hotCommand ? message.CommandStyleHot : message.CommandStyle))
                    {
                        Size commandSize = TextRenderer.MeasureText(command.Text ?? string.Empty, font);
                        Rectangle bounds = new Rectangle(left, textY, Math.Min(textWidth, commandSize.Width), Font.Height);
                        TextRenderer.DrawText(e.Graphics, command.Text, font, bounds, command.Enabled && message.Enabled && !_readOnly ? Color.Blue : SystemColors.GrayText, TextFormatFlags.Left);
                        if (message.Enabled)
                        {
                            _commandBounds.Add(new KeyValuePair<Rectangle, MessageCommand>(bounds, command));
                        }
                    }
                    textY += Font.Height;
                }
                OnMessagePainted(e, message, y + size.Height, index == _messages.Count - 1);
                y += size.Height + MessageSpacing;
            }
        }

        /// <summary>A message has been painted; bottom is its lower edge, last whether it is the area's last message.</summary>
        protected virtual void OnMessagePainted(PaintEventArgs e, MessageTemplate message, int bottom, bool last)
        {
        }
    }
}

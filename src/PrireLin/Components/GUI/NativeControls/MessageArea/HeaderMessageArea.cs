using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>The message area at the head of a view: its messages one below the other, with a separating line between two of them unless MessageSeperators is off.</summary>
    public class HeaderMessageArea : MessageArea
    {
        private bool _messageSeperators = true;

        public bool MessageSeperators
        {
            get { return _messageSeperators; }
            set
            {
                _messageSeperators = value;
                Invalidate();
            }
        }

        protected override void OnMessagePainted(PaintEventArgs e, MessageTemplate message, int bottom, bool last)
        {
            if (_messageSeperators && !last)
            {
                int y = bottom + MessageSpacing / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, Padding.Left, y, Width - Padding.Right, y);
            }
        }
    }
}

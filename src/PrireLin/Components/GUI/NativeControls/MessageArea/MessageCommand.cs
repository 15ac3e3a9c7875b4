using System;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>
    /// A command a message offers (shown as a link below its text): clicking it while it is
    /// enabled runs its handler and raises Click. Tag is what its owner keeps with it (e.g. the name of the DTM
    /// function it opens).
    /// </summary>
    public class MessageCommand
    {
        private readonly EventHandler _execute;

        /// <summary>A command whose Click handlers run it.</summary>
        public MessageCommand(string text)
            : this(text, true, null, null)
        {
        }

        public MessageCommand(string text, EventHandler execute)
            : this(text, true, execute, null)
        {
        }

        public MessageCommand(string text, bool enabled, EventHandler execute)
            : this(text, enabled, execute, null)
        {
        }

        public MessageCommand(string text, bool enabled, EventHandler execute, object tag)
        {
            Text = text;
            Enabled = enabled;
            _execute = execute;
            Tag = tag;
        }

        /// <summary>Raised when the command is run (after its own handler).</summary>
        public event EventHandler Click;

        public string Text { get; set; }

        public bool Enabled { get; set; }

        public object Tag { get; set; }

        /// <summary>Runs the command's handler (nothing while it is disabled).</summary>
        public void Execute()
        {
            if (!Enabled)
            {
                return;
            }
            if (_execute != null)
            {
                _execute(this, EventArgs.Empty);
            }
            EventHandler click = Click;
            if (click != null)
            {
                click(this, EventArgs.Empty);
            }
        }
    }
}

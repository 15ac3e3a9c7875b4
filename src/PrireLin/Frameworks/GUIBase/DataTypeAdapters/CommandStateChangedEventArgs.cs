using System;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>
    /// What a command adapter reports when its command changes: whether the command is to be shown,
    /// whether it can be started, and whether it is running.
    /// </summary>
    public class CommandStateChangedEventArgs : EventArgs
    {
        public CommandStateChangedEventArgs(bool visible, bool enabled, bool busy)
        {
            Visible = visible;
            Enabled = enabled;
            Busy = busy;
        }

        public bool Visible { get; private set; }

        public bool Enabled { get; private set; }

        public bool Busy { get; private set; }
    }
}

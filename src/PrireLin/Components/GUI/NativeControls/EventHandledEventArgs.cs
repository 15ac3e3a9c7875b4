using System;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// Event arguments through which a handler reports that it has dealt with the event.
    /// </summary>
    public class EventHandledEventArgs : EventArgs
    {
        public EventHandledEventArgs(bool handled)
        {
            Handled = handled;
        }

        public bool Handled { get; set; }
    }
}

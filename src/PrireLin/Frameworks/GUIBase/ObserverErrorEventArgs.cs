using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>An observer failed: in what, and why. A handler that deals with it sets Handled.</summary>
    public class ObserverErrorEventArgs : EventArgs
    {
        public ObserverErrorEventArgs(ObserverAction action, string message)
        {
            Action = action;
            Message = message;
        }

        public ObserverAction Action { get; private set; }

        public string Message { get; private set; }

        public bool Handled { get; set; }
    }
}

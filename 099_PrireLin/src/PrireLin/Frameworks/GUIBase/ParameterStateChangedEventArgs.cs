using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The parameter state of a control's data object changed: whether it is applicable
    /// (Activated) and writable (Enabled).
    /// </summary>
    public class ParameterStateChangedEventArgs : EventArgs
    {
        public ParameterStateChangedEventArgs(bool activated, bool enabled)
        {
            Activated = activated;
            Enabled = enabled;
        }

        public bool Activated { get; private set; }

        public bool Enabled { get; private set; }
    }
}

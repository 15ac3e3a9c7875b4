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
            : this(activated, enabled, activated, !enabled)
        {
        }

        public ParameterStateChangedEventArgs(bool activated, bool enabled, bool visible, bool readOnly)
        {
            Activated = activated;
            Enabled = enabled;
            Visible = visible;
            ReadOnly = readOnly;
        }

        /// <summary>Whether the control shows its data object (it is applicable).</summary>
        public bool Visible { get; private set; }

        /// <summary>Whether the data object cannot be written.</summary>
        public bool ReadOnly { get; private set; }

        public bool Activated { get; private set; }

        public bool Enabled { get; private set; }
    }
}

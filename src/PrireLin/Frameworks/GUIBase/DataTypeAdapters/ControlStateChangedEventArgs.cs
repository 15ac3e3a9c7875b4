using System;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>The parameter state of an adapter's data object changed: whether it is applicable (Enabled) and writable.</summary>
    public class ControlStateChangedEventArgs : EventArgs
    {
        public ControlStateChangedEventArgs(bool enabled, bool readOnly)
        {
            Enabled = enabled;
            ReadOnly = readOnly;
        }

        public bool Enabled { get; private set; }

        public bool ReadOnly { get; private set; }
    }
}

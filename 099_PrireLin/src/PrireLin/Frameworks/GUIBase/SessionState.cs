using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The state of the GUI's session with the dataset; the low four bits tell of changes not yet
    /// applied.
    /// </summary>
    [Flags]
    public enum SessionState
    {
        None = 0,

        /// <summary>Values were written that are not yet applied (committed).</summary>
        Modified = 1
    }
}

using System;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The capabilities of the user of the GUI changed (another user logged in).
    /// </summary>
    public class UserCapabilitiesChangedEventArgs : EventArgs
    {
        public UserCapabilitiesChangedEventArgs(EUserCapabilities userCapabilities)
        {
            UserCapabilities = userCapabilities;
        }

        /// <summary>The capabilities before the change and now (the handlers look at the new ones).</summary>
        public UserCapabilitiesChangedEventArgs(EUserCapabilities oldUserCapabilities, EUserCapabilities userCapabilities)
            : this(userCapabilities)
        {
        }

        public EUserCapabilities UserCapabilities { get; private set; }
    }
}

using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The information manager a managed control container is initialized with: the values of
    /// the attributes the GUI observes for its controls, by attribute id; the kind of GUI; the
    /// capabilities of its user.
    /// </summary>
    public interface IInformationManager
    {
        IDictionary<int, CoDIAValue> ObservedAttributes { get; }

        ApplicationType ApplicationType { get; }

        /// <summary>The capabilities of the GUI's user (service mode and the like).</summary>
        EUserCapabilities UserCapabilities { get; }

        event UserCapabilitiesChangedEventHandler UserCapabilitiesChanged;

        /// <summary>Whether the GUI's session holds changes not yet applied.</summary>
        SessionState SessionState { get; }
    }
}

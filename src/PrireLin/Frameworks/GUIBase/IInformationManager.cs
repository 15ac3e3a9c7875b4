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

        /// <summary>The attributes the host hands the GUI, by attribute id (null for one it did not hand on).</summary>
        System.Collections.Hashtable UserAttributes { get; }

        /// <summary>The capabilities of the GUI's user (service mode and the like).</summary>
        EUserCapabilities UserCapabilities { get; }

        event UserCapabilitiesChangedEventHandler UserCapabilitiesChanged;

        /// <summary>The settings the DTMs of the GUI's family keep for the user (e.g. a report's paper kind).</summary>
        PrireLin.Infrastructure.PersistentSettings.PersistentSettingsStorageBase DtmFamilySettings { get; }

        /// <summary>Whether the GUI's session holds changes not yet applied.</summary>
        SessionState SessionState { get; }

        event SessionStateChangedEventHandler SessionStateChanged;

        /// <summary>Whether the GUI's DTM is connected to its device.</summary>
        ConnectionState ConnectionState { get; }

        event ConnectionStateChangedEventHandler ConnectionStateChanged;

        /// <summary>The DTM's function of that internal name, or null if it has none.</summary>
        FunctionDescriptor GetDtmFunction(string internalName);

        /// <summary>Raised when a function of the DTM changes (e.g. is enabled or disabled).</summary>
        event DtmFunctionChangedEventHandler DtmFunctionChanged;
    }
}

using System.Collections.Generic;
using BrinoLin.BasicDataTypes;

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

        event UserCapabilitiesChangedEventHandler UserCapabilitiesChanged;
    }
}

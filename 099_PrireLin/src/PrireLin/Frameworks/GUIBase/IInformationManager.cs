using System.Collections.Generic;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The information manager a managed control container is initialized with: the values of
    /// the attributes the GUI observes for its controls, by attribute id.
    /// </summary>
    public interface IInformationManager
    {
        IDictionary<int, CoDIAValue> ObservedAttributes { get; }
    }
}

using PrireLin.Frameworks.GUIBase.AggregationClasses;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The state of the data object a control or adapter shows: whether its value has arrived,
    /// whether that value is of the data object's type, and the kind of control it is shown in.
    /// </summary>
    public class ParameterStateImplementation
    {
        public bool IsInitialized { get; set; }

        public bool IsDataTypeCompliant { get; set; }

        public ParameterControlType ParameterControl { get; set; }

        public bool IgnoreUserCapabilityLock { get; set; }
    }
}

using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace BrinoLin.Frameworks.BasicDataObjects.Framework
{
    /// <summary>
    /// A data object of a single value (the older name of the data object base), with the default
    /// value it is reset to.
    /// </summary>
    public abstract class SimpleBasicDataObjectBase : DataObjectBase
    {
        public CoDIAValue DefaultValue { get; set; }
    }
}

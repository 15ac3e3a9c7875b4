using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Adapts a boolean value (shown as its text).</summary>
    public class BooleanAdapter : DataTypeAdapterBase
    {
        /// <summary>The boolean value of the data object; null before it arrived (or if it is no boolean).</summary>
        public bool? Value
        {
            get
            {
                BooleanValue value = CurrentValue as BooleanValue;
                return value == null ? (bool?)null : value.Value;
            }
        }
    }
}

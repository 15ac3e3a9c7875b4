namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Adapts a double value (shown as its text).</summary>
    public class DoubleAdapter : DataTypeAdapterBase
    {
    }
}

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Adapts a boolean value (shown as its text).</summary>
    public class BooleanAdapter : DataTypeAdapterBase
    {
    }
}

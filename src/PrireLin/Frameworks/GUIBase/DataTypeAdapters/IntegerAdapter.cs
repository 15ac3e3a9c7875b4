namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Adapts a integer value (shown as its text).</summary>
    public class IntegerAdapter : DataTypeAdapterBase
    {
    }
}

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Adapts a string value (shown as its text).</summary>
    public class StringAdapter : DataTypeAdapterBase
    {
    }
}

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Adapts a localized string value (shown in the language of the resource manager).</summary>
    public class LocalizedStringAdapter : DataTypeAdapterBase
    {
    }
}

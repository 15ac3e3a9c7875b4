namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Adapts a value of a flags enumeration (several members set at once).</summary>
    public class FlagsEnumerationAdapter : EnumerationAdapter
    {
    }
}

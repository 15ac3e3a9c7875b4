namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A control that sums up the data states of the parameter controls it groups (their
    /// StateSummarizer).
    /// </summary>
    public interface IDataStateProvider
    {
    }
}

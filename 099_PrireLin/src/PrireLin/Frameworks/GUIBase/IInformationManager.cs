namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The information manager a managed control container is initialized with.
    /// </summary>
    public interface IInformationManager
    {
    }
}

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Something whose full data path other controls' relative paths ("^.Command") are resolved
    /// against.
    /// </summary>
    public interface IDataPathProvider
    {
        DataPath FullDataPath { get; }
    }
}

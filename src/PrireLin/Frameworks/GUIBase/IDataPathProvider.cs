namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Something whose full data path other controls' relative paths ("^.Command") are resolved
    /// against.
    /// </summary>
    public interface IDataPathProvider
    {
        DataPath FullDataPath { get; }

        /// <summary>Its own path, below its root's (null: the root's path).</summary>
        DataPath DataPath { get; set; }

        /// <summary>Whether its path counts (false: it has no full path).</summary>
        bool DataPathValid { get; set; }
    }
}

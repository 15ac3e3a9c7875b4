namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>Where the data a managed data control shows comes from.</summary>
    public enum DataSource
    {
        /// <summary>The object selected in the GUI (e.g. the project's topology being edited).</summary>
        SelectedObject,

        /// <summary>The GUI's session.</summary>
        Session
    }
}

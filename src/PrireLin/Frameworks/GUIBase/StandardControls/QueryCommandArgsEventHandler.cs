namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Called before a command button executes its command.
    /// </summary>
    public delegate void QueryCommandArgsEventHandler(object sender, QueryCommandArgsEventArgs e);
}

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// What an action of a GUI (e.g. a wizard page's button) does with the GUI's session.
    /// </summary>
    public enum SessionAction
    {
        /// <summary>Nothing beyond the action itself.</summary>
        None,

        /// <summary>Starts the command at the action's command data path.</summary>
        ExecuteCommand,

        /// <summary>Closes the GUI's session (the GUI).</summary>
        CloseSession
    }
}

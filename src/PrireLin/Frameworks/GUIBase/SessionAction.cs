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
        CloseSession,

        /// <summary>Discards the session's changes not yet applied.</summary>
        Cancel,

        /// <summary>Discards the session's changes not yet applied (the session is unmodified again).</summary>
        Unmodify,

        /// <summary>Starts the action's command and keeps the page while the command runs.</summary>
        IndicateIsRunning,

        /// <summary>Takes the session's changes over into the dataset.</summary>
        Apply,

        /// <summary>Takes the session's changes over and, once that succeeded, closes the GUI's session.</summary>
        ApplyAndClose,

        /// <summary>Discards the session's changes and closes the GUI's session.</summary>
        CancelAndClose,

        /// <summary>The session enters its working state (it runs from now on).</summary>
        Enter,

        /// <summary>Ends the freeze of the session (GuiManager.FreezeSession): its values are reset to the dataset's.</summary>
        ThawSession,

        /// <summary>The action may be carried out; nothing is done to the session (as None).</summary>
        Enabled = None,

        /// <summary>Freezes the session (GuiManager.FreezeSession): its values are kept for the steps that follow.</summary>
        Freeze = ThawSession + 1,

        /// <summary>Starts the action's command (as ExecuteCommand).</summary>
        Execute = ExecuteCommand,
        RunImmediately = ExecuteCommand,

        /// <summary>Discards the session's changes (as Cancel).</summary>
        CancelSession = Cancel,

        /// <summary>Undoes the session's changes (as Unmodify).</summary>
        Undo = Unmodify,

        /// <summary>Closes the GUI's session (as CloseSession).</summary>
        Close = CloseSession,

        /// <summary>Opens the session the following steps run in (as Enter).</summary>
        Start = Enter,

        /// <summary>The action may go on; nothing is done to the session (as None).</summary>
        Allowed = None,

        /// <summary>As None.</summary>
        DoNothing = None,

        /// <summary>The OK of an action area: the changes are taken over and the GUI closes (as ApplyAndClose).</summary>
        Ok = ApplyAndClose,

        /// <summary>As Ok.</summary>
        Yes = ApplyAndClose,

        /// <summary>The No of a Yes/No action area: the changes are discarded and the GUI closes (as CancelAndClose).</summary>
        No = CancelAndClose,

        /// <summary>The changes are taken over into the dataset (as Apply).</summary>
        Save = Apply,

        /// <summary>As Save.</summary>
        Update = Apply,
        /// <summary>The changes are taken over into the dataset (as Apply).</summary>
        Commit = Apply,
        /// <summary>The changes are discarded (as Cancel).</summary>
        Rollback = Cancel,
        /// <summary>Starts the action's command, which creates the reference the following steps work on (as ExecuteCommand).</summary>
        CommandCreateReference = ExecuteCommand,
        /// <summary>The session's changes are set into the dataset (as Apply).</summary>
        SetSession = Apply,
        /// <summary>The session is reset to the dataset (as Cancel).</summary>
        ResetSession = Cancel
    }
}

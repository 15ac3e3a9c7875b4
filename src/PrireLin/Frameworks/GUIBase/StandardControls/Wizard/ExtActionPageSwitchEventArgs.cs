namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// Raised before a wizard page is left by one of its actions; Cancel keeps the page.
    /// </summary>
    public class ExtActionPageSwitchEventArgs : PageSwitchEventArgs
    {
        public ExtActionPageSwitchEventArgs(WizardPage page)
            : this(page, page.Index, page.Index + 1)
        {
        }

        public ExtActionPageSwitchEventArgs(WizardPage page, int oldIndex, int newIndex)
            : base(oldIndex, newIndex)
        {
            Page = page;
        }

        /// <summary>Keeps the wizard on the page.</summary>
        public bool Cancel { get; set; }

        /// <summary>How the action's command counts for the switch.</summary>
        public CommandBehavior CommandExecution { get; set; }

        /// <summary>The argument the action's command is started with (none while null).</summary>
        public string CommandArgument { get; set; }

        /// <summary>What the action does to the session.</summary>
        public SessionAction SessionAction { get; set; }

        /// <summary>The page that is being left.</summary>
        public WizardPage Page { get; private set; }
    }
}

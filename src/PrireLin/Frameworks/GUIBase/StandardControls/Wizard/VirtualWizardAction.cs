namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// What a wizard does on an event of its own or of a page (a button pressed, the connection
    /// broken): the command it starts at CommandDataPath (with CommandArgument), how it waits for
    /// that command, what it does with the session and the page it switches to. A WizardAction
    /// adds the button's state.
    /// </summary>
    public class VirtualWizardAction
    {
        public VirtualWizardAction()
        {
            ClearActionAreaMessage = true;
        }

        /// <summary>The command started when SessionAction is ExecuteCommand (or when a path is set).</summary>
        public DataPath CommandDataPath { get; set; }

        /// <summary>The argument the command is started with (none while null); a page's handler may set another.</summary>
        public string CommandArgument { get; set; }

        public SessionAction SessionAction { get; set; }

        /// <summary>How the action's command counts when the wizard switches pages.</summary>
        public CommandBehavior CommandExecution { get; set; }

        /// <summary>True (the default): carrying out the action removes the wizard's ActionAreaMessage.</summary>
        public bool ClearActionAreaMessage { get; set; }

        /// <summary>
        /// The command started by the action (CommandExecution Execute or ExecuteAndWaitForBeingIdle)
        /// has finished; a handler may choose the page the wizard goes on to.
        /// </summary>
        public event SwitchCommandExecutionFinishedEventHandler CommandExecutionFinished;

        internal void OnCommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
        {
            SwitchCommandExecutionFinishedEventHandler handler = CommandExecutionFinished;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>The page the action switches to.</summary>
        public PageSelection SwitchTo { get; set; }

        /// <summary>The index of the page SwitchTo = SpecifiedPage names.</summary>
        public int SpecifiedPage { get; set; }

        /// <summary>The page the action switches to from the page at index, of count pages (going back or forth).</summary>
        internal int Target(int index, int count, bool back)
        {
            switch (SwitchTo)
            {
                case PageSelection.SpecifiedPage:
                    return SpecifiedPage;
                case PageSelection.FirstPage:
                    return 0;
                case PageSelection.Last:
                    return count - 1;
                default:
                    return back ? index - 1 : index + 1;
            }
        }

        /// <summary>The action names something to do (a page other than the next one or a command).</summary>
        internal bool IsSet
        {
            get { return SwitchTo != PageSelection.Default || CommandDataPath != null; }
        }
    }
}

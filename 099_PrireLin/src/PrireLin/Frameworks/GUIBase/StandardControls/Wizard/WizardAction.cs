using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// One button of a wizard page (Back, Next, Cancel, Close, Restart): whether it can be
    /// pressed, and what pressing it does with the session (e.g. start the command at
    /// CommandDataPath, or close the session).
    /// </summary>
    public class WizardAction
    {
        /// <summary>DISABLED or False: the button cannot be pressed.</summary>
        public BooleanSetting Enabled { get; set; }

        /// <summary>The command started when SessionAction is ExecuteCommand (or when a path is set).</summary>
        public DataPath CommandDataPath { get; set; }

        public SessionAction SessionAction { get; set; }

        /// <summary>How the action's command counts when the wizard switches pages.</summary>
        public CommandBehavior CommandExecution { get; set; }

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

        public bool IsEnabled
        {
            get { return Enabled != BooleanSetting.False && Enabled != BooleanSetting.DISABLED; }
        }
    }
}

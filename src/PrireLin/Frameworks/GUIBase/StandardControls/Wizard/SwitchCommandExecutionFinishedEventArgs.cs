using PrireLin.DataTypes;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// The command of a wizard action has finished: how it ended, and the page the wizard is
    /// about to switch to (a handler may set NewIndex to another page, or to -1 to stay).
    /// </summary>
    public class SwitchCommandExecutionFinishedEventArgs : PageSwitchEventArgs
    {
        public SwitchCommandExecutionFinishedEventArgs(int oldIndex, int newIndex, ECommandState commandExecutionResult)
            : base(oldIndex, newIndex)
        {
            CommandExecutionResult = commandExecutionResult;
        }

        /// <summary>The state the command was in when the wizard stopped waiting for it.</summary>
        public ECommandState CommandExecutionResult { get; private set; }
    }
}

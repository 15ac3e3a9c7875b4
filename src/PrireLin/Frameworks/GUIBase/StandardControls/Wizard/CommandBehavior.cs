namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>How the wizard treats the command of a page action when it switches pages.</summary>
    public enum CommandBehavior
    {
        /// <summary>The command's own result counts.</summary>
        Default,

        /// <summary>The step counts as not completed.</summary>
        NoSuccess,

        /// <summary>The command has to have ended before the switch.</summary>
        MustEnd,

        /// <summary>The wizard stays open while the command runs.</summary>
        DoNotCloseOnRunning,

        /// <summary>The command has to have succeeded; its data state is checked first.</summary>
        RequireSuccessPriorCheckDataState,

        /// <summary>The command is started and the wizard waits until it has ended (then CommandExecutionFinished).</summary>
        Execute,

        /// <summary>The command is started and the wizard waits until the device has taken it up (then CommandExecutionFinished).</summary>
        ExecuteAndWaitForBeingIdle,

        /// <summary>The command is only started when its data object can be read; the wizard switches either way.</summary>
        ExecuteIfCommandReadable,

        /// <summary>The command is started and the wizard switches at once, without waiting for it.</summary>
        ExecuteAsync,

        /// <summary>
        /// The command is started beside the one the page waits for (e.g. a cancel while a
        /// progress page runs); the page stays until that one ends.
        /// </summary>
        ParallelCommandExecution,

        /// <summary>
        /// The action's own command is not started: the wizard goes to the page a Next handler
        /// named (a progress page starts its own command).
        /// </summary>
        ForceStayOnCurrentPage,

        /// <summary>As Default: nothing particular about the command.</summary>
        None = Default,

        /// <summary>As ExecuteAsync: the command is begun and the wizard switches at once.</summary>
        Begin = ExecuteAsync,

        /// <summary>As Execute: the wizard switches once the command has ended.</summary>
        End = Execute,

        /// <summary>As Default: the switch follows whatever the command's result.</summary>
        FinishAlways = Default,
        FinishIfInvalid = Default,

        /// <summary>As Execute: the command is run once and the wizard waits for its end.</summary>
        Single = Execute,

        /// <summary>As ExecuteAsync: the command keeps running while the wizard goes on.</summary>
        Endless = ExecuteAsync,

        /// <summary>As Execute: the command runs and the wizard goes on after it has ended.</summary>
        Sequential = Execute,

        /// <summary>As Execute: the buttons are disabled until the command has ended.</summary>
        DisableUserInput = Execute,

        /// <summary>As ExecuteAsync: the command is started and the buttons stay as they are.</summary>
        DoNotDisableUserInput = ExecuteAsync,

        /// <summary>As ExecuteAsync: the command is started and nothing waits for its answer (e.g. once the connection broke).</summary>
        ManualCommandExecution = ExecuteAsync
    }
}

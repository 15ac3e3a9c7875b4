namespace BrinoLin.Services.Application.UserInteraction.MessagingService
{
    /// <summary>
    /// NoButton is the default, 0, and is not a member of any button set.
    /// </summary>
    public enum InputDialogButton
    {
        NoButton,
        Abort,
        Ok,
        Cancel,
        Retry,
        Ignore,
        Yes,
        No,
        // the names the stand-alone host's messaging writes
        None = NoButton,
        OK = Ok
    }

    /// <summary>
    /// Button sets for input dialogs.
    /// </summary>
    public enum InputDialogButtons
    {
        AbortRetryIgnore,
        Ok,
        OkCancel,
        RetryCancel,
        YesNo,
        YesNoCancel
    }

    public enum InputDialogIcon
    {
        Information,
        Exclamation,
        Error,
        Question,
        Warning = Exclamation
    }
}

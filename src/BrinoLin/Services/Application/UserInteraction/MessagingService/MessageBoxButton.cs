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
        OK = Ok,
        /// <summary>
        /// The dialog's buttons by position, as a default button.
        /// </summary>
        Button1,
        Button2,
        Button3,
        Button_1 = Button1,
        Default = Button1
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
        YesNoCancel,
        OK = Ok
    }

    public enum InputDialogIcon
    {
        Information,
        Exclamation,
        Error,
        Question,
        Warning = Exclamation,
        Warn = Exclamation,
        None,
        QuestionMark = Question
    }
}

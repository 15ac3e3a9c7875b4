namespace PrireLin.DataTypes
{
    /// <summary>
    /// Defines how private dialogs may be shown.
    /// </summary>
    public enum EPrivateDialogSetting
    {
        /// <summary>
        /// Explicit values; UseFakeModal is a third mode between allowing and prohibiting private
        /// dialogs.
        /// </summary>
        Allowed = 0,
        UseFakeModal = 1,
        Prohibited = 2,
        // the names the stand-alone host's forms and services use
        Allow = Allowed,
        ShowPrivateDialogs = Allowed,
        None = Allowed,
        DisAllow = Prohibited,
        Ignore = Prohibited,
        SuppressAllPrivateDialogs = Prohibited,
        AnswerPrivateDialogsAutomatically = UseFakeModal,
    }
}

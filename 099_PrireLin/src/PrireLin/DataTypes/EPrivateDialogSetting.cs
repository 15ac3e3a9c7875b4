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
    }
}

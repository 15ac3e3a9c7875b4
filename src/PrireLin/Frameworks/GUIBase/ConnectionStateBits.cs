namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The bits of the GUI's SessionState that tell of the state of the session's items: some are
    /// changed and not yet applied, some were checked with warnings or with errors.
    /// </summary>
    public static class ConnectionStateBits
    {
        public const SessionState IsAnyItemDirty = SessionState.Modified;

        public const SessionState IsAnyItemCheckedWithWarnings = SessionState.Warnings;

        public const SessionState IsAnyItemCheckedWithErrors = SessionState.Errors;
    }
}

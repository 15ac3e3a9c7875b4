namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>Combinations of <see cref="SessionState"/> flags the GUIs test for.</summary>
    public static class SessionStates
    {
        public const SessionState None = SessionState.None;

        /// <summary>The session holds changes not yet applied: its own (dirty) or written but uncommitted (partially dirty).</summary>
        public const SessionState DirtyStates = SessionState.Modified | SessionState.OwnSessionModifiedUncommitted;
    }
}

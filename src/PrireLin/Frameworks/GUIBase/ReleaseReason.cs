namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Why a managed control container is released.
    /// </summary>
    public enum ReleaseReason
    {
        /// <summary>The GUI is closed and its controls are disposed.</summary>
        Destruction,

        /// <summary>The application exits while the control (e.g. a dialog) is still shown.</summary>
        ApplicationExit
    }
}

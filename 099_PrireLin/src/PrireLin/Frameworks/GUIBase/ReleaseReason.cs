namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Why a managed control container is released.
    /// </summary>
    public enum ReleaseReason
    {
        /// <summary>The GUI is closed and its controls are disposed.</summary>
        Destruction
    }
}

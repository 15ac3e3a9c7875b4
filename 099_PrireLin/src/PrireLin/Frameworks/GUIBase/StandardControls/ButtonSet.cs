namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// The buttons an action area shows.
    /// </summary>
    public enum ButtonSet
    {
        /// <summary>OK (apply and close), Cancel (drop and close) and Apply.</summary>
        OkCancelApply
    }
}

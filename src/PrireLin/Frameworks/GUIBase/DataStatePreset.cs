namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The data state a parameter control shows until its data object sends one (a label of
    /// identification data shows no state marks: NotApplicable).
    /// </summary>
    public enum DataStatePreset
    {
        None,

        NotApplicable,

        /// <summary>The data state is shown while the GUI starts, before the data object sends one.</summary>
        DuringInitialization,

        /// <summary>The control only displays the value: no data state marks.</summary>
        DisplayOnly,

        /// <summary>No preset: the state follows the data.</summary>
        Automatic = None
    }
}

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The data state a parameter control shows until its data object sends one (a label of
    /// identification data shows no state marks: NotApplicable).
    /// </summary>
    public enum DataStatePreset
    {
        None,

        NotApplicable
    }
}

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// Whether the samples of a recording are as the device took them or filtered.
    /// </summary>
    public enum DataFilterState
    {
        Unfiltered,
        Filtered
    }
}

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// The fieldbus a recording was taken on.
    /// </summary>
    public enum FieldbusType
    {
        FF_H1,
        ProfibusDP
    }
}

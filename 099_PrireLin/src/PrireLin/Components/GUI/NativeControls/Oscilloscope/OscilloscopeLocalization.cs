namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// Texts an oscilloscope shows; without one (null) images carry no texts of their own.
    /// </summary>
    public class OscilloscopeLocalization
    {
    }
}

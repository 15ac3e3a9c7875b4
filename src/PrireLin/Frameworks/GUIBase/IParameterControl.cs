namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>A parameter control whose value the GUI can make read-only whatever its data object allows.</summary>
    public interface IParameterControl
    {
        /// <summary>True: the control only shows its value.</summary>
        PrireLin.Components.GUI.NativeControls.BooleanSetting ReadOnlyPreset { get; set; }
    }
}

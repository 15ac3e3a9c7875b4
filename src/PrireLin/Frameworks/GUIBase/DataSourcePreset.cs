namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>Where a parameter control takes the value it shows from.</summary>
    public enum DataSourcePreset
    {
        /// <summary>The GUI's session (the values being worked on).</summary>
        Default,

        Session = Default,

        /// <summary>No source is preset: the control's data path alone decides.</summary>
        None,

        /// <summary>The value as stored in the project database.</summary>
        CodiaDatabase,

        /// <summary>The value as the device specification gives it.</summary>
        Specification,

        /// <summary>The value alone, without its parameter state.</summary>
        ValueOnly
    }
}

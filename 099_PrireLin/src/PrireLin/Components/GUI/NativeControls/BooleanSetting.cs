namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A preset for a yes/no property of a control: UNDEFINED leaves it to whoever else decides
    /// it (for a command button, the state of its command); any other value overrides that.
    /// </summary>
    public enum BooleanSetting
    {
        UNDEFINED = 0,

        /// <summary>The same as UNDEFINED.</summary>
        Undefined = UNDEFINED,

        /// <summary>The same as UNDEFINED.</summary>
        UseDefault = UNDEFINED,

        DISABLED = 1,

        True = -1,

        False = 2
    }
}

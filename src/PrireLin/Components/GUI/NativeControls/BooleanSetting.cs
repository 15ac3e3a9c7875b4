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

        NotSet = UNDEFINED,

        /// <summary>The setting is left to the control's default.</summary>
        Unused = UNDEFINED,
        /// <summary>The same as UNDEFINED.</summary>
        Default = UNDEFINED,

        /// <summary>The designer's preset holds at design time only; at run time the data decides.</summary>
        DesignOnly = UNDEFINED,

        DISABLED = 1,

        True = -1,

        IsSet = True,

        Override = True,

        False = 2,

        /// <summary>The user chose not to see it.</summary>
        PreventedByUser = False,

        No = False,

        All = True,

        None = False,
        /// <summary>The property is switched on (the same as True).</summary>
        Enabled = True,
        /// <summary>The property is switched off (the same as False).</summary>
        Disabled = False,
        /// <summary>The same as True.</summary>
        Active = True,
        /// <summary>The same as False.</summary>
        Inactive = False,
        /// <summary>No preset (the same as UNDEFINED): the command's own state decides again.</summary>
        Invalid = UNDEFINED,

        /// <summary>Shown, its state left to whoever decides it (the same as UNDEFINED).</summary>
        Visible = UNDEFINED,

        /// <summary>Hidden, and so it cannot be used (a wizard page's Back or Next button).</summary>
        Invisible = 3,
        /// <summary>The property is switched off (the same as False): as a visibility preset, hidden.</summary>
        Hide = False,
        /// <summary>The same as True.</summary>
        Yes = True,
        /// <summary>The same as True.</summary>
        enabled = True,
        /// <summary>The same as False.</summary>
        disabled = False,
        /// <summary>The data object's parameter state decides (the same as UNDEFINED).</summary>
        Parameter = UNDEFINED
    }
}

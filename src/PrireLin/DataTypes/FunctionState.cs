using PrireLin.Infrastructure.Helper;

namespace PrireLin.DataTypes
{
    /// <summary>
    /// Availability state of a function.
    /// </summary>
    public enum FunctionState
    {
        /// <summary>
        /// Enabled has an empty label because no explanatory text is needed when a function can
        /// start.
        /// </summary>
        [EnumEntryLabel]
        Enabled = 0,

        /// <summary>
        /// Each disabled state carries its own help text, which explains why the GUI element that
        /// starts the function is disabled.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.Strings", "FunctionState.Disabled.MaxInstancesExceeded", "9eed72b5-00dc-4b6a-86af-6fd795a228af", "Function can not be started because it is already opened and no more instances are allowed.", "Help text which is shown when a gui element, which shall start a Function, is disabled because the maximum instances for this function is reached.")]
        DisabledMaxInstancesExceeded = 1,

        [EnumEntryLabel("PrireLin.Services.Strings", "FunctionState.Disabled.InsufficientUserRights", "61d12d97-7327-4c43-8e79-7ffc03b6956d", "Function can not be started because of insufficient user rights.", "Help text which is shown when a gui element, which shall start a Function, is disabled because the user has insufficient rights.")]
        DisabledUserCapabilities = 2,

        /// <summary>
        /// This state applies when another function of the same category is already open, even if
        /// this function itself has free instances.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.Strings", "FunctionState.Disabled.MaxCategoryInstancesExceeded", "8fbb4450-a875-44fb-8bd0-bc8b7a3772f2", "Function can not be started because at least one other functions of this category is already opened.", "Help text which is shown when a gui element, which shall start a Function, is disabled because at least one other function of this category is already opened.")]
        DisabledCategory = 3,

        [EnumEntryLabel("PrireLin.Services.Strings", "FunctionState.Disabled.OnlineRequired", "7a1eeabc-a93e-47f8-9da6-1c0c23f3ec7a", "Function can not be started because it is an Online Function, but communication is not allowed.", "Help text which is shown when a gui element, which shall start a Function, is disabled because it is an online function bu no communication is allowed.")]
        DisabledOnlineRequired = 4,

        [EnumEntryLabel("PrireLin.Services.Strings", "FunctionState.Disabled.MissingLicense", "41572dde-91d4-421b-a9a0-b8ee6327c17e", "Function can not be started because an appropriate license is missing.", "Help text which is shown when a gui element, which shall start a Function, is disabled because the license is missing.")]
        DisabledMissingLicense = 5,

        /// <summary>
        /// DisabledCustom has no fixed text, so any explanation for it must be supplied outside
        /// this enum.
        /// </summary>
        [EnumEntryLabel]
        DisabledCustom = 6,

        /// <summary>
        /// The name the device applications' hooks use for DisabledCustom (disabled with the hint
        /// passed with the state).
        /// </summary>
        [EnumEntryLabel]
        Disabled = DisabledCustom,

        /// <summary>
        /// The names the ADM function manager's hooks use: None for Enabled, DisabledMask for
        /// DisabledCustom (disabled with the hint passed with the state).
        /// </summary>
        [EnumEntryLabel]
        None = Enabled,
        [EnumEntryLabel]
        DisabledMask = DisabledCustom,
        /// <summary>
        /// The name the ALVATEC function manager's hooks use for DisabledCustom, with an empty hint:
        /// the function is not started from the frame's menus while another function uses it in the
        /// background.
        /// </summary>
        [EnumEntryLabel]
        EnabledOnlyInBackground = DisabledCustom,
    }
}

using System;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>The buttons an action area shows (combined).</summary>
    [Flags]
    public enum ButtonSet
    {
        None = 0,

        Ok = 1,

        Cancel = 2,

        Apply = 4,

        Help = 8,

        Close = 16,

        OkCancel = Ok | Cancel,

        OKApply = Ok | Apply,

        OkCancelApply = Ok | Cancel | Apply
    }
}

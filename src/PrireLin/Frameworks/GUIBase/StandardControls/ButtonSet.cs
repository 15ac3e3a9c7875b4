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

        Ok_Cancel = OkCancel,

        OKApply = Ok | Apply,

        OkCancelApply = Ok | Cancel | Apply,

        /// <summary>Yes (the OK button) and No (the Cancel button).</summary>
        YesNo = OkCancel,

        /// <summary>Update (apply) and Cancel.</summary>
        UpdateCancel = Apply | Cancel,

        /// <summary>The buttons of an editing view: save (apply) and close.</summary>
        Edit = Apply | Close,

        /// <summary>Finish (OK), Cancel and Help.</summary>
        FinishCancelHelp = Ok | Cancel | Help,

        /// <summary>The buttons of a GUI that saves its changes to the DTM's dataset or restores them (OK, Cancel, Apply).</summary>
        SetButtonActionSaveRestoreDTMCreate = OkCancelApply,
        /// <summary>The forward button of a wizard's page (the OK button).</summary>
        Next = Ok,
        ApplyButton = Apply,
        HelpButton = Help,
        /// <summary>The buttons of a view that saves what it shows (save: the Apply button).</summary>
        RefreshSave = Apply,
        /// <summary>Finish (OK) and Cancel.</summary>
        FinishCancel = OkCancel
    }
}

/*
 * Carries a closed custom dialog and its result to handlers; both are set once in the constructor
 * and cannot change afterwards, since their setters are private.
 */
using PrireLin.Components.GUI.NativeControls;
using System;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Components.GUI.ShellControls.ModalDialogFramework
{
    /// <summary>
    /// The dialog that closed and how.
    /// </summary>
    public class CustomDialogClosedEventArgs : EventArgs
    {
        public CustomDialogClosedEventArgs(CustomManagedDialogTemplate dialog, DialogResult dialogResult)
        {
            Dialog = dialog;
            DialogResult = dialogResult;
        }

        public CustomManagedDialogTemplate Dialog { get; private set; }

        public DialogResult DialogResult { get; private set; }
    }
}

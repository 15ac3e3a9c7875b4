using System;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Components.GUI.ShellControls.ModalDialogFramework
{
    /// <summary>
    /// Shows dialogs and message boxes modally over a control's form. A custom dialog blocks until
    /// it is closed (its DialogResult then tells how); a message box is shown once the caller has
    /// returned to the message loop, and its handler gets the button chosen, so a sequence can yield
    /// after asking and continue from the handler.
    /// </summary>
    public class ModalDialogManager
    {
        private readonly Control _owner;
        private readonly bool _ownedByForm;

        /// <param name="owner">The control over whose form the dialogs are shown.</param>
        /// <param name="ownedByForm">True: the dialogs belong to the owner's form, which stays
        /// disabled while they are open; false: they are shown as windows of their own.</param>
        public ModalDialogManager(Control owner, bool ownedByForm)
        {
            _owner = owner;
            _ownedByForm = ownedByForm;
        }

        private Control Owner
        {
            get { return _ownedByForm && _owner != null ? _owner.FindForm() : null; }
        }

        /// <summary>
        /// Shows the dialog and returns when it is closed.
        /// </summary>
        public void ShowCustomDialog(CustomManagedDialogTemplate dialog)
        {
            new InteractionManager(Owner).ShowCustomDialog(dialog, null);
        }

        public void ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DialogClosedEventHandler closed)
        {
            ShowMessageBox(text, caption, buttons, icon, MessageBoxDefaultButton.Button1, closed);
        }

        public void ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
                                   MessageBoxDefaultButton defaultButton, DialogClosedEventHandler closed)
        {
            MethodInvoker show = delegate
            {
                Control owner = Owner;
                DialogResult result = owner != null
                    ? MessageBox.Show(owner, text, caption, buttons, icon, defaultButton)
                    : MessageBox.Show(text, caption, buttons, icon, defaultButton);
                if (closed != null)
                    closed(this, new DialogClosedEventArgs(result));
            };
            if (_owner != null && _owner.IsHandleCreated)
                _owner.BeginInvoke(show);
            else
                show();
        }
    }
}

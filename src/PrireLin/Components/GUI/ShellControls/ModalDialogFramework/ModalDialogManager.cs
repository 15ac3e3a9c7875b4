using System;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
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
        private DialogClosedEventHandler _pendingClosed;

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
        public void ShowCustomDialog(CustomDialogTemplate dialog)
        {
            CreateInteractionManager().ShowCustomDialog(dialog, null);
        }

        /// <summary>
        /// Shows the dialog; not modal: once the caller has returned to the message loop, and the
        /// handler tells how it was closed.
        /// </summary>
        public void ShowCustomDialog(CustomDialogTemplate dialog, bool nonModal)
        {
            ShowCustomDialog(dialog, nonModal, null);
        }

        public void ShowCustomDialog(CustomDialogTemplate dialog, bool nonModal, CustomDialogClosedEventHandler closed)
        {
            InteractionManager interactionManager = CreateInteractionManager();
            if (nonModal && _owner != null && _owner.IsHandleCreated)
            {
                _owner.BeginInvoke(new MethodInvoker(delegate { interactionManager.ShowCustomDialog(dialog, closed); }));
            }
            else
            {
                interactionManager.ShowCustomDialog(dialog, closed);
            }
        }

        /// <summary>
        /// The interaction manager the dialogs are shown through; where the owner's form provides a
        /// resource manager, a managed dialog gets it.
        /// </summary>
        private InteractionManager CreateInteractionManager()
        {
            InteractionManager interactionManager = new InteractionManager(Owner);
            IResourceManagerProvider provider = (_owner == null ? null : _owner.FindForm()) as IResourceManagerProvider;
            if (provider != null)
            {
                new GuiManager(_owner, interactionManager) { ResourceManager = provider.ResourceManager };
            }
            return interactionManager;
        }

        /// <summary>
        /// Answers the message box asked for (Cancel) at once, e.g. when the host shuts down: its
        /// handler is called now, and not again when the box is closed; a box not yet shown is not shown.
        /// </summary>
        public void ForceShutDown()
        {
            DialogClosedEventHandler closed = _pendingClosed;
            _pendingClosed = null;
            if (closed != null)
                closed(this, new DialogClosedEventArgs(DialogResult.Cancel));
        }

        /// <summary>
        /// The results of the buttons of a message box, in the order they are shown.
        /// </summary>
        public static DialogResult[] GetDialogResultsFromMessageboxButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        public void ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DialogClosedEventHandler closed)
        {
            ShowMessageBox(text, caption, buttons, icon, MessageBoxDefaultButton.Button1, closed);
        }

        public void ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
                                   MessageBoxDefaultButton defaultButton, DialogClosedEventHandler closed)
        {
            _pendingClosed = closed ?? delegate { };
            MethodInvoker show = delegate
            {
                if (_pendingClosed == null)
                    return;
                Control owner = Owner;
                DialogResult result = owner != null
                    ? MessageBox.Show(owner, text, caption, buttons, icon, defaultButton)
                    : MessageBox.Show(text, caption, buttons, icon, defaultButton);
                DialogClosedEventHandler pending = _pendingClosed;
                _pendingClosed = null;
                if (pending != null)
                    pending(this, new DialogClosedEventArgs(result));
            };
            if (_owner != null && _owner.IsHandleCreated)
                _owner.BeginInvoke(show);
            else
                show();
        }
    }
}

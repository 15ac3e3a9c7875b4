/*
 * Puts a GUI's modal windows, common dialogs, message boxes and tooltips in front of the user, and
 * forwards DTM function requests to the handlers of DtmFunctionInvoked. Windows and boxes are
 * parented to the form that holds the owner control given at construction. ShowCustomDialog wraps
 * a dialog template in a new Form and connects a managed template to ControlManager before showing
 * it. It releases a managed template with ApplicationExit if the application exits while the
 * window is open, and otherwise with Destruction after the window closes. The message box
 * overloads all end in the six-argument ShowFdtMessageBox, which localizes through
 * ControlManager's resource manager when there is one. EnsureUnmodifiedSession asks the user
 * before a modified GuiManager session is left, and commits on yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// Shows a GUI's dialogs (each in a modal window of its own over the GUI) and message boxes.
    /// </summary>
    public class InteractionManager : Component, IInteractionManager, PrireLin.Components.GUI.NativeControls.MessageArea.IMessageAreaProvider
    {
        /// <summary>
        /// May be null; each use checks it, and then windows and boxes get no owner form and
        /// tooltips are not shown.
        /// </summary>
        private readonly Control _owner;
        /// <summary>
        /// Backs Messages while MessageArea is unset, so Messages never returns null even before
        /// the form's area is assigned.
        /// </summary>
        private readonly PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea _ownMessageArea = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();

        /// <summary>The message area of the GUI's form (none: messages are kept but not shown).</summary>
        public PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea MessageArea { get; set; }

        /// <summary>The messages the GUI's message area shows.</summary>
        public PrireLin.Components.GUI.NativeControls.MessageArea.MessageCollection Messages
        {
            // MessageArea is read on every access, so assigning it later switches callers to the
            // form's collection; messages added to the private area before then stay there.
            get { return (MessageArea ?? _ownMessageArea).Messages; }
        }

        public InteractionManager(Control owner)
        {
            _owner = owner;
        }

        /// <summary>The control manager the dialogs' controls are connected to.</summary>
        public IControlManager ControlManager { get; set; }

        public PrireLin.Components.GUI.NativeControls.IDialogActionExecuter DefaultControl { get; set; }

        /// <summary>Raised when the GUI asks to run a function of its DTM; the host runs it.</summary>
        public event EventHandler<DtmFunctionInvokedEventArgs> DtmFunctionInvoked;

        public void InvokeDtmFunction(string functionName, params string[] arguments)
        {
            // The delegate is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null to invoke.
            EventHandler<DtmFunctionInvokedEventArgs> handler = DtmFunctionInvoked;
            if (handler != null)
            {
                // An explicit null argument array becomes an empty array, so handlers always get
                // an array; without subscribers the request is dropped.
                handler(this, new DtmFunctionInvokedEventArgs(functionName, arguments ?? new string[0]));
            }
        }

        public void ShowCustomDialog(CustomManagedDialogTemplate dialog, CustomDialogClosedEventHandler closed)
        {
            // The cast selects the CustomDialogTemplate overload, which recovers the managed type
            // with as; without the cast this call would resolve to itself.
            ShowCustomDialog((CustomDialogTemplate)dialog, closed);
        }

        /// <summary>
        /// Shows the dialog in a modal window; a managed dialog is first connected to the control
        /// manager, a plain one was initialized by its caller.
        /// </summary>
        public void ShowCustomDialog(CustomDialogTemplate dialog, CustomDialogClosedEventHandler closed)
        {
            // Null for a plain template; this decides whether Initialize and Release are called
            // below.
            CustomManagedDialogTemplate managed = dialog as CustomManagedDialogTemplate;
            DialogResult result;
            // Set when the ApplicationExit handler has released the dialog, so it is not released
            // a second time with Destruction afterwards.
            bool released = false;
            // The window is disposed at the end of this block, which is why the dialog is removed
            // from its controls before the block ends.
            using (Form window = new Form())
            {
                window.FormBorderStyle = dialog.Sizeable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
                window.MinimizeBox = false;
                window.MaximizeBox = false;
                window.ShowInTaskbar = false;
                window.StartPosition = FormStartPosition.CenterParent;
                dialog.Dock = DockStyle.Fill;
                if (managed != null)
                {
                    // The dialog is connected before the layout and sizing steps below run.
                    managed.Initialize(ControlManager, this);
                }
                window.ControlBox = !dialog.HidesSystemCloseButton;
                // Layout gets the working area of the screen showing the owner, or, without an
                // owner, the screen of the new window.
                dialog.InitialLayout(Screen.FromControl(_owner ?? window).WorkingArea.Size);
                // The title is read when the window loads, after Initialize and InitialLayout have
                // run.
                window.Load += delegate { window.Text = dialog.Title; };
                // The client area is sized before the dialog is added, so that DockStyle.Fill
                // keeps the dialog's own size.
                window.ClientSize = new Size(dialog.Width, dialog.Height);
                window.Controls.Add(dialog);
                // The height only grows: a dialog 300 high whose content measures 340 gets a
                // client area 340 high, and one measuring 280 stays at 300.
                window.ClientSize = new Size(dialog.Width, Math.Max(dialog.Height, AutoSizing.ContentHeight(dialog)));
                window.AcceptButton = dialog.AcceptButton;
                window.CancelButton = dialog.CancelButton;
                // Each close attempt, whatever its source (buttons, Esc, system close), passes its
                // event args to the template's Close.
                window.FormClosing += delegate(object sender, FormClosingEventArgs e)
                {
                    dialog.Close(e);
                };
                // The template knows its window only while the window is shown; the reference is
                // cleared once ShowDialog returns.
                dialog.Window = window;
                EventHandler applicationExit = delegate
                {
                    if (managed != null)
                    {
                        released = true;
                        managed.Release(ReleaseReason.ApplicationExit);
                    }
                };
                // The handler is subscribed only while the window is open and is removed in
                // finally even when ShowDialog throws, so the static event keeps no reference to
                // this dialog.
                Application.ApplicationExit += applicationExit;
                try
                {
                    // Blocks until the window closes.
                    result = window.ShowDialog(_owner == null ? null : _owner.FindForm());
                }
                finally
                {
                    Application.ApplicationExit -= applicationExit;
                }
                dialog.Window = null;
                window.Controls.Remove(dialog);
            }
            if (managed != null && !released)
            {
                managed.Release(ReleaseReason.Destruction);
            }
            if (closed != null)
            {
                // For a plain template, managed is null, so closed receives null as the dialog.
                closed(this, new CustomDialogClosedEventArgs(managed, result));
            }
        }

        /// <summary>Shows a common dialog (file open/save ...) modally over the GUI; closed gets its result.</summary>
        public void ShowCommonDialog(CommonDialog dialog, CommonDialogClosedEventHandler closed)
        {
            // A common dialog is shown as it is, without a wrapping form.
            DialogResult result = dialog.ShowDialog(_owner == null ? null : _owner.FindForm());
            if (closed != null)
            {
                closed(this, new CommonDialogClosedEventArgs(dialog, result));
            }
        }

        public DialogResult ShowFdtMessageBox(LocalizedString caption, LocalizedString text, MessageBoxIcon icon,
                                              MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, DialogClosedEventHandler closed)
        {
            // Without a control manager or resource manager, the LocalizedString's own ToString
            // text is shown.
            IResourceManager resourceManager = ControlManager == null ? null : ControlManager.ResourceManager;
            string textString = resourceManager != null ? resourceManager.GetString(text) : text.ToString();
            string captionString = resourceManager != null ? resourceManager.GetString(caption) : caption.ToString();
            IWin32Window owner = _owner == null ? null : _owner.FindForm();
            // Blocks until the user answers; closed then gets the same result that is returned.
            DialogResult result = MessageBox.Show(owner, textString, captionString, buttons, icon, defaultButton);
            if (closed != null)
            {
                closed(this, new DialogClosedEventArgs(result));
            }
            return result;
        }

        public DialogResult ShowFdtMessageBox(LocalizedString caption, LocalizedString text, MessageBoxIcon icon,
                                              MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return ShowFdtMessageBox(caption, text, icon, buttons, defaultButton, null);
        }

        public void ShowFdtErrorMessage(LocalizedString caption, LocalizedString text)
        {
            ShowFdtErrorMessage(caption, text, null);
        }

        public void ShowFdtErrorMessage(LocalizedString caption, LocalizedString text, DialogClosedEventHandler closed)
        {
            // Error icon with an OK button only.
            ShowFdtMessageBox(caption, text, MessageBoxIcon.Error, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, closed);
        }

        /// <summary>Whether the GUI may show modal dialogs; a change is told through ModalDialogsAllowedChanged.</summary>
        public bool ModalDialogsAllowed
        {
            get { return _modalDialogsAllowed; }
            set
            {
                // The values are compared before storing, so setting the current value raises no
                // event.
                bool changed = value != _modalDialogsAllowed;
                _modalDialogsAllowed = value;
                EventHandler handler = ModalDialogsAllowedChanged;
                if (changed && handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private bool _modalDialogsAllowed = true;

        public event EventHandler ModalDialogsAllowedChanged;

        /// <summary>The action area of the GUI (it makes itself known when it is connected).</summary>
        internal StandardControls.ActionArea ActionArea { get; set; }

        public bool ExecuteDefaultAction()
        {
            // False without an action area; otherwise the result of PerformDefaultAction.
            return ActionArea != null && ActionArea.PerformDefaultAction();
        }

        private readonly ToolTip _tooltip = new ToolTip();
        private PrireLin.Components.GUI.NativeControls.AdvancedTooltip.TooltipTemplate _shownTooltip;

        /// <summary>Shows the template's text as a tooltip at the GUI until it is hidden.</summary>
        public void ShowTooltip(PrireLin.Components.GUI.NativeControls.AdvancedTooltip.TooltipTemplate template)
        {
            if (_owner == null || template == null)
            {
                return;
            }
            _shownTooltip = template;
            // A newer template replaces the one shown, so only the template shown last can hide
            // the tooltip.
            _tooltip.Show(template.Text ?? string.Empty, _owner);
        }

        /// <summary>Hides the tooltip, if it is the one shown.</summary>
        public void HideTooltip(PrireLin.Components.GUI.NativeControls.AdvancedTooltip.TooltipTemplate template)
        {
            // A template that has been replaced cannot hide the newer tooltip.
            if (_owner == null || template == null || template != _shownTooltip)
            {
                return;
            }
            _shownTooltip = null;
            _tooltip.Hide(_owner);
        }

        /// <summary>
        /// Without unapplied changes done hears true at once; with some the user is asked whether
        /// to apply them: yes applies them and done hears whether that succeeded, no gives false.
        /// </summary>
        public void ShowFdtMessageBoxSure(LocalizedString caption, LocalizedString text, MessageBoxIcon icon,
                                          MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, DialogClosedEventHandler closed)
        {
            // All arguments are forwarded; closed still receives the answer, while the returned
            // DialogResult is discarded.
            ShowFdtMessageBox(caption, text, icon, buttons, defaultButton, closed);
        }

        public void ShowFdtMessageBoxSure(LocalizedString caption, LocalizedString text, MessageBoxIcon icon,
                                          MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            ShowFdtMessageBox(caption, text, icon, buttons, defaultButton, null);
        }

        public void ShowFdtMessageBoxSure(LocalizedString caption, LocalizedString text)
        {
            // No icon and an OK button only.
            ShowFdtMessageBox(caption, text, MessageBoxIcon.None, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, null);
        }

        /// <summary>
        /// This overload and the one without closed both end in the six-argument form, with no icon
        /// and OK.
        /// </summary>
        public void ShowFdtMessageBox(LocalizedString caption, LocalizedString text, DialogClosedEventHandler closed)
        {
            ShowFdtMessageBoxSure(caption, text, closed);
        }

        public void ShowFdtMessageBox(LocalizedString caption, LocalizedString text)
        {
            ShowFdtMessageBoxSure(caption, text, null);
        }

        public void ShowFdtMessageBoxSure(LocalizedString caption, LocalizedString text, DialogClosedEventHandler closed)
        {
            ShowFdtMessageBox(caption, text, MessageBoxIcon.None, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, closed);
        }

        public void EnsureUnmodifiedSessionOnViewSwitch(SequenceResultDelegate done)
        {
            // The title and the question are given; the texts for the invalid and insecure cases
            // are empty.
            EnsureUnmodifiedSession(done,
                new LocalizedString("GUIBase.Strings", "ViewSwitch.SessionModified.Title", "e0a28046-a3cf-4d8d-bd5c-d0b8bd8ac565", "Switch view", "Title of the question asked when the user switches the view while the session is modified"),
                new LocalizedString("GUIBase.Strings", "ViewSwitch.SessionModified.ValidModified", "89713b03-22ed-4cae-a0a0-bfd79f4a3c61", "The current view contains changed values. Do you want to apply the changes?", "Question asked when the user switches the view while the session is modified"),
                LocalizedString.Empty, LocalizedString.Empty);
        }

        public void EnsureUnmodifiedSession(SequenceResultDelegate done, LocalizedString title, LocalizedString validModified,
                                            LocalizedString invalidModified, LocalizedString insecure)
        {
            // A control manager that is no GuiManager, or none at all, counts as unmodified: done
            // gets true at once and no question is asked.
            GuiManager manager = ControlManager as GuiManager;
            // Only the Modified bit of the flags is tested, so other state bits set alongside it
            // do not matter.
            if (manager == null || (manager.SessionState & SessionState.Modified) == 0)
            {
                done(true);
                return;
            }
            // Any answer other than Yes gives false and leaves the session as it is.
            if (ShowFdtMessageBox(title, validModified, MessageBoxIcon.Question, MessageBoxButtons.YesNo,
                                  MessageBoxDefaultButton.Button1, null) != DialogResult.Yes)
            {
                done(false);
                return;
            }
            // On yes, done is handed to Commit; this method does not call done itself on this
            // path.
            manager.Commit(done);
        }
    }
}

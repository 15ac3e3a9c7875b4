using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.ControlServices;

namespace PrireLin.Components.GUI.ShellControls.ModalDialogFramework
{
    /// <summary>
    /// The content of a modal dialog: its title, accept and cancel buttons, the direction in which
    /// it grows while auto-sized and whether its window can be resized. Setting DialogResult
    /// closes it; OnClosing runs however it is closed.
    /// </summary>
    public class CustomDialogTemplate : UserControl
    {
        private DialogResult _dialogResult = DialogResult.None;
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.BOTH_DIRECTIONS;

        protected AdvancedTooltip tooltipProxy = new AdvancedTooltip();

        /// <summary>The dialog's window title.</summary>
        public string Title { get; set; }

        /// <summary>Whether the dialog's window shows no close button in its title bar.</summary>
        protected virtual bool HideSystemCloseButton
        {
            get { return false; }
        }

        internal bool HidesSystemCloseButton
        {
            get { return HideSystemCloseButton; }
        }

        /// <summary>Lays the dialog out before it is first shown, within the size it may take at most.</summary>
        protected virtual void PerformInitialLayout(Size maximumSize)
        {
        }

        internal void InitialLayout(Size maximumSize)
        {
            PerformInitialLayout(maximumSize);
        }

        public IButtonControl AcceptButton { get; set; }

        public IButtonControl CancelButton { get; set; }

        /// <summary>The direction in which the dialog grows while auto-sized.</summary>
        public AutoSizeDirection AutoSizeDirection
        {
            get { return _autoSizeDirection; }
            set
            {
                _autoSizeDirection = value;
                PerformLayout();
            }
        }

        /// <summary>How the dialog was closed; setting it closes the dialog.</summary>
        [Browsable(false)]
        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                if (Window != null && value != DialogResult.None)
                {
                    Window.DialogResult = value;
                }
            }
        }

        /// <summary>True: the dialog's window can be resized (fixed by default).</summary>
        protected virtual bool IsSizeable
        {
            get { return false; }
        }

        internal bool Sizeable
        {
            get { return IsSizeable; }
        }

        /// <summary>The window the dialog is shown in (null while not shown).</summary>
        /// <summary>The window the dialog is shown in (null while it is not shown); its closing is the dialog's.</summary>
        internal Form Window
        {
            get { return _window; }
            set
            {
                if (_window != null)
                {
                    _window.FormClosed -= WindowClosed;
                }
                _window = value;
                if (_window != null)
                {
                    _window.FormClosed += WindowClosed;
                }
            }
        }

        private Form _window;

        private void WindowClosed(object sender, FormClosedEventArgs e)
        {
            OnClosed(System.EventArgs.Empty);
        }

        /// <summary>Runs when the dialog's window has closed.</summary>
        protected virtual void OnClosed(System.EventArgs e)
        {
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size preferred = base.GetPreferredSize(proposedSize);
            if (_autoSizeDirection == AutoSizeDirection.Vertical)
            {
                return new Size(Width, preferred.Height);
            }
            return preferred;
        }

        protected virtual void OnClosing(CancelEventArgs e)
        {
        }

        /// <summary>Forgets how the dialog was closed last, before it is shown again.</summary>
        internal void ResetDialogResult()
        {
            _dialogResult = DialogResult.None;
        }

        internal void Close(FormClosingEventArgs e)
        {
            if (_dialogResult == DialogResult.None)
            {
                _dialogResult = Window != null ? Window.DialogResult : DialogResult.Cancel;
            }
            OnClosing(e);
        }
    }
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.ControlServices;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// The content of a dialog a GUI shows through its interaction manager. When shown it gets
    /// the GUI's resource and interaction managers, OnInitialize runs, and its parameter controls
    /// are connected to the GUI's data. Setting DialogResult closes it; OnClosing runs however
    /// it is closed.
    /// </summary>
    public class CustomManagedDialogTemplate : UserControl
    {
        private DialogResult _dialogResult = DialogResult.None;
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.BOTH_DIRECTIONS;

        protected AdvancedTooltip tooltipProxy = new AdvancedTooltip();

        /// <summary>The dialog's window title.</summary>
        public string Title { get; set; }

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

        [Browsable(false)]
        public IResourceManager ResourceManager
        {
            get { return ControlManager == null ? null : ControlManager.ResourceManager; }
        }

        [Browsable(false)]
        public IInteractionManager InteractionManager { get; private set; }

        [Browsable(false)]
        public IControlManager ControlManager { get; private set; }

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

        /// <summary>The window the dialog is shown in (null while not shown).</summary>
        internal Form Window { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size preferred = base.GetPreferredSize(proposedSize);
            if (_autoSizeDirection == AutoSizeDirection.Vertical)
            {
                return new Size(Width, preferred.Height);
            }
            return preferred;
        }

        /// <summary>Runs when the dialog is shown, once the managers are set.</summary>
        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnClosing(CancelEventArgs e)
        {
        }

        internal void Initialize(IControlManager controlManager, IInteractionManager interactionManager)
        {
            ControlManager = controlManager;
            InteractionManager = interactionManager;
            _dialogResult = DialogResult.None;
            OnInitialize();
            if (controlManager != null)
            {
                ConnectControls(this, controlManager);
            }
        }

        private static void ConnectControls(Control parent, IControlManager controlManager)
        {
            foreach (Control control in parent.Controls)
            {
                IManageableControl manageable = control as IManageableControl;
                if (manageable != null)
                {
                    controlManager.RegisterManageableControl(manageable);
                }
                else
                {
                    ConnectControls(control, controlManager);
                }
            }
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

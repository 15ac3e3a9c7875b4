using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// The content of a dialog a GUI shows through its interaction manager. When shown it gets
    /// the GUI's resource and interaction managers, OnInitialize runs, and its parameter controls
    /// are connected to the GUI's data; OnRelease runs once it is closed.
    /// </summary>
    public class CustomManagedDialogTemplate : CustomDialogTemplate
    {
        [Browsable(false)]
        public IResourceManager ResourceManager
        {
            get { return ControlManager == null ? null : ControlManager.ResourceManager; }
        }

        [Browsable(false)]
        public IInteractionManager InteractionManager { get; private set; }

        [Browsable(false)]
        public IControlManager ControlManager { get; private set; }

        /// <summary>Runs when the dialog is shown, once the managers are set.</summary>
        protected virtual void OnInitialize()
        {
        }

        /// <summary>Runs when the dialog is done (closed, or the application exits while it is shown).</summary>
        protected virtual void OnRelease(ReleaseReason reason)
        {
        }

        /// <summary>Raised when the dialog is about to close; a handler may cancel the close.</summary>
        public event CancelEventHandler Closing;

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            CancelEventHandler handler = Closing;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void Release(ReleaseReason reason)
        {
            OnRelease(reason);
        }

        internal void Initialize(IControlManager controlManager, IInteractionManager interactionManager)
        {
            ControlManager = controlManager;
            InteractionManager = interactionManager;
            ResetDialogResult();
            OnInitialize();
            if (controlManager != null)
            {
                ConnectControls(this, controlManager);
            }
        }

        /// <summary>
        /// As a GUI's managed controls (BaseForm): a control that is a container is initialized
        /// (its commands made) before it is connected to the data.
        /// </summary>
        private void ConnectControls(Control parent, IControlManager controlManager)
        {
            foreach (Control control in parent.Controls)
            {
                IManageableControl manageable = control as IManageableControl;
                IManagedControlContainer container = control as IManagedControlContainer;
                if (container != null)
                {
                    ParameterControlBase parameterControl = control as ParameterControlBase;
                    if (parameterControl != null)
                    {
                        parameterControl.PrepareResourceManager(ResourceManager);
                    }
                    container.Initialize(controlManager, InteractionManager, controlManager as IInformationManager, ResourceManager);
                }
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
    }
}

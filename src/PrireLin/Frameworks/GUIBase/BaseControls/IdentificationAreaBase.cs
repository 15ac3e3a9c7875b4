using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.ControlServices;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// The identification area at the top of a GUI: the device image on the left, the company
    /// image on the right, and between them panelContent with the controls that identify the
    /// device (connected to the device model's data when the GUI starts).
    /// </summary>
    public class IdentificationAreaBase : UserControl, IManagedControlContainer
    {
        private readonly PictureBox _deviceImage = new PictureBox();
        private readonly PictureBox _companyImage = new PictureBox();

        protected AdvancedPanel panelContent = new AdvancedPanel();
        protected AdvancedTooltip tooltipProxy = new AdvancedTooltip();
        protected IResourceManager resourceManager;
        protected IInformationManager informationManager;

        public IdentificationAreaBase()
        {
            _deviceImage.SizeMode = PictureBoxSizeMode.CenterImage;
            _deviceImage.Dock = DockStyle.Left;
            _deviceImage.Width = 100;
            _companyImage.SizeMode = PictureBoxSizeMode.CenterImage;
            _companyImage.Dock = DockStyle.Right;
            _companyImage.Width = 100;
            panelContent.Location = new Point(108, 18);
            Controls.Add(panelContent);
            Controls.Add(_deviceImage);
            Controls.Add(_companyImage);
        }

        public Image DeviceImage
        {
            get { return _deviceImage.Image; }
            set { _deviceImage.Image = value; }
        }

        public Image CompanyImage
        {
            get { return _companyImage.Image; }
            set { _companyImage.Image = value; }
        }

        /// <summary>Runs when the GUI starts, once the resource manager is set.</summary>
        protected virtual void OnInitialize()
        {
        }

        public void Initialize(IControlManager controlManager, IInteractionManager interact, IInformationManager info, IResourceManager resMan)
        {
            resourceManager = resMan;
            informationManager = info;
            OnInitialize();
            foreach (Control control in panelContent.Controls)
            {
                IManageableControl manageable = control as IManageableControl;
                if (manageable != null)
                {
                    controlManager.RegisterManageableControl(manageable);
                }
            }
        }

        public void Release(ReleaseReason reason)
        {
        }
    }
}

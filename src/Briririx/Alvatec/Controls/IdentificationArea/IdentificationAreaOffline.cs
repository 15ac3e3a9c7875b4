/*
 * Shows a device's identity while offline: InitializeComponent stacks three labels inside the base
 * class's panelContent, each bound through a DataPath to the device tag, device name or
 * description. OnInitialize then runs the base setup before loading the device and company images
 * from the resource manager.
 */
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.Alvatec.Controls.IdentificationArea
{
    [System.ComponentModel.ToolboxItem(true)]
    public class IdentificationAreaOffline : IdentificationAreaBase
    {
        #region Constructor
        public IdentificationAreaOffline()
        {
            InitializeComponent();
        }
        #endregion

        #region protected override void OnInitialize()
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Initialize the device image.
            this.DeviceImage = (Image)this.resourceManager.GetImage("PrireLin.CommonImages", "QuameRen.IdentificationAreaImage");

            // Initialize the company image.
            this.CompanyImage = (Image)this.resourceManager.GetImage("PrireLin.CommonImages", "DordevelAndQuadalio.IdentificationAreaImage");
        }
        #endregion

        #region protected override void Dispose(bool disposing)
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private UniversalLabel labelDeviceTag;
        private UniversalLabel labelDeviceName;
        private UniversalLabel labelDeviceDescription;

        #region private void InitializeComponent()
        /// <summary>
        /// All three labels dock to the top, and WinForms docks them in the reverse of the order
        /// they were added. The last one added, labelDeviceName, therefore sits at y 0, then the
        /// description at 17, then the tag at 34. Reordering the Controls.Add calls changes the
        /// order shown on screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDeviceTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelDeviceName = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelDeviceDescription = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeviceTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeviceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeviceDescription)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.AutoSize = true;
            this.panelContent.Controls.Add(this.labelDeviceTag);
            this.panelContent.Controls.Add(this.labelDeviceDescription);
            this.panelContent.Controls.Add(this.labelDeviceName);
            this.panelContent.Location = new System.Drawing.Point(108, 28);
            this.panelContent.MinimumSize = new System.Drawing.Size(160, 0);
            this.panelContent.Size = new System.Drawing.Size(792, 47);
            // 
            // labelDeviceTag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDeviceTag, true);
            this.labelDeviceTag.AutoSize = true;
            this.labelDeviceTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AlvatecDeviceInformation.TAG");
            this.labelDeviceTag.DataPathValid = true;
            this.labelDeviceTag.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.Automatic;
            this.labelDeviceTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDeviceTag.LabelOptions.Size = new System.Drawing.Size(673, 13);
            this.labelDeviceTag.LabelSettings.Width = 111;
            this.labelDeviceTag.Location = new System.Drawing.Point(0, 34);
            this.labelDeviceTag.Name = "labelDeviceTag";
            this.labelDeviceTag.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleAndAccessible;
            this.labelDeviceTag.Size = new System.Drawing.Size(792, 13);
            this.labelDeviceTag.TabIndex = 0;
            // 
            // labelDeviceName
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDeviceName, true);
            this.labelDeviceName.AutoSize = true;
            this.labelDeviceName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.DeviceName");
            this.labelDeviceName.DataPathValid = true;
            this.labelDeviceName.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.Automatic;
            this.labelDeviceName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDeviceName.LabelOptions.Size = new System.Drawing.Size(673, 13);
            this.labelDeviceName.LabelSettings.Width = 111;
            this.labelDeviceName.Location = new System.Drawing.Point(0, 0);
            this.labelDeviceName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelDeviceName.Name = "labelDeviceName";
            this.labelDeviceName.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleAndAccessible;
            this.labelDeviceName.Size = new System.Drawing.Size(792, 13);
            this.labelDeviceName.TabIndex = 1;
            // 
            // labelDeviceDescription
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDeviceDescription, true);
            this.labelDeviceDescription.AutoSize = true;
            this.labelDeviceDescription.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.Description");
            this.labelDeviceDescription.DataPathValid = true;
            this.labelDeviceDescription.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.Automatic;
            this.labelDeviceDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDeviceDescription.LabelOptions.Size = new System.Drawing.Size(673, 13);
            this.labelDeviceDescription.LabelSettings.Width = 111;
            this.labelDeviceDescription.Location = new System.Drawing.Point(0, 17);
            this.labelDeviceDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelDeviceDescription.Name = "labelDeviceDescription";
            this.labelDeviceDescription.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleAndAccessible;
            this.labelDeviceDescription.Size = new System.Drawing.Size(792, 13);
            this.labelDeviceDescription.TabIndex = 2;
            // 
            // IdentificationAreaOffline
            // 
            this.Name = "IdentificationAreaOffline";
            this.Size = new System.Drawing.Size(1008, 103);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeviceTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeviceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeviceDescription)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        } 
        #endregion
    }
}

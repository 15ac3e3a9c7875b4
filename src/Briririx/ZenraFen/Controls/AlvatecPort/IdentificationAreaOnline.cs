/*
 * Builds a toolbox-visible identification header whose content panel shows two data-bound labels,
 * the device name and the description under DeviceTypeInformation. After base initialization it
 * loads the device and company images from the common image resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Controls.AlvatecPort
{
    [ToolboxItem(true)]
    [Category("Briririx")]
    public class IdentificationAreaOnline : IdentificationAreaBase
    {
        public IdentificationAreaOnline()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer-Code
        /// <summary>
        /// Both labels dock to the top. WinForms docks the last-added control first, so the device
        /// name, added second, sits at y 0. The description sits at y 21, after the 13-pixel label
        /// and its 8-pixel bottom margin.
        /// </summary>
        private void InitializeComponent()
        {
            this.stringLabelDeviceName = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.universalLabelDescription = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringLabelDeviceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDescription)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.AutoSize = true;
            this.panelContent.Controls.Add(this.universalLabelDescription);
            this.panelContent.Controls.Add(this.stringLabelDeviceName);
            this.panelContent.Location = new System.Drawing.Point(108, 8);
            this.panelContent.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelContent.Size = new System.Drawing.Size(744, 34);
            // 
            // stringLabelDeviceName
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringLabelDeviceName, true);
            this.stringLabelDeviceName.AutoSize = true;
            this.stringLabelDeviceName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.DeviceName");
            this.stringLabelDeviceName.DataPathValid = true;
            this.stringLabelDeviceName.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.None;
            this.stringLabelDeviceName.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringLabelDeviceName.LabelOptions.Size = new System.Drawing.Size(586, 13);
            this.stringLabelDeviceName.Location = new System.Drawing.Point(0, 0);
            this.stringLabelDeviceName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringLabelDeviceName.Name = "stringLabelDeviceName";
            this.stringLabelDeviceName.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.stringLabelDeviceName.Size = new System.Drawing.Size(744, 13);
            this.stringLabelDeviceName.TabIndex = 1;
            // 
            // universalLabelDescription
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelDescription, true);
            this.universalLabelDescription.AutoSize = true;
            this.universalLabelDescription.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.Description");
            this.universalLabelDescription.DataPathValid = true;
            this.universalLabelDescription.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.None;
            this.universalLabelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelDescription.LabelOptions.Size = new System.Drawing.Size(586, 13);
            this.universalLabelDescription.Location = new System.Drawing.Point(0, 21);
            this.universalLabelDescription.Name = "universalLabelDescription";
            this.universalLabelDescription.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.universalLabelDescription.Size = new System.Drawing.Size(744, 13);
            this.universalLabelDescription.TabIndex = 2;
            // 
            // IdentificationAreaOnline
            // 
            this.Name = "IdentificationAreaOnline";
            this.Size = new System.Drawing.Size(960, 50);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringLabelDeviceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDescription)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.DeviceImage = this.resourceManager.GetImage("PrireLin.CommonImages", "QuameRen.IdentificationAreaImage");
            this.CompanyImage = this.resourceManager.GetImage("PrireLin.CommonImages", "IxdeVio.IdentificationAreaImage");
        }

        #region GUI-Controls
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel stringLabelDeviceName;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelDescription;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}

/*
 * Shows a device's identification as two columns of display-only labels bound by data path: tag,
 * name and description on the left, resource state and diagnostic state on the right.
 * Initialization then swaps in device and company images.
 */
using System.Windows.Forms;
using System.Drawing;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase;
using System.ComponentModel;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.ZenraFen.Controls
{
    [Category("Briririx")]
    [ToolboxItem(true)]
    public class IdentificationAreaOnline : IdentificationAreaBase
    {
        public IdentificationAreaOnline()
        {
            this.InitializeComponent();
        }

        #region overlay functions
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Layout is suspended and each label's initialization held open until all properties are
        /// set, so sizing and docking resolve once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.stringLabelDeviceTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.stringLabelDeviceName = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelDevInfo = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.universalLabelDescription = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelDiagOverview = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.enumDiagnosticState = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.enumRsState = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringLabelDeviceTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringLabelDeviceName)).BeginInit();
            this.panelDevInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDescription)).BeginInit();
            this.panelDiagOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumDiagnosticState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRsState)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.AutoSize = true;
            this.panelContent.Controls.Add(this.panelDiagOverview);
            this.panelContent.Controls.Add(this.panelDevInfo);
            this.panelContent.Location = new System.Drawing.Point(108, 13);
            this.panelContent.MinimumSize = new System.Drawing.Size(540, 0);
            this.panelContent.Size = new System.Drawing.Size(744, 47);
            // 
            // stringLabelDeviceTag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringLabelDeviceTag, true);
            this.stringLabelDeviceTag.AutoSize = true;
            this.stringLabelDeviceTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFAddress.PDTag");
            this.stringLabelDeviceTag.DataPathValid = true;
            this.stringLabelDeviceTag.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.DisplayOnly;
            this.stringLabelDeviceTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringLabelDeviceTag.LabelOptions.Size = new System.Drawing.Size(244, 13);
            this.stringLabelDeviceTag.LabelSettings.Width = 100;
            this.stringLabelDeviceTag.Location = new System.Drawing.Point(0, 34);
            this.stringLabelDeviceTag.Name = "stringLabelDeviceTag";
            this.stringLabelDeviceTag.ParameterStateVisibility = ControlVisibility.Visible;
            this.stringLabelDeviceTag.Size = new System.Drawing.Size(352, 13);
            this.stringLabelDeviceTag.TabIndex = 0;
            // 
            // stringLabelDeviceName
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringLabelDeviceName, true);
            this.stringLabelDeviceName.AutoSize = true;
            this.stringLabelDeviceName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.DeviceName");
            this.stringLabelDeviceName.DataPathValid = true;
            this.stringLabelDeviceName.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.DisplayOnly;
            this.stringLabelDeviceName.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringLabelDeviceName.LabelOptions.Size = new System.Drawing.Size(244, 13);
            this.stringLabelDeviceName.LabelSettings.Width = 100;
            this.stringLabelDeviceName.Location = new System.Drawing.Point(0, 0);
            this.stringLabelDeviceName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.stringLabelDeviceName.Name = "stringLabelDeviceName";
            this.stringLabelDeviceName.ParameterStateVisibility = ControlVisibility.Visible;
            this.stringLabelDeviceName.Size = new System.Drawing.Size(352, 13);
            this.stringLabelDeviceName.TabIndex = 1;
            // 
            // panelDevInfo
            // 
            this.panelDevInfo.AutoSize = true;
            this.panelDevInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalOnly;
            this.panelDevInfo.Controls.Add(this.stringLabelDeviceTag);
            this.panelDevInfo.Controls.Add(this.universalLabelDescription);
            this.panelDevInfo.Controls.Add(this.stringLabelDeviceName);
            this.panelDevInfo.Location = new System.Drawing.Point(0, 0);
            this.panelDevInfo.Name = "panelDevInfo";
            this.panelDevInfo.Size = new System.Drawing.Size(352, 47);
            this.panelDevInfo.TabIndex = 2;
            // 
            // universalLabelDescription
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelDescription, true);
            this.universalLabelDescription.AutoSize = true;
            this.universalLabelDescription.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.Description");
            this.universalLabelDescription.DataPathValid = true;
            this.universalLabelDescription.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.DisplayOnly;
            this.universalLabelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelDescription.LabelOptions.Size = new System.Drawing.Size(244, 13);
            this.universalLabelDescription.LabelSettings.Width = 100;
            this.universalLabelDescription.Location = new System.Drawing.Point(0, 17);
            this.universalLabelDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.universalLabelDescription.Name = "universalLabelDescription";
            this.universalLabelDescription.ParameterStateVisibility = ControlVisibility.Visible;
            this.universalLabelDescription.Size = new System.Drawing.Size(352, 13);
            this.universalLabelDescription.TabIndex = 2;
            // 
            // panelDiagOverview
            // 
            this.panelDiagOverview.AutoSize = true;
            this.panelDiagOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalOnly;
            this.panelDiagOverview.Controls.Add(this.enumDiagnosticState);
            this.panelDiagOverview.Controls.Add(this.enumRsState);
            this.panelDiagOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDiagOverview.Location = new System.Drawing.Point(368, 0);
            this.panelDiagOverview.Margin = new System.Windows.Forms.Padding(368, 0, 0, 0);
            this.panelDiagOverview.Name = "panelDiagOverview";
            this.panelDiagOverview.Size = new System.Drawing.Size(376, 30);
            this.panelDiagOverview.TabIndex = 3;
            // 
            // enumDiagnosticState
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumDiagnosticState, true);
            this.enumDiagnosticState.AutoSize = true;
            this.enumDiagnosticState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ResourceBlock.IdentificationAreaFDDiagnosticState");
            this.enumDiagnosticState.DataPathValid = true;
            this.enumDiagnosticState.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumDiagnosticState.LabelSettings.FixedText = "Segment Status";
            this.enumDiagnosticState.LabelSettings.Width = 120;
            this.enumDiagnosticState.Location = new System.Drawing.Point(0, 17);
            this.enumDiagnosticState.Name = "enumDiagnosticState";
            this.enumDiagnosticState.ParameterStateVisibility = ControlVisibility.Visible;
            this.enumDiagnosticState.PictureboxOptions.Size = new System.Drawing.Size(16, 0);
            this.enumDiagnosticState.Size = new System.Drawing.Size(376, 13);
            this.enumDiagnosticState.TabIndex = 8;
            // 
            // enumRsState
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumRsState, true);
            this.enumRsState.AutoSize = true;
            this.enumRsState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ResourceBlock.FFResourceBlockParameters.RS_STATE");
            this.enumRsState.DataPathValid = true;
            this.enumRsState.DataType = UniversalLabel.DataObjectType.ResourceStatus;
            this.enumRsState.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumRsState.LabelOptions.Size = new System.Drawing.Size(248, 13);
            this.enumRsState.LabelSettings.Width = 120;
            this.enumRsState.Location = new System.Drawing.Point(0, 0);
            this.enumRsState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.enumRsState.Name = "enumRsState";
            this.enumRsState.ParameterStateVisibility = ControlVisibility.Visible;
            this.enumRsState.Size = new System.Drawing.Size(376, 13);
            this.enumRsState.TabIndex = 7;
            // 
            // IdentificationAreaOnline
            // 
            this.Name = "IdentificationAreaOnline";
            this.Size = new System.Drawing.Size(960, 74);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringLabelDeviceTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringLabelDeviceName)).EndInit();
            this.panelDevInfo.ResumeLayout(false);
            this.panelDevInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDescription)).EndInit();
            this.panelDiagOverview.ResumeLayout(false);
            this.panelDiagOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumDiagnosticState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRsState)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region overlay functions
        /// <summary>
        /// The base runs first; the images are then fetched from a common resource by key.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.DeviceImage = (Image)resourceManager.GetImage("PrireLin.CommonImages", "QuameRen.IdentificationAreaImage");
            this.CompanyImage = (Image)resourceManager.GetImage("PrireLin.CommonImages", "IxdeVio.IdentificationAreaImage");
        }
        #endregion

        private UniversalLabel stringLabelDeviceTag;
        private UniversalLabel stringLabelDeviceName;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelDevInfo;
        /// <summary>
        /// Its left margin and X position of 368 equal the 352-wide info panel plus a 16-pixel gap.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelDiagOverview;
        private UniversalLabel universalLabelDescription;
        private UniversalLabel enumRsState;
        private EnumPicturebox enumDiagnosticState;
        private System.ComponentModel.IContainer components;
    }
}

/*
 * Identification header for an online device, filling the inherited panelContent with three bound
 * controls. The device name comes from DeviceTypeInformation.DeviceName, the tag from
 * AlvatecDeviceInformation.TAG and a status picture from Parameters.SummaryAlarmStatus. All three
 * dock to Top, and WinForms docks the last-added control first. The name is added last and so sits
 * at y 0, with the tag at 17 and the picture at 34. OnInitialize then sets the device and company
 * images after the base initialization has run.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Xceed.Grid;

using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.Xceed.Grid;


using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Alvatec.Controls.IdentificationArea
{
  [ToolboxItem(true)]
  public class IdentificationAreaOnline : IdentificationAreaBase
  {
		private UniversalLabel labelDeviceTag;
		private UniversalLabel labelDeviceName;
		private EnumPicturebox enumPictureboxSummaryStatus;
    private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor
		/// </summary>
		public IdentificationAreaOnline()
		{
			InitializeComponent();
		}

    /// <summary>
    /// Clean up resources
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose( bool disposing )
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			this.labelDeviceTag = new UniversalLabel();
			this.labelDeviceName = new UniversalLabel();
			this.enumPictureboxSummaryStatus = new EnumPicturebox();
			this.panelContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelDeviceTag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelDeviceName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enumPictureboxSummaryStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.AutoSize = true;
			this.panelContent.Controls.Add(this.enumPictureboxSummaryStatus);
			this.panelContent.Controls.Add(this.labelDeviceTag);
			this.panelContent.Controls.Add(this.labelDeviceName);
			this.panelContent.Location = new System.Drawing.Point(108, 32);
			this.panelContent.MinimumSize = new System.Drawing.Size(200, 0);
			this.panelContent.Size = new System.Drawing.Size(792, 50);
			// 
			// labelDeviceTag
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDeviceTag, true);
			this.labelDeviceTag.AutoSize = true;
			this.labelDeviceTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AlvatecDeviceInformation.TAG");
			this.labelDeviceTag.DataPathValid = true;
			this.labelDeviceTag.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.None;
			this.labelDeviceTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDeviceTag.LabelOptions.Size = new System.Drawing.Size(634, 13);
			this.labelDeviceTag.Location = new System.Drawing.Point(0, 17);
			this.labelDeviceTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelDeviceTag.Name = "labelDeviceTag";
			this.labelDeviceTag.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleState;
			this.labelDeviceTag.Size = new System.Drawing.Size(792, 13);
			this.labelDeviceTag.TabIndex = 0;
			// 
			// labelDeviceName
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDeviceName, true);
			this.labelDeviceName.AutoSize = true;
			this.labelDeviceName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.DeviceName");
			this.labelDeviceName.DataPathValid = true;
			this.labelDeviceName.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.None;
			this.labelDeviceName.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDeviceName.LabelOptions.Size = new System.Drawing.Size(634, 13);
			this.labelDeviceName.Location = new System.Drawing.Point(0, 0);
			this.labelDeviceName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelDeviceName.Name = "labelDeviceName";
			this.labelDeviceName.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleState;
			this.labelDeviceName.Size = new System.Drawing.Size(792, 13);
			this.labelDeviceName.TabIndex = 1;
			// 
			// enumPictureboxSummaryStatus
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxSummaryStatus, true);
			this.enumPictureboxSummaryStatus.AutoSize = true;
			this.enumPictureboxSummaryStatus.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Parameters.SummaryAlarmStatus");
			this.enumPictureboxSummaryStatus.DataPathValid = true;
			this.enumPictureboxSummaryStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.enumPictureboxSummaryStatus.Location = new System.Drawing.Point(0, 34);
			this.enumPictureboxSummaryStatus.Name = "enumPictureboxSummaryStatus";
			this.enumPictureboxSummaryStatus.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleState;
			this.enumPictureboxSummaryStatus.Size = new System.Drawing.Size(792, 16);
			this.enumPictureboxSummaryStatus.TabIndex = 4;
			// 
			// IdentificationAreaOnline
			// 
			this.Name = "IdentificationAreaOnline";
			this.Size = new System.Drawing.Size(1008, 114);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelDeviceTag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelDeviceName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enumPictureboxSummaryStatus)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

    }

    /// <summary>
    /// Initializes all GUI parameters
    /// </summary>
    protected override void OnInitialize()
    {
      base.OnInitialize();

			// Both images are looked up by key in the common image resources and assigned to
			// properties inherited from IdentificationAreaBase.
			this.DeviceImage = resourceManager.GetImage("PrireLin.CommonImages", "QuameRen.IdentificationAreaImage");
			this.CompanyImage = resourceManager.GetImage("PrireLin.CommonImages", "IxdeVio.IdentificationAreaImage");
		}   

  }
}

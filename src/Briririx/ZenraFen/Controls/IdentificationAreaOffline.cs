/*
 * A device identification area that fills the base class's content panel with three data-bound
 * labels for the device name, description and dataset tag. The labels are stacked top to bottom in
 * that order. When initialized, it loads a device image and a company image from the resource
 * manager.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin;
using PrireLin.Frameworks;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.DataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;
using Briririx.DataTypes;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.BaseControls;
using System.Windows.Threading;
namespace Briririx.ZenraFen.Controls
{
	[ToolboxItem(true)]
	[System.ComponentModel.Category("Briririx")]
	public class IdentificationAreaOffline : PrireLin.Frameworks.GUIBase.BaseControls.IdentificationAreaBase
	{
		#region private attributes ...
		/// <summary>
		/// Labels built in InitializeComponent, each bound to its data path.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel stringLabelDeviceTag;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel stringLabelDeviceName;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelDescription;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region constructor
		public IdentificationAreaOffline()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region protected methods
		/// <summary>
		/// The designer components container is disposed only when disposing is true, and the base
		/// class is called in every case.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}

			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.stringLabelDeviceTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.stringLabelDeviceName = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabelDescription = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.panelContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.stringLabelDeviceTag)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.stringLabelDeviceName)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.universalLabelDescription)).BeginInit();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.AutoSize = true;
			this.panelContent.Controls.Add(this.stringLabelDeviceTag);
			this.panelContent.Controls.Add(this.universalLabelDescription);
			this.panelContent.Controls.Add(this.stringLabelDeviceName);
			this.panelContent.Location = new System.Drawing.Point(108, 13);
			this.panelContent.MinimumSize = new System.Drawing.Size(200, 0);
			this.panelContent.Size = new System.Drawing.Size(720, 47);
			// 
			// stringLabelDeviceTag
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringLabelDeviceTag, true);
			this.stringLabelDeviceTag.AutoSize = true;
			this.stringLabelDeviceTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DatasetTag");
			this.stringLabelDeviceTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.stringLabelDeviceTag.LabelOptions.Size = new System.Drawing.Size(562, 13);
			this.stringLabelDeviceTag.Location = new System.Drawing.Point(0, 34);
			this.stringLabelDeviceTag.Name = "stringLabelDeviceTag";
			this.stringLabelDeviceTag.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.OnlyParameterState;
			this.stringLabelDeviceTag.Size = new System.Drawing.Size(720, 13);
			this.stringLabelDeviceTag.TabIndex = 0;
			// 
			// stringLabelDeviceName
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringLabelDeviceName, true);
			this.stringLabelDeviceName.AutoSize = true;
			this.stringLabelDeviceName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTypeInformation.DeviceName");
			this.stringLabelDeviceName.DataPathValid = true;
			this.stringLabelDeviceName.DataStatePreset = PrireLin.Frameworks.GUIBase.DataStatePreset.None;
			this.stringLabelDeviceName.Dock = System.Windows.Forms.DockStyle.Top;
			this.stringLabelDeviceName.LabelOptions.Size = new System.Drawing.Size(562, 13);
			this.stringLabelDeviceName.Location = new System.Drawing.Point(0, 0);
			this.stringLabelDeviceName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.stringLabelDeviceName.Name = "stringLabelDeviceName";
			this.stringLabelDeviceName.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.OnlyParameterState;
			this.stringLabelDeviceName.Size = new System.Drawing.Size(720, 13);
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
			this.universalLabelDescription.LabelOptions.Size = new System.Drawing.Size(562, 13);
			this.universalLabelDescription.Location = new System.Drawing.Point(0, 17);
			this.universalLabelDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.universalLabelDescription.Name = "universalLabelDescription";
			this.universalLabelDescription.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.OnlyParameterState;
			this.universalLabelDescription.Size = new System.Drawing.Size(720, 13);
			this.universalLabelDescription.TabIndex = 2;
			// 
			// IdentificationAreaOffline
			// 
			this.Name = "IdentificationAreaOffline";
			this.Size = new System.Drawing.Size(936, 74);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.stringLabelDeviceTag)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.stringLabelDeviceName)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.universalLabelDescription)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region GuiManagerControl
		/// <summary>
		/// The base class initializes first, then both images are fetched and cast to Image.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			this.DeviceImage = (Image)this.resourceManager.GetImage("PrireLin.CommonImages", "QuameRen.IdentificationAreaImage");
			this.CompanyImage = (Image)this.resourceManager.GetImage("PrireLin.CommonImages", "IxdeVio.IdentificationAreaImage");
		}
		#endregion

	}
}

/*
 * Shows three labels bound by data path to the device name, device description and settings tag,
 * stacked top-docked inside the inherited content panel. The device and company images are loaded
 * from the shared image resources during initialization.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.ControlServices;
using PrireLin.Frameworks.GUIBase.StandardControls;
using System.Drawing;

namespace Briririx.ZenraFenComm.Gui.OfflineGui
{
	public class IdentificationArea : IdentificationAreaBase
	{
		private UniversalLabel universalLabel1;
		private UniversalLabel universalLabel2;
		private UniversalLabel universalLabel3;
		private IContainer components;

		public IdentificationArea()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then lets the base release
		/// its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.universalLabel1 = new UniversalLabel();
			this.universalLabel2 = new UniversalLabel();
			this.universalLabel3 = new UniversalLabel();
			this.panelContent.SuspendLayout();
			((ISupportInitialize)(this.universalLabel1)).BeginInit();
			((ISupportInitialize)(this.universalLabel2)).BeginInit();
			((ISupportInitialize)(this.universalLabel3)).BeginInit();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.AutoSize = true;
			this.panelContent.Controls.Add(this.universalLabel3);
			this.panelContent.Controls.Add(this.universalLabel2);
			this.panelContent.Controls.Add(this.universalLabel1);
			this.panelContent.Location = new Point(108, 18);
			this.panelContent.MinimumSize = new Size(220, 0);
			this.panelContent.Size = new Size(520, 56);
			// 
			// universalLabel1
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel1, true);
			this.universalLabel1.AutoSize = true;
			this.universalLabel1.DataPath = new DataPath("DeviceTypeInformation.DeviceName");
			this.universalLabel1.DataPathValid = true;
			this.universalLabel1.Dock = DockStyle.Top;
			this.universalLabel1.LabelOptions.Size = new Size(338, 13);
			this.universalLabel1.Location = new Point(0, 0);
			this.universalLabel1.Margin = new Padding(0, 0, 0, 4);
			this.universalLabel1.Name = "universalLabel1";
			this.universalLabel1.Size = new Size(520, 16);
			this.universalLabel1.TabIndex = 0;
			// 
			// universalLabel2
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel2, true);
			this.universalLabel2.AutoSize = true;
			this.universalLabel2.DataPath = new DataPath("DeviceTypeInformation.Description");
			this.universalLabel2.DataPathValid = true;
			this.universalLabel2.Dock = DockStyle.Top;
			this.universalLabel2.LabelOptions.Size = new Size(338, 13);
			this.universalLabel2.Location = new Point(0, 20);
			this.universalLabel2.Margin = new Padding(0, 0, 0, 4);
			this.universalLabel2.Name = "universalLabel2";
			this.universalLabel2.Size = new Size(520, 16);
			this.universalLabel2.TabIndex = 1;
			// 
			// universalLabel3
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel3, true);
			this.universalLabel3.AutoSize = true;
			this.universalLabel3.DataPath = new DataPath("Settings.Tag");
			this.universalLabel3.DataPathValid = true;
			this.universalLabel3.Dock = DockStyle.Top;
			this.universalLabel3.LabelOptions.Size = new Size(338, 13);
			this.universalLabel3.Location = new Point(0, 40);
			this.universalLabel3.Name = "universalLabel3";
			this.universalLabel3.Size = new Size(520, 16);
			this.universalLabel3.TabIndex = 2;
			// 
			// IdentificationArea
			// 
			this.Name = "IdentificationArea";
			this.Size = new Size(736, 92);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			((ISupportInitialize)(this.universalLabel1)).EndInit();
			((ISupportInitialize)(this.universalLabel2)).EndInit();
			((ISupportInitialize)(this.universalLabel3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Both images are assigned before base initialization runs.
		/// </summary>
		protected override void OnInitialize()
		{
            DeviceImage = (Image)resourceManager.GetImage("PrireLin.CommonImages", "QuameRen.IdentificationAreaImage");
            CompanyImage = (Image)resourceManager.GetImage("PrireLin.CommonImages", "PepperlAndFuchs.IdentificationAreaImage");
			base.OnInitialize();
		}
	}
}

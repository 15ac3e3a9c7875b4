/*
 * A container that shows a status picture bound to "^.BlockOverallStatusIcon" beside a label. Both
 * children resolve their data paths through this container and report their state to it. When the
 * container initializes, it loads its own label text from resources.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.ZenraFen.Controls
{
	public class BlockErrorControl : ManagedStandardControlContainerBase
	{
		private UniversalLabel universalLabel;

		private EnumPicturebox enumPicture;

		private IContainer components;

		public BlockErrorControl()
		{
			InitializeComponent();
			// The children only exist after InitializeComponent, so the root path providers must
			// be set after that call.
			enumPicture.RootPathProvider = this;
			universalLabel.RootPathProvider = this;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			LabelSettings.FixedText =
				resourceManager.GetString(
					"Briririx.ZenraFen.Controls.Strings",
					"Dgw.BlockErrorControl.Label",
					"7b293926-a0b6-4ccb-bead-6e1f1a9f4d73",
					"Block Error",
					"Label for the BLOCK_ERR control with OOS icon");
		}

		private void InitializeComponent()
		{
            enumPicture = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            universalLabel = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(enumPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(universalLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl
            // 
            panelControl.Controls.Add(universalLabel);
            panelControl.Controls.Add(enumPicture);
            panelControl.Location = new System.Drawing.Point(182, 0);
            panelControl.Size = new System.Drawing.Size(370, 16);
            panelControl.TabIndex = 0;
            // 
            // enumPicture
            // 
            tooltipProxy.SetAdvancedTooltipProxyDetected(enumPicture, true);
            enumPicture.AutoSize = true;
            enumPicture.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.BlockOverallStatusIcon");
            enumPicture.DataPathValid = true;
            enumPicture.LabelSettings.Visible = false;
            enumPicture.Location = new System.Drawing.Point(0, 0);
            enumPicture.Name = "enumPicture";
            enumPicture.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VISIBLE;
            enumPicture.Size = new System.Drawing.Size(26, 16);
            enumPicture.StateSummarizer = this;
            enumPicture.TabIndex = 0;
            // 
            // universalLabel
            // 
            tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabel, true);
            universalLabel.AutoSize = true;
            universalLabel.DataPathValid = true;
            universalLabel.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.None;
            universalLabel.Dock = System.Windows.Forms.DockStyle.Top;
            universalLabel.LabelOptions.MultiLine = true;
            universalLabel.LabelOptions.Size = new System.Drawing.Size(344, 13);
            universalLabel.LabelSettings.Visible = false;
            universalLabel.Location = new System.Drawing.Point(26, 0);
            universalLabel.Margin = new System.Windows.Forms.Padding(26, 0, 0, 0);
            universalLabel.Name = "universalLabel";
            universalLabel.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VISIBLE;
            universalLabel.Size = new System.Drawing.Size(344, 13);
            universalLabel.StateSummarizer = this;
            universalLabel.TabIndex = 1;
            // 
            // BlockErrorControl
            // 
            this.Name = "BlockErrorControl";
            panelControl.ResumeLayout(false);
            panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(enumPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(universalLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}

}

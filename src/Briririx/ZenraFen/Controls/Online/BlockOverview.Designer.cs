namespace Briririx.ZenraFen.Controls.Online {
	partial class BlockOverview {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.sectionTBOverview = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.gridTB = new Briririx.ZenraFen.Controls.Online.TransducerBlockGrid();
			this.sectionFBOverview = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.gridFB = new Briririx.ZenraFen.Controls.Online.FunctionBlockGrid();
			((System.ComponentModel.ISupportInitialize)(this.sectionTBOverview)).BeginInit();
			this.sectionTBOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridTB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionFBOverview)).BeginInit();
			this.sectionFBOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionTBOverview, true);
			// 
			// sectionTBOverview
			// 
			this.sectionTBOverview.AutoSize = true;
			this.sectionTBOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
			this.sectionTBOverview.Controls.Add(this.gridTB);
			this.sectionTBOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionTBOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionTBOverview.Location = new System.Drawing.Point(0, 156);
			this.sectionTBOverview.Name = "sectionTBOverview";
			this.sectionTBOverview.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
			this.sectionTBOverview.Size = new System.Drawing.Size(760, 316);
			this.sectionTBOverview.TabIndex = 1;
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridTB, true);
			// 
			// gridTB
			// 
			this.gridTB.AutoSize = true;
			this.gridTB.DataPathValid = true;
			this.gridTB.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridTB.Location = new System.Drawing.Point(16, 10);
			this.gridTB.Name = "gridTB";
			this.gridTB.RootPathProvider = this;
			this.gridTB.Size = new System.Drawing.Size(728, 290);
			this.gridTB.TabIndex = 0;
			this.gridTB.TreeView = null;
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionFBOverview, true);
			// 
			// sectionFBOverview
			// 
			this.sectionFBOverview.AutoSize = true;
			this.sectionFBOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
			this.sectionFBOverview.Controls.Add(this.gridFB);
			this.sectionFBOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionFBOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionFBOverview.Location = new System.Drawing.Point(0, 0);
			this.sectionFBOverview.Name = "sectionFBOverview";
			this.sectionFBOverview.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
			this.sectionFBOverview.Size = new System.Drawing.Size(760, 156);
			this.sectionFBOverview.TabIndex = 0;
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFB, true);
			// 
			// gridFB
			// 
			this.gridFB.AutoSize = true;
			this.gridFB.DataPathValid = true;
			this.gridFB.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridFB.Location = new System.Drawing.Point(16, 10);
			this.gridFB.Name = "gridFB";
			this.gridFB.RootPathProvider = this;
			this.gridFB.Size = new System.Drawing.Size(728, 130);
			this.gridFB.TabIndex = 0;
			this.gridFB.TreeView = null;
			// 
			// BlockOverview
			// 
			this.Controls.Add(this.sectionTBOverview);
			this.Controls.Add(this.sectionFBOverview);
			this.Name = "BlockOverview";
			this.Size = new System.Drawing.Size(760, 566);
			((System.ComponentModel.ISupportInitialize)(this.sectionTBOverview)).EndInit();
			this.sectionTBOverview.ResumeLayout(false);
			this.sectionTBOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridTB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionFBOverview)).EndInit();
			this.sectionFBOverview.ResumeLayout(false);
			this.sectionFBOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionTBOverview;
		private TransducerBlockGrid gridTB;
		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionFBOverview;
		private FunctionBlockGrid gridFB;

	}
}

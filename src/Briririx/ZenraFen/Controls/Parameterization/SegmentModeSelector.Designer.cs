namespace Briririx.ZenraFen.Controls.Parameterization {
	partial class SegmentModeSelector {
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
			this.messageArea = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
			this.enumSegmentMode = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			((System.ComponentModel.ISupportInitialize)(this.enumSegmentMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.messageArea, true);
			// 
			// messageArea
			// 
			this.messageArea.AutoSize = true;
			this.messageArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
			this.messageArea.DefaultMessageLayout = PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.NoIcon;
			this.messageArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.messageArea.Location = new System.Drawing.Point(8, 29);
			this.messageArea.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
			this.messageArea.Name = "messageArea";
			this.messageArea.Size = new System.Drawing.Size(616, 0);
			this.messageArea.TabIndex = 22;
			this.messageArea.Visible = false;
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumSegmentMode, true);
			// 
			// enumSegmentMode
			// 
			this.enumSegmentMode.AutoSize = true;
			this.enumSegmentMode.ComboboxOptions.Size = new System.Drawing.Size(450, 21);
			this.enumSegmentMode.DataPathValid = true;
			this.enumSegmentMode.Dock = System.Windows.Forms.DockStyle.Top;
			this.enumSegmentMode.Location = new System.Drawing.Point(0, 0);
			this.enumSegmentMode.Name = "enumSegmentMode";
			this.enumSegmentMode.RootPathProvider = this;
			this.enumSegmentMode.Size = new System.Drawing.Size(632, 21);
			this.enumSegmentMode.TabIndex = 21;
			this.enumSegmentMode.ValueChanged += new System.EventHandler(this.enumSegmentMode_ValueChanged);
			// 
			// SegmentModeSelector
			// 
			this.Controls.Add(this.messageArea);
			this.Controls.Add(this.enumSegmentMode);
			this.Name = "SegmentModeSelector";
			this.Size = new System.Drawing.Size(632, 37);
			((System.ComponentModel.ISupportInitialize)(this.enumSegmentMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageArea;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumSegmentMode;
	}
}

namespace Briririx.ZenraFen.Controls.Parameterization {
	partial class DSParameterEnumControl {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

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
			this.comboValue = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.panelValue.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.boolPicture)).BeginInit();
			this.panelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// panelValue
			// 
			this.panelValue.Controls.Add(this.comboValue);
			this.panelValue.Location = new System.Drawing.Point(0, 0);
			this.panelValue.Size = new System.Drawing.Size(50, 21);
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.boolPicture, true);
			this.boolPicture.LabelSettings.Visible = false;
			this.boolPicture.Location = new System.Drawing.Point(354, 2);
			this.boolPicture.RootPathProvider = this;
			this.boolPicture.StateSummarizer = this;
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboValue, true);
			this.comboValue.AutoSize = true;
			this.comboValue.ComboboxOptions.Size = new System.Drawing.Size(50, 21);
			this.comboValue.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Value");
			this.comboValue.DataPathValid = true;
			this.comboValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboValue.KeepSizeWhenNotSubscribed = true;
			this.comboValue.LabelSettings.Visible = false;
			this.comboValue.Location = new System.Drawing.Point(0, 0);
			this.comboValue.Name = "comboValue";
			this.comboValue.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Empty;
			this.comboValue.RootPathProvider = this;
			this.comboValue.Size = new System.Drawing.Size(50, 21);
			this.comboValue.StateSummarizer = this;
			this.comboValue.TabIndex = 0;
			// 
			// DSParameterEnumControl
			// 
			this.Name = "DSParameterEnumControl";
			this.StatusDataPath = "Status";
			this.StatusDataPathValid = true;
			this.panelValue.ResumeLayout(false);
			this.panelValue.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.boolPicture)).EndInit();
			this.panelControl.ResumeLayout(false);
			this.panelControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboValue;
	}
}

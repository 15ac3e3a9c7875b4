namespace Briririx.ZenraFenComm.Gui.OfflineGui
{
	partial class LocateDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
			this.commandbuttonStopLocating = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.labelLocateDescription = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.pictureboxLocateAnimation = new PrireLin.Components.GUI.NativeControls.APNGPictureBox();
			this.panelContent = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.seperator1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandbuttonStopLocating)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureboxLocateAnimation)).BeginInit();
			this.panelContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// seperator1
			// 
			this.seperator1.AutoSize = true;
			this.seperator1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.seperator1.Controls.Add(this.commandbuttonStopLocating);
			this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.seperator1.Location = new System.Drawing.Point(0, 64);
			this.seperator1.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
			this.seperator1.Name = "seperator1";
			this.seperator1.Padding = new System.Windows.Forms.Padding(8);
			this.seperator1.Size = new System.Drawing.Size(360, 39);
			this.seperator1.TabIndex = 1;
			// 
			// commandbuttonStopLocating
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandbuttonStopLocating, true);
			this.commandbuttonStopLocating.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.commandbuttonStopLocating.AutoSize = true;
			this.commandbuttonStopLocating.ButtonOptions.Size = new System.Drawing.Size(144, 23);
			this.commandbuttonStopLocating.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.UnlocateDevice");
			this.commandbuttonStopLocating.DataPathValid = true;
			this.commandbuttonStopLocating.LabelSettings.Visible = false;
			this.commandbuttonStopLocating.Location = new System.Drawing.Point(208, 8);
			this.commandbuttonStopLocating.Name = "commandbuttonStopLocating";
			this.commandbuttonStopLocating.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
			this.commandbuttonStopLocating.Size = new System.Drawing.Size(144, 23);
			this.commandbuttonStopLocating.TabIndex = 0;
			this.commandbuttonStopLocating.ButtonClick += new System.EventHandler(this.commandbuttonStopLocating_ButtonClick);
			// 
			// labelLocateDescription
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelLocateDescription, true);
			this.labelLocateDescription.AutoSize = true;
			this.labelLocateDescription.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.labelLocateDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelLocateDescription.Location = new System.Drawing.Point(24, 0);
			this.labelLocateDescription.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
			this.labelLocateDescription.Name = "labelLocateDescription";
			this.labelLocateDescription.Size = new System.Drawing.Size(320, 16);
			this.labelLocateDescription.TabIndex = 0;
			this.labelLocateDescription.Text = "Selected device is flashing its LEDs...";
			// 
			// pictureboxLocateAnimation
			// 
			this.pictureboxLocateAnimation.Location = new System.Drawing.Point(0, 0);
			this.pictureboxLocateAnimation.Name = "pictureboxLocateAnimation";
			this.pictureboxLocateAnimation.Size = new System.Drawing.Size(16, 32);
			this.pictureboxLocateAnimation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// panelContent
			// 
			this.panelContent.AutoSize = true;
			this.panelContent.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelContent.Controls.Add(this.pictureboxLocateAnimation);
			this.panelContent.Controls.Add(this.labelLocateDescription);
			this.panelContent.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelContent.Location = new System.Drawing.Point(8, 8);
			this.panelContent.Margin = new System.Windows.Forms.Padding(8);
			this.panelContent.Name = "panelContent";
			this.panelContent.Size = new System.Drawing.Size(344, 32);
			this.panelContent.TabIndex = 2;
			// 
			// LocateDialog
			// 
			this.AcceptButton = this.commandbuttonStopLocating;
			this.CancelButton = this.commandbuttonStopLocating;
			this.Controls.Add(this.panelContent);
			this.Controls.Add(this.seperator1);
			this.Name = "LocateDialog";
			this.Size = new System.Drawing.Size(360, 103);
			this.seperator1.ResumeLayout(false);
			this.seperator1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandbuttonStopLocating)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureboxLocateAnimation)).EndInit();
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private PrireLin.Components.GUI.NativeControls.Seperator seperator1;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelLocateDescription;
		private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandbuttonStopLocating;
		private PrireLin.Components.GUI.NativeControls.APNGPictureBox pictureboxLocateAnimation;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelContent;
	}
}

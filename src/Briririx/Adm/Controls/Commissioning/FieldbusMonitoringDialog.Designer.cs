using System;
using PrireLin.Components.GUI.NativeControls;

namespace Briririx.Adm.Controls.Commissioning {
	partial class FieldbusMonitoringDialog {
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent() {
			this.labelWaitingOnDisconnectNumber = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.labelWaitingOnDisconnectDescription = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
			this.advancedButtonCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.pictureboxWaitingOnDisconnectAnimation = new PrireLin.Components.GUI.NativeControls.APNGPictureBox();
			this.labelReadingTagsNumber = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.labelReadingTagsDescription = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.progressbarReadingTags = new PrireLin.Frameworks.GUIBase.StandardControls.ProgressBar();
			this.labelReconnectSegmentDescription = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.labelReconnectSegmentNumber = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.pictureboxWaitingOnReconnectAnimation = new PrireLin.Components.GUI.NativeControls.APNGPictureBox();
			this.seperator1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureboxWaitingOnDisconnectAnimation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressbarReadingTags)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureboxWaitingOnReconnectAnimation)).BeginInit();
			this.SuspendLayout();
			// 
			// labelWaitingOnDisconnectNumber
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelWaitingOnDisconnectNumber, true);
			this.labelWaitingOnDisconnectNumber.AutoSize = true;
			this.labelWaitingOnDisconnectNumber.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeVertical;
			this.labelWaitingOnDisconnectNumber.Location = new System.Drawing.Point(8, 8);
			this.labelWaitingOnDisconnectNumber.Name = "labelWaitingOnDisconnectNumber";
			this.labelWaitingOnDisconnectNumber.Size = new System.Drawing.Size(14, 17);
			this.labelWaitingOnDisconnectNumber.TabIndex = 0;
			this.labelWaitingOnDisconnectNumber.Text = "1.";
			// 
			// labelWaitingOnDisconnectDescription
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelWaitingOnDisconnectDescription, true);
			this.labelWaitingOnDisconnectDescription.Location = new System.Drawing.Point(32, 8);
			this.labelWaitingOnDisconnectDescription.Name = "labelWaitingOnDisconnectDescription";
			this.labelWaitingOnDisconnectDescription.Size = new System.Drawing.Size(440, 32);
			this.labelWaitingOnDisconnectDescription.TabIndex = 1;
			this.labelWaitingOnDisconnectDescription.Text = "Please disconnect the segment from host or connect a visitor to the segment.";
			// 
			// seperator1
			// 
			this.seperator1.Controls.Add(this.advancedButtonCancel);
			this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.seperator1.Location = new System.Drawing.Point(0, 280);
			this.seperator1.Name = "seperator1";
			this.seperator1.Size = new System.Drawing.Size(480, 40);
			this.seperator1.TabIndex = 2;
			// 
			// advancedButtonCancel
			// 
			this.advancedButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.advancedButtonCancel.AutoSize = true;
			this.advancedButtonCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeNone;
			this.advancedButtonCancel.Location = new System.Drawing.Point(352, 8);
			this.advancedButtonCancel.MultiLine = false;
			this.advancedButtonCancel.Name = "advancedButtonCancel";
			this.advancedButtonCancel.Size = new System.Drawing.Size(120, 23);
			this.advancedButtonCancel.TabIndex = 0;
			this.advancedButtonCancel.Text = "Cancel";
			this.advancedButtonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
			// 
			// pictureboxWaitingOnDisconnectAnimation
			// 
			this.pictureboxWaitingOnDisconnectAnimation.Location = new System.Drawing.Point(32, 40);
			this.pictureboxWaitingOnDisconnectAnimation.Name = "pictureboxWaitingOnDisconnectAnimation";
			this.pictureboxWaitingOnDisconnectAnimation.Size = new System.Drawing.Size(200, 60);
			// 
			// labelReadingTagsNumber
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelReadingTagsNumber, true);
			this.labelReadingTagsNumber.AutoSize = true;
			this.labelReadingTagsNumber.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeVertical;
			this.labelReadingTagsNumber.Location = new System.Drawing.Point(8, 216);
			this.labelReadingTagsNumber.Name = "labelReadingTagsNumber";
			this.labelReadingTagsNumber.Size = new System.Drawing.Size(14, 17);
			this.labelReadingTagsNumber.TabIndex = 4;
			this.labelReadingTagsNumber.Text = "3.";
			// 
			// labelReadingTagsDescription
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelReadingTagsDescription, true);
			this.labelReadingTagsDescription.Location = new System.Drawing.Point(32, 216);
			this.labelReadingTagsDescription.Name = "labelReadingTagsDescription";
			this.labelReadingTagsDescription.Size = new System.Drawing.Size(440, 32);
			this.labelReadingTagsDescription.TabIndex = 5;
			this.labelReadingTagsDescription.Text = "Wait until all Tags were read.";
			// 
			// progressbarReadingTags
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.progressbarReadingTags, true);
			this.progressbarReadingTags.AutoSize = true;
			this.progressbarReadingTags.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeNone;
			this.progressbarReadingTags.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.FieldbusMonitor.Monitoring.Progress");
			this.progressbarReadingTags.LabelSettings.Visible = false;
			this.progressbarReadingTags.Location = new System.Drawing.Point(32, 248);
			this.progressbarReadingTags.Name = "progressbarReadingTags";
			this.progressbarReadingTags.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Visible;
			this.progressbarReadingTags.Size = new System.Drawing.Size(440, 20);
			this.progressbarReadingTags.TabIndex = 8;
			// 
			// labelReconnectSegmentDescription
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelReconnectSegmentDescription, true);
			this.labelReconnectSegmentDescription.Location = new System.Drawing.Point(32, 112);
			this.labelReconnectSegmentDescription.Name = "labelReconnectSegmentDescription";
			this.labelReconnectSegmentDescription.Size = new System.Drawing.Size(440, 32);
			this.labelReconnectSegmentDescription.TabIndex = 11;
			this.labelReconnectSegmentDescription.Text = "Reconnect segment.";
			// 
			// labelReconnectSegmentNumber
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelReconnectSegmentNumber, true);
			this.labelReconnectSegmentNumber.AutoSize = true;
			this.labelReconnectSegmentNumber.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeVertical;
			this.labelReconnectSegmentNumber.Location = new System.Drawing.Point(8, 112);
			this.labelReconnectSegmentNumber.Name = "labelReconnectSegmentNumber";
			this.labelReconnectSegmentNumber.Size = new System.Drawing.Size(14, 17);
			this.labelReconnectSegmentNumber.TabIndex = 10;
			this.labelReconnectSegmentNumber.Text = "2.";
			// 
			// pictureboxWaitingOnReconnectAnimation
			// 
			this.pictureboxWaitingOnReconnectAnimation.Location = new System.Drawing.Point(32, 144);
			this.pictureboxWaitingOnReconnectAnimation.Name = "pictureboxWaitingOnReconnectAnimation";
			this.pictureboxWaitingOnReconnectAnimation.Size = new System.Drawing.Size(200, 60);
			// 
			// FieldbusMonitoringDialog
			// 
			this.Controls.Add(this.pictureboxWaitingOnReconnectAnimation);
			this.Controls.Add(this.labelReconnectSegmentDescription);
			this.Controls.Add(this.labelReconnectSegmentNumber);
			this.Controls.Add(this.progressbarReadingTags);
			this.Controls.Add(this.labelReadingTagsDescription);
			this.Controls.Add(this.labelReadingTagsNumber);
			this.Controls.Add(this.pictureboxWaitingOnDisconnectAnimation);
			this.Controls.Add(this.seperator1);
			this.Controls.Add(this.labelWaitingOnDisconnectDescription);
			this.Controls.Add(this.labelWaitingOnDisconnectNumber);
			this.Name = "FieldbusMonitoringDialog";
			this.Size = new System.Drawing.Size(480, 320);
			this.seperator1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureboxWaitingOnDisconnectAnimation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressbarReadingTags)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureboxWaitingOnReconnectAnimation)).EndInit();
			this.ResumeLayout(false);

		}
		private PrireLin.Components.GUI.NativeControls.APNGPictureBox pictureboxWaitingOnDisconnectAnimation;
		private PrireLin.Components.GUI.NativeControls.APNGPictureBox pictureboxWaitingOnReconnectAnimation;
		private AdvancedLabel labelReadingTagsDescription;
		private AdvancedLabel labelReadingTagsNumber;
		private AdvancedLabel labelReconnectSegmentDescription;
		private AdvancedLabel labelReconnectSegmentNumber;
		private AdvancedLabel labelWaitingOnDisconnectDescription;
		private AdvancedLabel labelWaitingOnDisconnectNumber;
	
		private AdvancedButton advancedButtonCancel;
		
		
		private PrireLin.Frameworks.GUIBase.StandardControls.ProgressBar progressbarReadingTags;

		private PrireLin.Components.GUI.NativeControls.Seperator seperator1;
		
		#region Fields
		private PrireLin.Frameworks.GUIBase.DataTypeAdapters.CommandAdapter _ceoStartFieldbusMonitor;
		private PrireLin.Frameworks.GUIBase.DataTypeAdapters.CommandAdapter _ceoCancelFieldbusMonitor;
		#endregion
	}
}

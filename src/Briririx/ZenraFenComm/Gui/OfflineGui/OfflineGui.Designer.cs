namespace Briririx.ZenraFenComm.Gui.OfflineGui
{
	partial class OfflineGui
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
			this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
			this.identificationArea = new IdentificationArea();
			this.panelColumnLayout = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.sectionZenraFenDevices = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.dgwListControl = new DgwListControl();
			this.sectionDtmSettings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.messageareaAutodetectHint = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
			this.comboboxIpAddress = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.tetxtboxDtmTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
			this.panelIdentificationArea.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.panelActionArea.SuspendLayout();
			this.panelColumnLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionZenraFenDevices)).BeginInit();
			this.sectionZenraFenDevices.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgwListControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionDtmSettings)).BeginInit();
			this.sectionDtmSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboboxIpAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tetxtboxDtmTag)).BeginInit();
			this.SuspendLayout();
			// 
			// resourceManagerProvider
			// 
			this.resourceManagerProvider.Initialize += new System.EventHandler(this.resourceManagerProvider_Initialize);
			// 
			// interactionManager
			// 
			this.interactionManager.DefaultControl = this.actionArea;
			// 
			// codiaTooltip
			// 
			this.codiaTooltip.InitialDelay = 2000;
			// 
			// messageArea
			// 
			this.messageArea.Size = new System.Drawing.Size(880, 9);
			// 
			// panelIdentificationArea
			// 
			this.panelIdentificationArea.AutoSize = true;
			this.panelIdentificationArea.Controls.Add(this.identificationArea);
			this.panelIdentificationArea.Size = new System.Drawing.Size(880, 64);
			// 
			// panelUserToolbar
			// 
			this.panelUserToolbar.Size = new System.Drawing.Size(791, 25);
			// 
			// panelContent
			// 
			this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContent.Controls.Add(this.panelColumnLayout);
			this.panelContent.Location = new System.Drawing.Point(0, 99);
			this.panelContent.Size = new System.Drawing.Size(880, 526);
			// 
			// panelActionArea
			// 
			this.panelActionArea.Controls.Add(this.actionArea);
			this.panelActionArea.Location = new System.Drawing.Point(0, 625);
			this.panelActionArea.Size = new System.Drawing.Size(880, 48);
			// 
			// actionArea
			// 
			this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.OkCancelApply;
			this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
			this.actionArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.actionArea.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
			this.actionArea.Name = "actionArea";
			this.actionArea.Size = new System.Drawing.Size(880, 48);
			this.actionArea.TabIndex = 0;
			// 
			// identificationArea
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationArea, true);
			this.identificationArea.AutoSize = true;
			this.identificationArea.BackColor = System.Drawing.Color.White;
			this.identificationArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.identificationArea.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.identificationArea, true);
			this.identificationArea.Name = "identificationArea";
			this.identificationArea.Size = new System.Drawing.Size(880, 64);
			this.identificationArea.TabIndex = 0;
			// 
			// panelColumnLayout
			// 
			this.panelColumnLayout.AutoSize = true;
			this.panelColumnLayout.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelColumnLayout.Controls.Add(this.sectionZenraFenDevices);
			this.panelColumnLayout.Controls.Add(this.sectionDtmSettings);
			this.panelColumnLayout.Location = new System.Drawing.Point(0, 0);
			this.panelColumnLayout.Name = "panelColumnLayout";
			this.panelColumnLayout.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.panelColumnLayout.Size = new System.Drawing.Size(800, 422);
			this.panelColumnLayout.TabIndex = 0;
			// 
			// sectionZenraFenDevices
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionZenraFenDevices, true);
			this.sectionZenraFenDevices.AutoSize = true;
			this.sectionZenraFenDevices.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionZenraFenDevices.Controls.Add(this.dgwListControl);
			this.sectionZenraFenDevices.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionZenraFenDevices.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionZenraFenDevices.Location = new System.Drawing.Point(8, 123);
			this.sectionZenraFenDevices.Name = "sectionZenraFenDevices";
			this.sectionZenraFenDevices.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.sectionZenraFenDevices.Size = new System.Drawing.Size(792, 299);
			this.sectionZenraFenDevices.TabIndex = 1;
			// 
			// dgwListControl
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.dgwListControl, true);
			this.dgwListControl.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwScan.DgwList");
			this.dgwListControl.DataPathValid = true;
			this.dgwListControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgwListControl.Location = new System.Drawing.Point(16, 10);
			this.guiManager.SetManagedByGuiFramework(this.dgwListControl, true);
			this.dgwListControl.Name = "dgwListControl";
			this.dgwListControl.Size = new System.Drawing.Size(760, 273);
			this.dgwListControl.TabIndex = 1;
			// 
			// sectionDtmSettings
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDtmSettings, true);
			this.sectionDtmSettings.AutoSize = true;
			this.sectionDtmSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionDtmSettings.Controls.Add(this.messageareaAutodetectHint);
			this.sectionDtmSettings.Controls.Add(this.comboboxIpAddress);
			this.sectionDtmSettings.Controls.Add(this.tetxtboxDtmTag);
			this.sectionDtmSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionDtmSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionDtmSettings.Location = new System.Drawing.Point(8, 8);
			this.sectionDtmSettings.Name = "sectionDtmSettings";
			this.sectionDtmSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 162, 32);
			this.sectionDtmSettings.Size = new System.Drawing.Size(792, 115);
			this.sectionDtmSettings.TabIndex = 0;
			// 
			// messageareaAutodetectHint
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaAutodetectHint, true);
			this.messageareaAutodetectHint.AutoSize = true;
			this.messageareaAutodetectHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.messageareaAutodetectHint.Location = new System.Drawing.Point(198, 83);
			this.messageareaAutodetectHint.Margin = new System.Windows.Forms.Padding(182, 0, 0, 0);
			this.messageareaAutodetectHint.Name = "messageareaAutodetectHint";
			this.messageareaAutodetectHint.Size = new System.Drawing.Size(432, 0);
			this.messageareaAutodetectHint.TabIndex = 3;
			// 
			// comboboxIpAddress
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxIpAddress, true);
			this.comboboxIpAddress.AutoSize = true;
			this.comboboxIpAddress.ComboboxOptions.Size = new System.Drawing.Size(432, 21);
			this.comboboxIpAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwScan.DgwIpList");
			this.comboboxIpAddress.DataPathValid = true;
			this.comboboxIpAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboboxIpAddress.Location = new System.Drawing.Point(16, 46);
			this.guiManager.SetManagedByGuiFramework(this.comboboxIpAddress, true);
			this.comboboxIpAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
			this.comboboxIpAddress.Name = "comboboxIpAddress";
			this.comboboxIpAddress.Size = new System.Drawing.Size(614, 21);
			this.comboboxIpAddress.TabIndex = 2;
			this.comboboxIpAddress.ValueChanged += new System.EventHandler(this.comboboxIpAddress_ValueChanged);
			// 
			// tetxtboxDtmTag
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.tetxtboxDtmTag, true);
			this.tetxtboxDtmTag.AutoSize = true;
			this.tetxtboxDtmTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Settings.Tag");
			this.tetxtboxDtmTag.DataPathValid = true;
			this.tetxtboxDtmTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.tetxtboxDtmTag.Location = new System.Drawing.Point(16, 10);
			this.guiManager.SetManagedByGuiFramework(this.tetxtboxDtmTag, true);
			this.tetxtboxDtmTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
			this.tetxtboxDtmTag.Name = "tetxtboxDtmTag";
			this.tetxtboxDtmTag.Size = new System.Drawing.Size(614, 20);
			this.tetxtboxDtmTag.TabIndex = 1;
			this.tetxtboxDtmTag.TextboxOptions.Size = new System.Drawing.Size(432, 20);
			// 
			// OfflineGui
			// 
			this.Name = "OfflineGui";
			this.Size = new System.Drawing.Size(880, 696);
			this.panelIdentificationArea.ResumeLayout(false);
			this.panelIdentificationArea.PerformLayout();
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			this.panelActionArea.ResumeLayout(false);
			this.panelActionArea.PerformLayout();
			this.panelColumnLayout.ResumeLayout(false);
			this.panelColumnLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionZenraFenDevices)).EndInit();
			this.sectionZenraFenDevices.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgwListControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionDtmSettings)).EndInit();
			this.sectionDtmSettings.ResumeLayout(false);
			this.sectionDtmSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboboxIpAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tetxtboxDtmTag)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private IdentificationArea identificationArea;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelColumnLayout;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionZenraFenDevices;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDtmSettings;
		private DgwListControl dgwListControl;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxIpAddress;
		private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox tetxtboxDtmTag;
		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageareaAutodetectHint;
		private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
	}
}

/*
 * Builds the buzzer settings panel on top of InputSettingsContainerBase. FREQ is edited in a
 * combobox and OPTIONS in a four-bit flag group, and both resolve relative to SettingsDataPath
 * through settingsDataPathProvider. Status and Value live inside panelOnlineContent and resolve
 * against ValueDataPath. The SetChildIndex calls leave enumValue last in Controls, so WinForms
 * docks it first and FREQ sits above OPTIONS.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PrireLin;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;


namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
	/// <summary>
	/// Edits FREQ and OPTIONS from the settings path and shows live Status and Value in the online
	/// panel.
	/// </summary>
	public class BuzzerSettingsContainer : Briririx.ZenraFen.Controls.Parameterization.TBIO.InputSettingsContainerBase
	{
		/// <summary>
		/// Despite its name this combobox edits FREQ under the settings path, not the live value.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumValue;
		/// <summary>
		/// Same four-bit mask 15 as the common alarm panel; bits above 15 are not shown.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup flagsOptions;
		/// <summary>
		/// Shows Status with its label hidden; as a child of panelOnlineContent it is hidden along
		/// with that panel in CANFF.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumBuzzerStatus;
		/// <summary>
		/// An integer textbox despite its name, bound to Value under ValueDataPath through
		/// panelOnlineContent.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox enumBuzzerValue;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Child controls are wired to the base providers, so the base constructor must have
		/// created them first.
		/// </summary>
		public BuzzerSettingsContainer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// When disposing is false, as on finalization, only the base cleanup runs.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both cases so the base can release its own container, which holds
			// settingsDataPathProvider.
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.enumValue = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.flagsOptions = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
            this.enumBuzzerStatus = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumBuzzerValue = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).BeginInit();
            this.panelOnlineContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.
            settingsDataPathProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBuzzerStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBuzzerValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOnlineContent
            // 
            this.panelOnlineContent.AutoSize = true;
            this.panelOnlineContent.Controls.Add(this.enumBuzzerStatus);
            this.panelOnlineContent.Controls.Add(this.enumBuzzerValue);
            this.panelOnlineContent.Size = new System.Drawing.Size(256, 57);
            this.panelOnlineContent.TabIndex = 2;
            // 
            // enumValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumValue, true);
            this.enumValue.AutoSize = true;
            this.enumValue.BackColor = System.Drawing.SystemColors.Control;
            this.enumValue.ComboboxOptions.Size = new System.Drawing.Size(234, 21);
            this.enumValue.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FREQ");
            this.enumValue.DataPathValid = true;
            this.enumValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumValue.Location = new System.Drawing.Point(0, 0);
            this.enumValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumValue.Name = "enumValue";
            this.enumValue.RootPathProvider = this.settingsDataPathProvider;
            this.enumValue.Size = new System.Drawing.Size(416, 21);
            this.enumValue.TabIndex = 0;
            // 
            // flagsOptions
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsOptions, true);
            this.flagsOptions.AutoSize = true;
            this.flagsOptions.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OPTIONS");
            this.flagsOptions.DataPathValid = true;
            this.flagsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.flagsOptions.GroupOptions.Size = new System.Drawing.Size(234, 0);
            this.flagsOptions.KeepSizeWhenNotSubscribed = true;
            this.flagsOptions.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Middle;
            this.flagsOptions.Location = new System.Drawing.Point(0, 29);
            this.flagsOptions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsOptions.Mask = ((long)(15));
            this.flagsOptions.Name = "flagsOptions";
            this.flagsOptions.RootPathProvider = this.settingsDataPathProvider;
            this.flagsOptions.Size = new System.Drawing.Size(416, 16);
            this.flagsOptions.TabIndex = 1;
            // 
            // enumBuzzerStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBuzzerStatus, true);
            this.enumBuzzerStatus.AutoSize = true;
            this.enumBuzzerStatus.ComboboxOptions.Size = new System.Drawing.Size(224, 21);
            this.enumBuzzerStatus.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Status");
            this.enumBuzzerStatus.DataPathValid = true;
            this.enumBuzzerStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumBuzzerStatus.LabelSettings.Visible = false;
            this.enumBuzzerStatus.Location = new System.Drawing.Point(8, 28);
            this.enumBuzzerStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumBuzzerStatus.Name = "enumBuzzerStatus";
            this.enumBuzzerStatus.RootPathProvider = this.panelOnlineContent;
            this.enumBuzzerStatus.Size = new System.Drawing.Size(248, 21);
            this.enumBuzzerStatus.TabIndex = 1;
            // 
            // enumBuzzerValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBuzzerValue, true);
            this.enumBuzzerValue.AutoSize = true;
            this.enumBuzzerValue.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Value");
            this.enumBuzzerValue.DataPathValid = true;
            this.enumBuzzerValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumBuzzerValue.LabelSettings.Width = 130;
            this.enumBuzzerValue.Location = new System.Drawing.Point(8, 0);
            this.enumBuzzerValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumBuzzerValue.Name = "enumBuzzerValue";
            this.enumBuzzerValue.RootPathProvider = this.panelOnlineContent;
            this.enumBuzzerValue.Size = new System.Drawing.Size(248, 20);
            this.enumBuzzerValue.TabIndex = 0;
            this.enumBuzzerValue.TextboxOptions.Size = new System.Drawing.Size(86, 20);
            // 
            // BuzzerSettingsContainer
            // 
            this.Controls.Add(this.flagsOptions);
            this.Controls.Add(this.enumValue);
            this.Name = "BuzzerSettingsContainer";
            this.Controls.SetChildIndex(this.enumValue, 0);
            this.Controls.SetChildIndex(this.flagsOptions, 0);
            this.Controls.SetChildIndex(this.panelOnlineContent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).EndInit();
            this.panelOnlineContent.ResumeLayout(false);
            this.panelOnlineContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.
            settingsDataPathProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBuzzerStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBuzzerValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Keeps the base behaviour, including hiding the online panel in CANFF; extra setup must
		/// follow the base call.
		/// </summary>
		protected override void OnInitialize()
		{
			// Code added after this call already sees panelOnlineContent hidden in CANFF.
			base.OnInitialize ();
		}
	}
}

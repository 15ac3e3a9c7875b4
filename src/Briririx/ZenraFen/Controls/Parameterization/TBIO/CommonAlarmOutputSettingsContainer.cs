/*
 * Builds the common alarm output panel on top of InputSettingsContainerBase. The OPTIONS flags are
 * edited through settingsDataPathProvider and so resolve relative to SettingsDataPath. Status and
 * Value are added to panelOnlineContent and resolve relative to ValueDataPath, so the live display
 * can point at other data than the settings. SetChildIndex moves panelOnlineContent to index 0
 * above flagsOptions, which is the only docked child.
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
	/// Edits the OPTIONS flags from the settings path and shows live Status and Value from the
	/// value path.
	/// </summary>
	public class CommonAlarmOutputSettingsContainer : Briririx.ZenraFen.Controls.Parameterization.TBIO.InputSettingsContainerBase
	{
		/// <summary>
		/// Mask 15 limits the options to the lowest four flag bits, for example 0b1111.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup flagsOptions;
		/// <summary>
		/// Bound below panelOnlineContent, so it resolves Status against ValueDataPath and is
		/// hidden with it in CANFF.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumBinaryStatus;
		/// <summary>
		/// Also rooted at panelOnlineContent; it resolves Value relative to ValueDataPath, not the
		/// settings path.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox integerBinaryValue;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run after the base constructor so panelOnlineContent and
		/// settingsDataPathProvider already exist when children are attached.
		/// </summary>
		public CommonAlarmOutputSettingsContainer()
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
			// Managed objects are released only on an explicit Dispose, not from a finalizer.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Always called, so the base releases its components container, including
			// settingsDataPathProvider, and the child controls.
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.flagsOptions = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
            this.enumBinaryStatus = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.integerBinaryValue = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).BeginInit();
            this.panelOnlineContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.
            settingsDataPathProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.
            integerBinaryValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOnlineContent
            // 
            this.panelOnlineContent.AutoSize = true;
            this.panelOnlineContent.Controls.Add(this.enumBinaryStatus);
            this.panelOnlineContent.Controls.Add(this.integerBinaryValue);
            this.panelOnlineContent.Size = new System.Drawing.Size(256, 57);
            this.panelOnlineContent.TabIndex = 1;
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
            this.flagsOptions.Location = new System.Drawing.Point(0, 0);
            this.flagsOptions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsOptions.Mask = ((long)(15));
            this.flagsOptions.Name = "flagsOptions";
            this.flagsOptions.RootPathProvider = this.settingsDataPathProvider;
            this.flagsOptions.Size = new System.Drawing.Size(416, 16);
            this.flagsOptions.TabIndex = 0;
            // 
            // enumBinaryStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBinaryStatus, true);
            this.enumBinaryStatus.AutoSize = true;
            this.enumBinaryStatus.ComboboxOptions.Size = new System.Drawing.Size(224, 21);
            this.enumBinaryStatus.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Status");
            this.enumBinaryStatus.DataPathValid = true;
            this.enumBinaryStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumBinaryStatus.LabelSettings.Visible = false;
            this.enumBinaryStatus.Location = new System.Drawing.Point(8, 28);
            this.enumBinaryStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumBinaryStatus.Name = "enumBinaryStatus";
            this.enumBinaryStatus.RootPathProvider = this.panelOnlineContent;
            this.enumBinaryStatus.Size = new System.Drawing.Size(248, 21);
            this.enumBinaryStatus.TabIndex = 1;
            // 
            // integerBinaryValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerBinaryValue, true);
            this.integerBinaryValue.AutoSize = true;
            this.integerBinaryValue.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Value");
            this.integerBinaryValue.DataPathValid = true;
            this.integerBinaryValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerBinaryValue.LabelSettings.Width = 130;
            this.integerBinaryValue.Location = new System.Drawing.Point(8, 0);
            this.integerBinaryValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerBinaryValue.Name = "integerBinaryValue";
            this.integerBinaryValue.RootPathProvider = this.panelOnlineContent;
            this.integerBinaryValue.Size = new System.Drawing.Size(248, 20);
            this.integerBinaryValue.TabIndex = 0;
            this.integerBinaryValue.TextboxOptions.Size = new System.Drawing.Size(86, 20);
            // 
            // CommonAlarmOutputSettingsContainer
            // 
            this.Controls.Add(this.flagsOptions);
            this.Name = "CommonAlarmOutputSettingsContainer";
            this.Controls.SetChildIndex(this.flagsOptions, 0);
            this.Controls.SetChildIndex(this.panelOnlineContent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).EndInit();
            this.panelOnlineContent.ResumeLayout(false);
            this.panelOnlineContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.
            settingsDataPathProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.
            integerBinaryValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

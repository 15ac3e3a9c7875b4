/*
 * Builds a block settings page whose child controls each bind a DataPath relative to their
 * RootPathProvider. Each control resolves through its section, and each section resolves through
 * this container. InitializeComponent builds the layout and the English texts. The constructor
 * then adjusts the error-description label. OnInitialize later overwrites the captions with texts
 * from ResourceManager.
 */
using BrinoLin.Infrastructure.Localization;

namespace Briririx.ZenraFen.Controls.Parameterization.Online
{
	/// <summary>
	/// Settings page for a discrete input block: an Information section and a Process Parameters
	/// section, both docked to the top, with labels localized once in OnInitialize.
	/// </summary>
	public class FBDIOverview : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
	{
		#region Design Controls

		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionParameters;

        /// <summary>
        /// Each enum row binds a block parameter by name and reads its "Value" and "Status"
        /// subpaths, with the value column fixed at 120 pixels.
        /// </summary>
        private DSParameterEnumControl paramOutD;
        private DSParameterEnumControl paramPVD;
        private DSParameterEnumControl paramFieldValueD;

		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionInfo;

		/// <summary>
		/// Bound to BLOCK_ERR_DESC_1 as a bit enumeration; it keeps its size while not subscribed,
		/// so the layout does not jump.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel flagsBlockErrDesc1;
		private BlockErrorControl labelBlockError;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumChannel;
		/// <summary>
		/// Bound to BLOCK_TAG but created with Visible false, so the top-docked stack leaves no gap
		/// for it.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxBlockTag;
		/// <summary>
		/// Shows ST_REV with DataType None, right-aligned.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabel1;
        /// <summary>
        /// Binds the nested path RB_MODE_BLK.NormalNotActual rather than a top-level parameter.
        /// </summary>
        private NormalNotActualControl normalNotActualControl;

		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components;

		#endregion Design Controls

		#region Constructor + destructor
		
		public FBDIOverview()
		{
			// Must run first, because flagsBlockErrDesc1 is null until the designer code creates
			// it.
			InitializeComponent();

			// The block error description is a bit enumeration, so each set flag goes on its own
			// line of the multi-line label.
			flagsBlockErrDesc1.BitEnumerationSeparator = System.Environment.NewLine;
		}
		
		protected override void Dispose(bool disposing)
		{
			// When disposing is false, managed components are left untouched.
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion Constructor + destructor

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// localization/Translation initialization
			IResourceManager resManager = ResourceManager;

			// The designer sets English fallback texts. These calls replace them when the control
			// initializes, so a renamed resource key silently falls back to the English default.
			sectionParameters.HeaderCaption.Text = resManager.GetString(
			   "Briririx.ZenraFen.Controls.Strings", "Section.ProcessParameters",
			   "0e1b4251-3259-4ba2-9aee-256f5b3a84a0",
			   "Process Parameters", "Label FBDI Section Process Parameters");

			sectionInfo.HeaderCaption.Text = resManager.GetString(
				"Briririx.ZenraFen.Controls.Strings", "Section.Information",
				"3127347d-dd11-415e-8bad-937af3588991",
				"Information", "Label FBDI Section Information");


			// Only the displayed label text changes here; each row's DataPath stays the fixed
			// parameter name.
			paramOutD.LabelSettings.FixedText = resManager.GetString(
					"Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_D",
					"d12d2018-9511-4f09-806d-6c72a91b65bb",
					"OUT_D", "Label FBDI Parameter OUT_D");

            paramFieldValueD.LabelSettings.FixedText = resManager.GetString(
                    "Briririx.ZenraFen.Controls.Strings", "Parameters.FIELD_VALUE_D",
                    "50aba661-9d2e-427c-8e90-59186afa7029",
                    "FIELD_VALUE_D", "Label FBDI Parameter FIELD_VALUE_D");

            paramPVD.LabelSettings.FixedText = resManager.GetString(
                    "Briririx.ZenraFen.Controls.Strings", "Parameters.PV_D",
                    "97ea28ab-1962-4db3-919b-e1fae01f2b68",
                    "PV_D", "Label FBDI Parameter PV_D");
		}

		#region Designer generated code
		
		/// <summary>
		/// Controls dock to the top in reverse order of adding. sectionInfo is added last and so
		/// appears above sectionParameters, and likewise within each section.
		/// </summary>
		private void InitializeComponent()
		{
            this.sectionParameters = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.paramOutD = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.paramPVD = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.paramFieldValueD = new DSParameterEnumControl();
            this.sectionInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.normalNotActualControl = new Briririx.ZenraFen.Controls.NormalNotActualControl();
            this.flagsBlockErrDesc1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelBlockError = new Briririx.ZenraFen.Controls.BlockErrorControl();
            this.universalLabel1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.enumChannel = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.textboxBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.sectionParameters)).BeginInit();
            this.sectionParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paramOutD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPVD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramFieldValueD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInfo)).BeginInit();
            this.sectionInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.normalNotActualControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsBlockErrDesc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxBlockTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionParameters
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionParameters, true);
            this.sectionParameters.AutoSize = true;
            this.sectionParameters.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionParameters.Controls.Add(this.paramOutD);
            this.sectionParameters.Controls.Add(this.paramPVD);
            this.sectionParameters.Controls.Add(this.paramFieldValueD);
            this.sectionParameters.DataPathValid = true;
            this.sectionParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionParameters.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionParameters.Location = new System.Drawing.Point(0, 160);
            this.sectionParameters.Name = "sectionParameters";
            this.sectionParameters.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionParameters.RootPathProvider = this;
            this.sectionParameters.Size = new System.Drawing.Size(888, 105);
            this.sectionParameters.TabIndex = 1;
            // 
            // paramOutD
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.paramOutD, true);
            this.paramOutD.AutoSize = true;
            this.paramOutD.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D");
            this.paramOutD.DataPathValid = true;
            this.paramOutD.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramOutD.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
            this.paramOutD.LabelSettings.FixedText = "OUT_D";
            this.paramOutD.Location = new System.Drawing.Point(16, 68);
            this.paramOutD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.paramOutD.Name = "paramOutD";
            this.paramOutD.RootPathProvider = this.sectionParameters;
            this.paramOutD.Size = new System.Drawing.Size(856, 21);
            this.paramOutD.StatusDataPath = "Status";
            this.paramOutD.StatusDataPathValid = true;
            this.paramOutD.TabIndex = 2;
            this.paramOutD.ValueDataPath = "Value";
            this.paramOutD.ValueWidth = 120;
            // 
            // paramPVD
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.paramPVD, true);
            this.paramPVD.AutoSize = true;
            this.paramPVD.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PV_D");
            this.paramPVD.DataPathValid = true;
            this.paramPVD.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramPVD.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
            this.paramPVD.LabelSettings.FixedText = "PV_D";
            this.paramPVD.Location = new System.Drawing.Point(16, 39);
            this.paramPVD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.paramPVD.Name = "paramPVD";
            this.paramPVD.RootPathProvider = this.sectionParameters;
            this.paramPVD.Size = new System.Drawing.Size(856, 21);
            this.paramPVD.StatusDataPath = "Status";
            this.paramPVD.StatusDataPathValid = true;
            this.paramPVD.TabIndex = 1;
            this.paramPVD.ValueDataPath = "Value";
            this.paramPVD.ValueWidth = 120;
            // 
            // paramFieldValueD
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.paramFieldValueD, true);
            this.paramFieldValueD.AutoSize = true;
            this.paramFieldValueD.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FIELD_VALUE_D");
            this.paramFieldValueD.DataPathValid = true;
            this.paramFieldValueD.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramFieldValueD.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
            this.paramFieldValueD.LabelSettings.FixedText = "FIELD_VALUE_D";
            this.paramFieldValueD.Location = new System.Drawing.Point(16, 10);
            this.paramFieldValueD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.paramFieldValueD.Name = "paramFieldValueD";
            this.paramFieldValueD.RootPathProvider = this.sectionParameters;
            this.paramFieldValueD.Size = new System.Drawing.Size(856, 21);
            this.paramFieldValueD.StatusDataPath = "Status";
            this.paramFieldValueD.StatusDataPathValid = true;
            this.paramFieldValueD.TabIndex = 0;
            this.paramFieldValueD.ValueDataPath = "Value";
            this.paramFieldValueD.ValueWidth = 120;
            // 
            // sectionInfo
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInfo, true);
            this.sectionInfo.AutoSize = true;
            this.sectionInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionInfo.Controls.Add(this.normalNotActualControl);
            this.sectionInfo.Controls.Add(this.flagsBlockErrDesc1);
            this.sectionInfo.Controls.Add(this.labelBlockError);
            this.sectionInfo.Controls.Add(this.universalLabel1);
            this.sectionInfo.Controls.Add(this.enumChannel);
            this.sectionInfo.Controls.Add(this.textboxBlockTag);
            this.sectionInfo.DataPathValid = true;
            this.sectionInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInfo.Location = new System.Drawing.Point(0, 0);
            this.sectionInfo.Name = "sectionInfo";
            this.sectionInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionInfo.RootPathProvider = this;
            this.sectionInfo.Size = new System.Drawing.Size(888, 160);
            this.sectionInfo.TabIndex = 0;
            // 
            // normalNotActualControl
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.normalNotActualControl, true);
            this.normalNotActualControl.AutoSize = true;
            this.normalNotActualControl.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RB_MODE_BLK.NormalNotActual");
            this.normalNotActualControl.DataPathValid = true;
            this.normalNotActualControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.normalNotActualControl.Location = new System.Drawing.Point(16, 139);
            this.normalNotActualControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.normalNotActualControl.Name = "normalNotActualControl";
            this.normalNotActualControl.RootPathProvider = this.sectionInfo;
            this.normalNotActualControl.Size = new System.Drawing.Size(856, 5);
            this.normalNotActualControl.TabIndex = 6;
            // 
            // flagsBlockErrDesc1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsBlockErrDesc1, true);
            this.flagsBlockErrDesc1.AutoSize = true;
            this.flagsBlockErrDesc1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_ERR_DESC_1");
            this.flagsBlockErrDesc1.DataPathValid = true;
            this.flagsBlockErrDesc1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.BitEnumeration;
            this.flagsBlockErrDesc1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flagsBlockErrDesc1.KeepSizeWhenNotSubscribed = true;
            this.flagsBlockErrDesc1.LabelOptions.MultiLine = true;
            this.flagsBlockErrDesc1.LabelOptions.Size = new System.Drawing.Size(674, 13);
            this.flagsBlockErrDesc1.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.flagsBlockErrDesc1.Location = new System.Drawing.Point(16, 115);
            this.flagsBlockErrDesc1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsBlockErrDesc1.Name = "flagsBlockErrDesc1";
            this.flagsBlockErrDesc1.RootPathProvider = this.sectionInfo;
            this.flagsBlockErrDesc1.Size = new System.Drawing.Size(856, 16);
            this.flagsBlockErrDesc1.TabIndex = 4;
            // 
            // labelBlockError
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockError, true);
            this.labelBlockError.AutoSize = true;
            this.labelBlockError.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RB_BLOCK_ERR");
            this.labelBlockError.DataPathValid = true;
            this.labelBlockError.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelBlockError.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.labelBlockError.Location = new System.Drawing.Point(16, 91);
            this.labelBlockError.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelBlockError.Name = "labelBlockError";
            this.labelBlockError.RootPathProvider = this.sectionInfo;
            this.labelBlockError.Size = new System.Drawing.Size(856, 16);
            this.labelBlockError.TabIndex = 3;
            // 
            // universalLabel1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel1, true);
            this.universalLabel1.AutoSize = true;
            this.universalLabel1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
            this.universalLabel1.DataPathValid = true;
            this.universalLabel1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.None;
            this.universalLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabel1.LabelOptions.Size = new System.Drawing.Size(674, 13);
            this.universalLabel1.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Far;
            this.universalLabel1.Location = new System.Drawing.Point(16, 67);
            this.universalLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.universalLabel1.Name = "universalLabel1";
            this.universalLabel1.RootPathProvider = this.sectionInfo;
            this.universalLabel1.Size = new System.Drawing.Size(856, 16);
            this.universalLabel1.TabIndex = 2;
            // 
            // enumChannel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumChannel, true);
            this.enumChannel.AutoSize = true;
            this.enumChannel.ComboboxOptions.Size = new System.Drawing.Size(674, 21);
            this.enumChannel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CHANNEL");
            this.enumChannel.DataPathValid = true;
            this.enumChannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumChannel.Location = new System.Drawing.Point(16, 38);
            this.enumChannel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumChannel.Name = "enumChannel";
            this.enumChannel.RootPathProvider = this.sectionInfo;
            this.enumChannel.Size = new System.Drawing.Size(856, 21);
            this.enumChannel.TabIndex = 1;
            // 
            // textboxBlockTag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.textboxBlockTag, true);
            this.textboxBlockTag.AutoSize = true;
            this.textboxBlockTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_TAG");
            this.textboxBlockTag.DataPathValid = true;
            this.textboxBlockTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxBlockTag.Location = new System.Drawing.Point(16, 10);
            this.textboxBlockTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxBlockTag.Name = "textboxBlockTag";
            this.textboxBlockTag.RootPathProvider = this.sectionInfo;
            this.textboxBlockTag.Size = new System.Drawing.Size(856, 20);
            this.textboxBlockTag.TabIndex = 0;
            this.textboxBlockTag.TextboxOptions.Size = new System.Drawing.Size(674, 20);
            this.textboxBlockTag.Visible = false;
            // 
            // FBDIOverview
            // 
            this.Controls.Add(this.sectionParameters);
            this.Controls.Add(this.sectionInfo);
            this.Name = "FBDIOverview";
            this.Size = new System.Drawing.Size(888, 480);
            ((System.ComponentModel.ISupportInitialize)(this.sectionParameters)).EndInit();
            this.sectionParameters.ResumeLayout(false);
            this.sectionParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paramOutD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPVD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramFieldValueD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInfo)).EndInit();
            this.sectionInfo.ResumeLayout(false);
            this.sectionInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.normalNotActualControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsBlockErrDesc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxBlockTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion Designer generated code
	}
}

/*
 * Lays out a user control as two top-docked sections: an information block (hidden block tag,
 * CHANNEL combobox, ST_REV, block error, error-description flags and a normal/not-actual
 * indicator), and eight OUT_D1 to OUT_D8 enum parameters. Each section resolves its data paths
 * from this control, and each child resolves from its section. sectionInfo is added to the control
 * last, so it docks above sectionParameters.
 */
namespace Briririx.ZenraFen.Controls.Parameterization.Online
{
    partial class FBMDIOverview
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sectionParameters = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.parameterOutD8 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.parameterOutD7 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.parameterOutD6 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.parameterOutD5 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.parameterOutD4 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.parameterOutD3 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.parameterOutD2 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.parameterOutD1 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
            this.sectionInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.normalNotActualControl = new Briririx.ZenraFen.Controls.NormalNotActualControl();
            this.flagsBlockErrDesc1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelBlockError = new Briririx.ZenraFen.Controls.BlockErrorControl();
            this.universalLabel1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.enumCombobox1 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.textboxBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.sectionParameters)).BeginInit();
            this.sectionParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInfo)).BeginInit();
            this.sectionInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.normalNotActualControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsBlockErrDesc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxBlockTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionParameters
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionParameters, true);
            this.sectionParameters.AutoSize = true;
            this.sectionParameters.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionParameters.Controls.Add(this.parameterOutD8);
            this.sectionParameters.Controls.Add(this.parameterOutD7);
            this.sectionParameters.Controls.Add(this.parameterOutD6);
            this.sectionParameters.Controls.Add(this.parameterOutD5);
            this.sectionParameters.Controls.Add(this.parameterOutD4);
            this.sectionParameters.Controls.Add(this.parameterOutD3);
            this.sectionParameters.Controls.Add(this.parameterOutD2);
            this.sectionParameters.Controls.Add(this.parameterOutD1);
            this.sectionParameters.DataPathValid = true;
            this.sectionParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionParameters.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionParameters.Location = new System.Drawing.Point(0, 160);
            this.sectionParameters.Name = "sectionParameters";
            this.sectionParameters.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionParameters.RootPathProvider = this;
            this.sectionParameters.Size = new System.Drawing.Size(896, 250);
            this.sectionParameters.TabIndex = 1;
            // 
            // parameterOutD8
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterOutD8, true);
            this.parameterOutD8.AutoSize = true;
            this.parameterOutD8.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D8");
            this.parameterOutD8.DataPathValid = true;
            this.parameterOutD8.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterOutD8.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Unused;
            this.parameterOutD8.LabelSettings.FixedText = "OUT_D8";
            this.parameterOutD8.Location = new System.Drawing.Point(16, 213);
            this.parameterOutD8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parameterOutD8.Name = "parameterOutD8";
            this.parameterOutD8.RootPathProvider = this.sectionParameters;
            this.parameterOutD8.Size = new System.Drawing.Size(864, 21);
            this.parameterOutD8.StatusDataPath = "Status";
            this.parameterOutD8.StatusDataPathValid = true;
            this.parameterOutD8.TabIndex = 7;
            this.parameterOutD8.ValueDataPath = "Value";
            this.parameterOutD8.ValueWidth = 120;
            // 
            // parameterOutD7
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterOutD7, true);
            this.parameterOutD7.AutoSize = true;
            this.parameterOutD7.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D7");
            this.parameterOutD7.DataPathValid = true;
            this.parameterOutD7.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterOutD7.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Unused;
            this.parameterOutD7.LabelSettings.FixedText = "OUT_D7";
            this.parameterOutD7.Location = new System.Drawing.Point(16, 184);
            this.parameterOutD7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parameterOutD7.Name = "parameterOutD7";
            this.parameterOutD7.RootPathProvider = this.sectionParameters;
            this.parameterOutD7.Size = new System.Drawing.Size(864, 21);
            this.parameterOutD7.StatusDataPath = "Status";
            this.parameterOutD7.StatusDataPathValid = true;
            this.parameterOutD7.TabIndex = 6;
            this.parameterOutD7.ValueDataPath = "Value";
            this.parameterOutD7.ValueWidth = 120;
            // 
            // parameterOutD6
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterOutD6, true);
            this.parameterOutD6.AutoSize = true;
            this.parameterOutD6.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D6");
            this.parameterOutD6.DataPathValid = true;
            this.parameterOutD6.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterOutD6.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Unused;
            this.parameterOutD6.LabelSettings.FixedText = "OUT_D6";
            this.parameterOutD6.Location = new System.Drawing.Point(16, 155);
            this.parameterOutD6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parameterOutD6.Name = "parameterOutD6";
            this.parameterOutD6.RootPathProvider = this.sectionParameters;
            this.parameterOutD6.Size = new System.Drawing.Size(864, 21);
            this.parameterOutD6.StatusDataPath = "Status";
            this.parameterOutD6.StatusDataPathValid = true;
            this.parameterOutD6.TabIndex = 5;
            this.parameterOutD6.ValueDataPath = "Value";
            this.parameterOutD6.ValueWidth = 120;
            // 
            // parameterOutD5
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterOutD5, true);
            this.parameterOutD5.AutoSize = true;
            this.parameterOutD5.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D5");
            this.parameterOutD5.DataPathValid = true;
            this.parameterOutD5.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterOutD5.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Unused;
            this.parameterOutD5.LabelSettings.FixedText = "OUT_D5";
            this.parameterOutD5.Location = new System.Drawing.Point(16, 126);
            this.parameterOutD5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parameterOutD5.Name = "parameterOutD5";
            this.parameterOutD5.RootPathProvider = this.sectionParameters;
            this.parameterOutD5.Size = new System.Drawing.Size(864, 21);
            this.parameterOutD5.StatusDataPath = "Status";
            this.parameterOutD5.StatusDataPathValid = true;
            this.parameterOutD5.TabIndex = 4;
            this.parameterOutD5.ValueDataPath = "Value";
            this.parameterOutD5.ValueWidth = 120;
            // 
            // parameterOutD4
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterOutD4, true);
            this.parameterOutD4.AutoSize = true;
            this.parameterOutD4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D4");
            this.parameterOutD4.DataPathValid = true;
            this.parameterOutD4.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterOutD4.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Unused;
            this.parameterOutD4.LabelSettings.FixedText = "OUT_D4";
            this.parameterOutD4.Location = new System.Drawing.Point(16, 97);
            this.parameterOutD4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parameterOutD4.Name = "parameterOutD4";
            this.parameterOutD4.RootPathProvider = this.sectionParameters;
            this.parameterOutD4.Size = new System.Drawing.Size(864, 21);
            this.parameterOutD4.StatusDataPath = "Status";
            this.parameterOutD4.StatusDataPathValid = true;
            this.parameterOutD4.TabIndex = 3;
            this.parameterOutD4.ValueDataPath = "Value";
            this.parameterOutD4.ValueWidth = 120;
            // 
            // parameterOutD3
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterOutD3, true);
            this.parameterOutD3.AutoSize = true;
            this.parameterOutD3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D3");
            this.parameterOutD3.DataPathValid = true;
            this.parameterOutD3.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterOutD3.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Unused;
            this.parameterOutD3.LabelSettings.FixedText = "OUT_D3";
            this.parameterOutD3.Location = new System.Drawing.Point(16, 68);
            this.parameterOutD3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parameterOutD3.Name = "parameterOutD3";
            this.parameterOutD3.RootPathProvider = this.sectionParameters;
            this.parameterOutD3.Size = new System.Drawing.Size(864, 21);
            this.parameterOutD3.StatusDataPath = "Status";
            this.parameterOutD3.StatusDataPathValid = true;
            this.parameterOutD3.TabIndex = 2;
            this.parameterOutD3.ValueDataPath = "Value";
            this.parameterOutD3.ValueWidth = 120;
            // 
            // parameterOutD2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterOutD2, true);
            this.parameterOutD2.AutoSize = true;
            this.parameterOutD2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D2");
            this.parameterOutD2.DataPathValid = true;
            this.parameterOutD2.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterOutD2.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Unused;
            this.parameterOutD2.LabelSettings.FixedText = "OUT_D2";
            this.parameterOutD2.Location = new System.Drawing.Point(16, 39);
            this.parameterOutD2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parameterOutD2.Name = "parameterOutD2";
            this.parameterOutD2.RootPathProvider = this.sectionParameters;
            this.parameterOutD2.Size = new System.Drawing.Size(864, 21);
            this.parameterOutD2.StatusDataPath = "Status";
            this.parameterOutD2.StatusDataPathValid = true;
            this.parameterOutD2.TabIndex = 1;
            this.parameterOutD2.ValueDataPath = "Value";
            this.parameterOutD2.ValueWidth = 120;
            // 
            // parameterOutD1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterOutD1, true);
            this.parameterOutD1.AutoSize = true;
            this.parameterOutD1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D1");
            this.parameterOutD1.DataPathValid = true;
            this.parameterOutD1.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterOutD1.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Unused;
            this.parameterOutD1.LabelSettings.FixedText = "OUT_D1";
            this.parameterOutD1.Location = new System.Drawing.Point(16, 10);
            this.parameterOutD1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parameterOutD1.Name = "parameterOutD1";
            this.parameterOutD1.RootPathProvider = this.sectionParameters;
            this.parameterOutD1.Size = new System.Drawing.Size(864, 21);
            this.parameterOutD1.StatusDataPath = "Status";
            this.parameterOutD1.StatusDataPathValid = true;
            this.parameterOutD1.TabIndex = 0;
            this.parameterOutD1.ValueDataPath = "Value";
            this.parameterOutD1.ValueWidth = 120;
            // 
            // sectionInfo
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInfo, true);
            this.sectionInfo.AutoSize = true;
            this.sectionInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionInfo.Controls.Add(this.normalNotActualControl);
            this.sectionInfo.Controls.Add(this.flagsBlockErrDesc1);
            this.sectionInfo.Controls.Add(this.labelBlockError);
            this.sectionInfo.Controls.Add(this.universalLabel1);
            this.sectionInfo.Controls.Add(this.enumCombobox1);
            this.sectionInfo.Controls.Add(this.textboxBlockTag);
            this.sectionInfo.DataPathValid = true;
            this.sectionInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInfo.Location = new System.Drawing.Point(0, 0);
            this.sectionInfo.Name = "sectionInfo";
            this.sectionInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionInfo.RootPathProvider = this;
            this.sectionInfo.Size = new System.Drawing.Size(896, 160);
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
            this.normalNotActualControl.Size = new System.Drawing.Size(864, 5);
            this.normalNotActualControl.TabIndex = 5;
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
            this.flagsBlockErrDesc1.LabelOptions.Size = new System.Drawing.Size(682, 13);
            this.flagsBlockErrDesc1.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.flagsBlockErrDesc1.Location = new System.Drawing.Point(16, 115);
            this.flagsBlockErrDesc1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsBlockErrDesc1.Name = "flagsBlockErrDesc1";
            this.flagsBlockErrDesc1.RootPathProvider = this.sectionInfo;
            this.flagsBlockErrDesc1.Size = new System.Drawing.Size(864, 16);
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
            this.labelBlockError.Size = new System.Drawing.Size(864, 16);
            this.labelBlockError.TabIndex = 3;
            // 
            // universalLabel1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel1, true);
            this.universalLabel1.AutoSize = true;
            this.universalLabel1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
            this.universalLabel1.DataPathValid = true;
            this.universalLabel1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer;
            this.universalLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabel1.LabelOptions.Size = new System.Drawing.Size(682, 13);
            this.universalLabel1.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
            this.universalLabel1.Location = new System.Drawing.Point(16, 67);
            this.universalLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.universalLabel1.Name = "universalLabel1";
            this.universalLabel1.RootPathProvider = this.sectionInfo;
            this.universalLabel1.Size = new System.Drawing.Size(864, 16);
            this.universalLabel1.TabIndex = 2;
            // 
            // enumCombobox1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumCombobox1, true);
            this.enumCombobox1.AutoSize = true;
            this.enumCombobox1.ComboboxOptions.Size = new System.Drawing.Size(682, 21);
            this.enumCombobox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CHANNEL");
            this.enumCombobox1.DataPathValid = true;
            this.enumCombobox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumCombobox1.Location = new System.Drawing.Point(16, 38);
            this.enumCombobox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumCombobox1.Name = "enumCombobox1";
            this.enumCombobox1.RootPathProvider = this.sectionInfo;
            this.enumCombobox1.Size = new System.Drawing.Size(864, 21);
            this.enumCombobox1.TabIndex = 1;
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
            this.textboxBlockTag.Size = new System.Drawing.Size(864, 20);
            this.textboxBlockTag.TabIndex = 0;
            this.textboxBlockTag.TextboxOptions.Size = new System.Drawing.Size(682, 20);
            this.textboxBlockTag.Visible = false;
            // 
            // FBMDIOverview
            // 
            this.Controls.Add(this.sectionParameters);
            this.Controls.Add(this.sectionInfo);
            this.Name = "FBMDIOverview";
            this.Size = new System.Drawing.Size(896, 552);
            ((System.ComponentModel.ISupportInitialize)(this.sectionParameters)).EndInit();
            this.sectionParameters.ResumeLayout(false);
            this.sectionParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterOutD1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInfo)).EndInit();
            this.sectionInfo.ResumeLayout(false);
            this.sectionInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.normalNotActualControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsBlockErrDesc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxBlockTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The eight output controls sit in sectionParameters and take their data paths relative to
        /// it (OUT_D1 to OUT_D8, each with Value and Status).
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionParameters;
        /// <summary>
        /// Added from D8 down to D1 and all docked Top, so D1 ends up at the top of the section;
        /// reordering the adds changes the on-screen order.
        /// </summary>
        private DSParameterEnumControl parameterOutD8;
        /// <summary>
        /// TabIndex runs from 0 for D1 to 7 for D8, which matches the top-to-bottom order.
        /// </summary>
        private DSParameterEnumControl parameterOutD7;
        private DSParameterEnumControl parameterOutD6;
        private DSParameterEnumControl parameterOutD5;
        private DSParameterEnumControl parameterOutD4;
        private DSParameterEnumControl parameterOutD3;
        private DSParameterEnumControl parameterOutD2;
        private DSParameterEnumControl parameterOutD1;
        /// <summary>
        /// The information controls take their data paths relative to sectionInfo; textboxBlockTag
        /// is added there but hidden.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionInfo;
        /// <summary>
        /// Shows BLOCK_ERR_DESC_1 as multiline bit-enumeration text and keeps its size while
        /// unsubscribed.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel flagsBlockErrDesc1;
        private BlockErrorControl labelBlockError;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumCombobox1;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxBlockTag;
        private NormalNotActualControl normalNotActualControl;
        /// <summary>
        /// Shows ST_REV as a right-aligned integer.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabel1;
    }
}

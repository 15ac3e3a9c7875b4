namespace Briririx.ZenraFen.Controls.Parameterization.Online {

  partial class FBMDOOverview {

    #region Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.sectionParameters = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.parameterInD8 = new FBMDOFStateValControl();
      this.parameterInD7 = new FBMDOFStateValControl();
      this.parameterInD6 = new FBMDOFStateValControl();
      this.parameterInD5 = new FBMDOFStateValControl();
      this.parameterInD4 = new FBMDOFStateValControl();
      this.parameterInD3 = new FBMDOFStateValControl();
      this.parameterInD2 = new FBMDOFStateValControl();
      this.parameterInD1 = new FBMDOFStateValControl();
      this.sectionInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.normalNotActualControl = new Briririx.ZenraFen.Controls.NormalNotActualControl();
      this.flagsBlockErrDesc1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
      this.labelBlockError = new Briririx.ZenraFen.Controls.BlockErrorControl();
      this.universalLabel1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
      this.enumChannel = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
      this.textboxBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
      ((System.ComponentModel.ISupportInitialize)(this.sectionParameters)).BeginInit();
      this.sectionParameters.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD1)).BeginInit();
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
      this.sectionParameters.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.sectionParameters.Controls.Add(this.parameterInD8);
      this.sectionParameters.Controls.Add(this.parameterInD7);
      this.sectionParameters.Controls.Add(this.parameterInD6);
      this.sectionParameters.Controls.Add(this.parameterInD5);
      this.sectionParameters.Controls.Add(this.parameterInD4);
      this.sectionParameters.Controls.Add(this.parameterInD3);
      this.sectionParameters.Controls.Add(this.parameterInD2);
      this.sectionParameters.Controls.Add(this.parameterInD1);
      this.sectionParameters.DataPathValid = true;
      this.sectionParameters.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionParameters.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionParameters.Location = new System.Drawing.Point(0, 160);
      this.sectionParameters.Name = "sectionParameters";
      this.sectionParameters.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
      this.sectionParameters.RootPathProvider = this;
      this.sectionParameters.Size = new System.Drawing.Size(952, 250);
      this.sectionParameters.TabIndex = 1;
      // 
      // parameterInD8
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterInD8, true);
      this.parameterInD8.AutoSize = true;
      this.parameterInD8.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IN_D8");
      this.parameterInD8.DataPathValid = true;
      this.parameterInD8.Dock = System.Windows.Forms.DockStyle.Top;
      this.parameterInD8.IconDataPath = "^.FSTATE_STATUS.Value8";
      this.parameterInD8.IconDataPathValid = true;
      this.parameterInD8.LabelSettings.FixedText = "IN_D";
      this.parameterInD8.Location = new System.Drawing.Point(16, 213);
      this.parameterInD8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.parameterInD8.Name = "parameterInD8";
      this.parameterInD8.RootPathProvider = this.sectionParameters;
      this.parameterInD8.Size = new System.Drawing.Size(920, 21);
      this.parameterInD8.StatusDataPath = "Status";
      this.parameterInD8.StatusDataPathValid = true;
      this.parameterInD8.TabIndex = 7;
      this.parameterInD8.ValueDataPath = "Value";
      this.parameterInD8.ValueWidth = 120;
      // 
      // parameterInD7
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterInD7, true);
      this.parameterInD7.AutoSize = true;
      this.parameterInD7.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IN_D7");
      this.parameterInD7.DataPathValid = true;
      this.parameterInD7.Dock = System.Windows.Forms.DockStyle.Top;
      this.parameterInD7.IconDataPath = "^.FSTATE_STATUS.Value7";
      this.parameterInD7.IconDataPathValid = true;
      this.parameterInD7.LabelSettings.FixedText = "IN_D";
      this.parameterInD7.Location = new System.Drawing.Point(16, 184);
      this.parameterInD7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.parameterInD7.Name = "parameterInD7";
      this.parameterInD7.RootPathProvider = this.sectionParameters;
      this.parameterInD7.Size = new System.Drawing.Size(920, 21);
      this.parameterInD7.StatusDataPath = "Status";
      this.parameterInD7.StatusDataPathValid = true;
      this.parameterInD7.TabIndex = 6;
      this.parameterInD7.ValueDataPath = "Value";
      this.parameterInD7.ValueWidth = 120;
      // 
      // parameterInD6
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterInD6, true);
      this.parameterInD6.AutoSize = true;
      this.parameterInD6.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IN_D6");
      this.parameterInD6.DataPathValid = true;
      this.parameterInD6.Dock = System.Windows.Forms.DockStyle.Top;
      this.parameterInD6.IconDataPath = "^.FSTATE_STATUS.Value6";
      this.parameterInD6.IconDataPathValid = true;
      this.parameterInD6.LabelSettings.FixedText = "IN_D";
      this.parameterInD6.Location = new System.Drawing.Point(16, 155);
      this.parameterInD6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.parameterInD6.Name = "parameterInD6";
      this.parameterInD6.RootPathProvider = this.sectionParameters;
      this.parameterInD6.Size = new System.Drawing.Size(920, 21);
      this.parameterInD6.StatusDataPath = "Status";
      this.parameterInD6.StatusDataPathValid = true;
      this.parameterInD6.TabIndex = 5;
      this.parameterInD6.ValueDataPath = "Value";
      this.parameterInD6.ValueWidth = 120;
      // 
      // parameterInD5
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterInD5, true);
      this.parameterInD5.AutoSize = true;
      this.parameterInD5.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IN_D5");
      this.parameterInD5.DataPathValid = true;
      this.parameterInD5.Dock = System.Windows.Forms.DockStyle.Top;
      this.parameterInD5.IconDataPath = "^.FSTATE_STATUS.Value5";
      this.parameterInD5.IconDataPathValid = true;
      this.parameterInD5.LabelSettings.FixedText = "IN_D";
      this.parameterInD5.Location = new System.Drawing.Point(16, 126);
      this.parameterInD5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.parameterInD5.Name = "parameterInD5";
      this.parameterInD5.RootPathProvider = this.sectionParameters;
      this.parameterInD5.Size = new System.Drawing.Size(920, 21);
      this.parameterInD5.StatusDataPath = "Status";
      this.parameterInD5.StatusDataPathValid = true;
      this.parameterInD5.TabIndex = 4;
      this.parameterInD5.ValueDataPath = "Value";
      this.parameterInD5.ValueWidth = 120;
      // 
      // parameterInD4
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterInD4, true);
      this.parameterInD4.AutoSize = true;
      this.parameterInD4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IN_D4");
      this.parameterInD4.DataPathValid = true;
      this.parameterInD4.Dock = System.Windows.Forms.DockStyle.Top;
      this.parameterInD4.IconDataPath = "^.FSTATE_STATUS.Value4";
      this.parameterInD4.IconDataPathValid = true;
      this.parameterInD4.LabelSettings.FixedText = "IN_D";
      this.parameterInD4.Location = new System.Drawing.Point(16, 97);
      this.parameterInD4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.parameterInD4.Name = "parameterInD4";
      this.parameterInD4.RootPathProvider = this.sectionParameters;
      this.parameterInD4.Size = new System.Drawing.Size(920, 21);
      this.parameterInD4.StatusDataPath = "Status";
      this.parameterInD4.StatusDataPathValid = true;
      this.parameterInD4.TabIndex = 3;
      this.parameterInD4.ValueDataPath = "Value";
      this.parameterInD4.ValueWidth = 120;
      // 
      // parameterInD3
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterInD3, true);
      this.parameterInD3.AutoSize = true;
      this.parameterInD3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IN_D3");
      this.parameterInD3.DataPathValid = true;
      this.parameterInD3.Dock = System.Windows.Forms.DockStyle.Top;
      this.parameterInD3.IconDataPath = "^.FSTATE_STATUS.Value3";
      this.parameterInD3.IconDataPathValid = true;
      this.parameterInD3.LabelSettings.FixedText = "IN_D";
      this.parameterInD3.Location = new System.Drawing.Point(16, 68);
      this.parameterInD3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.parameterInD3.Name = "parameterInD3";
      this.parameterInD3.RootPathProvider = this.sectionParameters;
      this.parameterInD3.Size = new System.Drawing.Size(920, 21);
      this.parameterInD3.StatusDataPath = "Status";
      this.parameterInD3.StatusDataPathValid = true;
      this.parameterInD3.TabIndex = 2;
      this.parameterInD3.ValueDataPath = "Value";
      this.parameterInD3.ValueWidth = 120;
      // 
      // parameterInD2
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterInD2, true);
      this.parameterInD2.AutoSize = true;
      this.parameterInD2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IN_D2");
      this.parameterInD2.DataPathValid = true;
      this.parameterInD2.Dock = System.Windows.Forms.DockStyle.Top;
      this.parameterInD2.IconDataPath = "^.FSTATE_STATUS.Value2";
      this.parameterInD2.IconDataPathValid = true;
      this.parameterInD2.LabelSettings.FixedText = "IN_D";
      this.parameterInD2.Location = new System.Drawing.Point(16, 39);
      this.parameterInD2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.parameterInD2.Name = "parameterInD2";
      this.parameterInD2.RootPathProvider = this.sectionParameters;
      this.parameterInD2.Size = new System.Drawing.Size(920, 21);
      this.parameterInD2.StatusDataPath = "Status";
      this.parameterInD2.StatusDataPathValid = true;
      this.parameterInD2.TabIndex = 1;
      this.parameterInD2.ValueDataPath = "Value";
      this.parameterInD2.ValueWidth = 120;
      // 
      // parameterInD1
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterInD1, true);
      this.parameterInD1.AutoSize = true;
      this.parameterInD1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IN_D1");
      this.parameterInD1.DataPathValid = true;
      this.parameterInD1.Dock = System.Windows.Forms.DockStyle.Top;
      this.parameterInD1.IconDataPath = "^.FSTATE_STATUS.Value1";
      this.parameterInD1.IconDataPathValid = true;
      this.parameterInD1.LabelSettings.FixedText = "IN_D";
      this.parameterInD1.Location = new System.Drawing.Point(16, 10);
      this.parameterInD1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.parameterInD1.Name = "parameterInD1";
      this.parameterInD1.RootPathProvider = this.sectionParameters;
      this.parameterInD1.Size = new System.Drawing.Size(920, 21);
      this.parameterInD1.StatusDataPath = "Status";
      this.parameterInD1.StatusDataPathValid = true;
      this.parameterInD1.TabIndex = 0;
      this.parameterInD1.ValueDataPath = "Value";
      this.parameterInD1.ValueWidth = 120;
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
      this.sectionInfo.Controls.Add(this.enumChannel);
      this.sectionInfo.Controls.Add(this.textboxBlockTag);
      this.sectionInfo.DataPathValid = true;
      this.sectionInfo.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionInfo.Location = new System.Drawing.Point(0, 0);
      this.sectionInfo.Name = "sectionInfo";
      this.sectionInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
      this.sectionInfo.RootPathProvider = this;
      this.sectionInfo.Size = new System.Drawing.Size(952, 160);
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
      this.normalNotActualControl.Size = new System.Drawing.Size(920, 5);
      this.normalNotActualControl.TabIndex = 5;
      // 
      // flagsBlockErrDesc1
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsBlockErrDesc1, true);
      this.flagsBlockErrDesc1.AutoSize = true;
      this.flagsBlockErrDesc1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_ERR_DESC_1");
      this.flagsBlockErrDesc1.DataPathValid = true;
      this.flagsBlockErrDesc1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Bitfield32Enumeration;
      this.flagsBlockErrDesc1.Dock = System.Windows.Forms.DockStyle.Top;
      this.flagsBlockErrDesc1.KeepSizeWhenNotSubscribed = true;
      ((PrireLin.Components.GUI.NativeControls.AdvancedLabelOptions)(this.flagsBlockErrDesc1.LabelOptions)).MultiLine = true;
      this.flagsBlockErrDesc1.LabelOptions.Size = new System.Drawing.Size(738, 13);
      this.flagsBlockErrDesc1.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
      this.flagsBlockErrDesc1.Location = new System.Drawing.Point(16, 115);
      this.flagsBlockErrDesc1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.flagsBlockErrDesc1.Name = "flagsBlockErrDesc1";
      this.flagsBlockErrDesc1.RootPathProvider = this.sectionInfo;
      this.flagsBlockErrDesc1.Size = new System.Drawing.Size(920, 16);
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
      this.labelBlockError.Size = new System.Drawing.Size(920, 16);
      this.labelBlockError.TabIndex = 3;
      // 
      // universalLabel1
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel1, true);
      this.universalLabel1.AutoSize = true;
      this.universalLabel1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
      this.universalLabel1.DataPathValid = true;
      this.universalLabel1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Unsigned32;
      this.universalLabel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.universalLabel1.LabelOptions.Size = new System.Drawing.Size(738, 13);
      this.universalLabel1.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Far;
      this.universalLabel1.Location = new System.Drawing.Point(16, 67);
      this.universalLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.universalLabel1.Name = "universalLabel1";
      this.universalLabel1.RootPathProvider = this.sectionInfo;
      this.universalLabel1.Size = new System.Drawing.Size(920, 16);
      this.universalLabel1.TabIndex = 2;
      // 
      // enumChannel
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumChannel, true);
      this.enumChannel.AutoSize = true;
      this.enumChannel.ComboboxOptions.Size = new System.Drawing.Size(738, 21);
      this.enumChannel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CHANNEL");
      this.enumChannel.DataPathValid = true;
      this.enumChannel.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumChannel.Location = new System.Drawing.Point(16, 38);
      this.enumChannel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.enumChannel.Name = "enumChannel";
      this.enumChannel.RootPathProvider = this.sectionInfo;
      this.enumChannel.Size = new System.Drawing.Size(920, 21);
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
      this.textboxBlockTag.Size = new System.Drawing.Size(920, 20);
      this.textboxBlockTag.TabIndex = 0;
      this.textboxBlockTag.TextboxOptions.Size = new System.Drawing.Size(738, 20);
      this.textboxBlockTag.Visible = false;
      // 
      // FBMDOOverview
      // 
      this.Controls.Add(this.sectionParameters);
      this.Controls.Add(this.sectionInfo);
      this.Name = "FBMDOOverview";
      this.Size = new System.Drawing.Size(952, 471);
      ((System.ComponentModel.ISupportInitialize)(this.sectionParameters)).EndInit();
      this.sectionParameters.ResumeLayout(false);
      this.sectionParameters.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterInD1)).EndInit();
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

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionParameters;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionInfo;
    private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel flagsBlockErrDesc1;
    private Briririx.ZenraFen.Controls.BlockErrorControl labelBlockError;
    private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumChannel;
    private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxBlockTag;
    private Briririx.ZenraFen.Controls.NormalNotActualControl normalNotActualControl;
    private FBMDOFStateValControl parameterInD8;
    private FBMDOFStateValControl parameterInD7;
    private FBMDOFStateValControl parameterInD6;
    private FBMDOFStateValControl parameterInD5;
    private FBMDOFStateValControl parameterInD4;
    private FBMDOFStateValControl parameterInD3;
    private FBMDOFStateValControl parameterInD2;
    private FBMDOFStateValControl parameterInD1;
    private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabel1;
    #endregion

  }
}

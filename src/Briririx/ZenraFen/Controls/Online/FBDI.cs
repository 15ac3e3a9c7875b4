/*
 * Builds a four-tab panel. Main holds an overview control, Block Information a block information
 * control, Configuration a section bound to IO_OPTS, STATUS_OPTS and PV_FTIME, and Simulation a
 * section with three enum parameters and two command buttons. InitializeComponent creates and lays
 * out every control and sets its data path. OnInitialize then replaces the tab captions, section
 * headers and two parameter labels with strings from the resource manager. Controls inside a
 * section name that section as their RootPathProvider, while the sections and the page contents
 * name this panel.
 */
using System.Drawing;
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

using BrinoLin.Infrastructure.Localization;

using Briririx.DataTypes;
using Briririx.ZenraFen.Controls;

namespace Briririx.ZenraFen.Controls.Online
{
  public class FBDI : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
  {
    private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabControl;
    private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabPageMain;
    private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabPageBlockInfo;
    private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabConfiguration;
    private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabSimulation;
    private Briririx.ZenraFen.Controls.Parameterization.BlockInformation blockInformation;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionConfiguration;
    private PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup flagsCheckboxGroup1;
    private PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup flagsCheckboxGroup2;
    private PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox floatTextbox1;
    /// <summary>
    /// Children are added to this section in the reverse of their on-screen order. With
    /// DockStyle.Top the last one added, paramSimulateD, sits at the top (y 10), and the first one
    /// added, buttonDeactivateFDSimulate, sits at the bottom (y 128).
    /// </summary>
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSimulation;
    private Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl paramSimOutD;
    private Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl paramSimPvD;
    /// <summary>
    /// The other two parameter controls read Status and Value, but this one reads SimulateStatus
    /// and SimulateValue under SIMULATE_D. Its label keeps the designer text because OnInitialize
    /// does not replace it.
    /// </summary>
    private Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl paramSimulateD;
    /// <summary>
    /// Both buttons show the fixed label ENABLE_DISABLE and differ only in their data paths,
    /// ActivateDISimulate and DeactivateDISimulate.
    /// </summary>
    private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton buttonActivateFDSimulate;
    private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton buttonDeactivateFDSimulate;
    private Briririx.ZenraFen.Controls.Parameterization.Online.FBDIOverview fbdiOverview1;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public FBDI()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Owned components are released only when disposing is true, as on an explicit Dispose call;
      // base.Dispose runs in both cases.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
      this.tabPageMain = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
      this.fbdiOverview1 = new Briririx.ZenraFen.Controls.Parameterization.Online.FBDIOverview();
      this.tabPageBlockInfo = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
      this.blockInformation = new Briririx.ZenraFen.Controls.Parameterization.BlockInformation();
      this.tabConfiguration = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
      this.sectionConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.floatTextbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
      this.flagsCheckboxGroup2 = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
      this.flagsCheckboxGroup1 = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
      this.tabSimulation = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
      this.sectionSimulation = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.buttonDeactivateFDSimulate = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
      this.buttonActivateFDSimulate = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
      this.paramSimOutD = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
      this.paramSimPvD = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
      this.paramSimulateD = new Briririx.ZenraFen.Controls.Parameterization.DSParameterEnumControl();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tabPageMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fbdiOverview1)).BeginInit();
      this.tabPageBlockInfo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.blockInformation)).BeginInit();
      this.tabConfiguration.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionConfiguration)).BeginInit();
      this.sectionConfiguration.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.floatTextbox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.flagsCheckboxGroup2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.flagsCheckboxGroup1)).BeginInit();
      this.tabSimulation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSimulation)).BeginInit();
      this.sectionSimulation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.buttonDeactivateFDSimulate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonActivateFDSimulate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.paramSimOutD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.paramSimPvD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.paramSimulateD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tabPageMain);
      this.tabControl.Controls.Add(this.tabPageBlockInfo);
      this.tabControl.Controls.Add(this.tabConfiguration);
      this.tabControl.Controls.Add(this.tabSimulation);
      this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl.Location = new System.Drawing.Point(0, 0);
      this.tabControl.Name = "tabControl";
      this.tabControl.ShowMenuButton = true;
      this.tabControl.Size = new System.Drawing.Size(696, 552);
      this.tabControl.TabIndex = 0;
      // 
      // tabPageMain
      // 
      this.tabPageMain.AutoScroll = true;
      this.tabPageMain.Controls.Add(this.fbdiOverview1);
      this.tabPageMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabPageMain.Location = new System.Drawing.Point(0, 22);
      this.tabPageMain.Name = "tabPageMain";
      this.tabPageMain.Size = new System.Drawing.Size(696, 530);
      this.tabPageMain.TabIndex = 0;
      // 
      // fbdiOverview1
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.fbdiOverview1, true);
      this.fbdiOverview1.AutoSize = true;
      this.fbdiOverview1.DataPathValid = true;
      this.fbdiOverview1.Location = new System.Drawing.Point(8, 8);
      this.fbdiOverview1.Name = "fbdiOverview1";
      this.fbdiOverview1.RootPathProvider = this;
      this.fbdiOverview1.Size = new System.Drawing.Size(608, 237);
      this.fbdiOverview1.TabIndex = 0;
      // 
      // tabPageBlockInfo
      // 
      this.tabPageBlockInfo.AutoScroll = true;
      this.tabPageBlockInfo.Controls.Add(this.blockInformation);
      this.tabPageBlockInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabPageBlockInfo.Location = new System.Drawing.Point(0, 22);
      this.tabPageBlockInfo.Name = "tabPageBlockInfo";
      this.tabPageBlockInfo.Size = new System.Drawing.Size(696, 530);
      this.tabPageBlockInfo.TabIndex = 1;
      // 
      // blockInformation
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.blockInformation, true);
      this.blockInformation.AutoSize = true;
      this.blockInformation.DataPathValid = true;
      this.blockInformation.Location = new System.Drawing.Point(8, 8);
      this.blockInformation.Name = "blockInformation";
      this.blockInformation.RootPathProvider = this;
      this.blockInformation.Size = new System.Drawing.Size(648, 137);
      this.blockInformation.TabIndex = 0;
      // 
      // tabConfiguration
      // 
      this.tabConfiguration.AutoScroll = true;
      this.tabConfiguration.Controls.Add(this.sectionConfiguration);
      this.tabConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabConfiguration.Location = new System.Drawing.Point(0, 22);
      this.tabConfiguration.Name = "tabConfiguration";
      this.tabConfiguration.Size = new System.Drawing.Size(696, 530);
      this.tabConfiguration.TabIndex = 2;
      // 
      // sectionConfiguration
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionConfiguration, true);
      this.sectionConfiguration.AutoSize = true;
      this.sectionConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.sectionConfiguration.Controls.Add(this.floatTextbox1);
      this.sectionConfiguration.Controls.Add(this.flagsCheckboxGroup2);
      this.sectionConfiguration.Controls.Add(this.flagsCheckboxGroup1);
      this.sectionConfiguration.DataPathValid = true;
      this.sectionConfiguration.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionConfiguration.Location = new System.Drawing.Point(8, 8);
      this.sectionConfiguration.Name = "sectionConfiguration";
      this.sectionConfiguration.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
      this.sectionConfiguration.RootPathProvider = this;
      this.sectionConfiguration.Size = new System.Drawing.Size(648, 94);
      this.sectionConfiguration.TabIndex = 0;
      // 
      // floatTextbox1
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatTextbox1, true);
      this.floatTextbox1.AutoSize = true;
      this.floatTextbox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PV_FTIME");
      this.floatTextbox1.DataPathValid = true;
      this.floatTextbox1.Dock = System.Windows.Forms.DockStyle.Top;
      this.floatTextbox1.Location = new System.Drawing.Point(16, 58);
      this.floatTextbox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.floatTextbox1.Name = "floatTextbox1";
      this.floatTextbox1.RootPathProvider = this.sectionConfiguration;
      this.floatTextbox1.Size = new System.Drawing.Size(616, 20);
      this.floatTextbox1.TabIndex = 2;
      this.floatTextbox1.TextboxOptions.Size = new System.Drawing.Size(376, 20);
      this.floatTextbox1.UnitSettings.Visible = true;
      // 
      // flagsCheckboxGroup2
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsCheckboxGroup2, true);
      this.flagsCheckboxGroup2.AutoSize = true;
      this.flagsCheckboxGroup2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("STATUS_OPTS");
      this.flagsCheckboxGroup2.DataPathValid = true;
      this.flagsCheckboxGroup2.Dock = System.Windows.Forms.DockStyle.Top;
      this.flagsCheckboxGroup2.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
      this.flagsCheckboxGroup2.Location = new System.Drawing.Point(16, 34);
      this.flagsCheckboxGroup2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.flagsCheckboxGroup2.Name = "flagsCheckboxGroup2";
      this.flagsCheckboxGroup2.RootPathProvider = this.sectionConfiguration;
      this.flagsCheckboxGroup2.Size = new System.Drawing.Size(616, 16);
      this.flagsCheckboxGroup2.TabIndex = 1;
      // 
      // flagsCheckboxGroup1
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsCheckboxGroup1, true);
      this.flagsCheckboxGroup1.AutoSize = true;
      this.flagsCheckboxGroup1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IO_OPTS");
      this.flagsCheckboxGroup1.DataPathValid = true;
      this.flagsCheckboxGroup1.Dock = System.Windows.Forms.DockStyle.Top;
      this.flagsCheckboxGroup1.Location = new System.Drawing.Point(16, 10);
      this.flagsCheckboxGroup1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.flagsCheckboxGroup1.Name = "flagsCheckboxGroup1";
      this.flagsCheckboxGroup1.RootPathProvider = this.sectionConfiguration;
      this.flagsCheckboxGroup1.Size = new System.Drawing.Size(616, 16);
      this.flagsCheckboxGroup1.TabIndex = 0;
      // 
      // tabSimulation
      // 
      this.tabSimulation.AutoScroll = true;
      this.tabSimulation.Controls.Add(this.sectionSimulation);
      this.tabSimulation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabSimulation.Location = new System.Drawing.Point(0, 22);
      this.tabSimulation.Name = "tabSimulation";
      this.tabSimulation.Size = new System.Drawing.Size(696, 530);
      this.tabSimulation.TabIndex = 3;
      // 
      // sectionSimulation
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSimulation, true);
      this.sectionSimulation.AutoSize = true;
      this.sectionSimulation.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.sectionSimulation.Controls.Add(this.buttonDeactivateFDSimulate);
      this.sectionSimulation.Controls.Add(this.buttonActivateFDSimulate);
      this.sectionSimulation.Controls.Add(this.paramSimOutD);
      this.sectionSimulation.Controls.Add(this.paramSimPvD);
      this.sectionSimulation.Controls.Add(this.paramSimulateD);
      this.sectionSimulation.DataPathValid = true;
      this.sectionSimulation.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionSimulation.Location = new System.Drawing.Point(8, 8);
      this.sectionSimulation.Name = "sectionSimulation";
      this.sectionSimulation.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
      this.sectionSimulation.RootPathProvider = this;
      this.sectionSimulation.Size = new System.Drawing.Size(648, 167);
      this.sectionSimulation.TabIndex = 0;
      // 
      // buttonDeactivateFDSimulate
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buttonDeactivateFDSimulate, true);
      this.buttonDeactivateFDSimulate.AutoSize = true;
      this.buttonDeactivateFDSimulate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeactivateDISimulate");
      this.buttonDeactivateFDSimulate.DataPathValid = true;
      this.buttonDeactivateFDSimulate.Dock = System.Windows.Forms.DockStyle.Top;
      this.buttonDeactivateFDSimulate.LabelSettings.FixedText = "ENABLE_DISABLE";
      this.buttonDeactivateFDSimulate.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(PrireLin.Frameworks.GUIBase.LabelText.FixedText));
      this.buttonDeactivateFDSimulate.Location = new System.Drawing.Point(16, 128);
      this.buttonDeactivateFDSimulate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.buttonDeactivateFDSimulate.Name = "buttonDeactivateFDSimulate";
      this.buttonDeactivateFDSimulate.RootPathProvider = this.sectionSimulation;
      this.buttonDeactivateFDSimulate.Size = new System.Drawing.Size(616, 23);
      this.buttonDeactivateFDSimulate.TabIndex = 4;
      // 
      // buttonActivateFDSimulate
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buttonActivateFDSimulate, true);
      this.buttonActivateFDSimulate.AutoSize = true;
      this.buttonActivateFDSimulate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ActivateDISimulate");
      this.buttonActivateFDSimulate.DataPathValid = true;
      this.buttonActivateFDSimulate.Dock = System.Windows.Forms.DockStyle.Top;
      this.buttonActivateFDSimulate.LabelSettings.FixedText = "ENABLE_DISABLE";
      this.buttonActivateFDSimulate.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(PrireLin.Frameworks.GUIBase.LabelText.FixedText));
      this.buttonActivateFDSimulate.Location = new System.Drawing.Point(16, 97);
      this.buttonActivateFDSimulate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.buttonActivateFDSimulate.Name = "buttonActivateFDSimulate";
      this.buttonActivateFDSimulate.RootPathProvider = this.sectionSimulation;
      this.buttonActivateFDSimulate.Size = new System.Drawing.Size(616, 23);
      this.buttonActivateFDSimulate.TabIndex = 3;
      // 
      // paramSimOutD
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.paramSimOutD, true);
      this.paramSimOutD.AutoSize = true;
      this.paramSimOutD.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_D");
      this.paramSimOutD.DataPathValid = true;
      this.paramSimOutD.Dock = System.Windows.Forms.DockStyle.Top;
      this.paramSimOutD.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
      this.paramSimOutD.LabelSettings.FixedText = "OUT_D";
      this.paramSimOutD.Location = new System.Drawing.Point(16, 68);
      this.paramSimOutD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.paramSimOutD.Name = "paramSimOutD";
      this.paramSimOutD.RootPathProvider = this.sectionSimulation;
      this.paramSimOutD.Size = new System.Drawing.Size(616, 21);
      this.paramSimOutD.StatusDataPath = "Status";
      this.paramSimOutD.StatusDataPathValid = true;
      this.paramSimOutD.TabIndex = 2;
      this.paramSimOutD.ValueDataPath = "Value";
      this.paramSimOutD.ValueWidth = 120;
      // 
      // paramSimPvD
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.paramSimPvD, true);
      this.paramSimPvD.AutoSize = true;
      this.paramSimPvD.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PV_D");
      this.paramSimPvD.DataPathValid = true;
      this.paramSimPvD.Dock = System.Windows.Forms.DockStyle.Top;
      this.paramSimPvD.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
      this.paramSimPvD.LabelSettings.FixedText = "PV_D";
      this.paramSimPvD.Location = new System.Drawing.Point(16, 39);
      this.paramSimPvD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.paramSimPvD.Name = "paramSimPvD";
      this.paramSimPvD.RootPathProvider = this.sectionSimulation;
      this.paramSimPvD.Size = new System.Drawing.Size(616, 21);
      this.paramSimPvD.StatusDataPath = "Status";
      this.paramSimPvD.StatusDataPathValid = true;
      this.paramSimPvD.TabIndex = 1;
      this.paramSimPvD.ValueDataPath = "Value";
      this.paramSimPvD.ValueWidth = 120;
      // 
      // paramSimulateD
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.paramSimulateD, true);
      this.paramSimulateD.AutoSize = true;
      this.paramSimulateD.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SIMULATE_D");
      this.paramSimulateD.DataPathValid = true;
      this.paramSimulateD.Dock = System.Windows.Forms.DockStyle.Top;
      this.paramSimulateD.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
      this.paramSimulateD.LabelSettings.FixedText = "SIMULATE_D";
      this.paramSimulateD.Location = new System.Drawing.Point(16, 10);
      this.paramSimulateD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.paramSimulateD.Name = "paramSimulateD";
      this.paramSimulateD.RootPathProvider = this.sectionSimulation;
      this.paramSimulateD.Size = new System.Drawing.Size(616, 21);
      this.paramSimulateD.StatusDataPath = "SimulateStatus";
      this.paramSimulateD.StatusDataPathValid = true;
      this.paramSimulateD.TabIndex = 0;
      this.paramSimulateD.ValueDataPath = "SimulateValue";
      this.paramSimulateD.ValueWidth = 120;
      // 
      // FBDI
      // 
      this.AutoScroll = true;
      this.Controls.Add(this.tabControl);
      this.Name = "FBDI";
      this.Size = new System.Drawing.Size(696, 552);
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tabPageMain.ResumeLayout(false);
      this.tabPageMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fbdiOverview1)).EndInit();
      this.tabPageBlockInfo.ResumeLayout(false);
      this.tabPageBlockInfo.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.blockInformation)).EndInit();
      this.tabConfiguration.ResumeLayout(false);
      this.tabConfiguration.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionConfiguration)).EndInit();
      this.sectionConfiguration.ResumeLayout(false);
      this.sectionConfiguration.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.floatTextbox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.flagsCheckboxGroup2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.flagsCheckboxGroup1)).EndInit();
      this.tabSimulation.ResumeLayout(false);
      this.tabSimulation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSimulation)).EndInit();
      this.sectionSimulation.ResumeLayout(false);
      this.sectionSimulation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.buttonDeactivateFDSimulate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonActivateFDSimulate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.paramSimOutD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.paramSimPvD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.paramSimulateD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    protected override void OnInitialize()
    {
     base.OnInitialize();
    
      // Each GetString call passes the string table, a key, an identifier, a text that matches the
      // English caption, and a description. The two parameter label assignments below overwrite
      // the FixedText set in InitializeComponent.
      IResourceManager manager = this.ResourceManager;
      // TabPage Main
      this.tabPageMain.Text = manager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Main", "504e7462-5393-4b08-959a-9f9668d821bf", "Main", "Label FBDI Tabpage Main");

      // TabPage Block Information
      this.tabPageBlockInfo.Text = manager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.BlockInformation", "47249311-8a34-4951-9062-de2c0df9140f", "Block Information", "Label FBDI Tabpage Block Information");

      // TabPage Configuration
      this.tabConfiguration.Text = manager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Configuration", "93f18c39-4cdd-4f78-bf5e-0cae120fd34d", "Configuration", "Label FBDI Tabpage Configuration");
     
      // TabPage Simulation
      this.tabSimulation.Text = manager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Simulation", "b48dae0e-3fed-46ca-9ac8-e75c4a81e1cf", "Simulation", "Label FBDI Tabpage Simulation");

      // Section Configuration
      this.sectionConfiguration.HeaderCaption.Text = manager.GetString( "Briririx.ZenraFen.Controls.Strings", "Section.Configuration", 
        "0deaeca4-e80f-497f-a69a-3760969ab332", "Configuration", "Label FBDI Section Configuration");

      // Section Simulation
      this.sectionSimulation.HeaderCaption.Text = manager.GetString( "Briririx.ZenraFen.Controls.Strings", "Section.Simulation", 
        "4abec187-d07a-466e-ac19-ab64bac1a8cd", "Simulation", "Label FBDI Section Simulation");

      // Parameter paramSimOutD
      this.paramSimOutD.LabelSettings.FixedText = manager.GetString( "Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_D", 
        "457eb163-8767-41c8-be1c-15ccd8d85c4a", "OUT_D", "Label FBDI Parameter OUT_D (Simulation tab)");

      // Parameter paramSimPvD
      this.paramSimPvD.LabelSettings.FixedText = manager.GetString( "Briririx.ZenraFen.Controls.Strings", "Parameters.PV_D", 
        "b5c82a0f-90c3-42d7-9b0a-ef97dcdac5e3", "PV_D", "Label FBDI Parameter PV_D (Simulation tab)");
    }    
  }
}

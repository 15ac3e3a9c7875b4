using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Briririx.Adm.Controls.Monitoring
{
  using BrinoLin.Infrastructure.Localization;
  using PrireLin.Components.GUI.NativeControls;
  using PrireLin.Frameworks.GUIBase;
  using PrireLin.Frameworks.GUIBase.BaseControls;
  using PrireLin.Frameworks.GUIBase.StandardControls;
  using PrireLin.Frameworks.GUIBase.StandardControls.Components;

  public class SystemMeasurements : ManagedControlContainerBase
  {

    public enum Mode
    {
      Standard,
      Mobile,
      Monitoring = Standard,
      /// <summary>A stationary ADM (outdoor or rack mount): as Standard.</summary>
      Stationary_Outdoor_RackMount = Standard,
      Default = Standard
    }

    private ParameterSection parameterSectionSystem;
    private AdvancedPanel advancedPanelModuleB;
    private UniversalLabel universalLabelModuleBType;
    private EnumPicturebox enumPictureboxModuleBStatus;
    private AdvancedPanel advancedPanelModuleA;
    private UniversalLabel universalLabelModuleAType;
    private EnumPicturebox enumPictureboxModuleAStatus;
    private EnumPicturebox enumPictureboxCommunicationActive;
    private UniversalLabel universalLabelSegmentTag;
    private StandardControlTemplate standardControlTemplateModuleA;
    private StandardControlTemplate standardControlTemplateModuleB;
    private ResourceManagerProvider resourceManagerProvider;
    private StandardControlTemplate standardControlTemplateBoardType;
    private AdvancedPanel advancedPanelBoardType;
    private EnumPicturebox enumPictureboxBoardStatus;
    private UniversalLabel universalLabelBoardType;
    private EnumPicturebox enumPictureboxTrunkAlarm;
    private EnumPicturebox enumPictureboxNodeMissing;
    private EnumPicturebox enumPictureboxNodeUnknown;

    private System.ComponentModel.IContainer components = null;

    private Mode _mode;
    [System.ComponentModel.DefaultValue(Mode.Standard)]
    public Mode DisplayMode
    {
      get { return _mode; }
      set
      {
        _mode = value;
        switch (_mode)
        {
          case Mode.Standard:
            (this.standardControlTemplateModuleA as StandardControlTemplate).DataPathValid = true;
            (this.standardControlTemplateModuleB as StandardControlTemplate).DataPathValid = true;
            (this.standardControlTemplateBoardType as StandardControlTemplate).DataPathValid = true;
            this.enumPictureboxBoardStatus.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Active;
            this.universalLabelBoardType.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Active;
            this.enumPictureboxModuleAStatus.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Active;
            this.universalLabelModuleAType.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Active;
            this.enumPictureboxModuleBStatus.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Active;
            this.universalLabelModuleBType.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Active;

            this.enumPictureboxTrunkAlarm.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Active;
            break;
          case Mode.Mobile:
            (this.standardControlTemplateModuleA as StandardControlTemplate).DataPathValid = false;
            (this.standardControlTemplateModuleB as StandardControlTemplate).DataPathValid = false;
            (this.standardControlTemplateBoardType as StandardControlTemplate).DataPathValid = false;
            this.enumPictureboxBoardStatus.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Inactive;
            this.universalLabelBoardType.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Inactive;
            this.enumPictureboxModuleAStatus.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Inactive;
            this.universalLabelModuleAType.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Inactive;
            this.enumPictureboxModuleBStatus.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Inactive;
            this.universalLabelModuleBType.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Inactive;
            this.enumPictureboxTrunkAlarm.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Inactive;
            break;
          default:
            break;
        }
      }
    }

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.parameterSectionSystem = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.enumPictureboxNodeUnknown = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
      this.enumPictureboxNodeMissing = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
      this.enumPictureboxTrunkAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
      this.standardControlTemplateModuleB = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
      this.advancedPanelModuleB = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.universalLabelModuleBType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
      this.enumPictureboxModuleBStatus = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
      this.resourceManagerProvider = new PrireLin.Frameworks.GUIBase.StandardControls.Components.ResourceManagerProvider(this.components);
      this.standardControlTemplateModuleA = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
      this.advancedPanelModuleA = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.universalLabelModuleAType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
      this.enumPictureboxModuleAStatus = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
      this.standardControlTemplateBoardType = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
      this.advancedPanelBoardType = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.universalLabelBoardType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
      this.enumPictureboxBoardStatus = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
      this.enumPictureboxCommunicationActive = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
      this.universalLabelSegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
      ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSystem)).BeginInit();
      this.parameterSectionSystem.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxNodeUnknown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxNodeMissing)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxTrunkAlarm)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.standardControlTemplateModuleB)).BeginInit();
      this.standardControlTemplateModuleB.SuspendLayout();
      this.advancedPanelModuleB.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabelModuleBType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxModuleBStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.standardControlTemplateModuleA)).BeginInit();
      this.standardControlTemplateModuleA.SuspendLayout();
      this.advancedPanelModuleA.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabelModuleAType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxModuleAStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.standardControlTemplateBoardType)).BeginInit();
      this.standardControlTemplateBoardType.SuspendLayout();
      this.advancedPanelBoardType.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabelBoardType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxBoardStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxCommunicationActive)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabelSegmentTag)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // parameterSectionSystem
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionSystem, true); // managed by tooltipProxy
      this.parameterSectionSystem.AutoSize = true;
      this.parameterSectionSystem.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalOnly;
      this.parameterSectionSystem.Controls.Add(this.enumPictureboxNodeUnknown);
      this.parameterSectionSystem.Controls.Add(this.enumPictureboxNodeMissing);
      this.parameterSectionSystem.Controls.Add(this.enumPictureboxTrunkAlarm);
      this.parameterSectionSystem.Controls.Add(this.standardControlTemplateModuleB);
      this.parameterSectionSystem.Controls.Add(this.standardControlTemplateModuleA);
      this.parameterSectionSystem.Controls.Add(this.standardControlTemplateBoardType);
      this.parameterSectionSystem.Controls.Add(this.enumPictureboxCommunicationActive);
      this.parameterSectionSystem.Controls.Add(this.universalLabelSegmentTag);
      this.parameterSectionSystem.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot");
      this.parameterSectionSystem.DataPathValid = true;
      this.parameterSectionSystem.Dock = System.Windows.Forms.DockStyle.Top;
      this.parameterSectionSystem.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.parameterSectionSystem.HeaderCaption.Text = "Motherboard Measurements";
      this.parameterSectionSystem.Location = new System.Drawing.Point(0, 0);
      this.parameterSectionSystem.Name = "parameterSectionSystem";
      this.parameterSectionSystem.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 16);
      this.parameterSectionSystem.RootPathProvider = this;
      this.parameterSectionSystem.Size = new System.Drawing.Size(600, 229);
      this.parameterSectionSystem.TabIndex = 0;
      // 
      // enumPictureboxNodeUnknown
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxNodeUnknown, true); // managed by tooltipProxy
      this.enumPictureboxNodeUnknown.AutoSize = true;
      this.enumPictureboxNodeUnknown.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.H1_NODE_UNKNOWN.CurrentQuality");
      this.enumPictureboxNodeUnknown.DataPathValid = true;
      this.enumPictureboxNodeUnknown.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumPictureboxNodeUnknown.LabelSettings.FixedText = "Additional Field Device detected";
      this.enumPictureboxNodeUnknown.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.Fixed;
      this.enumPictureboxNodeUnknown.LabelSettings.Width = 180;
      this.enumPictureboxNodeUnknown.Location = new System.Drawing.Point(24, 189);
      this.enumPictureboxNodeUnknown.Name = "enumPictureboxNodeUnknown";
      this.enumPictureboxNodeUnknown.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.enumPictureboxNodeUnknown.RootPathProvider = this.parameterSectionSystem;
      this.enumPictureboxNodeUnknown.Size = new System.Drawing.Size(560, 24);
      this.enumPictureboxNodeUnknown.TabIndex = 7;
      this.enumPictureboxNodeUnknown.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Active;
      // 
      // enumPictureboxNodeMissing
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxNodeMissing, true); // managed by tooltipProxy
      this.enumPictureboxNodeMissing.AutoSize = true;
      this.enumPictureboxNodeMissing.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.H1_NODE_MISSING.CurrentQuality");
      this.enumPictureboxNodeMissing.DataPathValid = true;
      this.enumPictureboxNodeMissing.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumPictureboxNodeMissing.LabelSettings.FixedText = "Configured Field Device missing";
      this.enumPictureboxNodeMissing.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.Fixed;
      this.enumPictureboxNodeMissing.LabelSettings.Width = 180;
      this.enumPictureboxNodeMissing.Location = new System.Drawing.Point(24, 165);
      this.enumPictureboxNodeMissing.Name = "enumPictureboxNodeMissing";
      this.enumPictureboxNodeMissing.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.enumPictureboxNodeMissing.RootPathProvider = this.parameterSectionSystem;
      this.enumPictureboxNodeMissing.Size = new System.Drawing.Size(560, 24);
      this.enumPictureboxNodeMissing.TabIndex = 6;
      this.enumPictureboxNodeMissing.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Active;
      // 
      // enumPictureboxTrunkAlarm
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxTrunkAlarm, true); // managed by tooltipProxy
      this.enumPictureboxTrunkAlarm.AutoSize = true;
      this.enumPictureboxTrunkAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.H1_TRUNKALARM.Quality.CurrentQuality");
      this.enumPictureboxTrunkAlarm.DataPathValid = true;
      this.enumPictureboxTrunkAlarm.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumPictureboxTrunkAlarm.LabelSettings.FixedText = "Trunk Alarm";
      this.enumPictureboxTrunkAlarm.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.Fixed;
      this.enumPictureboxTrunkAlarm.LabelSettings.Width = 180;
      this.enumPictureboxTrunkAlarm.Location = new System.Drawing.Point(24, 141);
      this.enumPictureboxTrunkAlarm.Name = "enumPictureboxTrunkAlarm";
      this.enumPictureboxTrunkAlarm.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.enumPictureboxTrunkAlarm.RootPathProvider = this.parameterSectionSystem;
      this.enumPictureboxTrunkAlarm.Size = new System.Drawing.Size(560, 24);
      this.enumPictureboxTrunkAlarm.TabIndex = 5;
      // 
      // standardControlTemplateModuleB
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.standardControlTemplateModuleB, true); // managed by tooltipProxy
      this.standardControlTemplateModuleB.AutoHide = true;
      this.standardControlTemplateModuleB.AutoSize = true;
      this.standardControlTemplateModuleB.Controls.Add(this.advancedPanelModuleB);
      this.standardControlTemplateModuleB.DataPathValid = true;
      this.standardControlTemplateModuleB.Dock = System.Windows.Forms.DockStyle.Top;
      this.standardControlTemplateModuleB.LabelSettings.FixedText = "Module B";
      this.standardControlTemplateModuleB.LabelSettings.Width = 180;
      this.standardControlTemplateModuleB.Location = new System.Drawing.Point(24, 117);
      this.standardControlTemplateModuleB.Name = "standardControlTemplateModuleB";
      this.standardControlTemplateModuleB.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.standardControlTemplateModuleB.ResourceManagerProvider = this.resourceManagerProvider;
      this.standardControlTemplateModuleB.RootPathProvider = this.parameterSectionSystem;
      this.standardControlTemplateModuleB.Size = new System.Drawing.Size(560, 24);
      this.standardControlTemplateModuleB.TabIndex = 4;
      // 
      // advancedPanelModuleB
      // 
      this.advancedPanelModuleB.AutoHide = true;
      this.advancedPanelModuleB.AutoSize = true;
      this.advancedPanelModuleB.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalOnly;
      this.advancedPanelModuleB.Controls.Add(this.universalLabelModuleBType);
      this.advancedPanelModuleB.Controls.Add(this.enumPictureboxModuleBStatus);
      this.advancedPanelModuleB.Dock = System.Windows.Forms.DockStyle.Top;
      this.advancedPanelModuleB.Location = new System.Drawing.Point(212, 0);
      this.advancedPanelModuleB.Name = "advancedPanelModuleB";
      this.advancedPanelModuleB.Size = new System.Drawing.Size(348, 16);
      this.advancedPanelModuleB.TabIndex = 0;
      // 
      // universalLabelModuleBType
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelModuleBType, true); // managed by tooltipProxy
      this.universalLabelModuleBType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.universalLabelModuleBType.AutoSize = true;
      this.universalLabelModuleBType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.ModuleB.D_H1_MODULE_TYPE_B");
      this.universalLabelModuleBType.DataPathValid = true;
      this.universalLabelModuleBType.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer32;
      this.universalLabelModuleBType.LabelOptions.Size = new System.Drawing.Size(322, 13);
      this.universalLabelModuleBType.LabelSettings.Visible = false;
      this.universalLabelModuleBType.Location = new System.Drawing.Point(24, 0);
      this.universalLabelModuleBType.Name = "universalLabelModuleBType";
      this.universalLabelModuleBType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.DoVisibleDoUnavailable;
      this.universalLabelModuleBType.RootPathProvider = this.standardControlTemplateModuleB;
      this.universalLabelModuleBType.Size = new System.Drawing.Size(322, 13);
      this.universalLabelModuleBType.StateSummarizer = this.standardControlTemplateModuleB;
      this.universalLabelModuleBType.TabIndex = 1;
      // 
      // enumPictureboxModuleBStatus
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxModuleBStatus, true); // managed by tooltipProxy
      this.enumPictureboxModuleBStatus.AutoSize = true;
      this.enumPictureboxModuleBStatus.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.ModuleB.Quality.CurrentQuality");
      this.enumPictureboxModuleBStatus.DataPathValid = true;
      this.enumPictureboxModuleBStatus.LabelSettings.Visible = false;
      this.enumPictureboxModuleBStatus.Location = new System.Drawing.Point(0, 0);
      this.enumPictureboxModuleBStatus.Name = "enumPictureboxModuleBStatus";
      this.enumPictureboxModuleBStatus.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.DoVisibleDoUnavailable;
      this.enumPictureboxModuleBStatus.RootPathProvider = this.standardControlTemplateModuleB;
      this.enumPictureboxModuleBStatus.Size = new System.Drawing.Size(24, 16);
      this.enumPictureboxModuleBStatus.StateSummarizer = this.standardControlTemplateModuleB;
      this.enumPictureboxModuleBStatus.TabIndex = 0;
      // 
      // standardControlTemplateModuleA
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.standardControlTemplateModuleA, true); // managed by tooltipProxy
      this.standardControlTemplateModuleA.AutoHide = true;
      this.standardControlTemplateModuleA.AutoSize = true;
      this.standardControlTemplateModuleA.Controls.Add(this.advancedPanelModuleA);
      this.standardControlTemplateModuleA.DataPathValid = true;
      this.standardControlTemplateModuleA.Dock = System.Windows.Forms.DockStyle.Top;
      this.standardControlTemplateModuleA.LabelSettings.FixedText = "Module A";
      this.standardControlTemplateModuleA.LabelSettings.Width = 180;
      this.standardControlTemplateModuleA.Location = new System.Drawing.Point(24, 93);
      this.standardControlTemplateModuleA.Name = "standardControlTemplateModuleA";
      this.standardControlTemplateModuleA.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.standardControlTemplateModuleA.ResourceManagerProvider = this.resourceManagerProvider;
      this.standardControlTemplateModuleA.RootPathProvider = this.parameterSectionSystem;
      this.standardControlTemplateModuleA.Size = new System.Drawing.Size(560, 24);
      this.standardControlTemplateModuleA.TabIndex = 3;
      // 
      // advancedPanelModuleA
      // 
      this.advancedPanelModuleA.AutoHide = true;
      this.advancedPanelModuleA.AutoSize = true;
      this.advancedPanelModuleA.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalOnly;
      this.advancedPanelModuleA.Controls.Add(this.universalLabelModuleAType);
      this.advancedPanelModuleA.Controls.Add(this.enumPictureboxModuleAStatus);
      this.advancedPanelModuleA.Dock = System.Windows.Forms.DockStyle.Top;
      this.advancedPanelModuleA.Location = new System.Drawing.Point(212, 0);
      this.advancedPanelModuleA.Name = "advancedPanelModuleA";
      this.advancedPanelModuleA.Size = new System.Drawing.Size(348, 16);
      this.advancedPanelModuleA.TabIndex = 0;
      // 
      // universalLabelModuleAType
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelModuleAType, true); // managed by tooltipProxy
      this.universalLabelModuleAType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.universalLabelModuleAType.AutoSize = true;
      this.universalLabelModuleAType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.ModuleA.D_H1_MODULE_TYPE_A");
      this.universalLabelModuleAType.DataPathValid = true;
      this.universalLabelModuleAType.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer32;
      this.universalLabelModuleAType.LabelOptions.Size = new System.Drawing.Size(322, 13);
      this.universalLabelModuleAType.LabelSettings.Visible = false;
      this.universalLabelModuleAType.Location = new System.Drawing.Point(24, 0);
      this.universalLabelModuleAType.Name = "universalLabelModuleAType";
      this.universalLabelModuleAType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.DoVisibleDoUnavailable;
      this.universalLabelModuleAType.RootPathProvider = this.standardControlTemplateModuleA;
      this.universalLabelModuleAType.Size = new System.Drawing.Size(322, 13);
      this.universalLabelModuleAType.StateSummarizer = this.standardControlTemplateModuleA;
      this.universalLabelModuleAType.TabIndex = 1;
      // 
      // enumPictureboxModuleAStatus
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxModuleAStatus, true); // managed by tooltipProxy
      this.enumPictureboxModuleAStatus.AutoSize = true;
      this.enumPictureboxModuleAStatus.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.ModuleA.Quality.CurrentQuality");
      this.enumPictureboxModuleAStatus.DataPathValid = true;
      this.enumPictureboxModuleAStatus.LabelSettings.Visible = false;
      this.enumPictureboxModuleAStatus.Location = new System.Drawing.Point(0, 0);
      this.enumPictureboxModuleAStatus.Name = "enumPictureboxModuleAStatus";
      this.enumPictureboxModuleAStatus.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.DoVisibleDoUnavailable;
      this.enumPictureboxModuleAStatus.RootPathProvider = this.standardControlTemplateModuleA;
      this.enumPictureboxModuleAStatus.Size = new System.Drawing.Size(24, 16);
      this.enumPictureboxModuleAStatus.StateSummarizer = this.standardControlTemplateModuleA;
      this.enumPictureboxModuleAStatus.TabIndex = 0;
      // 
      // standardControlTemplateBoardType
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.standardControlTemplateBoardType, true); // managed by tooltipProxy
      this.standardControlTemplateBoardType.AutoHide = true;
      this.standardControlTemplateBoardType.AutoSize = true;
      this.standardControlTemplateBoardType.Controls.Add(this.advancedPanelBoardType);
      this.standardControlTemplateBoardType.DataPathValid = true;
      this.standardControlTemplateBoardType.Dock = System.Windows.Forms.DockStyle.Top;
      this.standardControlTemplateBoardType.LabelSettings.FixedText = "Board Type";
      this.standardControlTemplateBoardType.LabelSettings.Width = 180;
      this.standardControlTemplateBoardType.Location = new System.Drawing.Point(24, 69);
      this.standardControlTemplateBoardType.Name = "standardControlTemplateBoardType";
      this.standardControlTemplateBoardType.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.standardControlTemplateBoardType.ResourceManagerProvider = this.resourceManagerProvider;
      this.standardControlTemplateBoardType.RootPathProvider = this.parameterSectionSystem;
      this.standardControlTemplateBoardType.Size = new System.Drawing.Size(560, 24);
      this.standardControlTemplateBoardType.TabIndex = 2;
      // 
      // advancedPanelBoardType
      // 
      this.advancedPanelBoardType.AutoHide = true;
      this.advancedPanelBoardType.AutoSize = true;
      this.advancedPanelBoardType.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalOnly;
      this.advancedPanelBoardType.Controls.Add(this.universalLabelBoardType);
      this.advancedPanelBoardType.Controls.Add(this.enumPictureboxBoardStatus);
      this.advancedPanelBoardType.Dock = System.Windows.Forms.DockStyle.Top;
      this.advancedPanelBoardType.Location = new System.Drawing.Point(212, 0);
      this.advancedPanelBoardType.Name = "advancedPanelBoardType";
      this.advancedPanelBoardType.Size = new System.Drawing.Size(348, 16);
      this.advancedPanelBoardType.TabIndex = 0;
      // 
      // universalLabelBoardType
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelBoardType, true); // managed by tooltipProxy
      this.universalLabelBoardType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.universalLabelBoardType.AutoSize = true;
      this.universalLabelBoardType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System.D_EXT_BOARD_TYPE");
      this.universalLabelBoardType.DataPathValid = true;
      this.universalLabelBoardType.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer32;
      this.universalLabelBoardType.LabelOptions.Size = new System.Drawing.Size(322, 13);
      this.universalLabelBoardType.LabelSettings.Visible = false;
      this.universalLabelBoardType.Location = new System.Drawing.Point(24, 0);
      this.universalLabelBoardType.Name = "universalLabelBoardType";
      this.universalLabelBoardType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.DoVisibleDoUnavailable;
      this.universalLabelBoardType.RootPathProvider = this.standardControlTemplateBoardType;
      this.universalLabelBoardType.Size = new System.Drawing.Size(322, 13);
      this.universalLabelBoardType.StateSummarizer = this.standardControlTemplateBoardType;
      this.universalLabelBoardType.TabIndex = 1;
      // 
      // enumPictureboxBoardStatus
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxBoardStatus, true); // managed by tooltipProxy
      this.enumPictureboxBoardStatus.AutoSize = true;
      this.enumPictureboxBoardStatus.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System.BoardQuality.CurrentQuality");
      this.enumPictureboxBoardStatus.DataPathValid = true;
      this.enumPictureboxBoardStatus.LabelSettings.Visible = false;
      this.enumPictureboxBoardStatus.Location = new System.Drawing.Point(0, 0);
      this.enumPictureboxBoardStatus.Name = "enumPictureboxBoardStatus";
      this.enumPictureboxBoardStatus.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.DoVisibleDoUnavailable;
      this.enumPictureboxBoardStatus.RootPathProvider = this.standardControlTemplateBoardType;
      this.enumPictureboxBoardStatus.Size = new System.Drawing.Size(24, 16);
      this.enumPictureboxBoardStatus.StateSummarizer = this.standardControlTemplateBoardType;
      this.enumPictureboxBoardStatus.TabIndex = 0;
      // 
      // enumPictureboxCommunicationActive
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxCommunicationActive, true); // managed by tooltipProxy
      this.enumPictureboxCommunicationActive.AutoSize = true;
      this.enumPictureboxCommunicationActive.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.H1_COMMUNICATION_ACTIVE.Quality.CurrentQuality");
      this.enumPictureboxCommunicationActive.DataPathValid = true;
      this.enumPictureboxCommunicationActive.Dock = System.Windows.Forms.DockStyle.Top;
      this.enumPictureboxCommunicationActive.LabelSettings.FixedText = "Communication Active";
      this.enumPictureboxCommunicationActive.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.Fixed;
      this.enumPictureboxCommunicationActive.LabelSettings.Width = 180;
      this.enumPictureboxCommunicationActive.Location = new System.Drawing.Point(24, 45);
      this.enumPictureboxCommunicationActive.Name = "enumPictureboxCommunicationActive";
      this.enumPictureboxCommunicationActive.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.enumPictureboxCommunicationActive.RootPathProvider = this.parameterSectionSystem;
      this.enumPictureboxCommunicationActive.Size = new System.Drawing.Size(560, 24);
      this.enumPictureboxCommunicationActive.TabIndex = 1;
      // 
      // universalLabelSegmentTag
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelSegmentTag, true); // managed by tooltipProxy
      this.universalLabelSegmentTag.AutoSize = true;
      this.universalLabelSegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.TAG");
      this.universalLabelSegmentTag.DataPathValid = true;
      this.universalLabelSegmentTag.Dock = System.Windows.Forms.DockStyle.Top;
      this.universalLabelSegmentTag.LabelOptions.Size = new System.Drawing.Size(348, 13);
      this.universalLabelSegmentTag.LabelSettings.Width = 180;
      this.universalLabelSegmentTag.Location = new System.Drawing.Point(24, 21);
      this.universalLabelSegmentTag.Name = "universalLabelSegmentTag";
      this.universalLabelSegmentTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.universalLabelSegmentTag.RootPathProvider = this.parameterSectionSystem;
      this.universalLabelSegmentTag.Size = new System.Drawing.Size(560, 24);
      this.universalLabelSegmentTag.TabIndex = 0;
      // 
      // SystemMeasurements
      // 
      this.Controls.Add(this.parameterSectionSystem);
      this.Name = "SystemMeasurements";
      this.Size = new System.Drawing.Size(600, 283);
      ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSystem)).EndInit();
      this.parameterSectionSystem.ResumeLayout(false);
      this.parameterSectionSystem.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxNodeUnknown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxNodeMissing)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxTrunkAlarm)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.standardControlTemplateModuleB)).EndInit();
      this.standardControlTemplateModuleB.ResumeLayout(false);
      this.standardControlTemplateModuleB.PerformLayout();
      this.advancedPanelModuleB.ResumeLayout(false);
      this.advancedPanelModuleB.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabelModuleBType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxModuleBStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.standardControlTemplateModuleA)).EndInit();
      this.standardControlTemplateModuleA.ResumeLayout(false);
      this.standardControlTemplateModuleA.PerformLayout();
      this.advancedPanelModuleA.ResumeLayout(false);
      this.advancedPanelModuleA.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabelModuleAType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxModuleAStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.standardControlTemplateBoardType)).EndInit();
      this.standardControlTemplateBoardType.ResumeLayout(false);
      this.standardControlTemplateBoardType.PerformLayout();
      this.advancedPanelBoardType.ResumeLayout(false);
      this.advancedPanelBoardType.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabelBoardType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxBoardStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxCommunicationActive)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.universalLabelSegmentTag)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    public SystemMeasurements()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      this.advancedPanelModuleA.AutoHideStaticControls.Add(this.enumPictureboxModuleAStatus);
      this.advancedPanelModuleB.AutoHideStaticControls.Add(this.enumPictureboxModuleBStatus);
      this.advancedPanelBoardType.AutoHideStaticControls.Add(this.enumPictureboxBoardStatus);
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      IResourceManager resourceManager = this.ResourceManager;
      this.resourceManagerProvider.SetResourceManager(resourceManager);

      switch (_mode)
      {
        case Mode.Standard:
          this.parameterSectionSystem.HeaderCaption.Text = resourceManager.GetString("Monitoring.Strings", "Section.System.Caption", "4f1d9f49-12f9-4583-bbee-4666dbc37379", "System and Motherboard Measurement", "Parameter Section Title when control is used for stationary device");
          break;
        case Mode.Mobile:
        default:
          this.parameterSectionSystem.HeaderCaption.Text = resourceManager.GetString("Monitoring.Strings", "Section.System.Caption.MobileMode", "462cd163-eb74-4b43-9381-231145a108bb", "Segment information", "Parameter Section Title when control is used for mobile devices");
          break;
      }

      this.enumPictureboxCommunicationActive.LabelSettings.FixedText = resourceManager.GetString("Monitoring.Strings", "SystemMeasurements.CommunicationActive.Label", "42ffe5c8-300b-4271-8b71-da60c71323eb", "Communication Active", "Monitored Bus communication status");
      this.enumPictureboxModuleAStatus.LabelSettings.FixedText = resourceManager.GetString("Monitoring.Strings", "SystemMeasurements.ModuleAStatus.Label", "119b782f-7ca3-4fb5-8bb5-f02e83aadde4", "Module A Status", "Module Failure Status for Module A");
      this.enumPictureboxModuleBStatus.LabelSettings.FixedText = resourceManager.GetString("Monitoring.Strings", "SystemMeasurements.ModuleBStatus.Label", "f26e8f4e-c94d-4308-a9db-05db681ee60e", "Module B Status", "Module Failure Status for Module B");
      this.standardControlTemplateModuleA.LabelSettings.FixedText = resourceManager.GetString("Monitoring.Strings", "SystemMeasurements.ModuleA.Label", "07f802f5-fc71-4652-85d6-bfc6d9ea0841", "Module A", "Module A Label");
      this.standardControlTemplateModuleB.LabelSettings.FixedText = resourceManager.GetString("Monitoring.Strings", "SystemMeasurements.ModuleB.Label", "b2d38413-03a9-47b7-816a-16e58b3670e0", "Module B", "Module B Label");
      this.enumPictureboxTrunkAlarm.LabelSettings.FixedText = resourceManager.GetString("Monitoring.Strings", "SystemMeasurements.TrunkAlarm.Label", "75616032-b8f1-4141-9117-a9817f863464", "Trunk Alarm", "Trunk alarm status");
      this.enumPictureboxNodeMissing.LabelSettings.FixedText = resourceManager.GetString("Monitoring.Strings", "SystemMeasurements.NodeMussing", "e16888a4-0c8b-485d-b871-f6c34c0be87c", "Configured Field Device missing", "Node missing");
      this.enumPictureboxNodeUnknown.LabelSettings.FixedText = resourceManager.GetString("Monitoring.Strings", "SystemMeasurements.NodeUnknown", "c80d6b1b-f5a8-4254-9cfd-7b2154375c90", "Additional Field Device detected", "Additional node detected");
    }
  }
}

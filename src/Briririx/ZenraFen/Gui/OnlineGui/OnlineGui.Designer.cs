using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;

namespace Briririx.ZenraFen.Gui.OnlineGui
{
  partial class OnlineGui
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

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
      this.components = new System.ComponentModel.Container();
      this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
      this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
      this.identificationAreaOnline1 = new Briririx.ZenraFen.Controls.IdentificationAreaOnline();
      this.taskPane = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
      this.expandoBlockMode = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
      this.modeBlockActual = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
      this.dataPathProviderModeBlock = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent(this.components);
      this.modeBlockSelector = new Briririx.ZenraFen.Controls.FFTargetModeSelector();
      this.expandoTreeNavigation = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
      this.treeViewAdmSelector = new Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline(this.components);
      this.splitter = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
      this.rootTBAdmSegment = new Briririx.ZenraFen.Controls.Online.TBAdmSegment();
      this.panelControls = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.rootFunctionBlock = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
      this.advancedPanel3 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.functionBlock = new Briririx.ZenraFen.Controls.Online.FunctionBlock();
      this.rootOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
      this.rootOverviewPanel = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.panelBlockOverviewControls = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.buttonConfigureAdmModes = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
      this.blockOverview = new Briririx.ZenraFen.Controls.Online.BlockOverview();
      this.rootAdmTransducerBlock = new Briririx.ZenraFen.Controls.Online.TBAdmOverview();
      this.rootFBMDO = new Briririx.ZenraFen.Controls.Online.FBMDO();
      this.rootFBMAI = new Briririx.ZenraFen.Controls.Online.FBMAI();
      this.rootFBMDI = new Briririx.ZenraFen.Controls.Online.FBMDI();
      this.rootTBIO = new Briririx.ZenraFen.Controls.Online.TBIO();
      this.rootFBDI = new Briririx.ZenraFen.Controls.Online.FBDI();
      this.rootTBAdmSystem = new Briririx.ZenraFen.Controls.Online.TBAdmSystem();
      this.rootResourceBlock = new Briririx.ZenraFen.Controls.Online.ResourceBlock();
      this.panelIdentificationArea.SuspendLayout();
      this.panelContent.SuspendLayout();
      this.panelActionArea.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.taskPane)).BeginInit();
      this.taskPane.SuspendLayout();
      this.expandoBlockMode.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.modeBlockActual)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataPathProviderModeBlock)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.modeBlockSelector)).BeginInit();
      this.expandoTreeNavigation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootTBAdmSegment)).BeginInit();
      this.panelControls.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rootFunctionBlock)).BeginInit();
      this.rootFunctionBlock.SuspendLayout();
      this.advancedPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.functionBlock)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootOverview)).BeginInit();
      this.rootOverview.SuspendLayout();
      this.rootOverviewPanel.SuspendLayout();
      this.panelBlockOverviewControls.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.buttonConfigureAdmModes)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.blockOverview)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootAdmTransducerBlock)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFBMDO)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFBMAI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFBMDI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootTBIO)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFBDI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootTBAdmSystem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootResourceBlock)).BeginInit();
      this.SuspendLayout();
      // 
      // guiManager
      // 
      this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Online;
      // 
      // interactionManager
      // 
      this.interactionManager.DefaultControl = this.actionArea;
      // 
      // panelIdentificationArea
      // 
      this.panelIdentificationArea.AutoSize = true;
      this.panelIdentificationArea.Controls.Add(this.identificationAreaOnline1);
      this.panelIdentificationArea.Size = new System.Drawing.Size(1048, 71);
      // 
      // panelUserToolbar
      // 
      this.panelUserToolbar.Size = new System.Drawing.Size(959, 25);
      // 
      // panelContent
      // 
      this.panelContent.Controls.Add(this.panelControls);
      this.panelContent.Controls.Add(this.splitter);
      this.panelContent.Controls.Add(this.taskPane);
      this.panelContent.Location = new System.Drawing.Point(0, 106);
      this.panelContent.Size = new System.Drawing.Size(1048, 506);
      // 
      // panelActionArea
      // 
      this.panelActionArea.AutoSize = true;
      this.panelActionArea.Controls.Add(this.actionArea);
      this.panelActionArea.Location = new System.Drawing.Point(0, 612);
      this.panelActionArea.Size = new System.Drawing.Size(1048, 45);
      // 
      // actionArea
      // 
      this.actionArea.ButtonSet = ((PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet)((PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Ok | PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Cancel) | PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Apply));
      this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
      this.actionArea.CancelButton = PrireLin.Frameworks.GUIBase.SessionAction.Cancel;
      this.actionArea.DefaultButton = PrireLin.Frameworks.GUIBase.SessionAction.Ok;
      this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
      this.actionArea.Location = new System.Drawing.Point(0, 0);
      this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
      this.actionArea.Name = "actionArea";
      this.actionArea.Size = new System.Drawing.Size(1048, 45);
      this.actionArea.TabIndex = 0;
      // 
      // dtmFunctionController
      // 
      this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
      // 
      // identificationAreaOnline1
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOnline1, true);
      this.identificationAreaOnline1.AutoSize = true;
      this.identificationAreaOnline1.BackColor = System.Drawing.Color.White;
      this.identificationAreaOnline1.Dock = System.Windows.Forms.DockStyle.Top;
      this.identificationAreaOnline1.Location = new System.Drawing.Point(0, 0);
      this.guiManager.SetManagedByGuiFramework(this.identificationAreaOnline1, true);
      this.identificationAreaOnline1.Name = "identificationAreaOnline1";
      this.identificationAreaOnline1.Size = new System.Drawing.Size(1048, 71);
      this.identificationAreaOnline1.TabIndex = 0;
      // 
      // taskPane
      // 
      this.taskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
      this.taskPane.Dock = System.Windows.Forms.DockStyle.Left;
      this.taskPane.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoBlockMode,
            this.expandoTreeNavigation});
      this.taskPane.Location = new System.Drawing.Point(0, 0);
      this.taskPane.Name = "taskPane";
      this.taskPane.Size = new System.Drawing.Size(208, 504);
      this.taskPane.TabIndex = 10;
      this.taskPane.Text = "taskPane";
      // 
      // expandoBlockMode
      // 
      this.expandoBlockMode.Animated = false;
      this.expandoBlockMode.AutoLayout = true;
      this.expandoBlockMode.Items.AddRange(new System.Windows.Forms.Control[] {
            this.modeBlockActual,
            this.modeBlockSelector});
      this.expandoBlockMode.Location = new System.Drawing.Point(12, 12);
      this.expandoBlockMode.Name = "expandoBlockMode";
      this.expandoBlockMode.Size = new System.Drawing.Size(184, 92);
      this.expandoBlockMode.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.AutoHeight;
      this.expandoBlockMode.TabIndex = 1;
      this.expandoBlockMode.Text = "Block Mode";
      // 
      // modeBlockActual
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.modeBlockActual, true);
      this.modeBlockActual.AutoSize = true;
      this.modeBlockActual.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.ACTUAL");
      this.modeBlockActual.DataPathValid = true;
      this.modeBlockActual.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.BitEnumeration;
      this.modeBlockActual.Dock = System.Windows.Forms.DockStyle.Top;
      this.modeBlockActual.LabelOptions.Size = new System.Drawing.Size(76, 13);
      this.modeBlockActual.LabelSettings.Width = 50;
      this.modeBlockActual.Location = new System.Drawing.Point(13, 33);
      this.guiManager.SetManagedByGuiFramework(this.modeBlockActual, true);
      this.modeBlockActual.Name = "modeBlockActual";
      this.modeBlockActual.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
      this.modeBlockActual.RootPathProvider = this.dataPathProviderModeBlock;
      this.modeBlockActual.Size = new System.Drawing.Size(158, 20);
      this.modeBlockActual.TabIndex = 3;
      // 
      // modeBlockSelector
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.modeBlockSelector, true);
      this.modeBlockSelector.AutoSize = true;
      this.modeBlockSelector.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.TARGET");
      this.modeBlockSelector.DataPathValid = true;
      this.modeBlockSelector.Dock = System.Windows.Forms.DockStyle.Top;
      this.modeBlockSelector.GroupOptions.Size = new System.Drawing.Size(76, 0);
      this.modeBlockSelector.KeepSizeWhenNotSubscribed = true;
      this.modeBlockSelector.LabelSettings.Width = 50;
      this.modeBlockSelector.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
      this.modeBlockSelector.Location = new System.Drawing.Point(13, 57);
      this.guiManager.SetManagedByGuiFramework(this.modeBlockSelector, true);
      this.modeBlockSelector.Name = "modeBlockSelector";
      this.modeBlockSelector.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
      this.modeBlockSelector.RootPathProvider = this.dataPathProviderModeBlock;
      this.modeBlockSelector.Size = new System.Drawing.Size(158, 24);
      this.modeBlockSelector.TabIndex = 4;
      // 
      // expandoTreeNavigation
      // 
      this.expandoTreeNavigation.AutoLayout = true;
      this.expandoTreeNavigation.CustomSettings.SpecialPadding = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Padding(1, 1, 1, 1);
      this.expandoTreeNavigation.Items.AddRange(new System.Windows.Forms.Control[] {
            this.treeViewAdmSelector});
      this.expandoTreeNavigation.Location = new System.Drawing.Point(12, 116);
      this.expandoTreeNavigation.Name = "expandoTreeNavigation";
      this.expandoTreeNavigation.Size = new System.Drawing.Size(184, 376);
      this.expandoTreeNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Fill;
      this.expandoTreeNavigation.SpecialGroup = true;
      this.expandoTreeNavigation.TabIndex = 0;
      this.expandoTreeNavigation.Text = "Device Navigation";
      // 
      // treeViewAdmSelector
      // 
      this.treeViewAdmSelector.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeViewAdmSelector.Enabled = false;
      this.treeViewAdmSelector.EnsureUnmodifiedSessionOnSwitch = true;
      this.treeViewAdmSelector.Location = new System.Drawing.Point(3, 25);
      this.guiManager.SetManagedByGuiFramework(this.treeViewAdmSelector, true);
      this.treeViewAdmSelector.Name = "treeViewAdmSelector";
      this.treeViewAdmSelector.Size = new System.Drawing.Size(178, 348);
      this.treeViewAdmSelector.TabIndex = 0;
      this.treeViewAdmSelector.TemplateFilter = null;
      this.treeViewAdmSelector.VT.InheritNodeDisabledState = true;
      this.treeViewAdmSelector.VT.NodePropertyChanged += new PrireLin.Components.GUI.NativeControls.VirtualTreeview.VirtualTreeNodePropertyChangedEventHandler(this.VT_NodePropertyChanged);
      this.treeViewAdmSelector.SelectedItemChanged += new System.EventHandler(this.treeViewAdmSelector_SelectedItemChanged);
      // 
      // splitter
      // 
      this.splitter.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Flat;
      this.splitter.Location = new System.Drawing.Point(208, 0);
      this.splitter.Name = "splitter";
      this.splitter.ShowArrows = true;
      this.splitter.Size = new System.Drawing.Size(5, 504);
      this.splitter.TabIndex = 12;
      this.splitter.TabStop = false;
      // 
      // rootTBAdmSegment
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootTBAdmSegment, true);
      this.rootTBAdmSegment.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootTBAdmSegment.Location = new System.Drawing.Point(0, 360);
      this.guiManager.SetManagedByGuiFramework(this.rootTBAdmSegment, true);
      this.rootTBAdmSegment.Name = "rootTBAdmSegment";
      this.rootTBAdmSegment.Size = new System.Drawing.Size(816, 200);
      this.rootTBAdmSegment.TabIndex = 13;
      // 
      // panelControls
      // 
      this.panelControls.AutoScroll = true;
      this.panelControls.Controls.Add(this.rootFunctionBlock);
      this.panelControls.Controls.Add(this.rootOverview);
      this.panelControls.Controls.Add(this.rootAdmTransducerBlock);
      this.panelControls.Controls.Add(this.rootFBMDO);
      this.panelControls.Controls.Add(this.rootFBMAI);
      this.panelControls.Controls.Add(this.rootFBMDI);
      this.panelControls.Controls.Add(this.rootTBIO);
      this.panelControls.Controls.Add(this.rootFBDI);
      this.panelControls.Controls.Add(this.rootTBAdmSegment);
      this.panelControls.Controls.Add(this.rootTBAdmSystem);
      this.panelControls.Controls.Add(this.rootResourceBlock);
      this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControls.Location = new System.Drawing.Point(213, 0);
      this.panelControls.Name = "panelControls";
      this.panelControls.Size = new System.Drawing.Size(833, 504);
      this.panelControls.TabIndex = 14;
      // 
      // rootFunctionBlock
      // 
      this.rootFunctionBlock.AutoScroll = true;
      this.rootFunctionBlock.Controls.Add(this.advancedPanel3);
      this.rootFunctionBlock.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootFunctionBlock.Location = new System.Drawing.Point(0, 2419);
      this.rootFunctionBlock.Name = "rootFunctionBlock";
      this.rootFunctionBlock.Size = new System.Drawing.Size(816, 301);
      this.rootFunctionBlock.TabIndex = 30;
      // 
      // advancedPanel3
      // 
      this.advancedPanel3.AutoSize = true;
      this.advancedPanel3.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.advancedPanel3.Controls.Add(this.functionBlock);
      this.advancedPanel3.Location = new System.Drawing.Point(8, 8);
      this.advancedPanel3.Name = "advancedPanel3";
      this.advancedPanel3.Size = new System.Drawing.Size(600, 183);
      this.advancedPanel3.TabIndex = 0;
      // 
      // functionBlock
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.functionBlock, true);
      this.functionBlock.AutoScroll = true;
      this.functionBlock.AutoSize = true;
      this.functionBlock.DataPathValid = true;
      this.functionBlock.Dock = System.Windows.Forms.DockStyle.Top;
      this.functionBlock.Location = new System.Drawing.Point(0, 0);
      this.guiManager.SetManagedByGuiFramework(this.functionBlock, true);
      this.functionBlock.Name = "functionBlock";
      this.functionBlock.RootPathProvider = this.rootFunctionBlock;
      this.functionBlock.Size = new System.Drawing.Size(600, 183);
      this.functionBlock.TabIndex = 28;
      this.functionBlock.TreeView = null;
      // 
      // rootOverview
      // 
      this.rootOverview.AutoScroll = true;
      this.rootOverview.Controls.Add(this.rootOverviewPanel);
      this.rootOverview.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootOverview.Location = new System.Drawing.Point(0, 1833);
      this.rootOverview.Name = "rootOverview";
      this.rootOverview.Size = new System.Drawing.Size(816, 586);
      this.rootOverview.TabIndex = 29;
      // 
      // rootOverviewPanel
      // 
      this.rootOverviewPanel.AutoSize = true;
      this.rootOverviewPanel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.rootOverviewPanel.Controls.Add(this.panelBlockOverviewControls);
      this.rootOverviewPanel.Controls.Add(this.blockOverview);
      this.rootOverviewPanel.Location = new System.Drawing.Point(8, 8);
      this.rootOverviewPanel.Name = "rootOverviewPanel";
      this.rootOverviewPanel.Size = new System.Drawing.Size(608, 525);
      this.rootOverviewPanel.TabIndex = 32;
      // 
      // panelBlockOverviewControls
      // 
      this.panelBlockOverviewControls.AutoSize = true;
      this.panelBlockOverviewControls.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.panelBlockOverviewControls.Controls.Add(this.buttonConfigureAdmModes);
      this.panelBlockOverviewControls.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelBlockOverviewControls.Location = new System.Drawing.Point(0, 494);
      this.panelBlockOverviewControls.Name = "panelBlockOverviewControls";
      this.panelBlockOverviewControls.Size = new System.Drawing.Size(608, 31);
      this.panelBlockOverviewControls.TabIndex = 32;
      // 
      // buttonConfigureAdmModes
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.buttonConfigureAdmModes, true);
      this.buttonConfigureAdmModes.AutoSize = true;
      this.buttonConfigureAdmModes.ButtonOptions.FixedText = "Execute";
      this.buttonConfigureAdmModes.ButtonOptions.Size = new System.Drawing.Size(344, 23);
      this.buttonConfigureAdmModes.ButtonOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Fixed;
      this.buttonConfigureAdmModes.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.ConfigureADMModesCommand");
      this.buttonConfigureAdmModes.DataPathValid = true;
      this.buttonConfigureAdmModes.Dock = System.Windows.Forms.DockStyle.Top;
      this.buttonConfigureAdmModes.LabelSettings.Width = 200;
      this.buttonConfigureAdmModes.Location = new System.Drawing.Point(16, 0);
      this.guiManager.SetManagedByGuiFramework(this.buttonConfigureAdmModes, true);
      this.buttonConfigureAdmModes.Margin = new System.Windows.Forms.Padding(24, 0, 16, 8);
      this.buttonConfigureAdmModes.Name = "buttonConfigureAdmModes";
      this.buttonConfigureAdmModes.RootPathProvider = this.rootOverview;
      this.buttonConfigureAdmModes.Size = new System.Drawing.Size(576, 23);
      this.buttonConfigureAdmModes.TabIndex = 9;
      // 
      // blockOverview
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.blockOverview, true);
      this.blockOverview.AutoSize = true;
      this.blockOverview.DataPathValid = true;
      this.blockOverview.Dock = System.Windows.Forms.DockStyle.Top;
      this.blockOverview.Location = new System.Drawing.Point(0, 0);
      this.guiManager.SetManagedByGuiFramework(this.blockOverview, true);
      this.blockOverview.Name = "blockOverview";
      this.blockOverview.RootPathProvider = this.rootOverview;
      this.blockOverview.Size = new System.Drawing.Size(608, 494);
      this.blockOverview.TabIndex = 33;
      this.blockOverview.TreeView = null;
      // 
      // rootAdmTransducerBlock
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootAdmTransducerBlock, true);
      this.rootAdmTransducerBlock.AutoScroll = true;
      this.rootAdmTransducerBlock.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootAdmTransducerBlock.Location = new System.Drawing.Point(0, 1460);
      this.guiManager.SetManagedByGuiFramework(this.rootAdmTransducerBlock, true);
      this.rootAdmTransducerBlock.Name = "rootAdmTransducerBlock";
      this.rootAdmTransducerBlock.Size = new System.Drawing.Size(816, 373);
      this.rootAdmTransducerBlock.TabIndex = 27;
      this.rootAdmTransducerBlock.TreeView = null;
      // 
      // rootFBMDO
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootFBMDO, true);
      this.rootFBMDO.AutoScroll = true;
      this.rootFBMDO.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootFBMDO.Location = new System.Drawing.Point(0, 1280);
      this.guiManager.SetManagedByGuiFramework(this.rootFBMDO, true);
      this.rootFBMDO.Name = "rootFBMDO";
      this.rootFBMDO.Size = new System.Drawing.Size(816, 180);
      this.rootFBMDO.TabIndex = 25;
      // 
      // rootFBMAI
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootFBMAI, true);
      this.rootFBMAI.AutoScroll = true;
      this.rootFBMAI.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootFBMAI.Location = new System.Drawing.Point(0, 1100);
      this.guiManager.SetManagedByGuiFramework(this.rootFBMAI, true);
      this.rootFBMAI.Name = "rootFBMAI";
      this.rootFBMAI.Size = new System.Drawing.Size(816, 180);
      this.rootFBMAI.TabIndex = 24;
      // 
      // rootFBMDI
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootFBMDI, true);
      this.rootFBMDI.AutoScroll = true;
      this.rootFBMDI.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootFBMDI.Location = new System.Drawing.Point(0, 920);
      this.guiManager.SetManagedByGuiFramework(this.rootFBMDI, true);
      this.rootFBMDI.Name = "rootFBMDI";
      this.rootFBMDI.Size = new System.Drawing.Size(816, 180);
      this.rootFBMDI.TabIndex = 23;
      // 
      // rootTBIO
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootTBIO, true);
      this.rootTBIO.AutoScroll = true;
      this.rootTBIO.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootTBIO.Location = new System.Drawing.Point(0, 740);
      this.guiManager.SetManagedByGuiFramework(this.rootTBIO, true);
      this.rootTBIO.Name = "rootTBIO";
      this.rootTBIO.Size = new System.Drawing.Size(816, 180);
      this.rootTBIO.TabIndex = 22;
      // 
      // rootFBDI
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootFBDI, true);
      this.rootFBDI.AutoScroll = true;
      this.rootFBDI.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootFBDI.Location = new System.Drawing.Point(0, 560);
      this.guiManager.SetManagedByGuiFramework(this.rootFBDI, true);
      this.rootFBDI.Name = "rootFBDI";
      this.rootFBDI.Size = new System.Drawing.Size(816, 180);
      this.rootFBDI.TabIndex = 21;
      // 
      // rootTBAdmSystem
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootTBAdmSystem, true);
      this.rootTBAdmSystem.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootTBAdmSystem.Location = new System.Drawing.Point(0, 152);
      this.guiManager.SetManagedByGuiFramework(this.rootTBAdmSystem, true);
      this.rootTBAdmSystem.Name = "rootTBAdmSystem";
      this.rootTBAdmSystem.Size = new System.Drawing.Size(816, 208);
      this.rootTBAdmSystem.TabIndex = 19;
      // 
      // rootResourceBlock
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootResourceBlock, true);
      this.rootResourceBlock.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootResourceBlock.Location = new System.Drawing.Point(0, 0);
      this.guiManager.SetManagedByGuiFramework(this.rootResourceBlock, true);
      this.rootResourceBlock.Name = "rootResourceBlock";
      this.rootResourceBlock.Size = new System.Drawing.Size(816, 152);
      this.rootResourceBlock.TabIndex = 20;
      // 
      // OnlineGui
      // 
      this.Name = "OnlineGui";
      this.Size = new System.Drawing.Size(1048, 680);
      this.panelIdentificationArea.ResumeLayout(false);
      this.panelIdentificationArea.PerformLayout();
      this.panelContent.ResumeLayout(false);
      this.panelActionArea.ResumeLayout(false);
      this.panelActionArea.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.taskPane)).EndInit();
      this.taskPane.ResumeLayout(false);
      this.expandoBlockMode.ResumeLayout(false);
      this.expandoBlockMode.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.modeBlockActual)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataPathProviderModeBlock)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.modeBlockSelector)).EndInit();
      this.expandoTreeNavigation.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootTBAdmSegment)).EndInit();
      this.panelControls.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.rootFunctionBlock)).EndInit();
      this.rootFunctionBlock.ResumeLayout(false);
      this.rootFunctionBlock.PerformLayout();
      this.advancedPanel3.ResumeLayout(false);
      this.advancedPanel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.functionBlock)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootOverview)).EndInit();
      this.rootOverview.ResumeLayout(false);
      this.rootOverview.PerformLayout();
      this.rootOverviewPanel.ResumeLayout(false);
      this.rootOverviewPanel.PerformLayout();
      this.panelBlockOverviewControls.ResumeLayout(false);
      this.panelBlockOverviewControls.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.buttonConfigureAdmModes)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.blockOverview)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootAdmTransducerBlock)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFBMDO)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFBMAI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFBMDI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootTBIO)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFBDI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootTBAdmSystem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootResourceBlock)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private Briririx.ZenraFen.Controls.IdentificationAreaOnline identificationAreaOnline1;
    private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
    private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskPane;
    private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoTreeNavigation;
    private Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline treeViewAdmSelector;
    private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitter;
    private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoBlockMode;
    private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel modeBlockActual;
    private Briririx.ZenraFen.Controls.FFTargetModeSelector modeBlockSelector;
    private Briririx.ZenraFen.Controls.Online.TBAdmSegment rootTBAdmSegment;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelControls;
    private Briririx.ZenraFen.Controls.Online.FBMDO rootFBMDO;
    private Briririx.ZenraFen.Controls.Online.FBMAI rootFBMAI;
    private Briririx.ZenraFen.Controls.Online.FBMDI rootFBMDI;
    private Briririx.ZenraFen.Controls.Online.TBIO rootTBIO;
    private Briririx.ZenraFen.Controls.Online.FBDI rootFBDI;
    private Briririx.ZenraFen.Controls.Online.TBAdmSystem rootTBAdmSystem;
    private Briririx.ZenraFen.Controls.Online.ResourceBlock rootResourceBlock;
    private Briririx.ZenraFen.Controls.Online.TBAdmOverview rootAdmTransducerBlock;
    private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootOverview;
    private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootFunctionBlock;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel rootOverviewPanel;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelBlockOverviewControls;
    private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton buttonConfigureAdmModes;
    private Briririx.ZenraFen.Controls.Online.BlockOverview blockOverview;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanel3;
    private Briririx.ZenraFen.Controls.Online.FunctionBlock functionBlock;
    private PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent dataPathProviderModeBlock;
  }
}

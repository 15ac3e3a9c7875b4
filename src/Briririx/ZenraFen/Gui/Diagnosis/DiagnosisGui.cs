/*
 * Builds an online diagnosis form with a navigation tree on the left and a stack of detail
 * controls on the right. Only the detail control that matches the selected tree node gets a data
 * path and is shown. The constructor hides the detail controls and links the overview to the tree.
 * The framework's Initialized event then runs the selection handler once. That handler picks a
 * target control from the node's NavigationLevel, builds a DataPath from the node's DataPath
 * property, and clears and hides every other control while observer registration is suspended.
 */
namespace Briririx.ZenraFen.Gui.Diagnosis {
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Windows.Forms;
  using BrinoLin.Infrastructure.Localization;
  using Briririx.ZenraFen.Controls;
  using PrireLin.Components.GUI.NativeControls;
  using PrireLin.Components.GUI.NativeControls.BaseControls;
  using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
  using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
  using PrireLin.Frameworks.GUIBase;
  using PrireLin.Frameworks.GUIBase.BaseControls;  
  using DeviceNavigation = Briririx.ZenraFen.Controls.DeviceNavigation;
  using PrireLin.Frameworks.GUIBase.StandardControls;

  /// <summary>
  /// The GUI for online access of the Diagnosis stuff of one ZENRAFEN
  /// </summary>
  public class DiagnosisGui : DgwBaseForm {

    /// <summary>
    /// Created in InitializeComponent, passed to the navigation tree, and disposed together with
    /// the form.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    IdentificationAreaOnline identificationAreaOnline1;
    TaskPane                                          taskPane;
    CollapsibleSplitter                               splitter;
    AdvancedPanel                                     panelControls;
    PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
    Expando                                           expandoNavigation;
    DeviceNavigation.ZenraFenNavigationTreeviewOnline    treeViewNavigation;
    AdvancedPanel panel;
    /// <summary>
    /// Detail controls docked at the top of panel. The selection handler gives each one its data
    /// path and valid flag, and shows or hides those that are ManagedControlContainerBase.
    /// </summary>
    private Overview                                  rootOverview;
    private DetailsFB                                 rootFB;
    private DetailsIOTB                               rootIOTB;
    /// <summary>
    /// Unlike the other detail controls, this one is docked Fill directly in panelContent, so the
    /// panel visibility check in the selection handler does not count it.
    /// </summary>
    private DetailsRESB                               rootRESB;
    private Briririx.ZenraFen.Controls.Online.TBAdmSegmentDetails rootADMTBSegment;
    private DetailsAdmSystem                          rootADMTBSystem;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing && (components != null) ) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
      this.identificationAreaOnline1 = new Briririx.ZenraFen.Controls.IdentificationAreaOnline();
      this.taskPane = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
      this.expandoNavigation = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
      this.treeViewNavigation = new Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline(this.components);
      this.splitter = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
      this.panelControls = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.panel = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.rootOverview = new Briririx.ZenraFen.Gui.Diagnosis.Overview();
      this.rootFB = new Briririx.ZenraFen.Gui.Diagnosis.DetailsFB();
      this.rootIOTB = new Briririx.ZenraFen.Gui.Diagnosis.DetailsIOTB();
      this.rootADMTBSegment = new Briririx.ZenraFen.Controls.Online.TBAdmSegmentDetails();
      this.rootADMTBSystem = new Briririx.ZenraFen.Gui.Diagnosis.DetailsAdmSystem();
      this.rootRESB = new Briririx.ZenraFen.Gui.Diagnosis.DetailsRESB();
      this.panelIdentificationArea.SuspendLayout();
      this.panelContent.SuspendLayout();
      this.panelActionArea.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.taskPane)).BeginInit();
      this.taskPane.SuspendLayout();
      this.expandoNavigation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.treeViewNavigation)).BeginInit();
      this.panelControls.SuspendLayout();
      this.panel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rootOverview)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFB)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootIOTB)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootADMTBSegment)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootADMTBSystem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootRESB)).BeginInit();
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
      // messageArea
      // 
      this.messageArea.Size = new System.Drawing.Size(957, 9);
      // 
      // panelIdentificationArea
      // 
      this.panelIdentificationArea.AutoSize = true;
      this.panelIdentificationArea.Controls.Add(this.identificationAreaOnline1);
      this.panelIdentificationArea.Size = new System.Drawing.Size(957, 71);
      // 
      // panelUserToolbar
      // 
      this.panelUserToolbar.Size = new System.Drawing.Size(868, 25);
      // 
      // panelContent
      // 
      this.panelContent.Controls.Add(this.panelControls);
      this.panelContent.Controls.Add(this.rootRESB);
      this.panelContent.Controls.Add(this.splitter);
      this.panelContent.Controls.Add(this.taskPane);
      this.panelContent.Location = new System.Drawing.Point(0, 106);
      this.panelContent.Size = new System.Drawing.Size(957, 474);
      // 
      // panelActionArea
      // 
      this.panelActionArea.AutoSize = true;
      this.panelActionArea.Controls.Add(this.actionArea);
      this.panelActionArea.Location = new System.Drawing.Point(0, 580);
      this.panelActionArea.Size = new System.Drawing.Size(957, 45);
      // 
      // actionArea
      // 
      this.actionArea.ButtonSet = ((PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet)((PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.ApplyButton | PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.HelpButton)));
      this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
      this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
      this.actionArea.Location = new System.Drawing.Point(0, 0);
      this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
      this.actionArea.Name = "actionArea";
      this.actionArea.Size = new System.Drawing.Size(957, 45);
      this.actionArea.TabIndex = 0;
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
      this.identificationAreaOnline1.Size = new System.Drawing.Size(957, 71);
      this.identificationAreaOnline1.TabIndex = 0;
      // 
      // taskPane
      // 
      this.taskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
      this.taskPane.Dock = System.Windows.Forms.DockStyle.Left;
      this.taskPane.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoNavigation});
      this.taskPane.Location = new System.Drawing.Point(0, 0);
      this.taskPane.Name = "taskPane";
      this.taskPane.Size = new System.Drawing.Size(200, 472);
      this.taskPane.TabIndex = 0;
      this.taskPane.Text = "taskPane";
      // 
      // expandoNavigation
      // 
      this.expandoNavigation.AutoLayout = true;
      this.expandoNavigation.CanCollapse = false;
      this.expandoNavigation.CustomSettings.SpecialPadding = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Padding(1, 1, 1, 1);
      this.expandoNavigation.Items.AddRange(new System.Windows.Forms.Control[] {
            this.treeViewNavigation});
      this.expandoNavigation.Location = new System.Drawing.Point(12, 12);
      this.expandoNavigation.Name = "expandoNavigation";
      this.expandoNavigation.Size = new System.Drawing.Size(176, 448);
      this.expandoNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Manual;
      this.expandoNavigation.SpecialGroup = true;
      this.expandoNavigation.TabIndex = 0;
      this.expandoNavigation.Text = "Device Navigation";
      // 
      // treeViewNavigation
      // 
      this.treeViewNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeViewNavigation.Enabled = false;
      this.treeViewNavigation.Location = new System.Drawing.Point(2, 24);
      this.guiManager.SetManagedByGuiFramework(this.treeViewNavigation, true);
      this.treeViewNavigation.Name = "treeViewNavigation";
      this.treeViewNavigation.Size = new System.Drawing.Size(172, 422);
      this.treeViewNavigation.TabIndex = 0;
      this.treeViewNavigation.VT.InheritNodeDisabledState = true;
      this.treeViewNavigation.SelectedItemChanged += new System.EventHandler(this.treeViewNavigation_SelectedItemChanged);
      // 
      // splitter
      // 
      this.splitter.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.ControlVisualStyle;
      this.splitter.Location = new System.Drawing.Point(200, 0);
      this.splitter.Name = "splitter";
      this.splitter.ShowArrows = true;
      this.splitter.Size = new System.Drawing.Size(5, 472);
      this.splitter.TabIndex = 1;
      this.splitter.TabStop = false;
      // 
      // panelControls
      // 
      this.panelControls.AutoScroll = true;
      this.panelControls.Controls.Add(this.panel);
      this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControls.Location = new System.Drawing.Point(205, 0);
      this.panelControls.Name = "panelControls";
      this.panelControls.Size = new System.Drawing.Size(750, 472);
      this.panelControls.TabIndex = 2;
      // 
      // panel
      // 
      this.panel.AutoSize = true;
      this.panel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.panel.Controls.Add(this.rootOverview);
      this.panel.Controls.Add(this.rootFB);
      this.panel.Controls.Add(this.rootIOTB);
      this.panel.Controls.Add(this.rootADMTBSegment);
      this.panel.Controls.Add(this.rootADMTBSystem);
      this.panel.Location = new System.Drawing.Point(8, 8);
      this.panel.Name = "panel";
      this.panel.Size = new System.Drawing.Size(650, 1029);
      this.panel.TabIndex = 0;
      // 
      // rootOverview
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootOverview, true);
      this.rootOverview.AutoSize = true;
      this.rootOverview.DataPathValid = true;
      this.rootOverview.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootOverview.Filter = Briririx.ZenraFen.Gui.Diagnosis.DiagnosticsListControl.EFilter.None;
      this.rootOverview.Location = new System.Drawing.Point(0, 975);
      this.guiManager.SetManagedByGuiFramework(this.rootOverview, true);
      this.rootOverview.Name = "rootOverview";
      this.rootOverview.Size = new System.Drawing.Size(650, 54);
      this.rootOverview.TabIndex = 26;
      this.rootOverview.TreeView = null;
      // 
      // rootFB
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootFB, true);
      this.rootFB.AutoSize = true;
      this.rootFB.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootFB.Location = new System.Drawing.Point(0, 824);
      this.guiManager.SetManagedByGuiFramework(this.rootFB, true);
      this.rootFB.Name = "rootFB";
      this.rootFB.Size = new System.Drawing.Size(650, 151);
      this.rootFB.TabIndex = 27;
      // 
      // rootIOTB
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootIOTB, true);
      this.rootIOTB.AutoSize = true;
      this.rootIOTB.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootIOTB.Location = new System.Drawing.Point(0, 551);
      this.guiManager.SetManagedByGuiFramework(this.rootIOTB, true);
      this.rootIOTB.Name = "rootIOTB";
      this.rootIOTB.Size = new System.Drawing.Size(650, 273);
      this.rootIOTB.TabIndex = 28;
      // 
      // rootADMTBSegment
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootADMTBSegment, true);
      this.rootADMTBSegment.AutoSize = true;
      this.rootADMTBSegment.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootADMTBSegment.Location = new System.Drawing.Point(0, 182);
      this.guiManager.SetManagedByGuiFramework(this.rootADMTBSegment, true);
      this.rootADMTBSegment.Name = "rootADMTBSegment";
      this.rootADMTBSegment.Size = new System.Drawing.Size(650, 369);
      this.rootADMTBSegment.TabIndex = 30;
      // 
      // rootADMTBSystem
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootADMTBSystem, true);
      this.rootADMTBSystem.AutoSize = true;
      this.rootADMTBSystem.Dock = System.Windows.Forms.DockStyle.Top;
      this.rootADMTBSystem.Location = new System.Drawing.Point(0, 0);
      this.guiManager.SetManagedByGuiFramework(this.rootADMTBSystem, true);
      this.rootADMTBSystem.Name = "rootADMTBSystem";
      this.rootADMTBSystem.Size = new System.Drawing.Size(650, 182);
      this.rootADMTBSystem.TabIndex = 31;
      // 
      // rootRESB
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootRESB, true);
      this.rootRESB.Dock = System.Windows.Forms.DockStyle.Fill;
      this.rootRESB.Location = new System.Drawing.Point(205, 0);
      this.guiManager.SetManagedByGuiFramework(this.rootRESB, true);
      this.rootRESB.Name = "rootRESB";
      this.rootRESB.Size = new System.Drawing.Size(750, 472);
      this.rootRESB.TabIndex = 29;
      // 
      // DiagnosisGui
      // 
      this.Name = "DiagnosisGui";
      this.Size = new System.Drawing.Size(957, 648);
      this.panelIdentificationArea.ResumeLayout(false);
      this.panelIdentificationArea.PerformLayout();
      this.panelContent.ResumeLayout(false);
      this.panelActionArea.ResumeLayout(false);
      this.panelActionArea.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.taskPane)).EndInit();
      this.taskPane.ResumeLayout(false);
      this.expandoNavigation.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.treeViewNavigation)).EndInit();
      this.panelControls.ResumeLayout(false);
      this.panelControls.PerformLayout();
      this.panel.ResumeLayout(false);
      this.panel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rootOverview)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootFB)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootIOTB)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootADMTBSegment)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootADMTBSystem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootRESB)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    #region GUI inits

    /// <summary>
    /// Initializing of the GUI
    /// </summary>
    public DiagnosisGui () {
      // Required for Windows Form Designer support
      InitializeComponent();

      #region GUI Layout
      // adapt local version of panelContent children (temporary)
      foreach (Control control in panelContent.Controls) {
        // allow splitter & taskpanel visible only
        control.Visible = control == splitter || control == taskPane;
      }
      // adapt local version of panelControls children (temporary)
      foreach (Control control in panel.Controls) {
        // Only these two kinds are hidden here; the selection handler later decides which detail
        // controls to show.
        if (control is DataPathPanel || control is ContainerUserControl) {
          // hide all known data path supporting container controls
          control.Visible = false;
        }
      }
      // The designer leaves TreeView null, so the overview is linked to the tree here.
      rootOverview.TreeView = treeViewNavigation;
      #endregion GUI Layout
      // Detail controls get their first data path only once the framework reports it is
      // initialized.
      guiManager.Initialized += new System.EventHandler(this.guiManager_Initialized);
    }

    /// <summary>
    /// Do initializition of internationalization after resource manager provider was created
    /// </summary>
    protected override void OnResourceManagerProviderInitialization (object sender, System.EventArgs e) {
      // The base call runs first because the lookup below reads
      // resourceManagerProvider.ResourceManager.
      base.OnResourceManagerProviderInitialization(sender, e);
      // localize
      IResourceManager resourceManager = resourceManagerProvider.ResourceManager;
      // Replaces the designer heading with the localized string; the fourth argument is the
      // fallback text.
      this.expandoNavigation.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings",// default database + file name without extension
        "TreeNavigation", // resulting entry's key
        "e4570e8f-0955-4556-9fad-6d4441db4bf4", // id of string resource entry
        "Device Navigation", // default resp. context sensitive string resource
        "Headline for Tree Navigation in Dgw Diagnosis Gui" // type and short context description of entry
        );
    }
    #endregion
    #region private methods
    /// <summary>
    /// Works in two passes: first choose a path per detail control, then push the paths out.
    /// Example: for a node whose NavigationLevel is "FunctionBlockDI", rootFB gets a new DataPath
    /// built from the node's DataPath property. The other five stay null, so they are invalidated
    /// and hidden where they are ManagedControlContainerBase.
    /// </summary>
    private void treeViewNavigation_SelectedItemChanged(object sender, System.EventArgs e) {
      VirtualTreeNode node = treeViewNavigation.VT.SelectedNode;
      string itemType, dpObject;

      // assign dps and show gui elements which should be visible
      Hashtable dataPathTable = new Hashtable();
      dataPathTable[this.rootRESB]         = null;
      dataPathTable[this.rootADMTBSystem]  = null;
      dataPathTable[this.rootADMTBSegment] = null;
      dataPathTable[this.rootIOTB]         = null;
      dataPathTable[this.rootFB]           = null;
      dataPathTable[this.rootOverview]     = null;
      if (node != null) {
        itemType  = node.Properties["NavigationLevel"];
        dpObject  = node.Properties["DataPath"];

        // Level strings are matched exactly. An unlisted level ends up like a null node: the
        // overview with no filter.
        switch(itemType) {
          case "Resource":
            dataPathTable[this.rootRESB]         = new DataPath(dpObject);
            break;
          case "AdmTransducer":
            dataPathTable[this.rootADMTBSystem]  = new DataPath(dpObject);
            break;
          case "AdmSegment":
            dataPathTable[this.rootADMTBSegment] = new DataPath(dpObject);
            break;
          case "IOTransducer":
            dataPathTable[this.rootIOTB]         = new DataPath(dpObject);
            break;
          case "FunctionBlockMDI":
          case "FunctionBlockDI":
          case "FunctionBlockMAI":
          case "FunctionBlockMDO":
            dataPathTable[this.rootFB]           = new DataPath(dpObject);
            break;
          // Root nodes show the overview filtered to function block or ADM entries, with an empty
          // path instead of a node-specific one.
          case "FunctionBlockRoot":
            rootOverview.DataPathValid = false;
            rootOverview.Filter        = DiagnosticsListControl.EFilter.FB;
            dataPathTable[this.rootOverview]     = DataPath.Empty;
            break;
          case "AdmTransducerRoot":
            rootOverview.DataPathValid = false;
            rootOverview.Filter        = DiagnosticsListControl.EFilter.ADM;
            dataPathTable[this.rootOverview]     = DataPath.Empty;
            break;
          default:
            rootOverview.DataPathValid = false;
            rootOverview.Filter        = DiagnosticsListControl.EFilter.None;
            dataPathTable[this.rootOverview]     = DataPath.Empty;
            break;
        }
      } else {
        rootOverview.DataPathValid = false;
        rootOverview.Filter        = DiagnosticsListControl.EFilter.None;
        dataPathTable[this.rootOverview]     = DataPath.Empty;
      }
      // update subordinate UI components
      this.dataAccessManager.SuspendObserverRegistration();
      // Each key is cast to IDataPathProvider, so every control put in the table must implement
      // it. Hashtable iteration has no fixed order.
      foreach (IDataPathProvider dataPathProvider in dataPathTable.Keys) {
        if (dataPathTable[dataPathProvider] != null) {
          DataPath dp = (DataPath)dataPathTable[dataPathProvider];
          // A provider with no previous path is marked invalid before the new path is set, and
          // marked valid afterwards.
          if (dataPathProvider.DataPath == null) {
            dataPathProvider.DataPathValid = false;
          }
          dataPathProvider.DataPath = dp;
          dataPathProvider.DataPathValid = true;
          if (dataPathProvider is ManagedControlContainerBase) {
            ((ManagedControlContainerBase)dataPathProvider).Visible = true;
          }
        } else {
          // due to my current understanding of DataPath I need to invalidate in any case
          dataPathProvider.DataPathValid = false;
          if (dataPathProvider is ManagedControlContainerBase) {
            ((ManagedControlContainerBase)dataPathProvider).Visible = false;
          }
        }
        // check for any visible control -> needed to enable display of underlying panel #GUI036#
        bool anyControlVisible = false;
        // This check runs after every provider, so the state after the last pass reflects all six.
        // It only counts panel's children, so if rootRESB is the only visible control, panel and
        // panelControls stay hidden.
        foreach (Control control in panel.Controls) {
          if (DotNetEnvironment.IsControlVisible(control)) {
            anyControlVisible = true;
            break;
          }
        }
        // The constructor hides panelControls, and only this code shows it again.
        panel.Visible        = anyControlVisible;  // to toggle optional additional scrollbars
        panelControls.Visible = anyControlVisible; // to toggle optional additional scrollbars
      }
      // Pairs with the suspend call before the loop and runs after every path and flag has been
      // set.
      this.dataAccessManager.ResumeObserverRegistration();
    }

    /// <summary>
    /// Post initialization e.g. for data path hiding of controls
    /// </summary>
    private void guiManager_Initialized(object sender, EventArgs e) {
      // Unsubscribes first so this initial pass runs only once.
      guiManager.Initialized -= new System.EventHandler(this.guiManager_Initialized);
      // With no node selected, this shows the unfiltered overview with an empty path and hides the
      // other detail controls.
      treeViewNavigation_SelectedItemChanged(this, EventArgs.Empty);
    }
    #endregion
  }
}

/*
 * Shows device measurements in a form driven by a navigation tree, with ten root data-path panels,
 * each hosting one overview control that takes its paths from that panel through RootPathProvider.
 * The constructor stacks all panels fill-docked and hidden. When the tree selection changes, the
 * node's NavigationLevel picks one panel, which gets a data path and becomes visible while the
 * rest are invalidated and hidden, all between suspended and resumed observer registration.
 * Snapshot toolbar items are registered as command controls, and a successful start opens a save
 * dialog whose description is written to a store command. The tree is handed to two overview
 * controls, and the first selection is applied, only once the GUI manager raises Initialized.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using PrireLin.DataTypes;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using Briririx.ZenraFen.Controls;
using Briririx.ZenraFen.Controls.Parameterization.Online;
using Briririx.ZenraFen.Controls.Online;
using Briririx.ZenraFen.Controls.DeviceNavigation;
using Briririx.ZenraFen.Controls.Measurement;

using Briririx.Adm.Controls.Monitoring;
using DeviceMeasurements = Briririx.ZenraFen.Controls.Measurement.DeviceMeasurements;
using DataAccessService = BrinoLin.Services.Application.DataAccess.DataAccessService;

namespace Briririx.ZenraFen.Gui.Measurements
{
	/// <summary>
	/// Derives from the base form, which supplies guiManager, commandExecuter, dataAccessManager,
	/// interactionManager and the resource provider used below. The root DataPathPanel fields are
	/// the keys the selection handler toggles.
	/// </summary>
	public class MeasurementsGui : Briririx.ZenraFen.Controls.DgwBaseForm
	{
		#region NativeControls
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskPane;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoDeviceNavigation;
		private IdentificationAreaOnline identificationAreaOnline;
		private ZenraFenNavigationTreeviewOnline treeViewAdmSelector;
		private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitter;
		private ActionArea actionArea;
		private StatusBarProgress statusBarProgress;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelControls;
		#endregion

		#region Init

		/// <summary>
		/// Owns the components constructed with it, the navigation tree and the progress status
		/// bar. It is released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		[STAThread]
		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit dispose, not on the finalizer path,
			// and only if InitializeComponent has created it.
			if (disposing && ( components != null ))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Root for the segment tab control. The system segment measurements, the device detail
		/// view and the device measurements all use it as RootPathProvider, so one path assignment
		/// feeds all three.
		/// </summary>
		DataPathPanel rootAdmSegment;
		AdvancedTabPage tabpageSystemSegmentMeasurements;
		SystemSegmentMeasurements systemSegmentMeasurements;
		/// <summary>
		/// Starts hidden and gets its detail path from systemSegmentMeasurements. The handlers near
		/// the end keep it placed below the grid.
		/// </summary>
		Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView segmentDeviceDetailsView;
		AdvancedTabPage tabpageDeviceSignalLevel;
		DeviceMeasurements deviceMeasurements;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabControlAdmMonitoring;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootAdmOverview;
		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionTBOverview;
		private Briririx.ZenraFen.Controls.Online.TBAdmOverviewGrid gridTB;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootFBMDO;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootFBMAI;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootFBDI;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootFBMDI;
		private FBMDIOverview fbmdiOverview;
		private FBMAIOverview fbmaiOverview;
		private FBMDOOverview fbmdoOverview;
		private FBDIOverview fbdiOverview;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootTBIO;
		private TBIOOverview tbioOverview;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootAdmSystem;
		private TBAdmSystemOverview tbAdmSystemOverview;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootFBOverview;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootBlockOverview;
		private BlockOverview blockOverview;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanel1;
		/// <summary>
		/// Sits inside advancedPanel1, but takes its path from rootFBOverview, which is the panel
		/// the selection handler toggles.
		/// </summary>
		private FunctionBlock fbOverview;
		private System.Windows.Forms.ToolStrip toolstripApplication;
		/// <summary>
		/// The split button's main click and its single drop-down item both run
		/// menuitemStartSnapshot_Click. The registered command path tells the two apart.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.AccessibleToolStripSplitButton toolbuttonStartSnapshot;
		private System.Windows.Forms.ToolStripButton toolbuttonCancelSnapshot;
		private System.Windows.Forms.ToolStripMenuItem menuitemStartSnapshotWithOsciRecords;

		/// <summary>
		/// Design Gui Method
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.taskPane = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
			this.expandoDeviceNavigation = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
			this.treeViewAdmSelector = new ZenraFenNavigationTreeviewOnline(this.components);
			this.identificationAreaOnline = new IdentificationAreaOnline();
			this.splitter = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
			this.actionArea = new ActionArea();
			this.statusBarProgress = new StatusBarProgress(this.components);
			this.panelControls = new AdvancedPanel();
			this.rootAdmSystem = new DataPathPanel();
			this.tbAdmSystemOverview = new TBAdmSystemOverview();
			this.rootTBIO = new DataPathPanel();
			this.tbioOverview = new TBIOOverview();
			this.rootFBMDO = new DataPathPanel();
			this.fbmdoOverview = new FBMDOOverview();
			this.rootFBMAI = new DataPathPanel();
			this.fbmaiOverview = new FBMAIOverview();
			this.rootFBDI = new DataPathPanel();
			this.fbdiOverview = new FBDIOverview();
			this.rootFBMDI = new DataPathPanel();
			this.fbmdiOverview = new FBMDIOverview();
			this.rootAdmOverview = new DataPathPanel();
			this.sectionTBOverview = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.gridTB = new Briririx.ZenraFen.Controls.Online.TBAdmOverviewGrid();
			this.rootFBOverview = new DataPathPanel();
			this.advancedPanel1 = new AdvancedPanel();
			this.fbOverview = new FunctionBlock();
			this.rootBlockOverview = new DataPathPanel();
			this.blockOverview = new BlockOverview();
			this.rootAdmSegment = new DataPathPanel();
			this.tabControlAdmMonitoring = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabpageSystemSegmentMeasurements = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.systemSegmentMeasurements = new SystemSegmentMeasurements();
			this.segmentDeviceDetailsView = new SegmentDeviceDetailsView();
			this.tabpageDeviceSignalLevel = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.deviceMeasurements = new DeviceMeasurements();
			this.toolstripApplication = new System.Windows.Forms.ToolStrip();
			this.toolbuttonStartSnapshot = new PrireLin.Components.GUI.NativeControls.AccessibleToolStripSplitButton();
			this.menuitemStartSnapshotWithOsciRecords = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbuttonCancelSnapshot = new System.Windows.Forms.ToolStripButton();
			this.panelIdentificationArea.SuspendLayout();
			this.panelUserToolbar.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.panelActionArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.taskPane)).BeginInit();
			this.taskPane.SuspendLayout();
			this.expandoDeviceNavigation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).BeginInit();
			this.panelControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rootAdmSystem)).BeginInit();
			this.rootAdmSystem.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbAdmSystemOverview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootTBIO)).BeginInit();
			this.rootTBIO.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbioOverview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBMDO)).BeginInit();
			this.rootFBMDO.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmdoOverview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBMAI)).BeginInit();
			this.rootFBMAI.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmaiOverview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBDI)).BeginInit();
			this.rootFBDI.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbdiOverview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBMDI)).BeginInit();
			this.rootFBMDI.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmdiOverview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootAdmOverview)).BeginInit();
			this.rootAdmOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionTBOverview)).BeginInit();
			this.sectionTBOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridTB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBOverview)).BeginInit();
			this.rootFBOverview.SuspendLayout();
			this.advancedPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbOverview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootBlockOverview)).BeginInit();
			this.rootBlockOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockOverview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootAdmSegment)).BeginInit();
			this.rootAdmSegment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControlAdmMonitoring)).BeginInit();
			this.tabControlAdmMonitoring.SuspendLayout();
			this.tabpageSystemSegmentMeasurements.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.systemSegmentMeasurements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).BeginInit();
			this.tabpageDeviceSignalLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).BeginInit();
			this.toolstripApplication.SuspendLayout();
			this.SuspendLayout();
			//
			// guiManager
			//
			this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Online;
			//
			// messageArea
			//
			this.messageArea.Size = new System.Drawing.Size(1064, 9);
			//
			// panelIdentificationArea
			//
			this.panelIdentificationArea.AutoSize = true;
			this.panelIdentificationArea.Controls.Add(this.identificationAreaOnline);
			this.panelIdentificationArea.Size = new System.Drawing.Size(1064, 71);
			//
			// panelUserToolbar
			//
			this.panelUserToolbar.Controls.Add(this.toolstripApplication);
			this.panelUserToolbar.Size = new System.Drawing.Size(975, 25);
			//
			// panelContent
			//
			this.panelContent.Controls.Add(this.panelControls);
			this.panelContent.Controls.Add(this.splitter);
			this.panelContent.Controls.Add(this.taskPane);
			this.panelContent.Location = new System.Drawing.Point(0, 106);
			this.panelContent.Size = new System.Drawing.Size(1064, 485);
			//
			// panelActionArea
			//
			this.panelActionArea.AutoSize = true;
			this.panelActionArea.Controls.Add(this.actionArea);
			this.panelActionArea.Location = new System.Drawing.Point(0, 591);
			this.panelActionArea.Size = new System.Drawing.Size(1064, 45);
			//
			// taskPane
			//
			this.taskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
			this.taskPane.Dock = System.Windows.Forms.DockStyle.Left;
			this.taskPane.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoDeviceNavigation});
			this.taskPane.Location = new System.Drawing.Point(0, 0);
			this.taskPane.Name = "taskPane";
			this.taskPane.Size = new System.Drawing.Size(208, 483);
			this.taskPane.TabIndex = 11;
			this.taskPane.Text = "taskPane";
			//
			// expandoDeviceNavigation
			//
			this.expandoDeviceNavigation.AutoLayout = true;
			this.expandoDeviceNavigation.CanCollapse = false;
			this.expandoDeviceNavigation.CustomSettings.SpecialPadding = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Padding(1, 1, 1, 1);
			this.expandoDeviceNavigation.Items.AddRange(new System.Windows.Forms.Control[] {
            this.treeViewAdmSelector});
			this.expandoDeviceNavigation.Location = new System.Drawing.Point(12, 12);
			this.expandoDeviceNavigation.Name = "expandoDeviceNavigation";
			this.expandoDeviceNavigation.Size = new System.Drawing.Size(184, 459);
			this.expandoDeviceNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Preferred;
			this.expandoDeviceNavigation.SpecialGroup = true;
			this.expandoDeviceNavigation.TabIndex = 0;
			this.expandoDeviceNavigation.Text = "Device Navigation";
			//
			// treeViewAdmSelector
			//
			this.treeViewAdmSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewAdmSelector.Enabled = false;
			this.treeViewAdmSelector.EnsureUnmodifiedSessionOnSwitch = true;
			this.treeViewAdmSelector.Location = new System.Drawing.Point(2, 24);
			this.guiManager.SetManagedByGuiFramework(this.treeViewAdmSelector, true);
			this.treeViewAdmSelector.Name = "treeViewAdmSelector";
			this.treeViewAdmSelector.Size = new System.Drawing.Size(180, 433);
			this.treeViewAdmSelector.TabIndex = 0;
			this.treeViewAdmSelector.TemplateFilter = "Measurements";
			this.treeViewAdmSelector.VT.InheritNodeDisabledState = true;
			this.treeViewAdmSelector.SelectedItemChanged += new System.EventHandler(this.TreeViewAdmSelector_SelectedItemChanged);
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOnline, true);
			//
			// identificationAreaOnline
			//
			this.identificationAreaOnline.AutoSize = true;
			this.identificationAreaOnline.BackColor = System.Drawing.Color.White;
			this.identificationAreaOnline.Dock = System.Windows.Forms.DockStyle.Top;
			this.identificationAreaOnline.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.identificationAreaOnline, true);
			this.identificationAreaOnline.Name = "identificationAreaOnline";
			this.identificationAreaOnline.Size = new System.Drawing.Size(1064, 71);
			this.identificationAreaOnline.TabIndex = 0;
			//
			// splitter
			//
			this.splitter.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Flat;
			this.splitter.Location = new System.Drawing.Point(208, 0);
			this.splitter.Name = "splitter";
			this.splitter.ShowArrows = true;
			this.splitter.Size = new System.Drawing.Size(5, 483);
			this.splitter.TabIndex = 12;
			this.splitter.TabStop = false;
			//
			// actionArea
			//
			this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.FinishCancel;
			this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.actionArea.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
			this.actionArea.Name = "actionArea";
			this.actionArea.Size = new System.Drawing.Size(1064, 45);
			this.actionArea.TabIndex = 0;
			//
			// statusBarProgress
			//
			this.statusBarProgress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.Progress");
			this.statusBarProgress.DataPathValid = true;
			this.guiManager.SetManagedByGuiFramework(this.statusBarProgress, true);
			//
			// panelControls
			//
			this.panelControls.AutoScroll = true;
			this.panelControls.Controls.Add(this.rootAdmSystem);
			this.panelControls.Controls.Add(this.rootTBIO);
			this.panelControls.Controls.Add(this.rootFBMDO);
			this.panelControls.Controls.Add(this.rootFBMAI);
			this.panelControls.Controls.Add(this.rootFBDI);
			this.panelControls.Controls.Add(this.rootFBMDI);
			this.panelControls.Controls.Add(this.rootAdmOverview);
			this.panelControls.Controls.Add(this.rootFBOverview);
			this.panelControls.Controls.Add(this.rootBlockOverview);
			this.panelControls.Controls.Add(this.rootAdmSegment);
			this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControls.Location = new System.Drawing.Point(213, 0);
			this.panelControls.Name = "panelControls";
			this.panelControls.Size = new System.Drawing.Size(849, 483);
			this.panelControls.TabIndex = 14;
			//
			// rootAdmSystem
			//
			this.rootAdmSystem.AutoScroll = true;
			this.rootAdmSystem.Controls.Add(this.tbAdmSystemOverview);
			this.rootAdmSystem.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootAdmSystem.Location = new System.Drawing.Point(0, 1635);
			this.rootAdmSystem.Name = "rootAdmSystem";
			this.rootAdmSystem.Size = new System.Drawing.Size(832, 100);
			this.rootAdmSystem.TabIndex = 5;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.tbAdmSystemOverview, true);
			//
			// tbAdmSystemOverview
			//
			this.tbAdmSystemOverview.AutoSize = true;
			this.tbAdmSystemOverview.DataPathValid = true;
			this.tbAdmSystemOverview.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.tbAdmSystemOverview, true);
			this.tbAdmSystemOverview.Name = "tbAdmSystemOverview";
			this.tbAdmSystemOverview.RootPathProvider = this.rootAdmSystem;
			this.tbAdmSystemOverview.Size = new System.Drawing.Size(608, 414);
			this.tbAdmSystemOverview.TabIndex = 0;
			//
			// rootTBIO
			//
			this.rootTBIO.AutoScroll = true;
			this.rootTBIO.Controls.Add(this.tbioOverview);
			this.rootTBIO.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootTBIO.Location = new System.Drawing.Point(0, 1535);
			this.rootTBIO.Name = "rootTBIO";
			this.rootTBIO.Size = new System.Drawing.Size(832, 100);
			this.rootTBIO.TabIndex = 5;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.tbioOverview, true);
			//
			// tbioOverview
			//
			this.tbioOverview.AutoSize = true;
			this.tbioOverview.DataPathValid = true;
			this.tbioOverview.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.tbioOverview, true);
			this.tbioOverview.Name = "tbioOverview";
			this.tbioOverview.RootPathProvider = this.rootTBIO;
			this.tbioOverview.Size = new System.Drawing.Size(608, 438);
			this.tbioOverview.TabIndex = 0;
			//
			// rootFBMDO
			//
			this.rootFBMDO.AutoScroll = true;
			this.rootFBMDO.Controls.Add(this.fbmdoOverview);
			this.rootFBMDO.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootFBMDO.Location = new System.Drawing.Point(0, 1435);
			this.rootFBMDO.Name = "rootFBMDO";
			this.rootFBMDO.Size = new System.Drawing.Size(832, 100);
			this.rootFBMDO.TabIndex = 5;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fbmdoOverview, true);
			//
			// fbmdoOverview
			//
			this.fbmdoOverview.AutoSize = true;
			this.fbmdoOverview.DataPathValid = true;
			this.fbmdoOverview.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.fbmdoOverview, true);
			this.fbmdoOverview.Name = "fbmdoOverview";
			this.fbmdoOverview.RootPathProvider = this.rootFBMDO;
			this.fbmdoOverview.Size = new System.Drawing.Size(608, 377);
			this.fbmdoOverview.TabIndex = 0;
			//
			// rootFBMAI
			//
			this.rootFBMAI.AutoScroll = true;
			this.rootFBMAI.Controls.Add(this.fbmaiOverview);
			this.rootFBMAI.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootFBMAI.Location = new System.Drawing.Point(0, 1335);
			this.rootFBMAI.Name = "rootFBMAI";
			this.rootFBMAI.Size = new System.Drawing.Size(832, 100);
			this.rootFBMAI.TabIndex = 5;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fbmaiOverview, true);
			//
			// fbmaiOverview
			//
			this.fbmaiOverview.AutoSize = true;
			this.fbmaiOverview.DataPathValid = true;
			this.fbmaiOverview.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.fbmaiOverview, true);
			this.fbmaiOverview.Name = "fbmaiOverview";
			this.fbmaiOverview.RootPathProvider = this.rootFBMAI;
			this.fbmaiOverview.Size = new System.Drawing.Size(608, 377);
			this.fbmaiOverview.TabIndex = 0;
			//
			// rootFBDI
			//
			this.rootFBDI.AutoScroll = true;
			this.rootFBDI.Controls.Add(this.fbdiOverview);
			this.rootFBDI.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootFBDI.Location = new System.Drawing.Point(0, 1235);
			this.rootFBDI.Name = "rootFBDI";
			this.rootFBDI.Size = new System.Drawing.Size(832, 100);
			this.rootFBDI.TabIndex = 5;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fbdiOverview, true);
			//
			// fbdiOverview
			//
			this.fbdiOverview.AutoSize = true;
			this.fbdiOverview.DataPathValid = true;
			this.fbdiOverview.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.fbdiOverview, true);
			this.fbdiOverview.Name = "fbdiOverview";
			this.fbdiOverview.RootPathProvider = this.rootFBDI;
			this.fbdiOverview.Size = new System.Drawing.Size(608, 232);
			this.fbdiOverview.TabIndex = 0;
			//
			// rootFBMDI
			//
			this.rootFBMDI.AutoScroll = true;
			this.rootFBMDI.Controls.Add(this.fbmdiOverview);
			this.rootFBMDI.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootFBMDI.Location = new System.Drawing.Point(0, 1135);
			this.rootFBMDI.Name = "rootFBMDI";
			this.rootFBMDI.Size = new System.Drawing.Size(832, 100);
			this.rootFBMDI.TabIndex = 5;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fbmdiOverview, true);
			//
			// fbmdiOverview
			//
			this.fbmdiOverview.AutoSize = true;
			this.fbmdiOverview.DataPathValid = true;
			this.fbmdiOverview.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.fbmdiOverview, true);
			this.fbmdiOverview.Name = "fbmdiOverview";
			this.fbmdiOverview.RootPathProvider = this.rootFBMDI;
			this.fbmdiOverview.Size = new System.Drawing.Size(608, 377);
			this.fbmdiOverview.TabIndex = 0;
			//
			// rootAdmOverview
			//
			this.rootAdmOverview.AutoScroll = true;
			this.rootAdmOverview.Controls.Add(this.sectionTBOverview);
			this.rootAdmOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootAdmOverview.Location = new System.Drawing.Point(0, 778);
			this.rootAdmOverview.Name = "rootAdmOverview";
			this.rootAdmOverview.Size = new System.Drawing.Size(832, 357);
			this.rootAdmOverview.TabIndex = 3;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionTBOverview, true);
			//
			// sectionTBOverview
			//
			this.sectionTBOverview.AutoSize = true;
			this.sectionTBOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionTBOverview.Controls.Add(this.gridTB);
			this.sectionTBOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionTBOverview.HeaderCaption.Text = "Transducer Block Overview";
			this.sectionTBOverview.Location = new System.Drawing.Point(8, 8);
			this.sectionTBOverview.Name = "sectionTBOverview";
			this.sectionTBOverview.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
			this.sectionTBOverview.Size = new System.Drawing.Size(608, 319);
			this.sectionTBOverview.TabIndex = 5;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.gridTB, true);
			//
			// gridTB
			//
			this.gridTB.AutoSize = true;
			this.gridTB.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwResourceBlockParameters");
			this.gridTB.DataPathValid = true;
			this.gridTB.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridTB.Location = new System.Drawing.Point(0, 21);
			this.guiManager.SetManagedByGuiFramework(this.gridTB, true);
			this.gridTB.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.gridTB.Name = "gridTB";
			this.gridTB.RootPathProvider = this.rootAdmOverview;
			this.gridTB.Size = new System.Drawing.Size(592, 274);
			this.gridTB.TabIndex = 4;
			this.gridTB.TreeView = null;
			//
			// rootFBOverview
			//
			this.rootFBOverview.AutoScroll = true;
			this.rootFBOverview.Controls.Add(this.advancedPanel1);
			this.rootFBOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootFBOverview.Location = new System.Drawing.Point(0, 574);
			this.rootFBOverview.Name = "rootFBOverview";
			this.rootFBOverview.Size = new System.Drawing.Size(832, 204);
			this.rootFBOverview.TabIndex = 6;
			//
			// advancedPanel1
			//
			this.advancedPanel1.AutoSize = true;
			this.advancedPanel1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.advancedPanel1.Controls.Add(this.fbOverview);
			this.advancedPanel1.Location = new System.Drawing.Point(8, 8);
			this.advancedPanel1.Name = "advancedPanel1";
			this.advancedPanel1.Size = new System.Drawing.Size(600, 156);
			this.advancedPanel1.TabIndex = 6;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fbOverview, true);
			//
			// fbOverview
			//
			this.fbOverview.AutoSize = true;
			this.fbOverview.DataPathValid = true;
			this.fbOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.fbOverview.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.fbOverview, true);
			this.fbOverview.Name = "fbOverview";
			this.fbOverview.RootPathProvider = this.rootFBOverview;
			this.fbOverview.Size = new System.Drawing.Size(600, 156);
			this.fbOverview.TabIndex = 6;
			this.fbOverview.TreeView = null;
			//
			// rootBlockOverview
			//
			this.rootBlockOverview.AutoScroll = true;
			this.rootBlockOverview.Controls.Add(this.blockOverview);
			this.rootBlockOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootBlockOverview.Location = new System.Drawing.Point(0, 474);
			this.rootBlockOverview.Name = "rootBlockOverview";
			this.rootBlockOverview.Size = new System.Drawing.Size(832, 100);
			this.rootBlockOverview.TabIndex = 7;
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.blockOverview, true);
			//
			// blockOverview
			//
			this.blockOverview.AutoSize = true;
			this.blockOverview.DataPathValid = true;
			this.blockOverview.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.blockOverview, true);
			this.blockOverview.Name = "blockOverview";
			this.blockOverview.RootPathProvider = this.rootBlockOverview;
			this.blockOverview.Size = new System.Drawing.Size(600, 472);
			this.blockOverview.TabIndex = 3;
			this.blockOverview.TreeView = null;
			//
			// rootAdmSegment
			//
			this.rootAdmSegment.Controls.Add(this.tabControlAdmMonitoring);
			this.rootAdmSegment.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootAdmSegment.Location = new System.Drawing.Point(0, 0);
			this.rootAdmSegment.Name = "rootAdmSegment";
			this.rootAdmSegment.Size = new System.Drawing.Size(832, 474);
			this.rootAdmSegment.TabIndex = 3;
			//
			// tabControlAdmMonitoring
			//
			this.tabControlAdmMonitoring.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
			this.tabControlAdmMonitoring.Controls.Add(this.tabpageSystemSegmentMeasurements);
			this.tabControlAdmMonitoring.Controls.Add(this.tabpageDeviceSignalLevel);
			this.tabControlAdmMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlAdmMonitoring.Location = new System.Drawing.Point(0, 0);
			this.tabControlAdmMonitoring.Name = "tabControlAdmMonitoring";
			this.tabControlAdmMonitoring.Size = new System.Drawing.Size(832, 474);
			this.tabControlAdmMonitoring.TabIndex = 14;
			//
			// tabpageSystemSegmentMeasurements
			//
			this.tabpageSystemSegmentMeasurements.AutoScroll = true;
			this.tabpageSystemSegmentMeasurements.Controls.Add(this.systemSegmentMeasurements);
			this.tabpageSystemSegmentMeasurements.Controls.Add(this.segmentDeviceDetailsView);
			this.tabpageSystemSegmentMeasurements.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageSystemSegmentMeasurements.Location = new System.Drawing.Point(0, 22);
			this.tabpageSystemSegmentMeasurements.Name = "tabpageSystemSegmentMeasurements";
			this.tabpageSystemSegmentMeasurements.Size = new System.Drawing.Size(832, 452);
			this.tabpageSystemSegmentMeasurements.TabIndex = 0;
			this.tabpageSystemSegmentMeasurements.Text = "System & Segment Measurements";
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.systemSegmentMeasurements, true);
			//
			// systemSegmentMeasurements
			//
			this.systemSegmentMeasurements.AutoSize = true;
			this.systemSegmentMeasurements.DataPathValid = true;
			this.systemSegmentMeasurements.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.systemSegmentMeasurements, true);
			this.systemSegmentMeasurements.Name = "systemSegmentMeasurements";
			this.systemSegmentMeasurements.RootPathProvider = this.rootAdmSegment;
			this.systemSegmentMeasurements.ShowBaseLineActive = false;
			this.systemSegmentMeasurements.Size = new System.Drawing.Size(560, 334);
			this.systemSegmentMeasurements.TabIndex = 0;
			this.systemSegmentMeasurements.DetailViewDataPathChanged += new System.EventHandler(this.SystemSegmentMeasurements_DetailViewDataPathChanged);
			this.systemSegmentMeasurements.Visibility += new Briririx.ZenraFen.Controls.Measurement.SystemSegmentMeasurements.VisibilityEventHandler(this.SystemSegmentMeasurements_Visibility);
			this.systemSegmentMeasurements.GridTopOffsetChanged += new System.EventHandler(this.systemSegmentMeasurements_GridTopOffsetChanged);
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentDeviceDetailsView, true);
			//
			// segmentDeviceDetailsView
			//
			this.segmentDeviceDetailsView.AutoSize = true;
			this.segmentDeviceDetailsView.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$");
			this.segmentDeviceDetailsView.DataPathValid = true;
			this.segmentDeviceDetailsView.DetailDataPath = null;
			this.segmentDeviceDetailsView.Location = new System.Drawing.Point(584, 200);
			this.guiManager.SetManagedByGuiFramework(this.segmentDeviceDetailsView, true);
			this.segmentDeviceDetailsView.Name = "segmentDeviceDetailsView";
			this.segmentDeviceDetailsView.RootPathProvider = this.rootAdmSegment;
			this.segmentDeviceDetailsView.Size = new System.Drawing.Size(256, 19);
			this.segmentDeviceDetailsView.TabIndex = 1;
			this.segmentDeviceDetailsView.Visible = false;
			//
			// tabpageDeviceSignalLevel
			//
			this.tabpageDeviceSignalLevel.AutoScroll = true;
			this.tabpageDeviceSignalLevel.Controls.Add(this.deviceMeasurements);
			this.tabpageDeviceSignalLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageDeviceSignalLevel.Location = new System.Drawing.Point(0, 22);
			this.tabpageDeviceSignalLevel.Name = "tabpageDeviceSignalLevel";
			this.tabpageDeviceSignalLevel.Size = new System.Drawing.Size(832, 452);
			this.tabpageDeviceSignalLevel.TabIndex = 1;
			this.tabpageDeviceSignalLevel.Text = "Device Signal Level";
			//
			// codiaTooltip
			//
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.deviceMeasurements, true);
			//
			// deviceMeasurements
			//
			this.deviceMeasurements.AutoSize = true;
			this.deviceMeasurements.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$");
			this.deviceMeasurements.DataPathValid = true;
			this.deviceMeasurements.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.deviceMeasurements, true);
			this.deviceMeasurements.Name = "deviceMeasurements";
			this.deviceMeasurements.RootPathProvider = this.rootAdmSegment;
			this.deviceMeasurements.Size = new System.Drawing.Size(584, 70);
			this.deviceMeasurements.TabIndex = 0;
			//
			// toolstripApplication
			//
			this.toolstripApplication.Dock = System.Windows.Forms.DockStyle.None;
			this.toolstripApplication.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbuttonStartSnapshot,
            this.toolbuttonCancelSnapshot});
			this.toolstripApplication.Location = new System.Drawing.Point(0, 0);
			this.toolstripApplication.Name = "toolstripApplication";
			this.toolstripApplication.Size = new System.Drawing.Size(51, 25);
			this.toolstripApplication.TabIndex = 3;
			//
			// toolbuttonStartSnapshot
			//
			this.toolbuttonStartSnapshot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemStartSnapshotWithOsciRecords});
			this.toolbuttonStartSnapshot.Name = "toolbuttonStartSnapshot";
			this.toolbuttonStartSnapshot.Size = new System.Drawing.Size(16, 22);
			this.toolbuttonStartSnapshot.ButtonClick += new System.EventHandler(this.menuitemStartSnapshot_Click);
			//
			// menuitemStartSnapshotWithOsciRecords
			//
			this.menuitemStartSnapshotWithOsciRecords.Name = "menuitemStartSnapshotWithOsciRecords";
			this.menuitemStartSnapshotWithOsciRecords.Size = new System.Drawing.Size(67, 22);
			this.menuitemStartSnapshotWithOsciRecords.Click += new System.EventHandler(this.menuitemStartSnapshot_Click);
			//
			// toolbuttonCancelSnapshot
			//
			this.toolbuttonCancelSnapshot.Name = "toolbuttonCancelSnapshot";
			this.toolbuttonCancelSnapshot.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonCancelSnapshot.Click += new System.EventHandler(this.toolbuttonCancelSnapshot_Click);
			//
			// MeasurementsGui
			//
			this.Name = "MeasurementsGui";
			this.Size = new System.Drawing.Size(1064, 659);
			this.panelIdentificationArea.ResumeLayout(false);
			this.panelIdentificationArea.PerformLayout();
			this.panelUserToolbar.ResumeLayout(false);
			this.panelUserToolbar.PerformLayout();
			this.panelContent.ResumeLayout(false);
			this.panelActionArea.ResumeLayout(false);
			this.panelActionArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.taskPane)).EndInit();
			this.taskPane.ResumeLayout(false);
			this.expandoDeviceNavigation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).EndInit();
			this.panelControls.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rootAdmSystem)).EndInit();
			this.rootAdmSystem.ResumeLayout(false);
			this.rootAdmSystem.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbAdmSystemOverview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootTBIO)).EndInit();
			this.rootTBIO.ResumeLayout(false);
			this.rootTBIO.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbioOverview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBMDO)).EndInit();
			this.rootFBMDO.ResumeLayout(false);
			this.rootFBMDO.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmdoOverview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBMAI)).EndInit();
			this.rootFBMAI.ResumeLayout(false);
			this.rootFBMAI.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmaiOverview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBDI)).EndInit();
			this.rootFBDI.ResumeLayout(false);
			this.rootFBDI.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbdiOverview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBMDI)).EndInit();
			this.rootFBMDI.ResumeLayout(false);
			this.rootFBMDI.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmdiOverview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootAdmOverview)).EndInit();
			this.rootAdmOverview.ResumeLayout(false);
			this.rootAdmOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionTBOverview)).EndInit();
			this.sectionTBOverview.ResumeLayout(false);
			this.sectionTBOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridTB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootFBOverview)).EndInit();
			this.rootFBOverview.ResumeLayout(false);
			this.rootFBOverview.PerformLayout();
			this.advancedPanel1.ResumeLayout(false);
			this.advancedPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbOverview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootBlockOverview)).EndInit();
			this.rootBlockOverview.ResumeLayout(false);
			this.rootBlockOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockOverview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootAdmSegment)).EndInit();
			this.rootAdmSegment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControlAdmMonitoring)).EndInit();
			this.tabControlAdmMonitoring.ResumeLayout(false);
			this.tabpageSystemSegmentMeasurements.ResumeLayout(false);
			this.tabpageSystemSegmentMeasurements.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.systemSegmentMeasurements)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).EndInit();
			this.tabpageDeviceSignalLevel.ResumeLayout(false);
			this.tabpageDeviceSignalLevel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).EndInit();
			this.toolstripApplication.ResumeLayout(false);
			this.toolstripApplication.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// InitializeComponent must run first, because every step below works on the controls it
		/// creates and on the panels it adds to panelControls.
		/// </summary>
		public MeasurementsGui()
		{
			InitializeComponent();

			// The panels below are laid on top of each other with Fill docking, and only one at a
			// time is made visible by the selection handler. That is why the designer's top
			// docking and the outer scrolling are turned off here.
			this.panelControls.AutoScroll = false;
			// panelControls holds only the ten root panels, so each of them is hidden here.
			// Nothing is shown until the first selection pass in guiManager_Initialized makes one
			// panel visible.
			foreach (Control item in panelControls.Controls)
			{
				item.Visible = false;
				item.Dock = DockStyle.Fill;
			}

			// These block panels show parameters for viewing only, so their editors are locked.
			SetReadonly(this.rootFBDI.Controls);
			SetReadonly(this.rootFBMDI.Controls);
			SetReadonly(this.rootFBMDO.Controls);
			SetReadonly(this.rootFBMAI.Controls);
			SetReadonly(this.rootAdmSystem.Controls);
			// The overview panels and the segment panel are not passed in, so their parameter
			// controls stay editable unless set elsewhere.
			SetReadonly(this.rootTBIO.Controls);

			// Switches off the info flash button on the system overview, which is the only
			// overview changed this way.
			tbAdmSystemOverview.InfoFlashButton.VisiblePreset = BooleanSetting.Inactive;

			// add control execution
		
			commandExecuter.AddCommandExecutionControl(toolbuttonStartSnapshot, new DataPath("Snapshot.StartSnapshot"), new CommandStateChangedDelegate(ToolbarMonitoring_StateChanged), new CommandPropertyChangedDelegate(ToolbarMonitoring_PropertiesChanged));
			// Each call binds a toolbar item to a command data path. All three share the same two
			// callbacks, and each callback receives back the item it was registered with.
			commandExecuter.AddCommandExecutionControl(menuitemStartSnapshotWithOsciRecords, new DataPath("Snapshot.StartSnapshotWithOsciRecords"), new CommandStateChangedDelegate(ToolbarMonitoring_StateChanged), new CommandPropertyChangedDelegate(ToolbarMonitoring_PropertiesChanged));
			commandExecuter.AddCommandExecutionControl(toolbuttonCancelSnapshot, new DataPath("Snapshot.CancelSnapshot"), new CommandStateChangedDelegate(ToolbarMonitoring_StateChanged), new CommandPropertyChangedDelegate(ToolbarMonitoring_PropertiesChanged));

			//add event handling
			this.guiManager.Initialized += new EventHandler(guiManager_Initialized);

            // connection state
            this.guiManager.ConnectionStateChanged += new ConnectionStateChangedEventHandler(GuiManager_ConnectionStateChanged);
		}

        /// <summary>
        /// Any state other than Connected disables the whole strip, including the cancel button.
        /// </summary>
        private void GuiManager_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            // The snapshot commands are only usable while a connection is up.
            this.toolstripApplication.Enabled = (e.ConnectionState == ConnectionState.Connected);
        }

		/// <summary>
		/// Runs once, after the framework has initialized, and wires the tree into the overview
		/// controls before any selection is applied.
		/// </summary>
		private void guiManager_Initialized(object sender, EventArgs e)
		{
			// Unsubscribes first so the tree views are wired up and the first selection applied
			// only once.
			this.guiManager.Initialized -= new EventHandler(guiManager_Initialized);
			// Both controls need the navigation tree, but it is only attached after the framework
			// has initialized.
			this.blockOverview.TreeView = this.treeViewAdmSelector;
			// gridTB uses the same navigation tree as blockOverview. The designer set both to
			// null.
			this.gridTB.TreeView = this.treeViewAdmSelector;
			// Applies the current tree selection once at start-up. Before this point nothing has
			// set any root panel path.
			TreeViewAdmSelector_SelectedItemChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Calls the base first, then reads the resource manager from the provider. Each GetString
		/// and GetImage call below replaces a designer caption or sets an icon.
		/// </summary>
		protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
		{
			base.OnResourceManagerProviderInitialization(sender, e);
			IResourceManager resources = this.resourceManagerProvider.ResourceManager;

			// The localized caption replaces the designer text "System & Segment Measurements".
			this.tabpageSystemSegmentMeasurements.Text = resources.GetString("Briririx.ZenraFen.Gui.Measurements", "Tabpage.SystemSegmentMeasurements", "dd6f1c90-c7e0-42d3-bbbc-df4c239cb092", "System and Segment Measurements", "Caption of tappage");
			this.tabpageDeviceSignalLevel.Text	 = resources.GetString("Briririx.ZenraFen.Gui.Measurements", "Tabpage.DeviceSignalLevel", "563c2e3c-7752-452c-bb1d-46bba163027c", "Field Device Signal Level", "Caption of tappage");

			//Toolbar
			this.toolbuttonCancelSnapshot.Image = (System.Drawing.Image)resources.GetImage("Adm2Controls.Images","CancelSnapshot.Icon", "059fb838-1640-4b6c-99da-b376def5a634");
			this.toolbuttonStartSnapshot.Image = (System.Drawing.Image)resources.GetImage("Adm2Controls.Images","StartSnapshot.Icon", "56154d9e-e675-4bf4-ac0d-13d6a9827f4f");
			// The drop-down item reuses the start button's icon. This depends on the start icon
			// being loaded on the line above.
			this.menuitemStartSnapshotWithOsciRecords.Image = this.toolbuttonStartSnapshot.Image;

			// device navigation
            this.expandoDeviceNavigation.Text = resources.GetString("Briririx.ZenraFen.Controls.Strings", "TreeNavigation", "063d5d5a-5ad5-43c6-a319-b2ddcd20e698", "Device Navigation", "Headline for Tree Navigation in Dgw Measurement Gui");

		}

		#region Event handling

		private void TreeViewAdmSelector_SelectedItemChanged(object sender, EventArgs e)
		{
			// Every root panel starts with a null entry, so the loop below hides and invalidates
			// all of them except the one the selected level assigns a path to. A new root panel
			// must be added here too, or it keeps its old path and visibility.
			Hashtable tablePath = new Hashtable();

			tablePath[this.rootBlockOverview]=null;
			tablePath[this.rootAdmOverview]=null;
            tablePath[this.rootAdmSystem]=null;
			tablePath[this.rootAdmSegment] = null;
            tablePath[this.rootTBIO] = null;
            tablePath[this.rootFBOverview] = null;
            tablePath[this.rootFBMDI] = null;
            tablePath[this.rootFBDI] = null;
            tablePath[this.rootFBMAI] = null;
            tablePath[this.rootFBMDO] = null;

			// A null selection, for example before any node is chosen, falls through to the block
			// overview further down.
			VirtualTreeNode selectedNode = this.treeViewAdmSelector.VT.SelectedNode;

			// force close of detail view
			systemSegmentMeasurements.CloseDetailView();

			if (selectedNode != null)
			{
				// NavigationLevel picks the target panel. DataPath is used as is for the
				// block-level cases, while the root levels ignore it.
				string navigationLevel = treeViewAdmSelector.VT.SelectedNode.Properties["NavigationLevel"];
				string dataPath = treeViewAdmSelector.VT.SelectedNode.Properties["DataPath"];
				// Root levels take their path from the tree's "Overview" special node, not from
				// the selected node.
				if (navigationLevel == "AdmTransducerRoot")
				{
					VirtualTreeNode template=treeViewAdmSelector.VT.SpecialNodes["Overview"];
					DataPath overviewDataPath=new DataPath(template.Properties["DataPath"]);
					tablePath[this.rootAdmOverview]=overviewDataPath;
				}
				else if (navigationLevel == "AdmTransducer")
				{
					tablePath[this.rootAdmSystem]=new DataPath(dataPath);
				}
				else if (navigationLevel == "AdmSegment")
				{
					tablePath[this.rootAdmSegment]=new DataPath(dataPath);
					// The address and segment come from the tree view's own properties, not from
					// the node's property table.
					int admAddress= this.treeViewAdmSelector.AdmAddress;
					int segmentIndex = this.treeViewAdmSelector.SegmentIndex;
					
					// Sends the chosen segment as one flat index, (admAddress - 1) * 4 +
					// segmentIndex, so each address holds four segments. For example, address 2
					// with segment 3 gives 7. This assumes AdmAddress starts at 1 and SegmentIndex
					// stays in 0 to 3; other values would overlap with a neighbouring address.
					dataAccessManager.Write(1001, new DataPath(@"SelectedSegment"), new I32Value((admAddress - 1) * 4 + segmentIndex));
				}
				else if (navigationLevel == "FunctionBlockRoot")
				{
					VirtualTreeNode template=treeViewAdmSelector.VT.SpecialNodes["Overview"];
					DataPath overviewDataPath=new DataPath(template.Properties["DataPath"]);
					tablePath[this.rootFBOverview]=overviewDataPath;
				}
				else if (navigationLevel == "FunctionBlockMDI")
				{
					tablePath[this.rootFBMDI]=new DataPath(dataPath);
				}
				else if (navigationLevel == "FunctionBlockDI")
				{
					tablePath[this.rootFBDI]=new DataPath(dataPath);
				}
				else if (navigationLevel == "FunctionBlockMAI")
				{
					tablePath[this.rootFBMAI]=new DataPath(dataPath);
				}
				else if (navigationLevel == "FunctionBlockMDO")
				{
					tablePath[this.rootFBMDO]=new DataPath(dataPath);
				}
				else if (navigationLevel == "IOTransducer")
				{
					tablePath[this.rootTBIO]=new DataPath(dataPath);
				}
				else
				{
					// Any level not listed, including a node without a NavigationLevel property,
					// shows the block overview at the Overview path.
					VirtualTreeNode template=treeViewAdmSelector.VT.SpecialNodes["Overview"];
					DataPath overviewDataPath=new DataPath(template.Properties["DataPath"]);
					tablePath[this.rootBlockOverview]=overviewDataPath;
				}
			}
			else
			{
				VirtualTreeNode template=treeViewAdmSelector.VT.SpecialNodes["Overview"];
				DataPath overviewDataPath=new DataPath(template.Properties["DataPath"]);
				tablePath[this.rootBlockOverview]=overviewDataPath;
			}
				// change the registration
			dataAccessManager.SuspendObserverRegistration();
			
			// update of the pathes must be synchronized. Becarefull with the events in TreeViewAdmSelector_SelectedItemChanged
			foreach(IDataPathProvider provider in tablePath.Keys)
			{
				// Exactly one key holds a path at this point, or none if a branch above threw
				// before assigning.
				if (tablePath[provider]!=null)
				{
					DataPath newPath=(DataPath)tablePath[provider];
					// A provider with no path yet is marked invalid first, so setting
					// DataPathValid to true right after is a real change from false to true.
					if (provider.DataPath==null)
					{
						provider.DataPathValid=false; // make sure it is invalid
					}
					// If a provider already had a path, it stays valid while its path is swapped,
					// and its DataPathValid goes from true to true.
					provider.DataPath=newPath; //update the path
					provider.DataPathValid=true;
					if(provider is Control)
						(provider as Control).Visible=true;
				}
				else
				{
					// Every panel not chosen is invalidated as well as hidden, not only hidden.
					provider.DataPathValid=false;
					if(provider is Control)
						(provider as Control).Visible=false;
				}
			}
			// Pairs with the SuspendObserverRegistration call before the loop, so the
			// registrations resume once every provider has been updated.
			dataAccessManager.ResumeObserverRegistration();

		}


		/// <summary>
		/// Command state and text callbacks assume the registered control is a ToolStripItem, which
		/// holds for the three controls registered in the constructor.
		/// </summary>
		private void ToolbarMonitoring_StateChanged(Object commandControl, bool visible, bool enabled)
		{
			(commandControl as ToolStripItem).Visible = visible;
			(commandControl as ToolStripItem).Enabled = enabled;
		}

		/// <summary>
		/// Only the text and tooltip subscriptions are handled, and any other id is ignored.
		/// value.Value is used as a resource key, and the string looked up with it becomes the
		/// item's text or tooltip.
		/// </summary>
		private void ToolbarMonitoring_PropertiesChanged(Object commandControl, BaseSubscriptionID id, LocalizedStringValue value)
		{
			if (id == DataAccessManager.TextSubscriptionID)
			{
                (commandControl as ToolStripItem).Text = this.resourceManagerProvider.ResourceManager.GetString(value.Value);
			}
            else if (id == DataAccessManager.ToolTipSubscriptionID)
			{
				(commandControl as ToolStripItem).ToolTipText = this.resourceManagerProvider.ResourceManager.GetString(value.Value);
			}
		}

		/// <summary>
		/// Runs the command bound to the cancel button. No completion callback is passed, so
		/// finishing the cancel triggers nothing here.
		/// </summary>
		private void toolbuttonCancelSnapshot_Click(object sender, EventArgs e)
		{
			this.commandExecuter.ExecuteControlCommand(sender);
		}

		/// <summary>
		/// Both the split button click and its drop-down item share this handler. The command
		/// behind sender decides whether oscilloscope records are included.
		/// </summary>
		private void menuitemStartSnapshot_Click(object sender, EventArgs e)
		{
			// The completion callback runs once the start command ends, whatever its result.
			// StartSnapshot_CommandExecutionFinished filters the result.
			this.commandExecuter.ExecuteControlCommand(sender, new CommandExecutionFinishedDelegate(this.StartSnapshot_CommandExecutionFinished));
		}

		private void StartSnapshot_CommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages)
		{
			// The save dialog only opens when recording finished successfully. Failed or cancelled
			// runs show nothing.
			if (executionResult == ECommandState.Finished_Ok)
			{
                // A new dialog is created for each finished recording. Closing it is handled in
                // SaveSnapshotDialog_Closed.
                SaveSnapshotDialog dlg = new SaveSnapshotDialog();
                this.interactionManager.ShowCustomDialog(dlg, new CustomDialogClosedEventHandler(this.SaveSnapshotDialog_Closed));
            }
        }

        private void SaveSnapshotDialog_Closed(object sender, CustomDialogClosedEventArgs e)
        {
            // Any result other than OK, including Cancel, skips both the store write and the
            // navigation.
            if (e.DialogResult == DialogResult.OK)
            {
                // Stores the recorded snapshot with the user's description as the command
                // argument, then opens the snapshot explorer. Cancelling the dialog stores
                // nothing.
                string reportDescription = (e.Dialog as SaveSnapshotDialog).ReportDescription;

                // "Snapshot.StoreRecordedSnapshot"
                this.dataAccessManager.Write(
                    new DataAccessService.WriteRequestData(
                        new DataObjectReferenceValue("Snapshot.StoreRecordedSnapshot"),
                        0, 
                        new CommandValue(ECommandState.ExecutionRequested, reportDescription)
                        )
                    );

                // navigate to snapshot explorer
                this.interactionManager.InvokeDtmFunction("SnapshotExplorer");
            }
        }

		/// <summary>
		/// Keeps the signal level tab in step with the visibility the measurement control reports.
		/// </summary>
		private void SystemSegmentMeasurements_Visibility(object sender, SystemSegmentMeasurements.VisibilityEventArgs e)
		{
			// When the measurements hide themselves, the signal level tab is disabled. If that tab
			// is open at the time, the view first switches back to the system and segment tab so a
			// disabled page is not left showing.
			if ((e.Visible == false) && (tabControlAdmMonitoring.SelectedTabPage == this.tabpageDeviceSignalLevel))
			{
				tabControlAdmMonitoring.SelectedTabPage = tabpageSystemSegmentMeasurements; // switch to tabpage system and segment measurements
			}
			// Set after the tab switch above, so the page being disabled is never the one
			// selected. When e.Visible is true, the tab is simply enabled again.
			this.tabpageDeviceSignalLevel.TabEnabled = e.Visible;
		}

		/// <summary>
		/// GridTopOffset is measured from the top of systemSegmentMeasurements. With Top 8 and an
		/// offset of 200, the detail view lands at 208, which matches its designer position.
		/// </summary>
		private void systemSegmentMeasurements_GridTopOffsetChanged(object sender, EventArgs e)
		{
			// position detail view always below system segment measurements grid
			if (this.segmentDeviceDetailsView.Visible)
			{
				// Keeps the detail view directly below the measurement grid. It is only
				// repositioned while visible.
				this.segmentDeviceDetailsView.Top = this.systemSegmentMeasurements.Top + this.systemSegmentMeasurements.GridTopOffset;
			}
		}


		/// <summary>
		/// Runs whenever the measurement control changes the detail path, including when
		/// CloseDetailView is called from the selection handler.
		/// </summary>
		private void SystemSegmentMeasurements_DetailViewDataPathChanged(object sender, EventArgs e)
		{
			// The new path is passed on before positioning so the view can update its own
			// visibility.
			segmentDeviceDetailsView.DetailDataPath = systemSegmentMeasurements.DetailViewDataPath;
			// position detail view always below system segment measurements grid
			if (this.segmentDeviceDetailsView.Visible)
			{
				// Same placement as in the grid-offset handler. A hidden view keeps its old Top
				// until it becomes visible and one of the two events fires again.
				this.segmentDeviceDetailsView.Top = this.systemSegmentMeasurements.Top + this.systemSegmentMeasurements.GridTopOffset;
			}
		}
		#endregion



		#region Internal Methods

		/// <summary>
		/// Recursively marks parameter controls as read-only. A parameter control's own children
		/// are not visited. A null collection ends that branch.
		/// </summary>
		private void SetReadonly(Control.ControlCollection controls)
		{
			// A null collection ends that branch without error.
			if (controls == null)
			{
				return;
			}
			
			foreach (Control c in controls)
			{
				if (c is IParameterControl)
				{
					((IParameterControl) c).ReadOnlyPreset = BooleanSetting.Active;
				}
				else
				{
					// Non-parameter containers are searched in depth. A parameter control inside a
					// panel inside a section is still reached, because each level recurses into
					// its own Controls.
					SetReadonly(c.Controls);
				}
			}
		}

		#endregion

	}
}

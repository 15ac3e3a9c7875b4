/*
 * Builds an online diagnostics form with a task pane on the left and, on the right, a tab control
 * holding expert diagnostics, current alarms and alarm history. A progress spinner and a
 * disabled-segment overlay share the application area with the tabs. InitializeComponent creates
 * the layout and wires the events. The constructor then registers observed data paths and binds
 * each related-task item to a named function, so a click only has to pass the clicked control on.
 * Localized texts and one shared icon replace the designer defaults once the resource manager is
 * ready. The alarm-summary value drives the summary text, the tab resize handlers switch the grid
 * panels between docked and fixed height, and a segment change re-centres the spinner.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using BrinoLin.Infrastructure.Localization;

using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using Briririx.DataTypes;
using Briririx.Adm.Controls.AlarmLists;


namespace Briririx.Adm.Gui.Diagnostics
{
	/// <summary>
	/// Summary description for DiagnosticsGui.
	/// </summary>
	public partial class DiagnosticsGui : BaseForm
	{
		#region 
		/// <summary>
		/// Container for components created with it, here uiModeController and
		/// dtmFunctionController; Dispose releases it together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskpaneNavigationArea;
		private Briririx.Adm.Controls.DeviceNavigation.DeviceNavigationExpando expandoDeviceNavigation;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoRelatedTasks;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskCommissioning;
		private Briririx.Adm.Controls.UIModeController.UIModeControllerOverlay uiModeController;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl extendedTabControl1;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabAlarms;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabHistory;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelApplicationArea;
		private Briririx.Adm.Controls.DisabledSegmentOverlay disabledSegmentOverlay;
		private Briririx.Adm.Controls.AlarmLists.AlarmHistory alarmHistory1;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumPictureboxSummary;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel advancedLabelSummary;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelSummary;
		private Briririx.Adm.Controls.AlarmLists.CurrentAlarmList currentAlarmList1;
		private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitterApplicationArea;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelHistoryLayout;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelCurrentAlarmsLayout;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelCurrentAlarmsSpacer;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageExpertDiagnostics;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelExpertDiagnosticsTab;
		private Briririx.Adm.Controls.Monitoring.OverallQualityStatus overallQualityStatus1;
		private Briririx.Adm.Controls.Monitoring.ExpertDiagnosticsSection expertDiagnosticsSection1;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelProgressSpinner;
		private PrireLin.Frameworks.GUIBase.StandardControls.ProgressSpinner progressSpinner1;
		private Controls.IdentificationArea.IdentificationAreaOnline identificationArea1;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskAdvancedParameterization;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskMeasuredValues;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskOscilloscope;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskHistoryExport;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskSnapshotExplorer;
		private DtmFunctionController dtmFunctionController;

		#endregion components.

		#region Constructor, initialization and dispose

		/// <summary>
		/// The container is disposed only on explicit disposal (disposing true); base disposal runs
		/// in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every touched control is suspended or put in BeginInit before its properties are set and
		/// resumed or EndInit-ed at the end, so layout runs once on the finished tree. In
		/// panelApplicationArea the spinner panel is added first and so sits on top of the tab
		/// control and the hidden overlay. The uiModeController drives that overlay and is the root
		/// path provider for overallQualityStatus1. All six task items share Taskitem_Click, and
		/// the two alarm tabs get Resize handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.identificationArea1 = new Controls.IdentificationArea.IdentificationAreaOnline();
			this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
			this.taskpaneNavigationArea = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
			this.expandoDeviceNavigation = new Briririx.Adm.Controls.DeviceNavigation.DeviceNavigationExpando();
			this.uiModeController = new Briririx.Adm.Controls.UIModeController.UIModeControllerOverlay(this.components);
			this.disabledSegmentOverlay = new Briririx.Adm.Controls.DisabledSegmentOverlay();
			this.expandoRelatedTasks = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
			this.taskCommissioning = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
			this.taskAdvancedParameterization = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
			this.taskMeasuredValues = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
			this.taskOscilloscope = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
			this.taskHistoryExport = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
			this.taskSnapshotExplorer = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
			this.extendedTabControl1 = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabpageExpertDiagnostics = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.panelExpertDiagnosticsTab = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.expertDiagnosticsSection1 = new Briririx.Adm.Controls.Monitoring.ExpertDiagnosticsSection();
			this.overallQualityStatus1 = new Briririx.Adm.Controls.Monitoring.OverallQualityStatus();
			this.tabAlarms = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.panelCurrentAlarmsLayout = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.currentAlarmList1 = new Briririx.Adm.Controls.AlarmLists.CurrentAlarmList();
			this.panelCurrentAlarmsSpacer = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.advancedPanelSummary = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.advancedLabelSummary = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.enumPictureboxSummary = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
			this.tabHistory = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.panelHistoryLayout = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.alarmHistory1 = new Briririx.Adm.Controls.AlarmLists.AlarmHistory();
			this.panelApplicationArea = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.panelProgressSpinner = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.progressSpinner1 = new PrireLin.Frameworks.GUIBase.StandardControls.ProgressSpinner();
			this.splitterApplicationArea = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
			this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
			this.panelIdentificationArea.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.panelActionArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).BeginInit();
			this.taskpaneNavigationArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiModeController)).BeginInit();
			this.expandoRelatedTasks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.extendedTabControl1)).BeginInit();
			this.extendedTabControl1.SuspendLayout();
			this.tabpageExpertDiagnostics.SuspendLayout();
			this.panelExpertDiagnosticsTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsSection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.overallQualityStatus1)).BeginInit();
			this.tabAlarms.SuspendLayout();
			this.panelCurrentAlarmsLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.currentAlarmList1)).BeginInit();
			this.advancedPanelSummary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.enumPictureboxSummary)).BeginInit();
			this.tabHistory.SuspendLayout();
			this.panelHistoryLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.alarmHistory1)).BeginInit();
			this.panelApplicationArea.SuspendLayout();
			this.panelProgressSpinner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressSpinner1)).BeginInit();
			this.SuspendLayout();
			// 
			// guiManager
			// 
			this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Online;
			// 
			// codiaTooltip
			// 
			this.codiaTooltip.InitialDelay = 2000;
			// 
			// panelIdentificationArea
			// 
			this.panelIdentificationArea.AutoSize = true;
			this.panelIdentificationArea.Controls.Add(this.identificationArea1);
			this.panelIdentificationArea.Size = new System.Drawing.Size(1024, 58);
			// 
			// panelUserToolbar
			// 
			this.panelUserToolbar.Size = new System.Drawing.Size(935, 25);
			// 
			// panelContent
			// 
			this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContent.Controls.Add(this.panelApplicationArea);
			this.panelContent.Controls.Add(this.splitterApplicationArea);
			this.panelContent.Controls.Add(this.taskpaneNavigationArea);
			this.panelContent.Location = new System.Drawing.Point(0, 93);
			this.panelContent.Size = new System.Drawing.Size(1024, 567);
			// 
			// panelActionArea
			// 
			this.panelActionArea.AutoSize = true;
			this.panelActionArea.Controls.Add(this.actionArea);
			this.panelActionArea.Location = new System.Drawing.Point(0, 660);
			this.panelActionArea.Size = new System.Drawing.Size(1024, 45);
			// 
			// identificationArea1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(identificationArea1, true);
			this.identificationArea1.AutoSize = true;
			this.identificationArea1.BackColor = System.Drawing.Color.White;
			this.identificationArea1.Dock = System.Windows.Forms.DockStyle.Top;
			this.identificationArea1.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.identificationArea1, true);
			this.identificationArea1.Name = "identificationArea1";
			this.identificationArea1.Size = new System.Drawing.Size(1024, 58);
			this.identificationArea1.TabIndex = 0;
			// 
			// actionArea
			// 
			this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Help;
			this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
			this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.actionArea.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
			this.actionArea.Name = "actionArea";
			this.actionArea.Size = new System.Drawing.Size(1024, 45);
			this.actionArea.TabIndex = 0;
			// 
			// taskpaneNavigationArea
			// 
			this.taskpaneNavigationArea.AutoScroll = true;
			this.taskpaneNavigationArea.AutoScrollMargin = new System.Drawing.Size(12, 12);
			this.taskpaneNavigationArea.Dock = System.Windows.Forms.DockStyle.Left;
			this.taskpaneNavigationArea.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
																																	  this.expandoDeviceNavigation,
																																	  this.expandoRelatedTasks});
			this.taskpaneNavigationArea.Location = new System.Drawing.Point(0, 0);
			this.taskpaneNavigationArea.Name = "taskpaneNavigationArea";
			this.taskpaneNavigationArea.Size = new System.Drawing.Size(248, 565);
			this.taskpaneNavigationArea.TabIndex = 0;
			// 
			// expandoDeviceNavigation
			// 
			this.expandoDeviceNavigation.AutoLayout = true;
			this.expandoDeviceNavigation.CanCollapse = false;
			this.expandoDeviceNavigation.Location = new System.Drawing.Point(12, 12);
			this.expandoDeviceNavigation.Name = "expandoDeviceNavigation";
			this.expandoDeviceNavigation.ResourceManagerProvider = this.resourceManagerProvider;
			this.expandoDeviceNavigation.Size = new System.Drawing.Size(224, 387);
			this.expandoDeviceNavigation.SizeMode = ExpandoSizeMode.Fill;
			this.expandoDeviceNavigation.SpecialGroup = true;
			this.expandoDeviceNavigation.TabIndex = 0;
			this.expandoDeviceNavigation.Text = "Device Navigation";
			this.expandoDeviceNavigation.UiModeController = this.uiModeController;
			// 
			// uiModeController
			// 
			this.guiManager.SetManagedByGuiFramework(this.uiModeController, true);
			this.uiModeController.OverlayControl = this.disabledSegmentOverlay;
			this.uiModeController.SupportedDeviceParts = Briririx.Adm.Controls.UIModeController.SupportedDeviceParts.Transmitter;
			this.uiModeController.UIModeDataPath = new PrireLin.Frameworks.GUIBase.DataPath("UIMode");
			this.uiModeController.SegmentChanged += new Briririx.Adm.Controls.UIModeController.SegmentChangedEventHandler(this.UiModeController_SegmentChanged);
			// 
			// disabledSegmentOverlay
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(disabledSegmentOverlay, true);
			this.disabledSegmentOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.disabledSegmentOverlay.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.disabledSegmentOverlay, true);
			this.disabledSegmentOverlay.Name = "disabledSegmentOverlay";
			this.disabledSegmentOverlay.Size = new System.Drawing.Size(769, 565);
			this.disabledSegmentOverlay.TabIndex = 1;
			this.disabledSegmentOverlay.Visible = false;
			// 
			// expandoRelatedTasks
			// 
			this.expandoRelatedTasks.AutoLayout = true;
			this.expandoRelatedTasks.Items.AddRange(new System.Windows.Forms.Control[] {
																							this.taskCommissioning,
                                                                                            this.taskAdvancedParameterization,
                                                                                            this.taskMeasuredValues,
                                                                                            this.taskOscilloscope,
                                                                                            this.taskHistoryExport,
                                                                                            this.taskSnapshotExplorer});
			this.expandoRelatedTasks.Location = new System.Drawing.Point(12, 411);
			this.expandoRelatedTasks.Name = "expandoRelatedTasks";
			this.expandoRelatedTasks.Size = new System.Drawing.Size(224, 142);
			this.expandoRelatedTasks.SizeMode = ExpandoSizeMode.RequestedHeight;
			this.expandoRelatedTasks.TabIndex = 1;
			this.expandoRelatedTasks.Text = "Related Tasks";
			// 
			// taskCommissioning
			// 
			this.taskCommissioning.Location = new System.Drawing.Point(13, 33);
			this.taskCommissioning.Name = "taskCommissioning";
			this.taskCommissioning.Size = new System.Drawing.Size(198, 13);
			this.taskCommissioning.TabIndex = 0;
			this.taskCommissioning.Text = "Commissioning Wizard...";
			this.taskCommissioning.Click += new System.EventHandler(this.Taskitem_Click);
			// 
			// taskAdvancedParameterization
			// 
			this.taskAdvancedParameterization.Location = new System.Drawing.Point(13, 50);
			this.taskAdvancedParameterization.Name = "taskAdvancedParameterization";
			this.taskAdvancedParameterization.Size = new System.Drawing.Size(198, 13);
			this.taskAdvancedParameterization.TabIndex = 1;
			this.taskAdvancedParameterization.Text = "Advanced Parameterization...";
			this.taskAdvancedParameterization.Click += new System.EventHandler(this.Taskitem_Click);
			// 
			// taskMeasuredValues
			// 
			this.taskMeasuredValues.Location = new System.Drawing.Point(13, 67);
			this.taskMeasuredValues.Name = "taskMeasuredValues";
			this.taskMeasuredValues.Size = new System.Drawing.Size(198, 13);
			this.taskMeasuredValues.TabIndex = 2;
			this.taskMeasuredValues.Text = "Measured Values...";
			this.taskMeasuredValues.Click += new System.EventHandler(this.Taskitem_Click);
			// 
			// taskOscilloscope
			// 
			this.taskOscilloscope.Location = new System.Drawing.Point(13, 84);
			this.taskOscilloscope.Name = "taskOscilloscope";
			this.taskOscilloscope.Size = new System.Drawing.Size(198, 13);
			this.taskOscilloscope.TabIndex = 3;
			this.taskOscilloscope.Text = "Fieldbus Oscilloscope...";
			this.taskOscilloscope.Click += new System.EventHandler(this.Taskitem_Click);
			// 
			// taskHistoryExport
			// 
			this.taskHistoryExport.Location = new System.Drawing.Point(13, 101);
			this.taskHistoryExport.Name = "taskHistoryExport";
			this.taskHistoryExport.Size = new System.Drawing.Size(198, 13);
			this.taskHistoryExport.TabIndex = 4;
			this.taskHistoryExport.Text = "History Data Export...";
			this.taskHistoryExport.Click += new System.EventHandler(this.Taskitem_Click);
			// 
			// taskSnapshotExplorer
			// 
			this.taskSnapshotExplorer.Location = new System.Drawing.Point(13, 118);
			this.taskSnapshotExplorer.Name = "taskSnapshotExplorer";
			this.taskSnapshotExplorer.Size = new System.Drawing.Size(198, 13);
			this.taskSnapshotExplorer.TabIndex = 5;
			this.taskSnapshotExplorer.Text = "Snapshot Explorer...";
			this.taskSnapshotExplorer.Click += new System.EventHandler(this.Taskitem_Click);
			// 
			// extendedTabControl1
			// 
			this.codiaTooltip.SetAdvancedTooltipClientDetected(extendedTabControl1, true);
			this.extendedTabControl1.Controls.Add(this.tabpageExpertDiagnostics);
			this.extendedTabControl1.Controls.Add(this.tabAlarms);
			this.extendedTabControl1.Controls.Add(this.tabHistory);
			this.extendedTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTabControl1.Location = new System.Drawing.Point(0, 0);
			this.extendedTabControl1.Name = "extendedTabControl1";
			this.extendedTabControl1.Size = new System.Drawing.Size(769, 565);
			this.extendedTabControl1.TabIndex = 0;
			// 
			// tabpageExpertDiagnostics
			// 
			this.tabpageExpertDiagnostics.AutoScroll = true;
			this.tabpageExpertDiagnostics.Controls.Add(this.panelExpertDiagnosticsTab);
			this.tabpageExpertDiagnostics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageExpertDiagnostics.Location = new System.Drawing.Point(0, 22);
			this.tabpageExpertDiagnostics.Name = "tabpageExpertDiagnostics";
			this.tabpageExpertDiagnostics.Size = new System.Drawing.Size(769, 543);
			this.tabpageExpertDiagnostics.TabIndex = 0;
			this.tabpageExpertDiagnostics.Text = "Expert Diagnostics";
			// 
			// panelExpertDiagnosticsTab
			// 
			this.panelExpertDiagnosticsTab.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelExpertDiagnosticsTab.AutoSize = true;
			this.panelExpertDiagnosticsTab.Controls.Add(this.expertDiagnosticsSection1);
			this.panelExpertDiagnosticsTab.Controls.Add(this.overallQualityStatus1);
			this.panelExpertDiagnosticsTab.Location = new System.Drawing.Point(0, 0);
			this.panelExpertDiagnosticsTab.Name = "panelExpertDiagnosticsTab";
			this.panelExpertDiagnosticsTab.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.panelExpertDiagnosticsTab.Size = new System.Drawing.Size(600, 307);
			this.panelExpertDiagnosticsTab.TabIndex = 0;
			// 
			// expertDiagnosticsSection1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(expertDiagnosticsSection1, true);
			this.expertDiagnosticsSection1.AutoSize = true;
            this.expertDiagnosticsSection1.DataPathValid = true;
			this.expertDiagnosticsSection1.Dock = System.Windows.Forms.DockStyle.Top;
			this.expertDiagnosticsSection1.Location = new System.Drawing.Point(8, 93);
			this.guiManager.SetManagedByGuiFramework(this.expertDiagnosticsSection1, true);
			this.expertDiagnosticsSection1.Name = "expertDiagnosticsSection1";
			this.expertDiagnosticsSection1.Size = new System.Drawing.Size(592, 214);
			this.expertDiagnosticsSection1.TabIndex = 1;
			// 
			// overallQualityStatus1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(overallQualityStatus1, true);
			this.overallQualityStatus1.ApplicationLink = Briririx.Adm.Controls.Monitoring.OverallQualityStatus.OverallQualityLink.Online;
			this.overallQualityStatus1.AutoSize = true;
			this.overallQualityStatus1.DataPathValid = true;
			this.overallQualityStatus1.DiagnosticMessages = Briririx.Adm.Controls.Monitoring.OverallQualityStatus.VisibleDiagnosticMessages.PrimaryValueTrend;
			this.overallQualityStatus1.Dock = System.Windows.Forms.DockStyle.Top;
			this.overallQualityStatus1.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.overallQualityStatus1, true);
			this.overallQualityStatus1.Name = "overallQualityStatus1";
			this.overallQualityStatus1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.overallQualityStatus1.RootPathProvider = this.uiModeController;
			this.overallQualityStatus1.Size = new System.Drawing.Size(592, 85);
			this.overallQualityStatus1.TabIndex = 0;
			// 
			// tabAlarms
			// 
			this.tabAlarms.AutoScroll = true;
			this.tabAlarms.Controls.Add(this.panelCurrentAlarmsLayout);
			this.tabAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabAlarms.Location = new System.Drawing.Point(0, 0);
			this.tabAlarms.Name = "tabAlarms";
			this.tabAlarms.Size = new System.Drawing.Size(0, 0);
			this.tabAlarms.TabIndex = 1;
			this.tabAlarms.Text = "Current Alarms";
			this.tabAlarms.Resize += new System.EventHandler(this.TabAlarms_Resize);
			// 
			// panelCurrentAlarmsLayout
			// 
			this.panelCurrentAlarmsLayout.Controls.Add(this.currentAlarmList1);
			this.panelCurrentAlarmsLayout.Controls.Add(this.panelCurrentAlarmsSpacer);
			this.panelCurrentAlarmsLayout.Controls.Add(this.advancedPanelSummary);
			this.panelCurrentAlarmsLayout.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCurrentAlarmsLayout.Location = new System.Drawing.Point(0, 0);
			this.panelCurrentAlarmsLayout.Name = "panelCurrentAlarmsLayout";
			this.panelCurrentAlarmsLayout.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
			this.panelCurrentAlarmsLayout.Size = new System.Drawing.Size(600, 543);
			this.panelCurrentAlarmsLayout.TabIndex = 0;
			// 
			// currentAlarmList1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(currentAlarmList1, true);
			this.currentAlarmList1.DataPathValid = true;
			this.currentAlarmList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.currentAlarmList1.Location = new System.Drawing.Point(0, 32);
			this.guiManager.SetManagedByGuiFramework(this.currentAlarmList1, true);
			this.currentAlarmList1.Name = "currentAlarmList1";
			this.currentAlarmList1.Size = new System.Drawing.Size(600, 503);
			this.currentAlarmList1.TabIndex = 2;
			// 
			// panelCurrentAlarmsSpacer
			// 
			this.panelCurrentAlarmsSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCurrentAlarmsSpacer.Location = new System.Drawing.Point(0, 24);
			this.panelCurrentAlarmsSpacer.Name = "panelCurrentAlarmsSpacer";
			this.panelCurrentAlarmsSpacer.Size = new System.Drawing.Size(600, 8);
			this.panelCurrentAlarmsSpacer.TabIndex = 1;
			// 
			// advancedPanelSummary
			// 
			this.advancedPanelSummary.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.advancedPanelSummary.AutoSize = true;
			this.advancedPanelSummary.Controls.Add(this.advancedLabelSummary);
			this.advancedPanelSummary.Controls.Add(this.enumPictureboxSummary);
			this.advancedPanelSummary.Dock = System.Windows.Forms.DockStyle.Top;
			this.advancedPanelSummary.Location = new System.Drawing.Point(0, 8);
			this.advancedPanelSummary.Name = "advancedPanelSummary";
			this.advancedPanelSummary.Size = new System.Drawing.Size(600, 16);
			this.advancedPanelSummary.TabIndex = 0;
			this.advancedPanelSummary.Layout += new System.Windows.Forms.LayoutEventHandler(this.AdvancedPanelSummary_Layout);
			// 
			// advancedLabelSummary
			// 
			this.codiaTooltip.SetAdvancedTooltipClientDetected(advancedLabelSummary, true);
			this.advancedLabelSummary.AutoSize = true;
			this.advancedLabelSummary.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.advancedLabelSummary.Location = new System.Drawing.Point(64, 0);
			this.advancedLabelSummary.Name = "advancedLabelSummary";
			this.advancedLabelSummary.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.advancedLabelSummary.Size = new System.Drawing.Size(432, 0);
			this.advancedLabelSummary.TabIndex = 1;
			// 
			// enumPictureboxSummary
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(enumPictureboxSummary, true);
			this.enumPictureboxSummary.AutoSize = true;
			this.enumPictureboxSummary.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CurrentAlarmSummary");
            this.enumPictureboxSummary.DataPathValid = true;
			this.enumPictureboxSummary.LabelSettings.Visible = false;
			this.enumPictureboxSummary.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.enumPictureboxSummary, true);
			this.enumPictureboxSummary.Name = "enumPictureboxSummary";
			this.enumPictureboxSummary.Size = new System.Drawing.Size(64, 16);
			this.enumPictureboxSummary.SubImageIdentifier = "32px";
			this.enumPictureboxSummary.TabIndex = 0;
			this.enumPictureboxSummary.ValueChanged += new System.EventHandler(this.EnumPictureboxSummary_ValueChanged);
			// 
			// tabHistory
			// 
			this.tabHistory.AutoScroll = true;
			this.tabHistory.Controls.Add(this.panelHistoryLayout);
			this.tabHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabHistory.Location = new System.Drawing.Point(0, 0);
			this.tabHistory.Name = "tabHistory";
			this.tabHistory.Size = new System.Drawing.Size(0, 0);
			this.tabHistory.TabIndex = 2;
			this.tabHistory.Text = "Alarm History";
			this.tabHistory.Resize += new System.EventHandler(this.TabHistory_Resize);
			// 
			// panelHistoryLayout
			// 
			this.panelHistoryLayout.Controls.Add(this.alarmHistory1);
			this.panelHistoryLayout.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelHistoryLayout.Location = new System.Drawing.Point(0, 0);
			this.panelHistoryLayout.Name = "panelHistoryLayout";
			this.panelHistoryLayout.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
			this.panelHistoryLayout.Size = new System.Drawing.Size(600, 543);
			this.panelHistoryLayout.TabIndex = 0;
			// 
			// alarmHistory1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(alarmHistory1, true);
            this.alarmHistory1.DataPathValid = true;
			this.alarmHistory1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alarmHistory1.Location = new System.Drawing.Point(0, 8);
			this.guiManager.SetManagedByGuiFramework(this.alarmHistory1, true);
			this.alarmHistory1.Name = "alarmHistory1";
			this.alarmHistory1.Size = new System.Drawing.Size(600, 527);
			this.alarmHistory1.TabIndex = 0;
			// 
			// panelApplicationArea
			// 
			this.panelApplicationArea.Controls.Add(this.panelProgressSpinner);
			this.panelApplicationArea.Controls.Add(this.extendedTabControl1);
			this.panelApplicationArea.Controls.Add(this.disabledSegmentOverlay);
			this.panelApplicationArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelApplicationArea.Location = new System.Drawing.Point(253, 0);
			this.panelApplicationArea.Name = "panelApplicationArea";
			this.panelApplicationArea.Size = new System.Drawing.Size(769, 565);
			this.panelApplicationArea.TabIndex = 2;
			// 
			// panelProgressSpinner
			// 
			this.panelProgressSpinner.AutoHide = true;
			this.panelProgressSpinner.AutoSize = true;
			this.panelProgressSpinner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelProgressSpinner.Controls.Add(this.progressSpinner1);
			this.panelProgressSpinner.Location = new System.Drawing.Point(347, 235);
			this.panelProgressSpinner.Name = "panelProgressSpinner";
			this.panelProgressSpinner.Size = new System.Drawing.Size(74, 74);
			this.panelProgressSpinner.TabIndex = 2;
			// 
			// progressSpinner1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(progressSpinner1, true);
			this.progressSpinner1.AutoSize = true;
			this.progressSpinner1.BackColor = System.Drawing.Color.White;
			this.progressSpinner1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.ShowSpinner");
            this.progressSpinner1.DataPathValid = true;
			this.progressSpinner1.LargeSpinner = true;
			this.progressSpinner1.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.progressSpinner1, true);
			this.progressSpinner1.Name = "progressSpinner1";
			this.progressSpinner1.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(8, 8, 8, 8);
			this.progressSpinner1.Size = new System.Drawing.Size(72, 72);
			this.progressSpinner1.TabIndex = 0;
			this.progressSpinner1.Visible = false;
			// 
			// splitterApplicationArea
			// 
			this.splitterApplicationArea.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Full;
			this.splitterApplicationArea.Location = new System.Drawing.Point(248, 0);
			this.splitterApplicationArea.MinSize = 140;
			this.splitterApplicationArea.Name = "splitterApplicationArea";
			this.splitterApplicationArea.ShowArrows = true;
			this.splitterApplicationArea.Size = new System.Drawing.Size(5, 565);
			this.splitterApplicationArea.TabIndex = 1;
			this.splitterApplicationArea.TabStop = false;
			// 
			// guiManager
			//
			this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
			// 
			// DiagnosticsGui
			// 
			this.Name = "DiagnosticsGui";
			this.Size = new System.Drawing.Size(1024, 728);
			this.panelIdentificationArea.ResumeLayout(false);
			this.panelIdentificationArea.PerformLayout();
			this.panelContent.ResumeLayout(false);
			this.panelActionArea.ResumeLayout(false);
			this.panelActionArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).EndInit();
			this.taskpaneNavigationArea.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiModeController)).EndInit();
			this.expandoRelatedTasks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.extendedTabControl1)).EndInit();
			this.extendedTabControl1.ResumeLayout(false);
			this.tabpageExpertDiagnostics.ResumeLayout(false);
			this.tabpageExpertDiagnostics.PerformLayout();
			this.panelExpertDiagnosticsTab.ResumeLayout(false);
			this.panelExpertDiagnosticsTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsSection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.overallQualityStatus1)).EndInit();
			this.tabAlarms.ResumeLayout(false);
			this.panelCurrentAlarmsLayout.ResumeLayout(false);
			this.panelCurrentAlarmsLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.currentAlarmList1)).EndInit();
			this.advancedPanelSummary.ResumeLayout(false);
			this.advancedPanelSummary.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.enumPictureboxSummary)).EndInit();
			this.tabHistory.ResumeLayout(false);
			this.panelHistoryLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.alarmHistory1)).EndInit();
			this.panelApplicationArea.ResumeLayout(false);
			this.panelApplicationArea.PerformLayout();
			this.panelProgressSpinner.ResumeLayout(false);
			this.panelProgressSpinner.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressSpinner1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion 

		#region Public methods 

		/// <summary>
		/// InitializeComponent must run first, because the following calls use guiManager,
		/// dtmFunctionController and the task items it creates.
		/// </summary>
		public DiagnosticsGui()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Each observed attribute is keyed by the enum value cast to int and tied to a data
			// path.
			this.guiManager.AddObservedAttribute((int) Util.GuiManager.ObservedAttributes.IsMobile, new PrireLin.Frameworks.GUIBase.DataPath("General.IsMobile"));
			this.guiManager.AddObservedAttribute((int) Util.GuiManager.ObservedAttributes.FixedSegment, new PrireLin.Frameworks.GUIBase.DataPath("General.FixedSegment"));
			this.guiManager.Initializing += new System.EventHandler(this.GuiManager_Initializing);

			// Maps each task item to a function name, so Taskitem_Click can find the function from
			// the clicked control alone.
			this.dtmFunctionController.AddFunctionControl(taskMeasuredValues, "Monitoring");
			this.dtmFunctionController.AddFunctionControl(taskOscilloscope, "Oscilloscope");
			this.dtmFunctionController.AddFunctionControl(taskHistoryExport, "HistoryExport");
			this.dtmFunctionController.AddFunctionControl(taskSnapshotExplorer, "SnapshotExplorerGui");
			this.dtmFunctionController.AddFunctionControl(taskCommissioning, "CommissioningGui");
			this.dtmFunctionController.AddFunctionControl(taskAdvancedParameterization, "OnlineGui");

		}
		#endregion Public methods

		#region Event handlers

		/// <summary>
		/// Every task item routes through here, and the controller picks the function from the
		/// registration made in the constructor. A sender that is not a Control arrives as null.
		/// </summary>
		private void Taskitem_Click(object sender, System.EventArgs e)
		{
			this.dtmFunctionController.ExecuteFunction(sender as System.Windows.Forms.Control);
		}

		/// <summary>
		/// The base handling runs before this method reads resourceManagerProvider.ResourceManager.
		/// </summary>
		protected override void OnResourceManagerProviderInitialization(object sender, System.EventArgs e)
		{
			base.OnResourceManagerProviderInitialization (sender, e);

			IResourceManager resourceManager = this.resourceManagerProvider.ResourceManager;

            // The localized strings overwrite the texts set in InitializeComponent, so the
            // designer texts show only until this runs.
            this.tabAlarms.Text = resourceManager.GetString("Diagnostics.Strings", "TabCurrentAlarms", "af2f3fb5-acbd-4c3f-9681-1883a3d332ab", "Current Alarms", "Tab Text");
			this.tabHistory.Text = resourceManager.GetString("Diagnostics.Strings", "TabHistoryAlarms", "728cc59a-1e74-448f-89cb-6b96126094cc", "Alarm History", "Tab Text");

			this.expandoDeviceNavigation.Text = resourceManager.GetString("Adm2Controls.Strings", "DeviceNavigationExpando.Caption", "8f10bd16-2e01-43a5-9283-2a3b0bb838ec", "Device Navigation", "Caption used for the Device Navigation Expando in Online Parameterization");
			this.expandoRelatedTasks.Text = resourceManager.GetString("Adm2Controls.Strings", "RelatedTasksExpando.Caption", "7186655a-ee01-4d44-aad3-b002d50590ce", "Related Tasks", "Caption of Related Tasks Expando");
			this.taskCommissioning.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemCommissioningWizard.Text", "a668d53d-939a-4db3-b0f5-46074e277253", "Commissioning...", "Text used for the direct link in Related Tasks");
			this.taskAdvancedParameterization.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemAdvancedParameterization.Text", "d27bd775-a074-4119-8ad3-7be2b5380ac8", "Advanced Parameterization...", "Related Tasks item in Diagnostics GUI");
			this.taskHistoryExport.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemHistoryExport.Text", "0087cbf6-85aa-4df1-bc86-ba044182af6c", "History Data Export...", "Related Tasks item in Diagnostics GUI");
			this.taskMeasuredValues.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemSegmentMonitoring.Text", "ad070d83-21b1-4cf6-b1c4-518c24b3e08f", "Segment Monitoring...", "Related Tasks item in Diagnostics GUI");
			this.taskOscilloscope.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemOscilloscope.Text", "1b4a2dde-e737-4fc7-8767-a70ed2f34acb", "Fieldbus Oscilloscope...", "Related Tasks item in Diagnostics GUI");
			this.taskSnapshotExplorer.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemSnapshotExplorer.Text", "09401457-404f-4e64-a001-816e64090700", "Snapshot Explorer...", "Related Tasks item in Diagnostics GUI");
            			
			// One image is loaded once and the same Image instance is assigned to all six task
			// items.
			this.taskCommissioning.Image = (Image)resourceManager.GetImage("Adm2Controls.Images", "RelatedTasks.Icon", "9689c5a2-31a7-4fd2-952b-4b622b2157d8");
			taskAdvancedParameterization.Image = taskCommissioning.Image;
			taskHistoryExport.Image = taskCommissioning.Image;
			taskMeasuredValues.Image = taskCommissioning.Image;
			taskOscilloscope.Image = taskCommissioning.Image;
			taskSnapshotExplorer.Image = taskCommissioning.Image;
		}

		/// <summary>
		/// Runs whenever the picture box bound to CurrentAlarmSummary changes value. The value is
		/// cast to ExtendedNamurStatus: Ok, MaintenanceRequired and OutOfSpec each get their own
		/// text, and any other value falls to the unknown text.
		/// </summary>
		private void EnumPictureboxSummary_ValueChanged(object sender, System.EventArgs e)
		{
			IResourceManager resourceManager = this.resourceManagerProvider.ResourceManager;

			switch((DataTypes.ExtendedNamurStatus)((DataTypes.ExtendedNamurStatus)this.enumPictureboxSummary.Value))
			{
				case DataTypes.ExtendedNamurStatus.Ok:
					this.advancedLabelSummary.Text = resourceManager.GetString("Diagnostics.Strings", "CurrentAlarms.Summary.Ok", "40a5345c-2f29-4d8c-95f3-76cc5cd052b5", "No alarms active.", "No alarms active");
					break;
				case DataTypes.ExtendedNamurStatus.MaintenanceRequired:
					this.advancedLabelSummary.Text = resourceManager.GetString("Diagnostics.Strings", "CurrentAlarms.Summary.MaintenanceRequired", "b685d5d4-2fe7-4d6a-aaa9-c354f382e15e", "At least one 'Maintenance Required' warning is active. Please see details in list below.", "Summary MaintenanceRequired");
					break;
				case DataTypes.ExtendedNamurStatus.OutOfSpec:
					this.advancedLabelSummary.Text = resourceManager.GetString("Diagnostics.Strings", "CurrentAlarms.Summary.Out of specification", "b6c0ae9c-1df4-4b72-a0ad-bde2a41613a3", "At least one 'Out of specification' alarm is active. Please see details in list below.", "Summary Out of Specification");
					break;
				default:
					this.advancedLabelSummary.Text = resourceManager.GetString("Diagnostics.Strings", "CurrentAlarms.Summary.Unknown", "466fae07-553f-4891-b7f7-fcfcd4d49429", "Unknown Summary status.", "Summary unknown");
					break;
			}
		}

		// Size the datagrid to show an entry and avoid scrollbars if there are few entries
		private void TabAlarms_Resize(object sender, System.EventArgs e)
		{
			this.SetGridHeight(this.currentAlarmList1);
		}

		// Size the datagrid to show an entry and avoid scrollbars if there are few entries
		private void TabHistory_Resize(object sender, System.EventArgs e)
		{
			this.SetGridHeight(this.alarmHistory1);
		}

		/// <summary>
		/// Only AlarmHistory and CurrentAlarmList supply a minimum height; for any other control
		/// minHeight stays 0, so the shrink branch never fires. While the parent panel is docked
		/// Left it takes the tab page's height. If that leaves the grid shorter than its minimum,
		/// the panel is undocked and given a fixed height, so the AutoScroll tab page shows a
		/// scrollbar instead of squeezing the grid.
		/// </summary>
		private void SetGridHeight(Control ctrl)
		{
			int minHeight = 0;
			if(ctrl is AlarmHistory)
			{
				minHeight = (ctrl as AlarmHistory).RequiredMinimumHeight;
			}
			else if(ctrl is CurrentAlarmList)
			{
				minHeight = (ctrl as CurrentAlarmList).RequiredMinimumHeight;
			}

			if(ctrl.Parent.Dock == DockStyle.Left)
			{
				if(ctrl.Height < minHeight)
				{
					ctrl.Parent.Dock = DockStyle.None;
					// Example: a current-alarm grid at Top 32 with a minimum of 200 and bottom
					// padding 8 gives a panel height of 32 + 200 + 8 = 240.
					ctrl.Parent.Height = ctrl.Top + minHeight + (ctrl.Parent as ScrollableControl).DockPadding.Bottom;
				}
			}
			else if(ctrl.Parent.Dock == DockStyle.None)
			{
				// Once the tab page's client area is taller than the fixed panel, the panel is
				// docked Left again so it stretches with the page. The next resize can then undock
				// it again if needed.
				if(ctrl.Parent.Parent.ClientSize.Height > ctrl.Parent.Height)
				{
					ctrl.Parent.Dock = DockStyle.Left;
				}
			}
		}

		/// <summary>
		/// Vertically centres the picture and the label on the taller of the two. Example: picture
		/// 16 and label 32 give a height of 32, so the picture's Top is (32 - 16) / 2 = 8 and the
		/// label's Top is 0. Integer division rounds odd differences down.
		/// </summary>
		private void AdvancedPanelSummary_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			int maxHeight = Math.Max(this.enumPictureboxSummary.Height, this.advancedLabelSummary.Height);

			this.enumPictureboxSummary.Top = (maxHeight - this.enumPictureboxSummary.Height)/2;
			this.advancedLabelSummary.Top = (maxHeight - this.advancedLabelSummary.Height)/2;
		}
		#endregion Event handlers

		#region UI Mode Management

		/// <summary>
		/// Centres the spinner panel within the height of the selected page and the narrower of the
		/// page width and its widest direct child. Example: a 769x543 page whose widest child is
		/// 600 wide puts a 74x74 spinner at x = (600 - 74) / 2 = 263 and y = (543 - 74) / 2 = 234.
		/// Math.Max keeps both coordinates at least 0 when the area is smaller than the spinner.
		/// </summary>
		private void UiModeController_SegmentChanged(object sender, Briririx.Adm.Controls.UIModeController.SegmentChangedEventArgs e)
		{
			// The spinner is displayed in the center of the smallest area of the current page. In our case we use the largest of the controls (most likely the
			// current alarms grid) and compare the size with the size of the page. If the area of the control is larger than the page, the page is our maximum size
			Size maxSize = Size.Empty;

			// The maximum height of the progress element is the height of the selected page
			maxSize.Width = 0;
			maxSize.Height = this.extendedTabControl1.SelectedTabPage.Height;

			// Calculate the largest width of the inner controls
			int maxControlWidth = 0;

			// Only the page's direct children are measured, for example the 600-wide layout
			// panels, not the controls nested inside them.
			foreach(Control ctrl in this.extendedTabControl1.SelectedTabPage.Controls)
			{
				maxControlWidth = Math.Max(ctrl.Width, maxControlWidth);
			}

			maxSize.Width = Math.Min(this.extendedTabControl1.SelectedTabPage.Width, maxControlWidth);
			this.panelProgressSpinner.Location = (new Point(Math.Max(0,(maxSize.Width - this.panelProgressSpinner.Width)/2), Math.Max(0, (maxSize.Height - this.panelProgressSpinner.Height)/2)));

			// The spinner is forced hidden only when the segment is invalid; otherwise its
			// visibility is left as it was.
			if(!e.SegmentValid)
			{
				this.progressSpinner1.VisiblePreset = BooleanSetting.Hide;
			}
		}
		#endregion UI Mode Management
	}
}

/*
 * Hosts the snapshot explorer. A left task pane lists four device segments and a relay-output
 * group, and clicking an item pushes that segment's reports into the explorer grid. Segment
 * reports live in _snapshotList, one array per segment, indexed by the segment value minus one. RO
 * reports are read from the explorer control itself. SelectSegment records the choice, switches RO
 * mode, repaints the status images and calls UpdateGrid, and the lookup helpers search both report
 * sources. Device navigation stays bound to the select command until that command first becomes
 * enabled, and then the reports observer is switched on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Briririx.Adm.Controls;
using Briririx.Adm.Controls.IdentificationArea;
using Briririx.Adm.Controls.Reporting;
using Briririx.Adm.Controls.SnapshotExplorer;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using Xceed.Grid;
using PrireLin.Components.GUI.Xceed;




namespace Briririx.Adm.Gui.SnapshotExplorer
{
	/// <summary>
	/// Summary description for SnapshotExplorerGui.
	/// </summary>
	public partial class SnapshotExplorerGui : BaseForm
	{
		/// <summary>
		/// Observer for the reports in the snapshot explorer.
		/// </summary>
		private Observer _reportsObserver;

		/// <summary>
		/// Observer for the tag of the report.
		/// </summary>
		private Observer _tagObserver;

		/// <summary>
		/// Contains the reports of each normal segment.
		/// </summary>
		private readonly SnapshotListItem[][] _snapshotList = new SnapshotListItem[4][];

		/// <summary>
		/// Set to the currently selected segment.
		/// </summary>
		private Segments _selectedSegmentNr = Segments.No1;

		/// <summary>
		/// Set to fixed segment if it is set and Segments.None otherwise. When a fixed segment is set, only the fixed segment can be selected 
		/// (changing segments will not be possible).
		/// </summary>
		private Segments _fixedSegment = Segments.None;

		/// <summary>
		/// Holds the segment data for each segment.
		/// </summary>
		private readonly Dictionary<Segments, SegmentData> _segments = new Dictionary<Segments, SegmentData>();
	
		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ActionArea actionArea;
		private CollapsibleSplitter splitterVertical;
		/// <summary>
		/// Only registered with the GUI manager in InitializeComponent; no other member here
		/// touches it.
		/// </summary>
		private CommandExecuter commandExecuterROReportStore;
		private DtmFunctionController dtmFunctionController;
		private Expando expandoDeviceNavigation;
		private Expando expandoRelatedTasks;
		private Expando expandoRelayOutput;
		private IdentificationAreaOffline identificationArea;
		/// <summary>
		/// Bound in InitializeComponent to the "SnapshotExplorer.Progress" data path.
		/// </summary>
		private StatusBarProgress statusBarProgress;
		private TaskItem taskItemCommissioning;
		private TaskItem taskItemParameterization;		
		private TaskItem taskItemROReports;
		private TaskItem taskItemSegment1;
		private TaskItem taskItemSegment2;
		private TaskItem taskItemSegment3;
		private TaskItem taskItemSegment4;
		private TaskPane taskpaneNavigationArea;
		/// <summary>
		/// Receives report arrays through UpdateGrid and exposes RoReports and GridState, which the
		/// lookup and accessibility methods read.
		/// </summary>
		private Briririx.Adm.Controls.SnapshotExplorer.SnapshotExplorer snapshotExplorer;
		/// <summary>
		/// Assigned to snapshotExplorer.ReportViewerToolbar, so the explorer control drives this
		/// toolbar.
		/// </summary>
		private ReportViewerToolbar snapshotExplorerToolbar;

		/// <summary>
		/// Different segments.
		/// </summary>
		private enum Segments
		{
			/// <summary>
			/// Has no slot in _snapshotList, so UpdateGrid passes null reports for it and
			/// FindReport returns it for "not found".
			/// </summary>
			None = -1,
			/// <summary>
			/// Value 0 also has no _snapshotList slot; RO reports come from
			/// snapshotExplorer.RoReports instead.
			/// </summary>
			RO,
			/// <summary>
			/// No1 to No4 map to _snapshotList indices by subtracting one, so No3 (3) reads index
			/// 2.
			/// </summary>
			No1,
			No2,
			No3,
			No4
		}

		/// <summary>
		/// Data for each segment.
		/// </summary>
		private class SegmentData
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			public SegmentData(TaskItem taskItem, int segmentNumber)
			{
				// The number is the {1} argument of the text templates.
				SegmentNumber = segmentNumber;
				Tag = null;
				SnapshotCount = 0;
				TaskItem = taskItem;
				// Both templates start null, so they must be set before UpdateTaskItemText runs,
				// because string.Format rejects a null format.
				TaskItemTextTemplate = null;
				TaskItemTextTemplateWithoutTag = null;
			}

			/// <summary>
			/// Updates the text of the task item.
			/// </summary>
			public void UpdateTaskItemText()
			{
				// Update the task item text if it was set.
				if (TaskItem != null)
				{
					// The arguments fill {0} with the count, {1} with the number and {2} with the
					// tag. For example, a template "Segment {1} ({0})" with count 5 and number 2
					// gives "Segment 2 (5)". A null or empty Tag selects the template without the
					// tag.
					TaskItem.Text = string.Format(string.IsNullOrEmpty(Tag) ? TaskItemTextTemplateWithoutTag : TaskItemTextTemplate, SnapshotCount, SegmentNumber, Tag);
				}
			}

			public TaskItem TaskItem { get; private set; }

			private int SegmentNumber { get; set; }

			/// <summary>
			/// The getter is private, so outside code can only write it, and the value is read back
			/// only when the text is built.
			/// </summary>
			public string Tag { private get; set; }

			public int SnapshotCount { private get; set; }

			public string TaskItemTextTemplate { private get; set; }

			public string TaskItemTextTemplateWithoutTag { private get; set; }
		}
		#endregion

		/// <summary>
		/// Constructor for the SnapshotExplorerGui.
		/// </summary>
		public SnapshotExplorerGui()
		{
            // Set Xceed license
		    Licenser.LicenseKey = Licenses.GetLicense(typeof(Licenser));

			// The license key is set first, before InitializeComponent creates the controls.
			InitializeComponent();

			// Initialize Tags            
            taskItemSegment1.Tag = Segments.No1;
		    // TaskItemSegment_Click unboxes Tag as Segments, so every item wired to it needs one
		    // of these tags or the cast fails.
		    taskItemSegment2.Tag = Segments.No2;
            taskItemSegment3.Tag = Segments.No3;
            taskItemSegment4.Tag = Segments.No4;
			taskItemROReports.Tag = Segments.RO;

			// Init observer list
            guiManager.AddObservedAttribute(8193, new DataPath("General.IsMobile"));
            // Registers data paths with the GUI manager under numeric ids.
            guiManager.AddObservedAttribute(8194, new DataPath("General.FixedSegment"));

			// Register events
            guiManager.Initializing += new EventHandler(GuiManager_Initializing);
            // The Release handler releases both observers.
            guiManager.Release += new EventHandler(GuiManager_Release);

			// Register the functions provided by the commissioning GUI
			dtmFunctionController.AddFunctionControl(taskItemCommissioning, "CommissioningGui");
			// TaskItem_Click passes the clicked item to ExecuteFunction, which relies on this
			// mapping from control to function name.
			dtmFunctionController.AddFunctionControl(taskItemParameterization, "OfflineGui");

			// Observe when the device navigation is enabled
            commandExecuter.AddCommandExecutionControl(expandoDeviceNavigation, new DataPath("SnapshotExplorer.SnapshotReport.Select"));           
            // The expando is tied to the select command until SelectCommandStateChanged detaches
            // it.
            commandExecuter[expandoDeviceNavigation].CommandStateChanged += SelectCommandStateChanged;
            commandExecuter[expandoDeviceNavigation].ParameterState.IgnoreUserCapabilityLock = true;
		}

	    /// <summary>
	    /// Handles the language specific initialization.
	    /// </summary>
	    /// <param name="sender">Event source</param>
	    /// <param name="e">Event data</param>
	    protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
	    {
	        // Base handling runs first, and the texts set below then replace the designer
	        // captions.
	        base.OnResourceManagerProviderInitialization(sender, e);

	        IResourceManager resourceManager = resourceManagerProvider.ResourceManager;

			// Each call passes a resource set, a key, an identifier, English text and a
			// description.
			expandoDeviceNavigation.Text = resourceManager.GetString("Adm2Controls.Strings", "DeviceNavigationExpando.Caption", "bb4ae9d6-42b8-40fc-8a5b-2f0b2c0f42f6", "Device Navigation", "Caption used for the Device Navigation Expando in Snapshot Explorer");
			expandoRelayOutput.Text = resourceManager.GetString("Adm2Controls.Strings", "RelayOutputExpando.Caption", "9a614fd0-ed7f-477e-9db3-438a3ef91007", "HD2-DM-A.RO", "Caption used for the Relay Output Expando in Snapshot Explorer");
			expandoRelatedTasks.Text = resourceManager.GetString("Adm2Controls.Strings", "RelatedTasksExpando.Caption", "cf5abe59-4668-41dd-dravevio4-7f89d7e356a3", "Related Tasks", "Caption used for the Related Tasks Expando in Snapshot Explorer");

			taskItemCommissioning.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemCommissioningWizard.Text", "043cd1da-c0af-44e5-bf88-04e0c1d799a2", "Commissioning...", "Text used for the direct link in Related Tasks of Snapshot Explorer");
			taskItemParameterization.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemOfflineParameterization.Text", "5add4e33-675c-4f7c-911e-23f61934a008", "Offline Parameterization...", "Text used for the direct link in Related Tasks of Snapshot Explorer");

			// Add the images
			taskItemCommissioning.Image = (Image)resourceManager.GetImage("Adm2Controls.Images", "RelatedTasks.Icon", "a88a57c7-bb45-4f9e-a99a-540d15676575");
			// Both related-task items share the same image object.
			taskItemParameterization.Image = taskItemCommissioning.Image;
	    }

		/// <summary>
		/// Updates the grid.
		/// </summary>
		private void UpdateGrid()
		{
			// Stays null for RO and None, because those values have no _snapshotList slot.
			SnapshotListItem[] reports = null;

			if (_selectedSegmentNr != Segments.RO && _selectedSegmentNr != Segments.None)
			{
				// Maps the segment value to an array index, so No1 (1) reads index 0.
				reports = _snapshotList[(int)_selectedSegmentNr - 1];
			}

			// The segment value goes along as well; for RO this is 0.
			snapshotExplorer.UpdateGrid(reports, new int[] { (int)_selectedSegmentNr });
		}

		/// <summary>
		/// Handles the select segment.
		/// </summary>
		/// <param name="segment">Segment that shall be selected.</param>
		private void SelectSegment(Segments segment)
		{
			_selectedSegmentNr = segment;

			// Update the grid depending whether RO or a normal segment is selected
			bool roSegment = segment == Segments.RO;
			// Set before the checks, so the explorer switches mode for any segment passed in.
			snapshotExplorer.IsRoMode = roSegment;

			// Test preconditions needed only in case of non-ro segments
			if (!roSegment)
			{
				// Rejects None (-1) and anything above No4 for the non-RO path.
				DbC.Require(this, (int)segment <= 4 && (int)segment >= 1, "Invalid segment index");
				// While a fixed segment is set, only that segment passes.
				DbC.Require(this, _fixedSegment == Segments.None || segment == _fixedSegment, "Invalid segment index! If a fixed segment is set, only the fixed segment can be selected.");
			}
           
			// Update the images
			foreach (KeyValuePair<Segments, SegmentData> segmentData in _segments)
			{
				// Only task items registered in _segments are repainted; the selected one gets the
				// active image and all others get the no-status image.
				if (segmentData.Key == _selectedSegmentNr)
				{
                    // Active segment
					segmentData.Value.TaskItem.Image = (Image)resourceManagerProvider.ResourceManager.GetImage("UIModeStatusImages", "ActiveSegment");
				}
				else
				{
                    // No selected status
					segmentData.Value.TaskItem.Image = (Image)resourceManagerProvider.ResourceManager.GetImage("UIModeStatusImages", "NoStatus");
				}
			}

			// The grid update comes last, after the selected field has been set.
			UpdateGrid();
		}

		/// <summary>
		/// Selects the given report.
		/// </summary>
		private void SelectReport(Segments reportSegment, Guid guid)
		{
			// Select the correct segment
			SelectSegment(reportSegment);

			// Now select the report
			snapshotExplorer.SelectReport(guid);
		}

		/// <summary>
		/// Returns the segment a report is in or Segments.None if the report cannot be found.
		/// </summary>
		private Segments FindReport(Guid guid)
		{
            DbC.RequireMemberNotNull(this, _snapshotList);

			// An empty id never matches and returns None straight away.
			if (guid == Guid.Empty)
			{
				return Segments.None;
			}

			for (int i = 0; i < _snapshotList.Length; ++i)
			{
				SnapshotListItem[] snapshotListItems = _snapshotList[i];

				if (snapshotListItems != null)
				{
					for (int j = 0; j < snapshotListItems.Length; ++j)
					{
						if (snapshotListItems[j].Id == guid)
						{
							// Array index i converts back to a segment, so i = 0 gives No1.
							return (Segments)(i + 1);
						}
					}
				}
			}

			if (snapshotExplorer.RoReports != null)
			{
				for (int i = 0; i < snapshotExplorer.RoReports.Length; ++i)
				{
					// RO report ids are stored as strings and are parsed into a Guid for each
					// comparison.
					if (new Guid(snapshotExplorer.RoReports[i].Id) == guid)
					{
						return Segments.RO;
					}
				}
			}

			// Segment arrays are searched before RO reports, so if an id appeared in both, the
			// segment would win.
			return Segments.None;
		}

		/// <summary>
		/// Returns the guid of the report most up to date (last saved report). Only reports in the given searchContext will be taken into account.
		/// </summary>
		private Guid FindMostCurrentReport(Segments searchContext)
		{
            DbC.RequireMemberNotNull(this, _snapshotList);

			// Stays Guid.Empty when there is no report, or when no report is newer than the start
			// date.
			Guid guid = Guid.Empty;
			// Starts at the default DateTime, so any real start time is later.
			DateTime date = new DateTime();

			for (int i = 0; i < _snapshotList.Length; ++i)
			{
				SnapshotListItem[] snapshotListItems = _snapshotList[i];

				if (snapshotListItems != null)
				{
					// Adding 1 to the enum value gives a segment, so i = 1 matches No2. None
					// searches every segment.
					if (searchContext == Segments.None || searchContext == (Segments)i + 1)
					{
						for (int j = 0; j < snapshotListItems.Length; ++j)
						{
							// The strict greater-than keeps the first report found when times are
							// equal.
							if (snapshotListItems[j].StartTime > date)
							{
								guid = snapshotListItems[j].Id;
								date = snapshotListItems[j].StartTime;
							}
						}
					}
				}
			}

			if (snapshotExplorer.RoReports != null)
			{
				if (searchContext == Segments.None || searchContext == Segments.RO)
				{
					for (int i = 0; i < snapshotExplorer.RoReports.Length; ++i)
					{
						// RO dates are converted to local time before comparison; segment
						// StartTime values are compared as they are.
						DateTime reportDate = SnapshotReader.ConvertToLocalTime(snapshotExplorer.RoReports[i].Date);
						// Because segments are scanned first, an RO report with the same time does
						// not replace a segment report.
						if (reportDate > date)
						{
							guid = new Guid(snapshotExplorer.RoReports[i].Id);
							date = reportDate;
						}
					}
				}
			}

			return guid;
		}

		/// <summary>
		/// Returns the number of reports overall for all segments and the ro reports.
		/// </summary>
		private int GetOverallReportCount()
		{
			// Null segment arrays and null RO reports each count as zero.
			int count = 0;
			for (int i = 0; i < _snapshotList.Length; ++i)
			{
				if (_snapshotList[i] != null)
				{
					count += _snapshotList[i].Length;
				}
			}

			if (snapshotExplorer.RoReports != null)
			{
				count += snapshotExplorer.RoReports.Length;
			}

			return count;
		}

	
		private void GuiManager_Release(object sender, EventArgs e)
		{
			// Both observers must be assigned before Release fires.
			_reportsObserver.Release();
			_tagObserver.Release();
		}

		/// <summary>
		/// Is fired when the command state for the select function changes.
		/// </summary>
		private void SelectCommandStateChanged(object sender, CommandStateChangedEventArgs e)
		{
			// Enable the device navigation
			if (e.Enabled && !_reportsObserver.Enabled) 
			{				
				// Detaching means later command-state changes no longer reach this handler.
				commandExecuter.RemoveCommandExecutionControl(expandoDeviceNavigation);
				// Checking the observer's Enabled flag in the condition makes this switch happen
				// only once.
				_reportsObserver.Enabled = true;
			}
		}

		/// <summary>
		/// Handles a click on as element of the device navigation.
		/// </summary>
		private void TaskItemSegment_Click(object sender, EventArgs e)
		{            
		    TaskItem taskItem = sender as TaskItem;
            // This handler serves both the segment items and the RO item, and selection goes by
            // the tag.
            SelectSegment((Segments)taskItem.Tag);			
		}

		/// <summary>
		/// Handles a click on as element of the device navigation.
		/// </summary>
		private void TaskItem_Click(object sender, EventArgs e)
		{		    
			// Runs the function registered for the clicked item in the constructor.
			dtmFunctionController.ExecuteFunction(sender as Control);
		}

		/// <summary>
		/// Sets the object identifiers of the accessible objects.
		/// </summary>
		public override void GetAccessibleObjects(StringCollection objectIdentifiers)
		{
			base.GetAccessibleObjects(objectIdentifiers);
			// This identifier must match the string tested in GetAccessibleObject.
			objectIdentifiers.Add("SegmentSnapshotsGridState");
		}

		/// <summary>
		/// Returns the accessible object by the objectIdentifier.
		/// </summary>
		public override object GetAccessibleObject(string objectIdentifier)
		{
			if (objectIdentifier == "SegmentSnapshotsGridState")
			{
				// Any grid state other than Updating is reported as "Ready".
				return snapshotExplorer.GridState != Briririx.Adm.Controls.SnapshotExplorer.SnapshotExplorer.SegmentSnapshotsGridState.Updating ? "Ready" : "Updating";
			}

			// Unknown identifiers fall through to the base form.
			return base.GetAccessibleObject(objectIdentifier);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) 
			{
				// Disposing the container also disposes the command executer, the progress bar and
				// the function controller, because they were created with components.
				components.Dispose();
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
            components = new System.ComponentModel.Container();
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.identificationArea = new Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOffline();
            this.taskpaneNavigationArea = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
            this.expandoDeviceNavigation = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.taskItemSegment1 = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskItemSegment2 = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskItemSegment3 = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskItemSegment4 = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.expandoRelayOutput = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.taskItemROReports = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.expandoRelatedTasks = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.taskItemCommissioning = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskItemParameterization = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.splitterVertical = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.snapshotExplorer = new Briririx.Adm.Controls.SnapshotExplorer.SnapshotExplorer();
            this.commandExecuterROReportStore = new PrireLin.Frameworks.GUIBase.StandardControls.Components.CommandExecuter(this.components);
            this.statusBarProgress = new PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress(this.components);
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.snapshotExplorerToolbar = new Briririx.Adm.Controls.Reporting.ReportViewerToolbar();
            this.panelIdentificationArea.SuspendLayout();
            this.panelUserToolbar.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).BeginInit();
            this.taskpaneNavigationArea.SuspendLayout();
            this.expandoDeviceNavigation.SuspendLayout();
            this.expandoRelayOutput.SuspendLayout();
            this.expandoRelatedTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.snapshotExplorer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // interactionManager
            // 
            this.interactionManager.DefaultControl = this.actionArea;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(920, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationArea);
            this.panelIdentificationArea.Size = new System.Drawing.Size(920, 58);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Controls.Add(this.snapshotExplorerToolbar);
            this.panelUserToolbar.Size = new System.Drawing.Size(831, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.snapshotExplorer);
            this.panelContent.Controls.Add(this.splitterVertical);
            this.panelContent.Controls.Add(this.taskpaneNavigationArea);
            this.panelContent.Location = new System.Drawing.Point(0, 93);
            this.panelContent.Size = new System.Drawing.Size(920, 463);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 556);
            this.panelActionArea.Size = new System.Drawing.Size(920, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.FinishCancelHelp;
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.actionArea.Name = "actionArea";
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Size = new System.Drawing.Size(920, 45);
            this.actionArea.TabIndex = 0;
            // 
            // identificationArea
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationArea, true);
            this.identificationArea.AutoSize = true;
            this.identificationArea.BackColor = System.Drawing.Color.White;
            this.identificationArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationArea.Location = new System.Drawing.Point(0, 0);
            this.identificationArea.Name = "identificationArea";
            this.guiManager.SetManagedByGuiFramework(this.identificationArea, true);
            this.identificationArea.Size = new System.Drawing.Size(920, 58);
            this.identificationArea.TabIndex = 0;
            // 
            // taskpaneNavigationArea
            // 
            this.taskpaneNavigationArea.AutoScroll = true;
            this.taskpaneNavigationArea.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.taskpaneNavigationArea.Dock = System.Windows.Forms.DockStyle.Left;
            this.taskpaneNavigationArea.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoDeviceNavigation,
            this.expandoRelayOutput,
            this.expandoRelatedTasks});
            this.taskpaneNavigationArea.Location = new System.Drawing.Point(0, 0);
            this.taskpaneNavigationArea.Name = "taskpaneNavigationArea";
            this.taskpaneNavigationArea.Size = new System.Drawing.Size(248, 461);
            this.taskpaneNavigationArea.TabIndex = 0;
            this.taskpaneNavigationArea.Text = "taskpane";
            // 
            // expandoDeviceNavigation
            // 
            this.expandoDeviceNavigation.AutoLayout = true;
            this.expandoDeviceNavigation.CanCollapse = false;
            this.expandoDeviceNavigation.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemSegment1,
            this.taskItemSegment2,
            this.taskItemSegment3,
            this.taskItemSegment4});
            this.expandoDeviceNavigation.Location = new System.Drawing.Point(12, 12);
            this.expandoDeviceNavigation.Name = "expandoDeviceNavigation";
            this.expandoDeviceNavigation.Size = new System.Drawing.Size(224, 282);
            this.expandoDeviceNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.FlexibleLarge;
            this.expandoDeviceNavigation.SpecialGroup = true;
            this.expandoDeviceNavigation.TabIndex = 0;
            this.expandoDeviceNavigation.Text = "Device Navigation";
            // 
            // taskItemSegment1
            // 
            this.taskItemSegment1.Location = new System.Drawing.Point(13, 33);
            this.taskItemSegment1.Name = "taskItemSegment1";
            this.taskItemSegment1.Size = new System.Drawing.Size(198, 13);
            this.taskItemSegment1.TabIndex = 0;
            this.taskItemSegment1.Text = "Segment 1 (0)";
            this.taskItemSegment1.Click += new System.EventHandler(this.TaskItemSegment_Click);
            // 
            // taskItemSegment2
            // 
            this.taskItemSegment2.Location = new System.Drawing.Point(13, 50);
            this.taskItemSegment2.Name = "taskItemSegment2";
            this.taskItemSegment2.Size = new System.Drawing.Size(198, 13);
            this.taskItemSegment2.TabIndex = 1;
            this.taskItemSegment2.Text = "Segment 2 (0)";
            this.taskItemSegment2.Click += new System.EventHandler(this.TaskItemSegment_Click);
            // 
            // taskItemSegment3
            // 
            this.taskItemSegment3.Location = new System.Drawing.Point(13, 67);
            this.taskItemSegment3.Name = "taskItemSegment3";
            this.taskItemSegment3.Size = new System.Drawing.Size(198, 13);
            this.taskItemSegment3.TabIndex = 2;
            this.taskItemSegment3.Text = "Segment 3 (0)";
            this.taskItemSegment3.Click += new System.EventHandler(this.TaskItemSegment_Click);
            // 
            // taskItemSegment4
            // 
            this.taskItemSegment4.Location = new System.Drawing.Point(13, 84);
            this.taskItemSegment4.Name = "taskItemSegment4";
            this.taskItemSegment4.Size = new System.Drawing.Size(198, 13);
            this.taskItemSegment4.TabIndex = 3;
            this.taskItemSegment4.Text = "Segment 4 (0)";
            this.taskItemSegment4.Click += new System.EventHandler(this.TaskItemSegment_Click);
            // 
            // expandoRelayOutput
            // 
            this.expandoRelayOutput.AutoLayout = true;
            this.expandoRelayOutput.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemROReports});
            this.expandoRelayOutput.Location = new System.Drawing.Point(12, 306);
            this.expandoRelayOutput.Name = "expandoRelayOutput";
            this.expandoRelayOutput.Size = new System.Drawing.Size(224, 57);
            this.expandoRelayOutput.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.SizeToContent;
            this.expandoRelayOutput.TabIndex = 1;
            this.expandoRelayOutput.Text = "HD2-DM-A.RO";
            // 
            // taskItemROReports
            // 
            this.taskItemROReports.Location = new System.Drawing.Point(13, 33);
            this.taskItemROReports.Name = "taskItemROReports";
            this.taskItemROReports.Size = new System.Drawing.Size(198, 13);
            this.taskItemROReports.TabIndex = 0;
            this.taskItemROReports.Text = "HD2-DM-A.RO Reports (0)";
            this.taskItemROReports.Click += new System.EventHandler(this.TaskItemSegment_Click);
            // 
            // expandoRelatedTasks
            // 
            this.expandoRelatedTasks.AutoLayout = true;
            this.expandoRelatedTasks.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemCommissioning,
            this.taskItemParameterization});
            this.expandoRelatedTasks.Location = new System.Drawing.Point(12, 375);
            this.expandoRelatedTasks.Name = "expandoRelatedTasks";
            this.expandoRelatedTasks.Size = new System.Drawing.Size(224, 74);
            this.expandoRelatedTasks.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.SizeToContent;
            this.expandoRelatedTasks.TabIndex = 2;
            this.expandoRelatedTasks.Text = "Related Tasks";
            // 
            // taskItemCommissioning
            // 
            this.taskItemCommissioning.Location = new System.Drawing.Point(13, 33);
            this.taskItemCommissioning.Name = "taskItemCommissioning";
            this.taskItemCommissioning.Size = new System.Drawing.Size(198, 13);
            this.taskItemCommissioning.TabIndex = 0;
            this.taskItemCommissioning.Text = "Commissioning Wizard...";
            this.taskItemCommissioning.Click += new System.EventHandler(this.TaskItem_Click);
            // 
            // taskItemParameterization
            // 
            this.taskItemParameterization.Location = new System.Drawing.Point(13, 50);
            this.taskItemParameterization.Name = "taskItemParameterization";
            this.taskItemParameterization.Size = new System.Drawing.Size(198, 13);
            this.taskItemParameterization.TabIndex = 1;
            this.taskItemParameterization.Text = "Offline Parameterization...";
            this.taskItemParameterization.Click += new System.EventHandler(this.TaskItem_Click);
            // 
            // splitterVertical
            // 
            this.splitterVertical.AccessibleName = "splitterVertical";
            this.splitterVertical.Location = new System.Drawing.Point(248, 0);
            this.splitterVertical.MinSize = 140;
            this.splitterVertical.Name = "splitterVertical";
            this.splitterVertical.ShowArrows = true;
            this.splitterVertical.Size = new System.Drawing.Size(5, 461);
            this.splitterVertical.TabIndex = 1;
            this.splitterVertical.TabStop = false;
            // 
            // snapshotExplorer
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.snapshotExplorer, true);
            this.snapshotExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.snapshotExplorer.Location = new System.Drawing.Point(256, 3);
            this.snapshotExplorer.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.snapshotExplorer.Name = "snapshotExplorer";
            this.guiManager.SetManagedByGuiFramework(this.snapshotExplorer, true);
            this.snapshotExplorer.ReportViewerToolbar = this.snapshotExplorerToolbar;
            this.snapshotExplorer.Size = new System.Drawing.Size(659, 455);
            this.snapshotExplorer.TabIndex = 0;
            // 
            // commandExecuterROReportStore
            // 
            this.guiManager.SetManagedByGuiFramework(this.commandExecuterROReportStore, true);
            // 
            // statusBarProgress
            // 
            this.statusBarProgress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SnapshotExplorer.Progress");
            this.statusBarProgress.DataPathValid = true;
            this.guiManager.SetManagedByGuiFramework(this.statusBarProgress, true);
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // snapshotExplorerToolbar
            // 
            this.snapshotExplorerToolbar.AutoSize = true;
            this.snapshotExplorerToolbar.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.HorizontalDirection;
            this.snapshotExplorerToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.snapshotExplorerToolbar.Location = new System.Drawing.Point(0, 0);
            this.snapshotExplorerToolbar.Name = "snapshotExplorerToolbar";
            this.snapshotExplorerToolbar.Size = new System.Drawing.Size(831, 25);
            this.snapshotExplorerToolbar.TabIndex = 1;
            // 
            // SnapshotExplorerGui
            // 
            this.Name = "SnapshotExplorerGui";
            this.Size = new System.Drawing.Size(920, 624);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelUserToolbar.ResumeLayout(false);
            this.panelUserToolbar.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).EndInit();
            this.taskpaneNavigationArea.ResumeLayout(false);
            this.expandoDeviceNavigation.ResumeLayout(false);
            this.expandoRelayOutput.ResumeLayout(false);
            this.expandoRelatedTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.snapshotExplorer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

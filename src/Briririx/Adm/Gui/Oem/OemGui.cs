/*
 * Displays a device view whose right-hand area switches between four data-bound panels according
 * to the level picked in the navigation tree. The segment panel's grid lists coupler frame values
 * and two status flags per node. When the segment panel's full path becomes valid, an observer
 * subscribes to that segment's short node list. Each update maps node addresses to grid rows, each
 * bound by index into the configured or unconfigured node list. Rows that drop out are hidden and
 * pushed onto cachedRows, and CreateSegmentNodeRow takes from there before adding rows. The
 * observer is released when the gui manager raises Release.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Specialized;

using PrireLin.Components.GUI.NativeControls;
using AdvancedTabControl = PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess;
using Xceed.Grid;
using Briririx.Adm.Controls.DeviceNavigation;
using Briririx.Adm.Controls.IdentificationArea;

namespace Briririx.Adm.Gui.Oem
{
	/// <summary>
	/// Summary description for OemGui.
	/// </summary>
	public partial class OemGui : BaseForm
	{
// GUI control declarations

		private Observer observerNodesList;

		/// <summary>
		/// These column objects are the keys CreateSegmentNodeRow uses to find each row's cells, so
		/// they must be assigned before any row is created; the constructor guarantees this by
		/// calling CreateNodeMeasurementsGrid first.
		/// </summary>
		private CodiaColumn columnNodeAddress;
		private CodiaColumn columnNodeCouplerFrames;
		private CodiaColumn columnNodeCouplerFramesGood;
		private CodiaColumn columnNodeCouplerFramesWarning;
		private CodiaColumn columnNodeCouplerFramesAlarm;
		private CodiaColumn columnNodeCouplerWarningDetected;
		private CodiaColumn columnNodeCouplerAlarmDetected;

		private IdentificationAreaOnline identificationAreaOnline;
		private ActionArea actionArea;
		private AdvancedPanel panelApplicationArea;
		/// <summary>
		/// panelSegmentLevel, panelSystemLevel, panelConfiguredNodeLevel and
		/// panelUnconfiguredNodeLevel are the four level panels;
		/// treeviewDeviceNavigation_DeviceLevelChanged sets both Visible and DataPathValid on each
		/// of them.
		/// </summary>
		private DataPathPanel panelSegmentLevel;
		private DataPathPanel panelSystemLevel;
		private AdvancedTabControl.AdvancedTabPage tabpageUnconfiguredNode;
		private CollapsibleSplitter splitterNavigationArea;
		private AdvancedTabControl.AdvancedTabControl tabcontrolUnconfiguredNode;
		private AdvancedTabControl.AdvancedTabControl tabcontrolConfiguredNode;
		private AdvancedTabControl.AdvancedTabPage tabpageConfiguredNode;
		private AdvancedTabControl.AdvancedTabControl tabcontrolSegment;
		private AdvancedTabControl.AdvancedTabPage tabpageSegment;
		private AdvancedTabControl.AdvancedTabControl tabcontrolSystem;
		private AdvancedTabControl.AdvancedTabPage tabpageSystem;
		private DeviceNavigationTreeviewOnline treeviewDeviceNavigation;
		private Briririx.Adm.Controls.UIModeController.UIModeController uiModeController;
		private DataPathPanel panelConfiguredNodeLevel;
		private DataPathPanel panelUnconfiguredNodeLevel;
		private CodiaGrid gridNodeMeasurements;
		private CommandButton commandButton1;
		private System.ComponentModel.IContainer components;

		public OemGui()
		{
			// Required to design user controls
			InitializeComponent();
			// The grid columns must exist before the observer can deliver rows into it.
			CreateNodeMeasurementsGrid();
			observerNodesList = new Observer(this);
			observerNodesList.Update += new ObserverUpdateEventHandler(ObserverNodesList_Update);
			
			guiManager.AddObservedAttribute(8194, 
				new DataPath("General.FixedSegment"));
			guiManager.AddObservedAttribute(8193, 
				new DataPath("General.IsMobile"));

			guiManager.Initializing += new EventHandler(GuiManager_Initializing);
			guiManager.Release += new EventHandler(GuiManager_Release);
		}

		private void GuiManager_Release(object sender, EventArgs e)
		{
			// The handler removes itself so a second Release does not release the observer again.
			guiManager.Release -= new EventHandler(GuiManager_Release);
			observerNodesList.Release();
		}

		/// <summary>
		/// Builds the seven measurement columns in code inside one BeginInit/EndInit pair. Each
		/// column carries its own data path; cell adapters are not set here but per row in
		/// CreateSegmentNodeRow.
		/// </summary>
		private void CreateNodeMeasurementsGrid()
		{
			gridNodeMeasurements.BeginInit();

			columnNodeAddress = new CodiaColumn("DeviceAddress", TextCellAdapter.ColumnDataType);
			columnNodeAddress.DataPath = new DataPath("General.Address.ADDRESS");
			columnNodeAddress.DataPathValid = true;
			columnNodeAddress.Width = 50;
			// Rows are sorted by address, so the row order does not depend on which cached row was
			// reused.
			columnNodeAddress.SortDirection = SortDirection.Ascending;

			columnNodeCouplerFrames = new CodiaColumn("CouplerFrames", TextCellAdapter.ColumnDataType);
			columnNodeCouplerFrames.DataPath = new DataPath("MeasuredData.COUPLER.NODE_COUPLER_FRAMES");
			columnNodeCouplerFrames.DataPathValid = true;
			columnNodeCouplerFrames.Width = 75;

			columnNodeCouplerFramesGood = new CodiaColumn("CouplerFramesGood", TextCellAdapter.ColumnDataType);
			columnNodeCouplerFramesGood.DataPath = new DataPath("MeasuredData.COUPLER.NODE_COUPLER_FRAMES_GOOD");
			columnNodeCouplerFramesGood.DataPathValid = true;
			columnNodeCouplerFramesGood.Width = 75;

			columnNodeCouplerFramesWarning = new CodiaColumn("CouplerFramesWarning", TextCellAdapter.ColumnDataType);
			columnNodeCouplerFramesWarning.DataPath = new DataPath("MeasuredData.COUPLER.NODE_COUPLER_FRAMES_WARNING");
			columnNodeCouplerFramesWarning.DataPathValid = true;
			columnNodeCouplerFramesWarning.Width = 75;

			columnNodeCouplerFramesAlarm = new CodiaColumn("CouplerFramesAlarm", TextCellAdapter.ColumnDataType);
			columnNodeCouplerFramesAlarm.DataPath = new DataPath("MeasuredData.COUPLER.NODE_COUPLER_FRAMES_ALARM");
			columnNodeCouplerFramesAlarm.DataPathValid = true;
			columnNodeCouplerFramesAlarm.Width = 75;

			// Image columns show the boolean warning and alarm flags as indicators.
			columnNodeCouplerWarningDetected = new CodiaColumn("CouplerWarningDetected", ImageCellAdapter.ColumnDataType);
			columnNodeCouplerWarningDetected.DataPath = new DataPath("General.STATUS.CouplerWarningReasonDetected");
			columnNodeCouplerWarningDetected.DataPathValid = true;
			columnNodeCouplerWarningDetected.Width = 20;

			columnNodeCouplerAlarmDetected = new CodiaColumn("CouplerAlarmDetected", ImageCellAdapter.ColumnDataType);
			columnNodeCouplerAlarmDetected.DataPath = new DataPath("General.STATUS.CouplerAlarmReasonDetected");
			columnNodeCouplerAlarmDetected.DataPathValid = true;
			columnNodeCouplerAlarmDetected.Width = 20;

			// CreateSegmentNodeRow sets one cell adapter per column listed here, so a column added
			// to this array also needs an adapter there.
			gridNodeMeasurements.AddColumns(new Xceed.Grid.Column[]{
																		columnNodeAddress,
																		columnNodeCouplerFrames,
																		columnNodeCouplerFramesGood,
																		columnNodeCouplerFramesWarning,
																		columnNodeCouplerFramesAlarm,
																		columnNodeCouplerWarningDetected,
																		columnNodeCouplerAlarmDetected
																	});

			gridNodeMeasurements.StatusColumnVisible = true;
			gridNodeMeasurements.DataPathValid = true;

			// The status column takes up the remaining width, with a floor of 20.
			gridNodeMeasurements.InnerGridControl.AutoSizeColumnMinWidth = 20;
			gridNodeMeasurements.InnerGridControl.AutoSizeColumn = gridNodeMeasurements.StatusColumn;
			gridNodeMeasurements.EndInit();
		}

		#region treeviewDeviceNavigation device level event handler

		/// <summary>
		/// Raised by treeviewDeviceNavigation, which is also the root path provider of all four
		/// panels, so the panel made valid here takes its path from the device just selected.
		/// </summary>
		private void treeviewDeviceNavigation_DeviceLevelChanged(object sender, DeviceLevelChangedEventArgs e)
		{		
			// All panels are hidden and detached first, so at most one level is active. Levels not
			// handled by the switch leave every panel hidden.
			panelSystemLevel.Visible = false;
			panelSystemLevel.DataPathValid = false;

			panelSegmentLevel.Visible = false;
			panelSegmentLevel.DataPathValid = false;

			panelConfiguredNodeLevel.Visible = false;
			panelConfiguredNodeLevel.DataPathValid = false;

			panelUnconfiguredNodeLevel.Visible = false;
			panelUnconfiguredNodeLevel.DataPathValid = false;

			switch (e.DeviceLevel)
			{
				case DeviceLevel.System:
					panelSystemLevel.Visible = true;
					panelSystemLevel.DataPathValid = true;
					break;
				// Enabled and disabled segments share the same segment panel.
				case DeviceLevel.Segment:
				case DeviceLevel.DisabledSegment:
					panelSegmentLevel.Visible = true;
					panelSegmentLevel.DataPathValid = true;
					break;
				case DeviceLevel.ConfiguredNode:
					panelConfiguredNodeLevel.Visible = true;
					panelConfiguredNodeLevel.DataPathValid = true;
					break;
				case DeviceLevel.UnconfiguredNode:
					panelUnconfiguredNodeLevel.Visible = true;
					panelUnconfiguredNodeLevel.DataPathValid = true;
					break;
			}
		}

		#endregion

		#region panelSegmentLevel data path event handler
		
		/// <summary>
		/// Handles the segment panel's full path becoming valid or invalid. The subscription path
		/// is the segment path followed by Nodes.NODES_SHORT_LIST, so a segment at path P is
		/// watched at P plus that suffix.
		/// </summary>
		private void panelSegmentLevel_FullDataPathChanged(object sender, DataPathChangedEventArgs e)
		{
			if (e.DataPathValid)
			{
				// The subscription is built on the segment's full path, so switching segments
				// means a new path. The else branch clears the old subscription first.
				observerNodesList.AddSubscription(0 , e.DataPath.Append(new DataPath("Nodes.NODES_SHORT_LIST")));
				// Enabled is set only after the subscription exists; ObserverNodesList_Update
				// returns at once while it is false.
				observerNodesList.Enabled = true;
			}
			else
			{
				// Disabling comes first, so updates that arrive during the cleanup below are
				// dropped instead of binding rows to this segment again.
				observerNodesList.Enabled = false;
				// Every visible row is hidden and cached, and knownNodes is emptied below. The
				// next segment's first update then rebuilds all rows from the cache.
				observerNodesList.Clear();

				gridNodeMeasurements.BeginInit();

				foreach (Xceed.Grid.Row row in gridNodeMeasurements.InnerGridControl.DataRows)
				{
					// Checking Visible keeps rows already in cachedRows from being added a second
					// time, since every cached row has been hidden.
					if (row is CodiaRow && row.Visible)
					{
						row.Visible = false;
						(row as CodiaRow).DataPathValid = false;
						cachedRows.Add(row);
					}
				}

				gridNodeMeasurements.EndInit();

				// Without this, stale addresses would map to rows that are already cached and
				// hidden.
				knownNodes.Clear();
			}
		}

		#endregion

		#region observerNodesList update event handler

		/// <summary>
		/// Maps a node ADDRESS to the visible row bound to it in the current segment; replaced
		/// wholesale after each update entry and emptied when the segment path becomes invalid.
		/// </summary>
		ListDictionary knownNodes = new ListDictionary();
		/// <summary>
		/// Hidden, unbound rows kept for reuse. CreateSegmentNodeRow treats it as a stack, taking
		/// the last entry first.
		/// </summary>
		ArrayList cachedRows = new ArrayList();

		/// <summary>
		/// Example: knownNodes holds addresses 5 and 7, and an update lists 5 with an unchanged
		/// configured flag plus a new address 9. Address 5's row leaves knownNodes, is pushed onto
		/// cachedRows and popped straight back with its path reset to 5's current index. Address 9
		/// gets a cached row if one is left, else a new one. The row for 7 is then hidden and
		/// cached, and knownNodes becomes {5, 9}.
		/// </summary>
		private void ObserverNodesList_Update(object sender, ObserverUpdateEventArgs e)
		{
			// Updates can still arrive after the segment panel lost its data path. Handling them
			// then would bind rows to a stale segment.
			if (! observerNodesList.Enabled)
				return;

			// One BeginInit/EndInit pair wraps all row changes of this batch, so the grid
			// refreshes once.
			gridNodeMeasurements.BeginInit();
			foreach (BaseSubscriptionService.SubscriptionData data in e.Updates)
			{
				// Each update value must be a GenericListValue<NodesShortListItem>; for any other
				// type the as-cast yields null and reading Value throws.
				NodesShortListItem[] nodesShortList = ((data.Value as GenericListValue<NodesShortListItem>).Value);
				// The mapping is rebuilt for each SubscriptionData, so when a batch holds several,
				// the last one decides which rows end up visible.
				ListDictionary newKnownNodes = new ListDictionary();

				//create a pouplated dictionary
				for (int i = 0; i < nodesShortList.Length; i++)
				{
					// Entries with a negative INDEX get no row. They do not reach newKnownNodes,
					// so any row they had is cached below.
					if (nodesShortList[i].INDEX >= 0)
					{
						Xceed.Grid.Row row = knownNodes[nodesShortList[i].ADDRESS] as Xceed.Grid.Row;
				
						// Tag holds the configured flag set by CreateSegmentNodeRow. If a node
						// changed between the configured and unconfigured lists, its row points at
						// the wrong list, so a fresh row is bound. The old row stays in knownNodes
						// and is cached below.
						if ( (row == null) || ( (bool) row.Tag !=(bool) nodesShortList[i].STATUS.ConfiguredNodeAddressSet))
						{
							row = CreateSegmentNodeRow(nodesShortList[i].INDEX, nodesShortList[i].STATUS.ConfiguredNodeAddressSet);
						}
						else
						{
							// Removing the reused row leaves knownNodes holding only the addresses
							// missing from this update. The loop below hides and caches exactly
							// those.
							knownNodes.Remove(nodesShortList[i].ADDRESS);
							// The node's list position may have changed, so the reused row is
							// rebound to its current index through the cache.
							cachedRows.Add(row);
							// Because the row was pushed last, CreateSegmentNodeRow pops this same
							// row, so the node keeps its row object while its path is set to the
							// current index.
							row = CreateSegmentNodeRow(nodesShortList[i].INDEX, nodesShortList[i].STATUS.ConfiguredNodeAddressSet);
						}

						// Rows are keyed by node ADDRESS. ListDictionary.Add throws if the same
						// address appears twice in one list.
						newKnownNodes.Add(         
							nodesShortList[i].ADDRESS,
							row
							);
					}
				}

				//promote unused rows to cache
				foreach (Xceed.Grid.Row row in knownNodes.Values)
				{
					// Rows are hidden and kept for reuse rather than removed from the grid.
					// CreateSegmentNodeRow takes rows from this cache before adding new ones.
					row.Visible = false;
					(row as CodiaRow).DataPathValid = false;
					// Rows are cached in knownNodes order, so the last of them is the first row
					// CreateSegmentNodeRow hands out.
					cachedRows.Add(row);
				}

				// After the swap, knownNodes maps every address in the latest list to its visible
				// row.
				knownNodes = newKnownNodes;
			}

			gridNodeMeasurements.EndInit();
		}
		
		/// <summary>
		/// Returns a visible row bound to the node's entry in the configured or unconfigured list.
		/// It reuses a cached row when one exists and creates one otherwise. Adapters are set only
		/// on new rows, because cached rows keep theirs.
		/// </summary>
		private CodiaRow CreateSegmentNodeRow(int nodeIndex, bool isConfigured)
		{
			CodiaRow row;
			if (cachedRows.Count == 0)
			{
				// Integer text adapters go on the address and the four frame columns, boolean
				// image adapters on the two flag columns.
				row = gridNodeMeasurements.AddNewRow();
			
				(row[columnNodeAddress] as ExtendedDataCell).CellAdapter = new TextCellAdapter(new IntegerAdapter(), false);
				(row[columnNodeCouplerFrames] as ExtendedDataCell).CellAdapter = new TextCellAdapter(new IntegerAdapter(), false);
				(row[columnNodeCouplerFramesGood] as ExtendedDataCell).CellAdapter = new TextCellAdapter(new IntegerAdapter(), false);
				(row[columnNodeCouplerFramesWarning] as ExtendedDataCell).CellAdapter = new TextCellAdapter(new IntegerAdapter(), false);
				(row[columnNodeCouplerFramesAlarm] as ExtendedDataCell).CellAdapter = new TextCellAdapter(new IntegerAdapter(), false);
				(row[columnNodeCouplerWarningDetected] as ExtendedDataCell).CellAdapter = new ImageCellAdapter(new BooleanAdapter());
				(row[columnNodeCouplerAlarmDetected] as ExtendedDataCell).CellAdapter = new ImageCellAdapter(new BooleanAdapter());
			}
			else
			{
				// Takes the most recently cached row. BeginEdit here pairs with the EndEdit below,
				// which also commits a newly added row.
				row = cachedRows[cachedRows.Count - 1] as CodiaRow ;
				cachedRows.Remove(row);
				row.BeginEdit();
			}

			if (isConfigured)
			{
				// For example, nodeIndex 3 gives "Nodes.CONFIGURED_NODES_LIST[3]", relative to the
				// grid's root path (the segment panel).
				row.DataPath = new DataPath(string.Format("Nodes.CONFIGURED_NODES_LIST[{0}]", nodeIndex));
			}
			else
			{
				// Unconfigured nodes use the same index scheme; nodeIndex 0 gives
				// Nodes.UNCONFIGURED_NODES_LIST[0].
				row.DataPath = new DataPath(string.Format("Nodes.UNCONFIGURED_NODES_LIST[{0}]", nodeIndex));
			}
			// The path is set first, then binding and visibility, the reverse of the order used
			// when rows are hidden and cached.
			row.DataPathValid = true;
			row.Visible = true;
			// Read back as a bool in ObserverNodesList_Update to detect a change of list.
			row.Tag = isConfigured;
			row.EndEdit();

			return row;
		}
		#endregion

		#region Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only designer components are disposed here; observerNodesList is released through
			// GuiManager_Release instead.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout, which also sets the path chain the handlers rely on. The navigation
		/// tree is RootPathProvider of all four level panels, and panelSegmentLevel is
		/// RootPathProvider of the grid. It wires DeviceLevelChanged and FullDataPathChanged to the
		/// handlers above, and starts all four level panels hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.identificationAreaOnline = new Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline();
			this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
			this.treeviewDeviceNavigation = new Briririx.Adm.Controls.DeviceNavigation.DeviceNavigationTreeviewOnline();
			this.uiModeController = new Briririx.Adm.Controls.UIModeController.UIModeController(this.components);
			this.splitterNavigationArea = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
			this.panelApplicationArea = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.panelSegmentLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.tabcontrolSegment = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabpageSegment = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.gridNodeMeasurements = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
			this.panelSystemLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.tabcontrolSystem = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabpageSystem = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.commandButton1 = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.panelConfiguredNodeLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.tabcontrolConfiguredNode = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabpageConfiguredNode = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.panelUnconfiguredNodeLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.tabcontrolUnconfiguredNode = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabpageUnconfiguredNode = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.panelIdentificationArea.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.panelActionArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiModeController)).BeginInit();
			this.panelApplicationArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelSegmentLevel)).BeginInit();
			this.panelSegmentLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolSegment)).BeginInit();
			this.tabcontrolSegment.SuspendLayout();
			this.tabpageSegment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridNodeMeasurements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSystemLevel)).BeginInit();
			this.panelSystemLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolSystem)).BeginInit();
			this.tabcontrolSystem.SuspendLayout();
			this.tabpageSystem.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButton1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelConfiguredNodeLevel)).BeginInit();
			this.panelConfiguredNodeLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolConfiguredNode)).BeginInit();
			this.tabcontrolConfiguredNode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelUnconfiguredNodeLevel)).BeginInit();
			this.panelUnconfiguredNodeLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolUnconfiguredNode)).BeginInit();
			this.tabcontrolUnconfiguredNode.SuspendLayout();
			this.SuspendLayout();
			// 
			// guiManager
			// 
			this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Internal;
			// 
			// messageArea
			// 
			this.messageArea.Size = new System.Drawing.Size(944, 9);
			// 
			// panelIdentificationArea
			// 
			this.panelIdentificationArea.AutoSize = true;
			this.panelIdentificationArea.Controls.Add(this.identificationAreaOnline);
			this.panelIdentificationArea.Size = new System.Drawing.Size(944, 58);
			// 
			// panelUserToolbar
			// 
			this.panelUserToolbar.Size = new System.Drawing.Size(855, 25);
			// 
			// panelContent
			// 
			this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContent.Controls.Add(this.panelApplicationArea);
			this.panelContent.Controls.Add(this.splitterNavigationArea);
			this.panelContent.Controls.Add(this.treeviewDeviceNavigation);
			this.panelContent.Location = new System.Drawing.Point(0, 93);
			this.panelContent.Size = new System.Drawing.Size(944, 495);
			// 
			// panelActionArea
			// 
			this.panelActionArea.AutoSize = true;
			this.panelActionArea.Controls.Add(this.actionArea);
			this.panelActionArea.Location = new System.Drawing.Point(0, 588);
			this.panelActionArea.Size = new System.Drawing.Size(944, 45);
			// 
			// identificationAreaOnline
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOnline, true);
			this.identificationAreaOnline.AutoSize = true;
			this.identificationAreaOnline.BackColor = System.Drawing.Color.White;
			this.identificationAreaOnline.Dock = System.Windows.Forms.DockStyle.Top;
			this.identificationAreaOnline.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.identificationAreaOnline, true);
			this.identificationAreaOnline.Name = "identificationAreaOnline";
			this.identificationAreaOnline.Size = new System.Drawing.Size(944, 58);
			this.identificationAreaOnline.TabIndex = 0;
			// 
			// actionArea
			// 
			this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.OKApply;
			this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.actionArea.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
			this.actionArea.Name = "actionArea";
			this.actionArea.Size = new System.Drawing.Size(944, 45);
			this.actionArea.TabIndex = 0;
			// 
			// treeviewDeviceNavigation
			// 
			this.treeviewDeviceNavigation.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeviewDeviceNavigation.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.treeviewDeviceNavigation, true);
			this.treeviewDeviceNavigation.Name = "treeviewDeviceNavigation";
			this.treeviewDeviceNavigation.Size = new System.Drawing.Size(192, 493);
			this.treeviewDeviceNavigation.TabIndex = 0;
			this.treeviewDeviceNavigation.UiModeController = this.uiModeController;
			this.treeviewDeviceNavigation.DeviceLevelChanged += new Briririx.Adm.Controls.DeviceNavigation.DeviceLevelChangedEventHandler(this.treeviewDeviceNavigation_DeviceLevelChanged);
			// 
			// uiModeController
			// 
			this.uiModeController.InitialDevicePart = Briririx.Adm.Controls.UIModeController.DesiredSegment.Undefined;
			this.guiManager.SetManagedByGuiFramework(uiModeController, true);
			this.uiModeController.UIModeDataPath = new PrireLin.Frameworks.GUIBase.DataPath("UIMode");
			// 
			// splitterNavigationArea
			// 
			this.splitterNavigationArea.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Vista;
			this.splitterNavigationArea.Location = new System.Drawing.Point(192, 0);
			this.splitterNavigationArea.Name = "splitterNavigationArea";
			this.splitterNavigationArea.ShowArrows = true;
			this.splitterNavigationArea.Size = new System.Drawing.Size(5, 493);
			this.splitterNavigationArea.TabIndex = 1;
			this.splitterNavigationArea.TabStop = false;
			// 
			// panelApplicationArea
			// 
			this.panelApplicationArea.Controls.Add(this.panelSegmentLevel);
			this.panelApplicationArea.Controls.Add(this.panelConfiguredNodeLevel);
			this.panelApplicationArea.Controls.Add(this.panelUnconfiguredNodeLevel);
			this.panelApplicationArea.Controls.Add(this.panelSystemLevel);
			this.panelApplicationArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelApplicationArea.Location = new System.Drawing.Point(197, 0);
			this.panelApplicationArea.Name = "panelApplicationArea";
			this.panelApplicationArea.Size = new System.Drawing.Size(745, 493);
			this.panelApplicationArea.TabIndex = 2;
			// 
			// panelSegmentLevel
			// 
			this.panelSegmentLevel.Controls.Add(this.tabcontrolSegment);
			this.panelSegmentLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSegmentLevel.Location = new System.Drawing.Point(0, 0);
			this.panelSegmentLevel.Name = "panelSegmentLevel";
			this.panelSegmentLevel.RootPathProvider = this.treeviewDeviceNavigation;
			this.panelSegmentLevel.Size = new System.Drawing.Size(745, 493);
			this.panelSegmentLevel.TabIndex = 1;
			this.panelSegmentLevel.Visible = false;
			this.panelSegmentLevel.FullDataPathChanged += new PrireLin.Frameworks.GUIBase.DataPathChangedEventHandler(this.panelSegmentLevel_FullDataPathChanged);
			// 
			// tabcontrolSegment
			// 
			this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolSegment, true);
			this.tabcontrolSegment.Controls.Add(this.tabpageSegment);
			this.tabcontrolSegment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabcontrolSegment.Location = new System.Drawing.Point(0, 0);
			this.tabcontrolSegment.Name = "tabcontrolSegment";
			this.tabcontrolSegment.Size = new System.Drawing.Size(745, 493);
			this.tabcontrolSegment.TabIndex = 0;
			// 
			// tabpageSegment
			// 
			this.tabpageSegment.AutoScroll = true;
			this.tabpageSegment.Controls.Add(this.gridNodeMeasurements);
			this.tabpageSegment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageSegment.Location = new System.Drawing.Point(0, 22);
			this.tabpageSegment.Name = "tabpageSegment";
			this.tabpageSegment.Padding = new System.Windows.Forms.Padding(8);
			this.tabpageSegment.Size = new System.Drawing.Size(745, 471);
			this.tabpageSegment.TabIndex = 0;
			this.tabpageSegment.Text = "Segment";
			// 
			// gridNodeMeasurements
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.gridNodeMeasurements, true);
			this.gridNodeMeasurements.DataPathValid = true;
			this.gridNodeMeasurements.Dock = System.Windows.Forms.DockStyle.Left;
			this.gridNodeMeasurements.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.gridNodeMeasurements, true);
			this.gridNodeMeasurements.Name = "gridNodeMeasurements";
			this.gridNodeMeasurements.RootPathProvider = this.panelSegmentLevel;
			this.gridNodeMeasurements.Size = new System.Drawing.Size(592, 455);
			this.gridNodeMeasurements.TabIndex = 0;
			// 
			// panelSystemLevel
			// 
			this.panelSystemLevel.Controls.Add(this.tabcontrolSystem);
			this.panelSystemLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSystemLevel.Location = new System.Drawing.Point(0, 0);
			this.panelSystemLevel.Name = "panelSystemLevel";
			this.panelSystemLevel.RootPathProvider = this.treeviewDeviceNavigation;
			this.panelSystemLevel.Size = new System.Drawing.Size(745, 493);
			this.panelSystemLevel.TabIndex = 2;
			this.panelSystemLevel.Visible = false;
			// 
			// tabcontrolSystem
			// 
			this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolSystem, true);
			this.tabcontrolSystem.Controls.Add(this.tabpageSystem);
			this.tabcontrolSystem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabcontrolSystem.Location = new System.Drawing.Point(0, 0);
			this.tabcontrolSystem.Name = "tabcontrolSystem";
			this.tabcontrolSystem.Size = new System.Drawing.Size(745, 493);
			this.tabcontrolSystem.TabIndex = 0;
			// 
			// tabpageSystem
			// 
			this.tabpageSystem.AutoScroll = true;
			this.tabpageSystem.Controls.Add(this.commandButton1);
			this.tabpageSystem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageSystem.Location = new System.Drawing.Point(0, 22);
			this.tabpageSystem.Name = "tabpageSystem";
			this.tabpageSystem.Size = new System.Drawing.Size(745, 471);
			this.tabpageSystem.TabIndex = 0;
			this.tabpageSystem.Text = "System";
			// 
			// commandButton1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButton1, true);
			this.commandButton1.AutoSize = true;
			this.commandButton1.ButtonOptions.Size = new System.Drawing.Size(370, 23);
			this.commandButton1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FactoryReset.ResetToFactoryDefaultsAndRebootCmd");
			this.commandButton1.DataPathValid = true;
			this.commandButton1.Location = new System.Drawing.Point(8, 8);
			this.guiManager.SetManagedByGuiFramework(this.commandButton1, true);
			this.commandButton1.Name = "commandButton1";
			this.commandButton1.Size = new System.Drawing.Size(552, 23);
			this.commandButton1.TabIndex = 1;
			// 
			// panelConfiguredNodeLevel
			// 
			this.panelConfiguredNodeLevel.Controls.Add(this.tabcontrolConfiguredNode);
			this.panelConfiguredNodeLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelConfiguredNodeLevel.Location = new System.Drawing.Point(0, 0);
			this.panelConfiguredNodeLevel.Name = "panelConfiguredNodeLevel";
			this.panelConfiguredNodeLevel.RootPathProvider = this.treeviewDeviceNavigation;
			this.panelConfiguredNodeLevel.Size = new System.Drawing.Size(745, 493);
			this.panelConfiguredNodeLevel.TabIndex = 0;
			this.panelConfiguredNodeLevel.Visible = false;
			// 
			// tabcontrolConfiguredNode
			// 
			this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolConfiguredNode, true);
			this.tabcontrolConfiguredNode.Controls.Add(this.tabpageConfiguredNode);
			this.tabcontrolConfiguredNode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabcontrolConfiguredNode.Location = new System.Drawing.Point(0, 0);
			this.tabcontrolConfiguredNode.Name = "tabcontrolConfiguredNode";
			this.tabcontrolConfiguredNode.Size = new System.Drawing.Size(745, 493);
			this.tabcontrolConfiguredNode.TabIndex = 0;
			// 
			// tabpageConfiguredNode
			// 
			this.tabpageConfiguredNode.AutoScroll = true;
			this.tabpageConfiguredNode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageConfiguredNode.Location = new System.Drawing.Point(0, 22);
			this.tabpageConfiguredNode.Name = "tabpageConfiguredNode";
			this.tabpageConfiguredNode.Size = new System.Drawing.Size(745, 471);
			this.tabpageConfiguredNode.TabIndex = 0;
			this.tabpageConfiguredNode.Text = "Configured Node";
			// 
			// panelUnconfiguredNodeLevel
			// 
			this.panelUnconfiguredNodeLevel.Controls.Add(this.tabcontrolUnconfiguredNode);
			this.panelUnconfiguredNodeLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelUnconfiguredNodeLevel.Location = new System.Drawing.Point(0, 0);
			this.panelUnconfiguredNodeLevel.Name = "panelUnconfiguredNodeLevel";
			this.panelUnconfiguredNodeLevel.RootPathProvider = this.treeviewDeviceNavigation;
			this.panelUnconfiguredNodeLevel.Size = new System.Drawing.Size(745, 493);
			this.panelUnconfiguredNodeLevel.TabIndex = 3;
			this.panelUnconfiguredNodeLevel.Visible = false;
			// 
			// tabcontrolUnconfiguredNode
			// 
			this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolUnconfiguredNode, true);
			this.tabcontrolUnconfiguredNode.Controls.Add(this.tabpageUnconfiguredNode);
			this.tabcontrolUnconfiguredNode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabcontrolUnconfiguredNode.Location = new System.Drawing.Point(0, 0);
			this.tabcontrolUnconfiguredNode.Name = "tabcontrolUnconfiguredNode";
			this.tabcontrolUnconfiguredNode.Size = new System.Drawing.Size(745, 493);
			this.tabcontrolUnconfiguredNode.TabIndex = 0;
			// 
			// tabpageUnconfiguredNode
			// 
			this.tabpageUnconfiguredNode.AutoScroll = true;
			this.tabpageUnconfiguredNode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageUnconfiguredNode.Location = new System.Drawing.Point(0, 22);
			this.tabpageUnconfiguredNode.Name = "tabpageUnconfiguredNode";
			this.tabpageUnconfiguredNode.Size = new System.Drawing.Size(745, 471);
			this.tabpageUnconfiguredNode.TabIndex = 0;
			this.tabpageUnconfiguredNode.Text = "Unconfigured Node";
			// 
			// OemGui
			// 
			this.Name = "OemGui";
			this.Size = new System.Drawing.Size(944, 656);
			this.panelIdentificationArea.ResumeLayout(false);
			this.panelIdentificationArea.PerformLayout();
			this.panelContent.ResumeLayout(false);
			this.panelActionArea.ResumeLayout(false);
			this.panelActionArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiModeController)).EndInit();
			this.panelApplicationArea.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelSegmentLevel)).EndInit();
			this.panelSegmentLevel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolSegment)).EndInit();
			this.tabcontrolSegment.ResumeLayout(false);
			this.tabpageSegment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridNodeMeasurements)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSystemLevel)).EndInit();
			this.panelSystemLevel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolSystem)).EndInit();
			this.tabcontrolSystem.ResumeLayout(false);
			this.tabpageSystem.ResumeLayout(false);
			this.tabpageSystem.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButton1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelConfiguredNodeLevel)).EndInit();
			this.panelConfiguredNodeLevel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolConfiguredNode)).EndInit();
			this.tabcontrolConfiguredNode.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelUnconfiguredNodeLevel)).EndInit();
			this.panelUnconfiguredNodeLevel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolUnconfiguredNode)).EndInit();
			this.tabcontrolUnconfiguredNode.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

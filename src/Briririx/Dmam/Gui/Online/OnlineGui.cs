/*
 * Builds the online device form: a tab control with overview, monitoring, signal-level, device,
 * statistics and settings pages whose controls bind to data paths, a toolbar and task pane for
 * snapshot commands, and two observers. The constructor runs InitializeComponent, creates and
 * enables the observers, registers the command controls and hooks the GUI manager's Initialized
 * and Release events, which add the observers to the data access manager and release them. A
 * snapshot runs as a command, its state changes lock the settings tab and toolbar, and a
 * successful run leads through SaveSnapshotDialog to storing the snapshot and opening the snapshot
 * explorer. The fieldbus-type flag observed by dataObserver and written by FieldbusDialogClosed
 * shares the same data path.
 */
namespace Briririx.Dmam.Gui.Online
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Briririx.Adm.Controls;
    using Briririx.Adm.Controls.IdentificationArea;
    using Briririx.Adm.Controls.Monitoring;
    using CoDIA;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Services.Application.DataAccess;
    using DataAccessService = BrinoLin.Services.Application.DataAccess.DataAccessService;
	using BrinoLin.Infrastructure.Localization;
	using PrireLin.Components.GUI.NativeControls;
	using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
	using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
	using PrireLin.DataTypes;
	using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using PrireLin.Frameworks.GUIBase.StandardControls;
	using PrireLin.Frameworks.GUIBase.StandardControls.Components;
    using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

    /// <summary>
    /// Describes an instance of gui
    /// </summary>
    /// <remarks>
    /// This class is automatically generated (except for marked code 
    /// sections). Modifications are done manually afterwards.
    /// <para>
    /// Instance type:         defaultGuiType
    /// </para>
    /// <para>
    /// This gui instance's subscription IDs:
    /// </para>
    /// <para>
    /// :0 FieldbusTypeAdjusted
    /// :1 TopologyAllSet
    /// :2 ShowSpinner
    /// </para>
    /// </remarks>
	public partial class OnlineGui : BaseForm
    {
		/// <summary>
		/// Watches General.RAW_DATA.FIELDBUS_TYPE_ADJUSTED; its Update goes to DataObserver_Update
		/// in the other part of this partial class.
		/// </summary>
		private Observer dataObserver;

        /// <summary>
        /// Watches Snapshot.ShowSpinner, the same path progressSpinner1 is bound to, and
        /// repositions the spinner panel on each update.
        /// </summary>
        private Observer showSpinnerObserver;

        /// <summary>
        /// Null until the first click on the configure button, then kept for the life of the form.
        /// </summary>
        private AddressFilterConfigurationDialog addressFilterConfigurationDialog;

        /// <summary>
        /// Container for the components built with it in InitializeComponent,
        /// progressbarSnapshotRecording and dtmFunctionController, so Dispose releases them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
    
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="OnlineGui">OnlineGui</see>
        /// class.
        /// </summary>
        /// <remarks>
        /// Creates a gui instance and uses an explicitly initialized
        /// observer.
        /// </remarks>
        public OnlineGui()
        {
            // Must run first: every control registered below is created here, and a registration
            // before this call would get null fields.
            InitializeComponent();

            //
            // This gui instance's observers
            //

            this.dataObserver = new Observer(this);
            // Both observers are added to the data access manager, in GuiManager_Initialized.
            this.dataObserver.AddSubscription((int)SubscriptionId.FieldbusTypeAdjusted, 
                new DataPath("General.RAW_DATA.FIELDBUS_TYPE_ADJUSTED"));
			// Enabled here, yet the observer is only added to the data access manager once the GUI
			// manager raises Initialized.
			this.dataObserver.Enabled = true;
			this.dataObserver.Update += 
			    new ObserverUpdateEventHandler(DataObserver_Update);

            // A separate observer with its own handler, so each update method can require a single
            // client reference.
            this.showSpinnerObserver = new Observer(this);
            this.showSpinnerObserver.AddSubscription((int)SubscriptionId.ShowSpinner,
                new DataPath("Snapshot.ShowSpinner"));
            this.showSpinnerObserver.Enabled = true;
            this.showSpinnerObserver.Update += 
				new ObserverUpdateEventHandler(ShowSpinnerObserver_Update);


            // register for and handle some events
            this.guiManager.AddObservedAttribute(
                8193, 
                new DataPath("General.IsMobile"));

            // The GUI manager events are hooked last among the setup steps that
            // GuiManager_Initialized and GuiManager_Release depend on, after both observers exist.
            this.guiManager.Initialized += 
                new EventHandler(GuiManager_Initialized);            

            // Release is where the observers are released; Dispose does not touch them.
            this.guiManager.Release += new EventHandler(GuiManager_Release);
 
	        //
	        // Command controls initialization
	        //
			//for starting a snapshot, we need the StartSnapshot(), so the SplitButton with Menu-Item is used
            this.commandExecuter.AddCommandExecutionControl(
			    this.taskitemStartSnapshot,
			    new DataPath("Snapshot.StartSnapshot"),
			    new CommandStateChangedDelegate(this.TaskitemSnapshot_StateChanged),
				new CommandPropertyChangedDelegate(this.TaskitemSnapshot_PropertiesChanged));
            // The split button and its menu item are registered separately, with different command
            // paths. Both route clicks through ToolButtonStartSnapshot_Click, so each runs its own
            // command.
            this.commandExecuter.AddCommandExecutionControl(
                this.toolbuttonStartSnapshot,
                new DataPath("Snapshot.StartSnapshot"),
                new CommandStateChangedDelegate(this.Toolbutton_StateChanged),
                new CommandPropertyChangedDelegate(this.Toolbutton_PropertiesChanged));
            // The menu item gets the toolbar handlers, so it is also disabled on the settings tab
            // and its text and tooltip follow the command's properties.
            this.commandExecuter.AddCommandExecutionControl(
                this.menuitemStartSnapshotWithOsciRecords,
                new DataPath("Snapshot.StartSnapshotWithOsciRecords"),
                new CommandStateChangedDelegate(this.Toolbutton_StateChanged),
                new CommandPropertyChangedDelegate(this.Toolbutton_PropertiesChanged));

            // Cancel shares the toolbar handlers but has no CommandStateChanged subscription, so
            // it has no effect on the settings tab lock.
            this.commandExecuter.AddCommandExecutionControl(
                this.toolbuttonCancelSnapshot, 
				new DataPath("Snapshot.CancelSnapshot"),
				new CommandStateChangedDelegate(this.Toolbutton_StateChanged),
				new CommandPropertyChangedDelegate(this.Toolbutton_PropertiesChanged));

			// Start-command state changes are also forwarded to lock or unlock the settings tab
			// during a snapshot.
			this.commandExecuter[this.toolbuttonStartSnapshot].CommandStateChanged += 
				new CommandStateChangedEventHandler(this.StartSnapshot_CommandStateChanged);
			// The task item's start command is not subscribed here, so a snapshot started from the
			// task pane does not by itself lock the settings tab.
			this.commandExecuter[this.menuitemStartSnapshotWithOsciRecords].CommandStateChanged += 
				new CommandStateChangedEventHandler(this.StartSnapshot_CommandStateChanged);

			// DtmFunctionController initialization
	        this.dtmFunctionController.AddFunctionControl(this.taskitemCommissioning, "CommissioningGui");
	        // Each task item is bound to the DTM function name its controller invokes; the
	        // monitoring task item is not registered and has its own click handler.
	        this.dtmFunctionController.AddFunctionControl(this.taskitemHistoryExport, "HistoryExport");
	        this.dtmFunctionController.AddFunctionControl(this.taskitemOscilloscope, "Oscilloscope");
	        this.dtmFunctionController.AddFunctionControl(this.taskitemSnapshotExplorer, "SnapshotExplorerGui");
	        
 			// User defined necessary constructor code for Briririx OnlineGui
			PrireLin.Frameworks.GUIBaseModule.GuiBaseControlPort.ForceRealReference();
			// End of user defined necessary constructor code for Briririx OnlineGui
		}

        #region event handlers...

        /// <summary>
        /// The handler detaches itself, so the observers are added to the data access manager
        /// only once, after the GUI manager is ready.
        /// </summary>
        private void GuiManager_Initialized(object sender, EventArgs e)
        {
            this.guiManager.Initialized -= new EventHandler(GuiManager_Initialized);
            // Adding happens once, because the handler was detached one line above.
            this.dataAccessManager.AddObserver(this.dataObserver);
            this.dataAccessManager.AddObserver(this.showSpinnerObserver);
        }

        /// <summary>
        /// Both observers are released, and the handler detaches itself on release.
        /// </summary>
        private void GuiManager_Release(object sender, EventArgs e)
        {
             this.guiManager.Release -= new EventHandler(GuiManager_Release);
             // The spinner observer is released before the data observer; neither is added again,
             // since the Initialized handler is already gone.
             this.showSpinnerObserver.Release();
             this.dataObserver.Release();
        }

        /// <summary>
        /// Runs for each ShowSpinner update: it centres the spinner panel on the current tab's
        /// content, then shows or hides the spinner.
        /// </summary>
        private void ShowSpinnerObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (BaseSubscriptionService.SubscriptionData data in e.Updates)
            {
                // The contract holds because this observer subscribes only ShowSpinner in the
                // constructor.
                DbC.Require(this, data.ClientReference == (int)SubscriptionId.ShowSpinner,
                    "Unexpected/unknown client reference for this observer update method.");

                DbC.Require(this, data.Value is BooleanValue,
                    "Unexpacted value type! Expected BooleanValue.");

                // Safe to cast after the contract above; a false value still moves the panel
                // before hiding the spinner.
                bool isVisible = (data.Value as BooleanValue).Value;

                // The spinner panel is centred over the visible content of the selected tab page,
                // not over the whole page. The width is the widest child control, capped at the
                // page width. Example: page 1174 wide, widest child 600, panel 74 gives x = (600 -
                // 74) / 2 = 263.
                Size size = Size.Empty;
                size.Width = 0;

                // Height is the full page height; with a page 559 high and a 74 high panel, y =
                // (559 - 74) / 2 = 242 by integer division.
                size.Height = this.tabcontrolOnlineParam.SelectedTabPage.Height;

                int maxWidth = 0;
                // A page with no child controls leaves maxWidth at 0, so the centring width
                // becomes 0 and Math.Max clamps x to 0.
                foreach (Control control in this.tabcontrolOnlineParam.SelectedTabPage.Controls)
                {
                    maxWidth = Math.Max(control.Width, maxWidth);
                }
                
                // The cap matters when a child is wider than the page: a 750 wide child on a 600
                // wide page centres over 600.
                size.Width = Math.Min(this.tabcontrolOnlineParam.SelectedTabPage.Width, maxWidth);

                // Math.Max keeps the panel from getting a negative coordinate when the content is
                // smaller than the 74-pixel spinner panel.
                this.panelProgressSpinner.Location = new Point(
                    Math.Max(0, (size.Width - this.panelProgressSpinner.Width) / 2),
                    Math.Max(0,
                    (size.Height - this.panelProgressSpinner.Height) / 2));


                // Visibility goes through VisiblePreset with the framework's BooleanSetting rather
                // than the plain Visible property.
                if (isVisible)
                {
                    // True shows and False hides; BooleanSetting.Undefined is never set here.
                    this.progressSpinner1.VisiblePreset = BooleanSetting.True;
                }
                else
                {
                    this.progressSpinner1.VisiblePreset = BooleanSetting.False;
                }
            }
        }

        /// <summary>
        /// The fieldbus type and its "adjusted" flag are written inside one frozen session and
        /// applied together, so observers see both changes at once.
        /// </summary>
        private void FieldbusDialogClosed(object sender, CustomDialogClosedEventArgs e)
        {
			// Any result other than OK writes nothing, so the adjusted flag stays false.
			if (e.DialogResult == DialogResult.OK)
			{
                // Frozen before the two writes and applied after them by ApplySession below.
                this.guiManager.FreezeSession();
                // The selected fieldbus type enum is written as its integer value.
                this.dataAccessManager.Write(
                    815, 
                    new DataPath("Management.C_FIELDBUS_TYPE"),
                    new I32Value((int)((e.Dialog as FieldbusTypeDialog).SelectedFieldbusType)),
                    null);
                // Setting this flag raises an update on the dataObserver's FieldbusTypeAdjusted
                // subscription.
                this.dataAccessManager.Write(
                    816, 
                    new DataPath("General.RAW_DATA.FIELDBUS_TYPE_ADJUSTED"),
                 new BooleanValue(true),
                 null);
                this.guiManager.ApplySession();
            }
        }

        /// <summary>
        /// The details view floats beside the measurement grid. Its Top is recomputed from the
        /// grid's offset plus the page scroll position, which is zero or negative, so it stays
        /// aligned while scrolling. Hidden views are not moved.
        /// </summary>
        private void SegmentMeasurements_LocationChanged(object sender, EventArgs e)
        {
            // A hidden view keeps its old Top; SegmentMeasurements_DetailViewDataPathChanged
            // recomputes it when the view is visible.
            if (this.segmentDeviceDetailsView.Visible)
            {
                // Example with an assumed grid offset of 30: Top 218, page scrolled 100 down (Y =
                // -100), gives 218 + 30 - 100 = 148.
                this.segmentDeviceDetailsView.Top = this.segmentMeasurements.Top + 
                    this.segmentMeasurements.GridTopOffset + 
                    this.tabpageMonitoring.AutoScrollPosition.Y;
            }
        }

        /// <summary>
        /// The path is handed over even while the view is hidden; only repositioning depends on
        /// Visible.
        /// </summary>
        private void SegmentMeasurements_DetailViewDataPathChanged(object sender, EventArgs e)
		{
            // The data path is passed first, so the view is positioned only after it holds the new
            // path.
            this.segmentDeviceDetailsView.DetailDataPath = 
                this.segmentMeasurements.DetailViewDataPath;
            if (this.segmentDeviceDetailsView.Visible)
            {
                // Same formula as SegmentMeasurements_LocationChanged; both must change together
                // or the view drifts from the grid.
                this.segmentDeviceDetailsView.Top = this.segmentMeasurements.Top + 
                    this.segmentMeasurements.GridTopOffset + 
                    this.tabpageMonitoring.AutoScrollPosition.Y;
            }
        }

        /// <summary>
        /// The address filter dialog is created once and reused for later openings.
        /// </summary>
        private void CommandbuttonConfigureAddressFilter_ButtonClick(object sender, EventArgs e)
        {
            // The same instance is shown on every later click, so whatever state the dialog holds
            // carries over between openings.
            if (this.addressFilterConfigurationDialog == null)
            {
                this.addressFilterConfigurationDialog = new AddressFilterConfigurationDialog();
            }
            // AddressFilterConfigurationClosed runs when this dialog closes.
            this.interactionManager.ShowCustomDialog(this.addressFilterConfigurationDialog, this.AddressFilterConfigurationClosed);
        }

        /// <summary>
        /// The restore command is written whatever result the dialog closed with.
        /// </summary>
        private void AddressFilterConfigurationClosed(object sender, CustomDialogClosedEventArgs e)
		{
            // Only Segment[0] is addressed, like the address-filter checkbox and button on the
            // settings tab.
            this.dataAccessManager.Write(
                815, 
                new DataPath("Segment[0].NodeManagement.RestoreAddressFilterSetting"),
                new CommandValue(ECommandState.Ready),
                null);
        }

		/// <summary>
		/// The sender and event data are not read; the current state of both start commands is
		/// checked instead.
		/// </summary>
		private void StartSnapshot_CommandStateChanged(object sender, CommandStateChangedEventArgs e)
		{
			// Both start commands count, so the settings tab stays disabled while a snapshot runs
			// from either the split button or its menu item.
			bool bSnapshotTaskActive = this.commandExecuter[this.toolbuttonStartSnapshot].CommandState == ECommandState.Busy ||
				this.commandExecuter[this.menuitemStartSnapshotWithOsciRecords].CommandState == ECommandState.Busy; 
			
			// The settings tab is locked during a snapshot so segment settings cannot be changed
			// while data is being recorded.
			this.tabpageSettings.TabEnabled = !bSnapshotTaskActive;
		}

        /// <summary>
        /// Runs on every tab switch, since Toolbutton_StateChanged reads the selected page but the
        /// framework calls it only when a command's state changes.
        /// </summary>
        private void TabcontrolOnlineParam_SelectedTabPageChanged(object sender, TabPageEventArgs e)
        {
            // On every tab switch, the visible and enabled state of each snapshot toolbar item is
            // reapplied. Toolbutton_StateChanged looks at the selected page, so this keeps the
            // buttons disabled on the settings tab and enabled again when the user leaves it.
            CommandAdapter cmdAdapter = this.commandExecuter[this.toolbuttonStartSnapshot];
            if (cmdAdapter != null)
            {
                // The adapter's current flags are passed, so only the settings-tab rule changes
                // the result.
                Toolbutton_StateChanged(this.toolbuttonStartSnapshot, cmdAdapter.IsVisible, cmdAdapter.IsEnabled);
            }

            // Each adapter is null-checked on its own, so a missing registration skips only that
            // item.
            cmdAdapter = this.commandExecuter[this.menuitemStartSnapshotWithOsciRecords];
            if (cmdAdapter != null)
            {
                Toolbutton_StateChanged(this.menuitemStartSnapshotWithOsciRecords, cmdAdapter.IsVisible, cmdAdapter.IsEnabled);
            }

            // The task pane item is not refreshed here; its handler ignores the selected tab.
            cmdAdapter = this.commandExecuter[this.toolbuttonCancelSnapshot];
            if (cmdAdapter != null)
            {
                Toolbutton_StateChanged(this.toolbuttonCancelSnapshot, cmdAdapter.IsVisible, cmdAdapter.IsEnabled);
            }
        }

        /// <summary>
        /// The framework's visible and enabled flags are applied, except that toolbar items are
        /// always disabled while the settings tab is selected. commandControl must be a
        /// ToolStripItem.
        /// </summary>
        private void Toolbutton_StateChanged(object commandControl, bool visible, bool enabled)
        {
            (commandControl as ToolStripItem).Visible = visible;
            (commandControl as ToolStripItem).Enabled = enabled && this.tabcontrolOnlineParam.SelectedTabPage != this.tabpageSettings;
        }

        /// <summary>
        /// Only the text and tooltip properties are handled; other subscription IDs are ignored.
        /// The LocalizedStringValue holds a resource key that is resolved through the resource
        /// manager.
        /// </summary>
        private void Toolbutton_PropertiesChanged(object commandControl, 
			BaseSubscriptionID id,
			BrinoLin.BasicDataTypes.LocalizedStringValue value)
        {
            // Only these two property IDs are acted on.
            switch (id)
            {
                // PropertySubscriptionId reuses the BaseSubscriptionID label and tooltip values,
                // so the cast back gives the framework's own IDs as case constants.
                case (BaseSubscriptionID)PropertySubscriptionId.ControlText:
                    (commandControl as ToolStripItem).Text = 
                        resourceManagerProvider.ResourceManager.GetString(value.Value);
                    break;
				// Tooltip updates apply only to toolbar items; TaskitemSnapshot_PropertiesChanged
				// has no tooltip case.
				case (BaseSubscriptionID)PropertySubscriptionId.ControlToolTip:
                    (commandControl as ToolStripItem).ToolTipText = 
                        resourceManagerProvider.ResourceManager.GetString(value.Value);
                    break;
            }
        }

        /// <summary>
        /// Task pane items are Controls, not ToolStripItems, and are not disabled on the settings
        /// tab, because they live on the overview page.
        /// </summary>
        private void TaskitemSnapshot_StateChanged(object commandControl, bool visible, bool enabled)
        {
            (commandControl as Control).Visible = visible;
            (commandControl as Control).Enabled = enabled;
        }

        /// <summary>
        /// Handles text only: a tooltip property update for the task item is dropped.
        /// </summary>
        private void TaskitemSnapshot_PropertiesChanged(object commandControl, 
			BaseSubscriptionID id,
			BrinoLin.BasicDataTypes.LocalizedStringValue value)
        {
            // The resource key in value.Value is resolved the same way as in
            // Toolbutton_PropertiesChanged.
            switch (id)
            {
                case (BaseSubscriptionID)PropertySubscriptionId.ControlText:
                    (commandControl as Control).Text = resourceManagerProvider.ResourceManager.GetString(value.Value);
                    break;
            }
        }

		/// <summary>
		/// Shared by the split button, its menu item and the start task item; sender selects which
		/// registered command runs.
		/// </summary>
		private void ToolButtonStartSnapshot_Click(object sender, EventArgs e)
		{
			// Command paths: split button and task item run Snapshot.StartSnapshot, the menu item
			// runs Snapshot.StartSnapshotWithOsciRecords, all with an empty argument array.
			this.commandExecuter.ExecuteControlCommand(sender, 
				new CommandExecutionFinishedDelegate(this.StartSnapshot_CommandExecutionFinished), 
				new string[0]);
		}

		/// <summary>
		/// The save dialog is offered only when the snapshot command ends in Success. Any other
		/// result leaves no recorded snapshot to store.
		/// </summary>
		private void StartSnapshot_CommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages)
		{
			// start only on success, because if the snapshot execution fails, there is no need to save the snapshot report
			if (executionResult == ECommandState.Success)
			{
				// A new dialog is built for each successful run, unlike the reused address filter
				// dialog.
				SaveSnapshotDialog dialog = new SaveSnapshotDialog();
				// SaveSnapshotDialog_Closed handles the user's choice.
				this.interactionManager.ShowCustomDialog(dialog, SaveSnapshotDialog_Closed);
			}
		}

		/// <summary>
		/// Cancel runs without a completion callback, so nothing follows after it finishes.
		/// </summary>
		private void ToolButtonCancelSnapshot_Click(object sender, EventArgs e)
		{
			// Sender is toolbuttonCancelSnapshot, whose registered path is
			// Snapshot.CancelSnapshot.
			this.commandExecuter.ExecuteControlCommand(sender);
		}
		
		/// <summary>
		/// On OK, the recorded snapshot is stored with the description the user entered, and the
		/// snapshot explorer is then opened. Cancel discards nothing here and stores nothing.
		/// </summary>
		private void SaveSnapshotDialog_Closed(object sender, CustomDialogClosedEventArgs e)
		{
			if (e.DialogResult == DialogResult.OK)
			{
				// The report description travels inside the CommandValue of the store command.
				this.dataAccessManager.Write(new DataAccessService.WriteRequestData(
					new DataObjectReferenceValue("Snapshot.StoreRecordedSnapshot"),
					815,
					new CommandValue(ECommandState.Ready, (e.Dialog as SaveSnapshotDialog).ReportDescription)
					), null);
				// The same function name the snapshot explorer task item is bound to in the
				// constructor.
				this.interactionManager.InvokeDtmFunction(
					"SnapshotExplorerGui", new string[0]);
			}
		}
		
		/// <summary>
		/// Raised by the overview's quality status control; the settings tab holds the
		/// expertTopology section.
		/// </summary>
		private void OverallQualityStatusOverview_SwitchToTopology(object sender, EventArgs e)
		{
			//switch to settings tab
			this.tabcontrolOnlineParam.SelectedTabPage = tabpageSettings; 
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed path releases the container; base.Dispose runs in both cases.
			if( disposing )
            {
				// The container is created in InitializeComponent, so it is null only if that call
				// did not finish.
				if (this.components != null) 
                {
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows.Forms Designer generated code
		
		
		/// <summary>
		/// This method is required for Windows.Forms Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.identificationArea = new IdentificationAreaOnline();
            this.tabcontrolOnlineParam = 
                new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabpageOverview = 
                new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSystemOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.expertDiagnosticsSection = new ExpertDiagnosticsSection();
            this.overallQualityStatusOverview = new OverallQualityStatus();
            this.taskpaneApplications = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
            this.expandoApplications = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.taskitemMonitoring = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemCommissioning = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemHistoryExport = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemOscilloscope = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemSnapshotExplorer = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemStartSnapshot = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.tabpageMonitoring = 
                new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.segmentDeviceDetailsView = new SegmentDeviceDetailsView();
            this.panelMonitoring = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.segmentMeasurements = new SegmentMeasurements();
            this.systemMeasurements = new SystemMeasurements();
            this.overallQualityStatusMonitoring = new OverallQualityStatus();
            this.tabpageDeviceSignalLevels = 
                new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.advancedPanel1 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.deviceSignalLevels = new DeviceSignalLevels();
            this.tabpageDevices = 
                new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelDevices = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.deviceMeasurements = new DeviceMeasurements();
            this.tabpageStatistics = 
                new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelStatistics = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.fieldbusStatistics = new FieldbusStatistics();
            this.tabpageSettings = 
                new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSettings = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionDeviceSettings = new ParameterSection();
            this.labelStRev = new UniversalLabel();
            this.labelSoftwareRev = new UniversalLabel();
            this.labelSerialNo = new UniversalLabel();
            this.labelDeviceName = new UniversalLabel();
            this.expertTopology = new Briririx.Adm.Controls.Monitoring.ExpertTopologySection();
            this.sectionSegmentSettings = new ParameterSection();
            this.commandbuttonConfigureAddressFilter = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.checkboxEnableAdressFilter = new BooleanCheckbox();
            this.comboboxHistoryPeriod = new EnumCombobox();
            this.comboboxFieldbusType = new EnumCombobox();
            this.textboxSegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.progressbarSnapshotRecording = new StatusBarProgress(this.components);
            this.panelProgressSpinner = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.progressSpinner1 = new PrireLin.Frameworks.GUIBase.StandardControls.ProgressSpinner();
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.toolstripApplication = new System.Windows.Forms.ToolStrip();
            this.toolbuttonStartSnapshot = new PrireLin.Components.GUI.NativeControls.AccessibleToolStripSplitButton();
            this.menuitemStartSnapshotWithOsciRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbuttonCancelSnapshot = new System.Windows.Forms.ToolStripButton();
            this.panelIdentificationArea.SuspendLayout();
            this.panelUserToolbar.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolOnlineParam)).BeginInit();
            this.tabcontrolOnlineParam.SuspendLayout();
            this.tabpageOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemOverview)).BeginInit();
            this.panelSystemOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatusOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskpaneApplications)).BeginInit();
            this.taskpaneApplications.SuspendLayout();
            this.expandoApplications.SuspendLayout();
            this.tabpageMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).BeginInit();
            this.panelMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatusMonitoring)).BeginInit();
            this.tabpageDeviceSignalLevels.SuspendLayout();
            this.advancedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSignalLevels)).BeginInit();
            this.tabpageDevices.SuspendLayout();
            this.panelDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).BeginInit();
            this.tabpageStatistics.SuspendLayout();
            this.panelStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldbusStatistics)).BeginInit();
            this.tabpageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSettings)).BeginInit();
            this.panelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceSettings)).BeginInit();
            this.sectionDeviceSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelStRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSoftwareRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSerialNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeviceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentSettings)).BeginInit();
            this.sectionSegmentSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandbuttonConfigureAddressFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxEnableAdressFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxHistoryPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxFieldbusType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxSegmentTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarSnapshotRecording)).BeginInit();
            this.panelProgressSpinner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressSpinner1)).BeginInit();
            this.toolstripApplication.SuspendLayout();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Application;
            // 
            // interactionManager
            // 
            this.interactionManager.DefaultControl = this.actionArea;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.HelpFile = "w:\\100325_DM-AM_review.pdf";
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(1176, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationArea);
            this.panelIdentificationArea.Size = new System.Drawing.Size(1176, 58);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Controls.Add(this.toolstripApplication);
            this.panelUserToolbar.Size = new System.Drawing.Size(1087, 25);
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Controls.Add(this.panelProgressSpinner);
            this.panelContent.Controls.Add(this.tabcontrolOnlineParam);
            this.panelContent.Location = new System.Drawing.Point(0, 93);
            this.panelContent.Size = new System.Drawing.Size(1176, 583);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 676);
            this.panelActionArea.Size = new System.Drawing.Size(1176, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Apply;
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.CancelButton = PrireLin.Frameworks.GUIBase.SessionAction.Undo;
            this.actionArea.DefaultButton = PrireLin.Frameworks.GUIBase.SessionAction.Apply;
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(1176, 45);
            this.actionArea.TabIndex = 0;
            // 
            // identificationArea
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationArea, true);
            this.identificationArea.AutoSize = true;
            this.identificationArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationArea, true);
            this.identificationArea.Name = "identificationArea";
            this.identificationArea.Size = new System.Drawing.Size(1176, 58);
            this.identificationArea.TabIndex = 0;
            // 
            // tabcontrolOnlineParam
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolOnlineParam, true);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageOverview);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageMonitoring);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageDeviceSignalLevels);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageDevices);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageStatistics);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageSettings);
            this.tabcontrolOnlineParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcontrolOnlineParam.Location = new System.Drawing.Point(0, 0);
            this.tabcontrolOnlineParam.Name = "tabcontrolOnlineParam";
            this.tabcontrolOnlineParam.ShowMenuButton = true;
            this.tabcontrolOnlineParam.Size = new System.Drawing.Size(1174, 581);
            this.tabcontrolOnlineParam.TabIndex = 0;
            this.tabcontrolOnlineParam.SelectedTabPageChanged += new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.TabPageEventHandler(this.TabcontrolOnlineParam_SelectedTabPageChanged);
            // 
            // tabpageOverview
            // 
            this.tabpageOverview.AutoScroll = true;
            this.tabpageOverview.Controls.Add(this.panelSystemOverview);
            this.tabpageOverview.Controls.Add(this.taskpaneApplications);
            this.tabpageOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageOverview.Location = new System.Drawing.Point(0, 22);
            this.tabpageOverview.Name = "tabpageOverview";
            this.tabpageOverview.Size = new System.Drawing.Size(1174, 559);
            this.tabpageOverview.TabIndex = 1;
            // 
            // panelSystemOverview
            // 
            this.panelSystemOverview.AutoSize = true;
            this.panelSystemOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeHorizontal;
            this.panelSystemOverview.Controls.Add(this.expertDiagnosticsSection);
            this.panelSystemOverview.Controls.Add(this.overallQualityStatusOverview);
            this.panelSystemOverview.Location = new System.Drawing.Point(0, 0);
            this.panelSystemOverview.Margin = new System.Windows.Forms.Padding(0, 0, 275, 0);
            this.panelSystemOverview.Name = "panelSystemOverview";
            this.panelSystemOverview.Padding = new System.Windows.Forms.Padding(8);
            this.panelSystemOverview.Size = new System.Drawing.Size(600, 317);
            this.panelSystemOverview.TabIndex = 0;
            // 
            // expertDiagnosticsSection
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.expertDiagnosticsSection, true);
            this.expertDiagnosticsSection.AutoSize = true;
            this.expertDiagnosticsSection.DataPathValid = true;
            this.expertDiagnosticsSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.expertDiagnosticsSection.Location = new System.Drawing.Point(8, 101);
            this.guiManager.SetManagedByGuiFramework(this.expertDiagnosticsSection, true);
            this.expertDiagnosticsSection.Name = "expertDiagnosticsSection";
            this.expertDiagnosticsSection.Size = new System.Drawing.Size(584, 208);
            this.expertDiagnosticsSection.TabIndex = 1;
            // 
            // overallQualityStatusOverview
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.overallQualityStatusOverview, true);
            this.overallQualityStatusOverview.AutoSize = true;
            this.overallQualityStatusOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0]");
            this.overallQualityStatusOverview.DataPathValid = true;
            this.overallQualityStatusOverview.DiagnosticMessages = Briririx.Adm.Controls.Monitoring.OverallQualityStatus.VisibleDiagnosticMessages.FixedMessages;
            this.overallQualityStatusOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.overallQualityStatusOverview.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.overallQualityStatusOverview, true);
            this.overallQualityStatusOverview.Name = "overallQualityStatusOverview";
            this.overallQualityStatusOverview.Padding = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.overallQualityStatusOverview.Size = new System.Drawing.Size(584, 93);
            this.overallQualityStatusOverview.TabIndex = 0;
            this.overallQualityStatusOverview.SwitchToTopology += new System.EventHandler(this.OverallQualityStatusOverview_SwitchToTopology);
            // 
            // taskpaneApplications
            // 
            this.taskpaneApplications.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.taskpaneApplications.CustomSettings.GradientEndColor = System.Drawing.SystemColors.Control;
            this.taskpaneApplications.CustomSettings.GradientStartColor = System.Drawing.SystemColors.Control;
            this.taskpaneApplications.Dock = System.Windows.Forms.DockStyle.Right;
            this.taskpaneApplications.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoApplications});
            this.taskpaneApplications.Location = new System.Drawing.Point(899, 0);
            this.taskpaneApplications.Name = "taskpaneApplications";
            this.taskpaneApplications.Size = new System.Drawing.Size(275, 559);
            this.taskpaneApplications.TabIndex = 1;
            this.taskpaneApplications.Text = "taskPane1";
            // 
            // expandoApplications
            // 
            this.expandoApplications.AutoLayout = true;
            this.expandoApplications.CanCollapse = false;
            this.expandoApplications.Items.Add(this.taskitemMonitoring);
            this.expandoApplications.Items.Add(this.taskitemCommissioning);
            this.expandoApplications.Items.Add(this.taskitemHistoryExport);
            this.expandoApplications.Items.Add(this.taskitemOscilloscope);
            this.expandoApplications.Items.Add(this.taskitemSnapshotExplorer);
            this.expandoApplications.Items.Add(this.taskitemStartSnapshot);
            this.expandoApplications.Location = new System.Drawing.Point(12, 12);
            this.expandoApplications.Name = "expandoApplications";
            this.expandoApplications.Size = new System.Drawing.Size(251, 98);
            this.expandoApplications.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Shrink;
            this.expandoApplications.SpecialGroup = true;
            this.expandoApplications.TabIndex = 0;
            // 
            // taskitemMonitoring
            // 
            this.taskitemMonitoring.CustomSettings.Margin = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Margin(0, 0, 0, 10);
            this.taskitemMonitoring.Location = new System.Drawing.Point(13, 33);
            this.taskitemMonitoring.Name = "taskitemMonitoring";
            this.taskitemMonitoring.Size = new System.Drawing.Size(225, 0);
            this.taskitemMonitoring.TabIndex = 0;
            this.taskitemMonitoring.Click += new System.EventHandler(this.TaskitemMonitoring_Click);
            // 
            // taskitemCommissioning
            // 
            this.taskitemCommissioning.CustomSettings.Margin = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Margin(0, 0, 0, 10);
            this.taskitemCommissioning.Location = new System.Drawing.Point(13, 43);
            this.taskitemCommissioning.Name = "taskitemCommissioning";
            this.taskitemCommissioning.Size = new System.Drawing.Size(225, 0);
            this.taskitemCommissioning.TabIndex = 1;
            this.taskitemCommissioning.Click += new System.EventHandler(this.Taskitem_Click);
            // 
            // taskitemHistoryExport
            // 
            this.taskitemHistoryExport.CustomSettings.Margin = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Margin(0, 0, 0, 10);
            this.taskitemHistoryExport.Location = new System.Drawing.Point(13, 53);
            this.taskitemHistoryExport.Name = "taskitemHistoryExport";
            this.taskitemHistoryExport.Size = new System.Drawing.Size(225, 0);
            this.taskitemHistoryExport.TabIndex = 2;
            this.taskitemHistoryExport.Click += new System.EventHandler(this.Taskitem_Click);
            // 
            // taskitemOscilloscope
            // 
            this.taskitemOscilloscope.CustomSettings.Margin = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Margin(0, 0, 0, 10);
            this.taskitemOscilloscope.Location = new System.Drawing.Point(13, 63);
            this.taskitemOscilloscope.Name = "taskitemOscilloscope";
            this.taskitemOscilloscope.Size = new System.Drawing.Size(225, 0);
            this.taskitemOscilloscope.TabIndex = 3;
            this.taskitemOscilloscope.Click += new System.EventHandler(this.Taskitem_Click);
            // 
            // taskitemSnapshotExplorer
            // 
            this.taskitemSnapshotExplorer.CustomSettings.Margin = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Margin(0, 0, 0, 10);
            this.taskitemSnapshotExplorer.Location = new System.Drawing.Point(13, 73);
            this.taskitemSnapshotExplorer.Name = "taskitemSnapshotExplorer";
            this.taskitemSnapshotExplorer.Size = new System.Drawing.Size(225, 0);
            this.taskitemSnapshotExplorer.TabIndex = 4;
            this.taskitemSnapshotExplorer.Click += new System.EventHandler(this.Taskitem_Click);
            // 
            // taskitemStartSnapshot
            // 
            this.taskitemStartSnapshot.Location = new System.Drawing.Point(13, 87);
            this.taskitemStartSnapshot.Name = "taskitemStartSnapshot";
            this.taskitemStartSnapshot.Size = new System.Drawing.Size(225, 0);
            this.taskitemStartSnapshot.TabIndex = 5;
            this.taskitemStartSnapshot.Click += new System.EventHandler(this.ToolButtonStartSnapshot_Click);
            // 
            // tabpageMonitoring
            // 
            this.tabpageMonitoring.AutoScroll = true;
            this.tabpageMonitoring.Controls.Add(this.segmentDeviceDetailsView);
            this.tabpageMonitoring.Controls.Add(this.panelMonitoring);
            this.tabpageMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageMonitoring.Location = new System.Drawing.Point(0, 0);
            this.tabpageMonitoring.Name = "tabpageMonitoring";
            this.tabpageMonitoring.Size = new System.Drawing.Size(0, 0);
            this.tabpageMonitoring.TabIndex = 2;
            // 
            // segmentDeviceDetailsView
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentDeviceDetailsView, true);
            this.segmentDeviceDetailsView.AutoSize = true;
            this.segmentDeviceDetailsView.DataPathValid = true;
            this.segmentDeviceDetailsView.DetailDataPath = null;
            this.segmentDeviceDetailsView.Location = new System.Drawing.Point(600, 248);
            this.guiManager.SetManagedByGuiFramework(this.segmentDeviceDetailsView, true);
            this.segmentDeviceDetailsView.Name = "segmentDeviceDetailsView";
            this.segmentDeviceDetailsView.Size = new System.Drawing.Size(300, 17);
            this.segmentDeviceDetailsView.TabIndex = 1;
            this.segmentDeviceDetailsView.Visible = false;
            // 
            // panelMonitoring
            // 
            this.panelMonitoring.AutoSize = true;
            this.panelMonitoring.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeHorizontal;
            this.panelMonitoring.Controls.Add(this.segmentMeasurements);
            this.panelMonitoring.Controls.Add(this.systemMeasurements);
            this.panelMonitoring.Controls.Add(this.overallQualityStatusMonitoring);
            this.panelMonitoring.Location = new System.Drawing.Point(0, 0);
            this.panelMonitoring.Name = "panelMonitoring";
            this.panelMonitoring.Padding = new System.Windows.Forms.Padding(8);
            this.panelMonitoring.Size = new System.Drawing.Size(600, 294);
            this.panelMonitoring.TabIndex = 0;
            // 
            // segmentMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentMeasurements, true);
            this.segmentMeasurements.AutoSize = true;
            this.segmentMeasurements.DataPathValid = true;
            this.segmentMeasurements.DisplayMode = Briririx.Adm.Controls.Monitoring.SegmentMeasurements.Mode.Default;
            this.segmentMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.segmentMeasurements.Location = new System.Drawing.Point(8, 218);
            this.guiManager.SetManagedByGuiFramework(this.segmentMeasurements, true);
            this.segmentMeasurements.Name = "segmentMeasurements";
            this.segmentMeasurements.Size = new System.Drawing.Size(584, 68);
            this.segmentMeasurements.TabIndex = 2;
            this.segmentMeasurements.DetailViewDataPathChanged += new System.EventHandler(this.SegmentMeasurements_DetailViewDataPathChanged);
            this.segmentMeasurements.LocationChanged += new System.EventHandler(this.SegmentMeasurements_LocationChanged);
            // 
            // systemMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.systemMeasurements, true);
            this.systemMeasurements.AutoSize = true;
            this.systemMeasurements.DataPathValid = true;
            this.systemMeasurements.DisplayMode = Briririx.Adm.Controls.Monitoring.SystemMeasurements.Mode.Default;
            this.systemMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.systemMeasurements.Location = new System.Drawing.Point(8, 85);
            this.guiManager.SetManagedByGuiFramework(this.systemMeasurements, true);
            this.systemMeasurements.Name = "systemMeasurements";
            this.systemMeasurements.Size = new System.Drawing.Size(584, 133);
            this.systemMeasurements.TabIndex = 1;
            // 
            // overallQualityStatusMonitoring
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.overallQualityStatusMonitoring, true);
            this.overallQualityStatusMonitoring.AutoSize = true;
            this.overallQualityStatusMonitoring.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0]");
            this.overallQualityStatusMonitoring.DataPathValid = true;
            this.overallQualityStatusMonitoring.Dock = System.Windows.Forms.DockStyle.Top;
            this.overallQualityStatusMonitoring.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.overallQualityStatusMonitoring, true);
            this.overallQualityStatusMonitoring.Name = "overallQualityStatusMonitoring";
            this.overallQualityStatusMonitoring.Size = new System.Drawing.Size(584, 77);
            this.overallQualityStatusMonitoring.TabIndex = 0;
            // 
            // tabpageDeviceSignalLevels
            // 
            this.tabpageDeviceSignalLevels.AutoScroll = true;
            this.tabpageDeviceSignalLevels.Controls.Add(this.advancedPanel1);
            this.tabpageDeviceSignalLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageDeviceSignalLevels.Location = new System.Drawing.Point(0, 0);
            this.tabpageDeviceSignalLevels.Name = "tabpageDeviceSignalLevels";
            this.tabpageDeviceSignalLevels.Size = new System.Drawing.Size(0, 0);
            this.tabpageDeviceSignalLevels.TabIndex = 3;
            // 
            // advancedPanel1
            // 
            this.advancedPanel1.AutoSize = true;
            this.advancedPanel1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeHorizontal;
            this.advancedPanel1.Controls.Add(this.deviceSignalLevels);
            this.advancedPanel1.Location = new System.Drawing.Point(0, 0);
            this.advancedPanel1.Name = "advancedPanel1";
            this.advancedPanel1.Padding = new System.Windows.Forms.Padding(8);
            this.advancedPanel1.Size = new System.Drawing.Size(750, 113);
            this.advancedPanel1.TabIndex = 0;
            // 
            // deviceSignalLevels
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.deviceSignalLevels, true);
            this.deviceSignalLevels.AutoSize = true;
            this.deviceSignalLevels.DataPathValid = true;
            this.deviceSignalLevels.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceSignalLevels.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.deviceSignalLevels, true);
            this.deviceSignalLevels.Name = "deviceSignalLevels";
            this.deviceSignalLevels.NodeTagSelectionVisible = PrireLin.Components.GUI.NativeControls.BooleanSetting.Undefined;
            this.deviceSignalLevels.Size = new System.Drawing.Size(734, 97);
            this.deviceSignalLevels.TabIndex = 0;
            // 
            // tabpageDevices
            // 
            this.tabpageDevices.AutoScroll = true;
            this.tabpageDevices.Controls.Add(this.panelDevices);
            this.tabpageDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageDevices.Location = new System.Drawing.Point(0, 0);
            this.tabpageDevices.Name = "tabpageDevices";
            this.tabpageDevices.Size = new System.Drawing.Size(0, 0);
            this.tabpageDevices.TabIndex = 4;
            // 
            // panelDevices
            // 
            this.panelDevices.AutoSize = true;
            this.panelDevices.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeHorizontal;
            this.panelDevices.Controls.Add(this.deviceMeasurements);
            this.panelDevices.Location = new System.Drawing.Point(0, 0);
            this.panelDevices.Name = "panelDevices";
            this.panelDevices.Padding = new System.Windows.Forms.Padding(8);
            this.panelDevices.Size = new System.Drawing.Size(750, 113);
            this.panelDevices.TabIndex = 0;
            // 
            // deviceMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.deviceMeasurements, true);
            this.deviceMeasurements.AutoSize = true;
            this.deviceMeasurements.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0]");
            this.deviceMeasurements.DataPathValid = true;
            this.deviceMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceMeasurements.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.deviceMeasurements, true);
            this.deviceMeasurements.Name = "deviceMeasurements";
            this.deviceMeasurements.Size = new System.Drawing.Size(734, 97);
            this.deviceMeasurements.TabIndex = 0;
            // 
            // tabpageStatistics
            // 
            this.tabpageStatistics.AutoScroll = true;
            this.tabpageStatistics.Controls.Add(this.panelStatistics);
            this.tabpageStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageStatistics.Location = new System.Drawing.Point(0, 0);
            this.tabpageStatistics.Name = "tabpageStatistics";
            this.tabpageStatistics.Size = new System.Drawing.Size(0, 0);
            this.tabpageStatistics.TabIndex = 5;
            // 
            // panelStatistics
            // 
            this.panelStatistics.AutoSize = true;
            this.panelStatistics.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeHorizontal;
            this.panelStatistics.Controls.Add(this.fieldbusStatistics);
            this.panelStatistics.Location = new System.Drawing.Point(0, 0);
            this.panelStatistics.Name = "panelStatistics";
            this.panelStatistics.Padding = new System.Windows.Forms.Padding(8);
            this.panelStatistics.Size = new System.Drawing.Size(600, 405);
            this.panelStatistics.TabIndex = 0;
            // 
            // fieldbusStatistics
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fieldbusStatistics, true);
            this.fieldbusStatistics.AutoSize = true;
            this.fieldbusStatistics.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0]");
            this.fieldbusStatistics.DataPathValid = true;
            this.fieldbusStatistics.Dock = System.Windows.Forms.DockStyle.Top;
            this.fieldbusStatistics.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.fieldbusStatistics, true);
            this.fieldbusStatistics.Name = "fieldbusStatistics";
            this.fieldbusStatistics.Size = new System.Drawing.Size(584, 389);
            this.fieldbusStatistics.TabIndex = 0;
            // 
            // tabpageSettings
            // 
            this.tabpageSettings.AutoScroll = true;
            this.tabpageSettings.Controls.Add(this.panelSettings);
            this.tabpageSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageSettings.Location = new System.Drawing.Point(0, 0);
            this.tabpageSettings.Name = "tabpageSettings";
            this.tabpageSettings.Size = new System.Drawing.Size(0, 0);
            this.tabpageSettings.TabIndex = 6;
            // 
            // panelSettings
            // 
            this.panelSettings.AutoSize = true;
            this.panelSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeHorizontal;
            this.panelSettings.Controls.Add(this.sectionDeviceSettings);
            this.panelSettings.Controls.Add(this.expertTopology);
            this.panelSettings.Controls.Add(this.sectionSegmentSettings);
            this.panelSettings.Location = new System.Drawing.Point(0, 0);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Padding = new System.Windows.Forms.Padding(8);
            this.panelSettings.Size = new System.Drawing.Size(600, 659);
            this.panelSettings.TabIndex = 0;
            // 
            // sectionDeviceSettings
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDeviceSettings, true);
            this.sectionDeviceSettings.AutoSize = true;
            this.sectionDeviceSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeHorizontal;
            this.sectionDeviceSettings.Controls.Add(this.labelStRev);
            this.sectionDeviceSettings.Controls.Add(this.labelSoftwareRev);
            this.sectionDeviceSettings.Controls.Add(this.labelSerialNo);
            this.sectionDeviceSettings.Controls.Add(this.labelDeviceName);
            this.sectionDeviceSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDeviceSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDeviceSettings.Location = new System.Drawing.Point(8, 529);
            this.sectionDeviceSettings.Name = "sectionDeviceSettings";
            this.sectionDeviceSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionDeviceSettings.Size = new System.Drawing.Size(584, 122);
            this.sectionDeviceSettings.TabIndex = 2;
            // 
            // labelStRev
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelStRev, true);
            this.labelStRev.AutoSize = true;
            this.labelStRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Configuration.D_ST_REV");
            this.labelStRev.DataPathValid = true;
            this.labelStRev.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer;
            this.labelStRev.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStRev.LabelOptions.Size = new System.Drawing.Size(338, 13);
            this.labelStRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
            this.labelStRev.LabelSettings.Width = 182;
            this.labelStRev.Location = new System.Drawing.Point(16, 82);
            this.guiManager.SetManagedByGuiFramework(this.labelStRev, true);
            this.labelStRev.Name = "labelStRev";
            this.labelStRev.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelStRev.Size = new System.Drawing.Size(552, 24);
            this.labelStRev.TabIndex = 4;
            // 
            // labelSoftwareRev
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSoftwareRev, true);
            this.labelSoftwareRev.AutoSize = true;
            this.labelSoftwareRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceIdentification.SW_REVISION");
            this.labelSoftwareRev.DataPathValid = true;
            this.labelSoftwareRev.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoftwareRev.LabelOptions.Size = new System.Drawing.Size(338, 13);
            this.labelSoftwareRev.LabelSettings.Width = 182;
            this.labelSoftwareRev.Location = new System.Drawing.Point(16, 58);
            this.guiManager.SetManagedByGuiFramework(this.labelSoftwareRev, true);
            this.labelSoftwareRev.Name = "labelSoftwareRev";
            this.labelSoftwareRev.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelSoftwareRev.Size = new System.Drawing.Size(552, 24);
            this.labelSoftwareRev.TabIndex = 3;
            // 
            // labelSerialNo
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSerialNo, true);
            this.labelSerialNo.AutoSize = true;
            this.labelSerialNo.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceIdentification.SERIAL_NUMBER");
            this.labelSerialNo.DataPathValid = true;
            this.labelSerialNo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSerialNo.LabelOptions.Size = new System.Drawing.Size(338, 13);
            this.labelSerialNo.LabelSettings.Width = 182;
            this.labelSerialNo.Location = new System.Drawing.Point(16, 34);
            this.guiManager.SetManagedByGuiFramework(this.labelSerialNo, true);
            this.labelSerialNo.Name = "labelSerialNo";
            this.labelSerialNo.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelSerialNo.Size = new System.Drawing.Size(552, 24);
            this.labelSerialNo.TabIndex = 2;
            // 
            // labelDeviceName
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelDeviceName, true);
            this.labelDeviceName.AutoSize = true;
            this.labelDeviceName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceIdentification.PRODUCT_CODE");
            this.labelDeviceName.DataPathValid = true;
            this.labelDeviceName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDeviceName.LabelOptions.Size = new System.Drawing.Size(338, 13);
            this.labelDeviceName.LabelSettings.Width = 182;
            this.labelDeviceName.Location = new System.Drawing.Point(16, 10);
            this.guiManager.SetManagedByGuiFramework(this.labelDeviceName, true);
            this.labelDeviceName.Name = "labelDeviceName";
            this.labelDeviceName.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelDeviceName.Size = new System.Drawing.Size(552, 24);
            this.labelDeviceName.TabIndex = 1;
            // 
            // expertTopology
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.expertTopology, true);
            this.expertTopology.AutoSize = true;
            this.expertTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].General.RAW_DATA");
            this.expertTopology.DataPathValid = true;
            this.expertTopology.Dock = System.Windows.Forms.DockStyle.Top;
            this.expertTopology.Location = new System.Drawing.Point(8, 162);
            this.guiManager.SetManagedByGuiFramework(this.expertTopology, true);
            this.expertTopology.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
            this.expertTopology.Name = "expertTopology";
            this.expertTopology.Padding = new System.Windows.Forms.Padding(0, 0, 0, 24);
            this.expertTopology.Size = new System.Drawing.Size(584, 343);
            this.expertTopology.TabIndex = 1;
            // 
            // sectionSegmentSettings
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentSettings, true);
            this.sectionSegmentSettings.AutoSize = true;
            this.sectionSegmentSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.AutoSizeHorizontal;
            this.sectionSegmentSettings.Controls.Add(this.commandbuttonConfigureAddressFilter);
            this.sectionSegmentSettings.Controls.Add(this.checkboxEnableAdressFilter);
            this.sectionSegmentSettings.Controls.Add(this.comboboxHistoryPeriod);
            this.sectionSegmentSettings.Controls.Add(this.comboboxFieldbusType);
            this.sectionSegmentSettings.Controls.Add(this.textboxSegmentTag);
            this.sectionSegmentSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentSettings.Location = new System.Drawing.Point(8, 8);
            this.sectionSegmentSettings.Name = "sectionSegmentSettings";
            this.sectionSegmentSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionSegmentSettings.Size = new System.Drawing.Size(584, 154);
            this.sectionSegmentSettings.TabIndex = 0;
            // 
            // commandbuttonConfigureAddressFilter
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandbuttonConfigureAddressFilter, true);
            this.commandbuttonConfigureAddressFilter.AutoSize = true;
            this.commandbuttonConfigureAddressFilter.ButtonOptions.Size = new System.Drawing.Size(338, 6);
            this.commandbuttonConfigureAddressFilter.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].NodeManagement.TemporarilyDisableAddressFilter");
            this.commandbuttonConfigureAddressFilter.DataPathValid = true;
            this.commandbuttonConfigureAddressFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandbuttonConfigureAddressFilter.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.Hide;
            this.commandbuttonConfigureAddressFilter.LabelSettings.Width = 182;
            this.commandbuttonConfigureAddressFilter.Location = new System.Drawing.Point(16, 114);
            this.guiManager.SetManagedByGuiFramework(this.commandbuttonConfigureAddressFilter, true);
            this.commandbuttonConfigureAddressFilter.Name = "commandbuttonConfigureAddressFilter";
            this.commandbuttonConfigureAddressFilter.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.commandbuttonConfigureAddressFilter.Size = new System.Drawing.Size(552, 24);
            this.commandbuttonConfigureAddressFilter.TabIndex = 5;
            this.commandbuttonConfigureAddressFilter.VirtualDeviceParameter = true;
            this.commandbuttonConfigureAddressFilter.ButtonClick += new System.EventHandler(this.CommandbuttonConfigureAddressFilter_ButtonClick);
            // 
            // checkboxEnableAdressFilter
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.checkboxEnableAdressFilter, true);
            this.checkboxEnableAdressFilter.AutoSize = true;
            this.checkboxEnableAdressFilter.CheckboxOptions.Size = new System.Drawing.Size(338, 14);
            this.checkboxEnableAdressFilter.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER");
            this.checkboxEnableAdressFilter.DataPathValid = true;
            this.checkboxEnableAdressFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxEnableAdressFilter.LabelSettings.Width = 182;
            this.checkboxEnableAdressFilter.Location = new System.Drawing.Point(16, 96);
            this.guiManager.SetManagedByGuiFramework(this.checkboxEnableAdressFilter, true);
            this.checkboxEnableAdressFilter.Name = "checkboxEnableAdressFilter";
            this.checkboxEnableAdressFilter.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 2);
            this.checkboxEnableAdressFilter.Size = new System.Drawing.Size(552, 18);
            this.checkboxEnableAdressFilter.TabIndex = 4;
            // 
            // comboboxHistoryPeriod
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxHistoryPeriod, true);
            this.comboboxHistoryPeriod.AutoSize = true;
            this.comboboxHistoryPeriod.ComboboxOptions.Size = new System.Drawing.Size(338, 21);
            this.comboboxHistoryPeriod.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Management.C_HISTORY_PERIOD");
            this.comboboxHistoryPeriod.DataPathValid = true;
            this.comboboxHistoryPeriod.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxHistoryPeriod.LabelSettings.Width = 182;
            this.comboboxHistoryPeriod.Location = new System.Drawing.Point(16, 67);
            this.guiManager.SetManagedByGuiFramework(this.comboboxHistoryPeriod, true);
            this.comboboxHistoryPeriod.Name = "comboboxHistoryPeriod";
            this.comboboxHistoryPeriod.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.comboboxHistoryPeriod.Size = new System.Drawing.Size(552, 29);
            this.comboboxHistoryPeriod.TabIndex = 3;
            // 
            // comboboxFieldbusType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxFieldbusType, true);
            this.comboboxFieldbusType.AutoSize = true;
            this.comboboxFieldbusType.ComboboxOptions.Size = new System.Drawing.Size(338, 21);
            this.comboboxFieldbusType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Management.C_FIELDBUS_TYPE");
            this.comboboxFieldbusType.DataPathValid = true;
            this.comboboxFieldbusType.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxFieldbusType.LabelSettings.Width = 182;
            this.comboboxFieldbusType.Location = new System.Drawing.Point(16, 38);
            this.guiManager.SetManagedByGuiFramework(this.comboboxFieldbusType, true);
            this.comboboxFieldbusType.Name = "comboboxFieldbusType";
            this.comboboxFieldbusType.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.comboboxFieldbusType.Size = new System.Drawing.Size(552, 29);
            this.comboboxFieldbusType.TabIndex = 2;
            // 
            // textboxSegmentTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxSegmentTag, true);
            this.textboxSegmentTag.AutoSize = true;
            this.textboxSegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].General.Tag");
            this.textboxSegmentTag.DataPathValid = true;
            this.textboxSegmentTag.DataSourcePreset = PrireLin.Frameworks.GUIBase.DataSourcePreset.Session;
            this.textboxSegmentTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxSegmentTag.LabelSettings.Width = 182;
            this.textboxSegmentTag.Location = new System.Drawing.Point(16, 10);
            this.guiManager.SetManagedByGuiFramework(this.textboxSegmentTag, true);
            this.textboxSegmentTag.Name = "textboxSegmentTag";
            this.textboxSegmentTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.textboxSegmentTag.Size = new System.Drawing.Size(552, 28);
            this.textboxSegmentTag.TabIndex = 1;
            this.textboxSegmentTag.TextboxOptions.Size = new System.Drawing.Size(338, 20);
            // 
            // progressbarSnapshotRecording
            // 
            this.progressbarSnapshotRecording.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.Progress");
            this.progressbarSnapshotRecording.DataPathValid = true;
            this.guiManager.SetManagedByGuiFramework(this.progressbarSnapshotRecording, true);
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
            this.panelProgressSpinner.TabIndex = 1;
            // 
            // progressSpinner1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressSpinner1, true);
            this.progressSpinner1.AutoSize = true;
            this.progressSpinner1.BackColor = System.Drawing.Color.White;
            this.progressSpinner1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.ShowSpinner");
            this.progressSpinner1.DataPathValid = true;
            this.progressSpinner1.LabelSettings.ShowColon = false;
            this.progressSpinner1.LabelSettings.Width = 300;
            this.progressSpinner1.LargeSpinner = true;
            this.progressSpinner1.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.progressSpinner1, true);
            this.progressSpinner1.Name = "progressSpinner1";
            this.progressSpinner1.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(8, 8, 8, 8);
            this.progressSpinner1.Size = new System.Drawing.Size(72, 72);
            this.progressSpinner1.TabIndex = 0;
            this.progressSpinner1.Visible = false;
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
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
            // menuitemStartSnapshotWithOsciRecords
            // 
            this.menuitemStartSnapshotWithOsciRecords.Name = "menuitemStartSnapshotWithOsciRecords";
            this.menuitemStartSnapshotWithOsciRecords.Size = new System.Drawing.Size(67, 22);
            this.menuitemStartSnapshotWithOsciRecords.Click += new System.EventHandler(this.ToolButtonStartSnapshot_Click);
            // 
            // toolbuttonStartSnapshot
            // 
            this.toolbuttonStartSnapshot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemStartSnapshotWithOsciRecords});
            this.toolbuttonStartSnapshot.Name = "toolbuttonStartSnapshot";
            this.toolbuttonStartSnapshot.Size = new System.Drawing.Size(16, 22);
            this.toolbuttonStartSnapshot.ButtonClick += new System.EventHandler(this.ToolButtonStartSnapshot_Click);
            // 
            // toolbuttonCancelSnapshot
            // 
            this.toolbuttonCancelSnapshot.Name = "toolbuttonCancelSnapshot";
            this.toolbuttonCancelSnapshot.Size = new System.Drawing.Size(23, 22);
            this.toolbuttonCancelSnapshot.Click += new System.EventHandler(this.ToolButtonCancelSnapshot_Click);
            // 
            // OnlineGui
            // 
            this.Name = "OnlineGui";
            this.Size = new System.Drawing.Size(1176, 744);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelUserToolbar.ResumeLayout(false);
            this.panelUserToolbar.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolOnlineParam)).EndInit();
            this.tabcontrolOnlineParam.ResumeLayout(false);
            this.tabpageOverview.ResumeLayout(false);
            this.tabpageOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemOverview)).EndInit();
            this.panelSystemOverview.ResumeLayout(false);
            this.panelSystemOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatusOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskpaneApplications)).EndInit();
            this.taskpaneApplications.ResumeLayout(false);
            this.expandoApplications.ResumeLayout(false);
            this.tabpageMonitoring.ResumeLayout(false);
            this.tabpageMonitoring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).EndInit();
            this.panelMonitoring.ResumeLayout(false);
            this.panelMonitoring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatusMonitoring)).EndInit();
            this.tabpageDeviceSignalLevels.ResumeLayout(false);
            this.tabpageDeviceSignalLevels.PerformLayout();
            this.advancedPanel1.ResumeLayout(false);
            this.advancedPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSignalLevels)).EndInit();
            this.tabpageDevices.ResumeLayout(false);
            this.tabpageDevices.PerformLayout();
            this.panelDevices.ResumeLayout(false);
            this.panelDevices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).EndInit();
            this.tabpageStatistics.ResumeLayout(false);
            this.tabpageStatistics.PerformLayout();
            this.panelStatistics.ResumeLayout(false);
            this.panelStatistics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldbusStatistics)).EndInit();
            this.tabpageSettings.ResumeLayout(false);
            this.tabpageSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSettings)).EndInit();
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceSettings)).EndInit();
            this.sectionDeviceSettings.ResumeLayout(false);
            this.sectionDeviceSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelStRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSoftwareRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeviceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentSettings)).EndInit();
            this.sectionSegmentSettings.ResumeLayout(false);
            this.sectionSegmentSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandbuttonConfigureAddressFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxEnableAdressFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxHistoryPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxFieldbusType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxSegmentTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarSnapshotRecording)).EndInit();
            this.panelProgressSpinner.ResumeLayout(false);
            this.panelProgressSpinner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressSpinner1)).EndInit();
            this.toolstripApplication.ResumeLayout(false);
            this.toolstripApplication.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
		#endregion

        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSystemOverview;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage 
            tabpageOverview;
        /// <summary>
        /// Compared by reference in Toolbutton_StateChanged and locked through TabEnabled during a
        /// snapshot.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage 
            tabpageSettings;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage 
            tabpageMonitoring;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage 
            tabpageStatistics;
        /// <summary>
        /// Its selected page drives both the spinner's centring and the settings-tab rule for
        /// toolbar items.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl 
            tabcontrolOnlineParam;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelMonitoring;
        private Briririx.Adm.Controls.Monitoring.SystemMeasurements systemMeasurements;
        private Briririx.Adm.Controls.Monitoring.SegmentMeasurements segmentMeasurements;
        /// <summary>
        /// Starts hidden; its Top follows segmentMeasurements while visible.
        /// </summary>
        private Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView 
            segmentDeviceDetailsView;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStatistics;
        private Briririx.Adm.Controls.Monitoring.FieldbusStatistics fieldbusStatistics;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSettings;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDeviceSettings;
        private UniversalLabel labelStRev;
        private UniversalLabel labelSoftwareRev;
        private UniversalLabel labelSerialNo;
        private UniversalLabel labelDeviceName;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection 
            sectionSegmentSettings;
        private EnumCombobox comboboxHistoryPeriod;
        private EnumCombobox comboboxFieldbusType;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxSegmentTag;
		/// <summary>
		/// Bound to Snapshot.Progress and owned by the components container.
		/// </summary>
		private StatusBarProgress progressbarSnapshotRecording;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage 
            tabpageDevices;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelDevices;
        private Briririx.Adm.Controls.Monitoring.DeviceMeasurements deviceMeasurements;
        private OverallQualityStatus overallQualityStatusMonitoring;
        private OverallQualityStatus overallQualityStatusOverview;
        private BooleanCheckbox checkboxEnableAdressFilter;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandbuttonConfigureAddressFilter;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskpaneApplications;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoApplications;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemMonitoring;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemCommissioning;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemOscilloscope;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemHistoryExport;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemSnapshotExplorer;
        private ExpertDiagnosticsSection expertDiagnosticsSection;
        private ExpertTopologySection expertTopology;
        /// <summary>
        /// Runs the start command from the task pane; its state handler sets Visible and Enabled
        /// without the settings-tab rule.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemStartSnapshot;
        private IdentificationAreaOnline identificationArea;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage 
            tabpageDeviceSignalLevels;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanel1;
        private DeviceSignalLevels deviceSignalLevels;
        /// <summary>
        /// Child of panelContent, not of a tab page, so its location is set in panelContent
        /// coordinates.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelProgressSpinner;
        /// <summary>
        /// Shown and hidden through VisiblePreset in ShowSpinnerObserver_Update.
        /// </summary>
        private ProgressSpinner progressSpinner1;
        /// <summary>
        /// Created with the components container and bound to four task items in the constructor.
        /// </summary>
        private DtmFunctionController dtmFunctionController;
        private System.Windows.Forms.ToolStrip toolstripApplication;
        /// <summary>
        /// Its state changes lock the settings tab; its drop-down holds the menu item below.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AccessibleToolStripSplitButton toolbuttonStartSnapshot;
        /// <summary>
        /// Runs Snapshot.StartSnapshotWithOsciRecords and also locks the settings tab while Busy.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuitemStartSnapshotWithOsciRecords;
        /// <summary>
        /// Disabled on the settings tab like the start items, through Toolbutton_StateChanged.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolbuttonCancelSnapshot;
    }
}

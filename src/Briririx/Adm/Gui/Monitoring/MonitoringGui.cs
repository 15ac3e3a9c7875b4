/*
 * Builds a monitoring form with four measurement tabs, a navigation task pane with related-task
 * links, and a snapshot toolbar, and wires them to the framework's GUI, command, function,
 * interaction and data-access managers. The constructor registers observed attributes, the three
 * snapshot commands and six task-item functions. OnResourceManagerProviderInitialization then
 * replaces the designer captions and icons with localized ones. A snapshot moves from the start
 * button through the command executer to a completion callback, then to a save dialog, then to a
 * write of the store command, and finally to either the Snapshot Explorer or a message box.
 * Segment changes from the UI mode controller and the overlay's visibility both set
 * toolstripApplication.Enabled, and segment changes also re-centre and show or hide the progress
 * spinner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using DataTypeAdapters = PrireLin.Frameworks.GUIBase.DataTypeAdapters;

using Briririx.Adm.Controls;
using Briririx.Adm.Controls.DeviceNavigation;
using Briririx.Adm.Controls.IdentificationArea;
using Briririx.Adm.Controls.Monitoring;
using Briririx.Adm.Controls.UIModeController;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.Adm.Gui.Monitoring
{
    /// <summary>
    /// GUI for monitoring online data, comprising all controls and the logic required.
    /// </summary>
    public partial class MonitoringGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm
    {
        #region Constructor

        /// <summary>
        /// Constructor without parameters.
        /// </summary>
        public MonitoringGui()
        {
            // Necessary to integrate with the GUI framework
            InitializeComponent();

            // Observes the flags indicating a mobile device and a fixed segment
            guiManager.AddObservedAttribute(8193, new DataPath("General.IsMobile"));
            // The IDs 8193 and 8194 must stay unique among the attributes observed by guiManager
            // on this form.
            guiManager.AddObservedAttribute(8194, new DataPath("General.FixedSegment"));

            // Subscribed after InitializeComponent, so the handler exists before the framework
            // starts initializing.
            guiManager.Initializing += new EventHandler(this.GuiManager_Initializing);

            // Registering links the control to a command data path. From then on its visibility,
            // enabled state, label and tooltip come from the command and not from the designer.
            commandExecuter.AddCommandExecutionControl(
							toolbuttonStartSnapshot,
							new DataPath("Snapshot.StartSnapshot"),
							new DataTypeAdapters.CommandStateChangedDelegate(ToolbarMonitoring_StateChanged),
							new DataTypeAdapters.CommandPropertyChangedDelegate(ToolbarMonitoring_PropertiesChanged));
            // The menu item is a ToolStripMenuItem and so a ToolStripItem, which lets the shared
            // state and property delegates cast it. It gets its own data path, which is how one
            // click handler can start two different commands.
            commandExecuter.AddCommandExecutionControl(
              menuitemStartSnapshotWithOsciRecords,
              new DataPath("Snapshot.StartSnapshotWithOsciRecords"),
              new DataTypeAdapters.CommandStateChangedDelegate(ToolbarMonitoring_StateChanged),
              new DataTypeAdapters.CommandPropertyChangedDelegate(ToolbarMonitoring_PropertiesChanged));
            // The cancel button shares the delegates with the start controls, so the command's
            // state alone decides when it is shown and enabled.
            commandExecuter.AddCommandExecutionControl(
              toolButtonCancelSnapshot,
              new DataPath("Snapshot.CancelSnapshot"),
              new DataTypeAdapters.CommandStateChangedDelegate(ToolbarMonitoring_StateChanged),
              new DataTypeAdapters.CommandPropertyChangedDelegate(ToolbarMonitoring_PropertiesChanged));

            // The strings are function names for the controller; Taskitem_Click runs the one
            // mapped to the clicked control. Each task item must appear here, or its click has no
            // function to run.
            dtmFunctionController.AddFunctionControl(taskDiagnosis, "Diagnostics");
            // Each function name here is handed to ExecuteFunction through the clicked control.
            // Registering a second control under the same name makes two links open the same
            // function.
            dtmFunctionController.AddFunctionControl(taskOscilloscope, "Oscilloscope");
            dtmFunctionController.AddFunctionControl(taskHistoryExport, "HistoryExport");
            // The same function name is passed to InvokeDtmFunction in SaveSnapshotDialog_Closed,
            // so renaming it here means changing it there too.
            dtmFunctionController.AddFunctionControl(taskSnapshotExplorer, "SnapshotExplorerGui");
            dtmFunctionController.AddFunctionControl(taskCommissioning, "CommissioningGui");
            // The link shown as Advanced Parameterization runs the function named "OnlineGui";
            // look for that name, not the caption, when tracing what it opens.
            dtmFunctionController.AddFunctionControl(taskAdvancedParameterization, "OnlineGui");
        }
        #endregion

        #region Event handler for "ResourceManagerProviderInitialization"
        /// <summary>
        /// This method handles the message when the resource manager is initialized.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event parameters</param>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // The base call comes first so resourceManagerProvider.ResourceManager is ready before
            // it is read.
            base.OnResourceManagerProviderInitialization(sender, e);

            // One reference is taken after the base call and used for every caption and image
            // below.
            BrinoLin.Infrastructure.Localization.IResourceManager resManager =
                resourceManagerProvider.ResourceManager;

            #region — RIGHT AREA CONTROLS: Navigation Area and Expandos —
            // Each lookup passes a default text and a description, so a missing resource still
            // yields a readable caption.
            expandoDeviceNavigation.Text = resManager.GetString("Adm2Controls.Strings", "DeviceNavigationExpando.Caption",
                "98f2690b-3248-4760-b132-1db03be31f9c", "Device Navigation",
                "Caption used for the Device Navigation Expando in Online Parameterization");

            // The arguments are, in order, the string table, the key, an identifier, the fallback
            // text and a description of where the text appears.
            expandoRelatedTasks.Text = resManager.GetString("Adm2Controls.Strings", "RelatedTasksExpando.Caption",
                "fb4cb5ff-b2e6-4dd8-87fd-af14ae541aa6", "Related Tasks",
                "Caption of Related Tasks Expando");

            // For every task item, the fallback text equals the Text set in InitializeComponent,
            // so a missing resource leaves the link caption as designed.
            taskCommissioning.Text = resManager.GetString("Adm2Controls.Strings", "TaskItemCommissioningWizard.Text",
                "63c88305-1ada-4b2a-ac7c-91a49a660803", "Commissioning...",
                "Text used for the direct link in Related Tasks");

            taskDiagnosis.Text = resManager.GetString("Adm2Controls.Strings", "TaskItemDiagnosis.Text",
                "ee155dc7-848e-427d-807d-a6a22442cf7a", "Diagnostics...",
                "Text used for the direct link in Related Tasks");

            taskSnapshotExplorer.Text = resManager.GetString("Adm2Controls.Strings", "TaskItemSnapshotExplorer.Text",
                "d699795f-8d86-40ac-ac40-05429eef972e", "Snapshot Explorer...",
                "Text used for the direct link in Related Tasks");

            // This uses the same "Adm2Controls.Strings" table as the other task items, even though
            // its description names the Monitoring GUI.
            taskAdvancedParameterization.Text = resManager.GetString("Adm2Controls.Strings", "TaskItemAdvancedParameterization.Text",
                "a3aeb57b-75e4-49fb-89bd-6c81428042e9", "Advanced Parameterization...",
                "Related Tasks item in Monitoring GUI");

            taskOscilloscope.Text = resManager.GetString("Adm2Controls.Strings", "TaskItemOscilloscope.Text",
                "cd8341d6-be7a-49fe-9491-a770f793ad61", "Fieldbus Oscilloscope...",
                "Related Tasks item in Monitoring GUI");

            // This is the last caption of the right-hand area; the tab captions below come from a
            // different table.
            taskHistoryExport.Text = resManager.GetString("Adm2Controls.Strings", "TaskItemHistoryExport.Text",
                "39f713bd-0b1d-4470-9f8a-b2253c62005c", "History Data Export...",
                "Related Tasks item in Monitoring GUI");
            #endregion

            #region — LEFT AREA CONTROLS: Tabs —
            // Localized strings of tabulators
            this.tabpageSystemSegmentMeasurements.Text = resManager.GetString("Briririx.Adm.Gui.Monitoring",
              "Tabpage.SystemSegmentMeasurements", "6cfe9f4a-0e5d-4b5d-ac76-f68bfe891729",
               "System and Segment Measurements", "Caption of tappage");

            // The tab captions use the "Briririx.Adm.Gui.Monitoring" table rather than the shared
            // controls table used for the expandos and task items.
            this.tabpageDeviceMeasurements.Text = resManager.GetString("Briririx.Adm.Gui.Monitoring",
               "Tabpage.DeviceMeasurements", "7b1b5a54-f084-4199-b5ef-171799555bfb",
               "Device Measurements", "Caption of tappage");

            this.tabpageFieldbusStatistics.Text = resManager.GetString("Briririx.Adm.Gui.Monitoring",
                "Tabpage.FieldbusStatistics", "5a196f78-5f97-4bfa-8f32-4a8f74e2123c",
                "Fieldbus Statistics", "Caption of tappage");

            this.tabpageDeviceSignalLevel.Text = resManager.GetString("Briririx.Adm.Gui.Monitoring",
              "Tabpage.DeviceSignalLevel", "5b8a91e3-04c3-4855-b9a1-b10fa02d6acc",
              "Field Device Signal Level", "Caption of tappage");
            #endregion

            #region — IMAGES —
            // One icon is loaded and shared by every related-task item, so only
            // taskCommissioning's lookup needs changing to swap it.
            taskCommissioning.Image = (Image)resManager.GetImage("Adm2Controls.Images", "RelatedTasks.Icon",
                "a78b6f27-fe98-418e-8f45-496e0e3ed31a");
            // These assignments copy the reference, not the picture, so all six task items show
            // one Image instance.
            taskDiagnosis.Image = taskCommissioning.Image;
            taskSnapshotExplorer.Image = taskCommissioning.Image;
            taskAdvancedParameterization.Image = taskCommissioning.Image;
            taskOscilloscope.Image = taskCommissioning.Image;
            taskHistoryExport.Image = taskCommissioning.Image;

            // GetImage's result is cast to Image, so a resource of another type would throw an
            // InvalidCastException here.
            this.toolbuttonStartSnapshot.Image = (Image)resManager.GetImage("Adm2Controls.Images", "StartSnapshot.Icon",
                "537a9ce9-e0bd-4293-b512-df8f52507962");
            // The cancel button has its own icon; only the dropdown menu item borrows an icon from
            // another control.
            this.toolButtonCancelSnapshot.Image = (Image)resManager.GetImage("Adm2Controls.Images", "CancelSnapshot.Icon",
                "e4579d2a-652b-4a39-9b76-497671416aca");

            // The menu item reuses the start-snapshot icon, so this must run after
            // toolbuttonStartSnapshot.Image is set.
            this.menuitemStartSnapshotWithOsciRecords.Image = this.toolbuttonStartSnapshot.Image;
            #endregion
        }
        #endregion

        #region Command execution support

        /// <summary>
        /// Shared by every control registered in the constructor. Each of them is a ToolStripItem;
        /// registering any other control type would throw a NullReferenceException here.
        /// </summary>
        private void ToolbarMonitoring_StateChanged(object commandControl, bool visible, bool enabled)
        {
            (commandControl as ToolStripItem).Visible = visible;
            (commandControl as ToolStripItem).Enabled = enabled;
        }

        /// <summary>
        /// Shared by all three registered toolstrip items. A Label change sets Text and a Tooltip
        /// change sets ToolTipText; for example, a Label change on toolButtonCancelSnapshot
        /// replaces the button's visible text with the string found under value.Value.
        /// </summary>
        private void ToolbarMonitoring_PropertiesChanged(object commandControl, BaseSubscriptionID id, BrinoLin.BasicDataTypes.LocalizedStringValue value)
        {
            // Only Label and Tooltip changes are applied; other property IDs are ignored. The
            // value is treated as a resource key and looked up again through the resource manager.
            if (id == BaseSubscriptionID.Label)
            { (commandControl as ToolStripItem).Text = resourceManagerProvider.ResourceManager.GetString(value.Value); }
            else if (id == BaseSubscriptionID.Tooltip)
            { (commandControl as ToolStripItem).ToolTipText = resourceManagerProvider.ResourceManager.GetString(value.Value); }
        }

        /// <summary>
        /// Handles both the split button and its "with Osci records" menu item. The executer
        /// resolves which command to run from the sender, so both share one completion callback.
        /// </summary>
        private void menuitemStartSnapshot_ButtonClick(object sender, EventArgs e)
        {
            // The sender is either toolbuttonStartSnapshot or
            // menuitemStartSnapshotWithOsciRecords. The executer maps it to
            // "Snapshot.StartSnapshot" or "Snapshot.StartSnapshotWithOsciRecords" as registered in
            // the constructor, then calls StartSnapshot_CommandExecutionFinished when the command
            // ends.
            commandExecuter.ExecuteControlCommand(sender,
                StartSnapshot_CommandExecutionFinished);
        }

        /// <summary>
        /// Runs the "Snapshot.CancelSnapshot" command registered for this button.
        /// </summary>
        private void toolButtonCancelSnapshot_Click(object sender, EventArgs e)
        {
            // Cancel needs no completion callback; the command state is reported through
            // ToolbarMonitoring_StateChanged.
            commandExecuter.ExecuteControlCommand(sender);
        }

        /// <summary>
        /// Runs when the start-snapshot command ends. Only cmdCompleted opens the save dialog;
        /// cancelled or failed runs show nothing and nothing is stored.
        /// </summary>
        private void StartSnapshot_CommandExecutionFinished(PrireLin.DataTypes.ECommandState executionResult, string[] executionResultMessages)
        {
            // The result messages are not read here, so any text they hold is not shown by this
            // form.
            if (executionResult == PrireLin.DataTypes.ECommandState.cmdCompleted)
            {
                // A new dialog is created for each completed snapshot, so no description carries
                // over from an earlier save.
                SaveSnapshotDialog dlg = new SaveSnapshotDialog();

                // The dialog is shown through the interaction manager, and
                // SaveSnapshotDialog_Closed receives it back through e.Dialog.
                interactionManager.ShowCustomDialog(dlg, SaveSnapshotDialog_Closed);
            }
        }

        /// <summary>
        /// Handles the closing of the save dialog. Any result other than OK returns without
        /// writing, so a dismissed dialog stores nothing and opens nothing.
        /// </summary>
        private void SaveSnapshotDialog_Closed(object sender, PrireLin.Components.GUI.ShellControls.ModalDialogFramework.CustomDialogClosedEventArgs e)
        {
            // This check comes before the write, so cancelling the dialog skips both the store
            // command and the follow-up step.
            if (e.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK result reaches this point, so e.Dialog is the SaveSnapshotDialog
                // created in StartSnapshot_CommandExecutionFinished and the cast cannot give null.
                string reportDescription = (e.Dialog as SaveSnapshotDialog).ReportDescription;
                // Storing is a write of a CommandValue to "Snapshot.StoreRecordedSnapshot", with
                // the user's description as its only argument. The call passes null as its last
                // argument, so this method never learns whether the write succeeded.
                dataAccessManager.Write(
                  new BrinoLin.Services.Application.DataAccess.DataAccessService.WriteRequestData(
                     new BrinoLin.BasicDataTypes.DataObjectReferenceValue("Snapshot.StoreRecordedSnapshot"),
                     0,
                        new PrireLin.DataTypes.CommandValue(PrireLin.DataTypes.ECommandState.cmdIdle,
                                                            new string[] { reportDescription })),
                                                            null);

                // Outside the "DRAVEVIO800xA" environment the Snapshot Explorer opens straight away;
                // inside it the user is only told where to find the saved snapshot.
                if (guiManager.ExecutionEnvironment != "DRAVEVIO800xA")
                {
                    // This runs right after Write is called and does not wait for the write to
                    // finish.
                    interactionManager.InvokeDtmFunction("SnapshotExplorerGui");
                }
                else
                {
                    // Dialog advising user the saved snapshot can be viewed using the snapshot explorer; Only for DRAVEVIO 800xA integration
                    interactionManager.ShowFdtMessageBox(
                        new LocalizedString("Monitoring.Monitoring.Strings", "SnapshotSavedOpenSnapshotExplorerTitle",
                                          "aec04f22-ff85-4c78-98d9-0a9579601480", "Snapshot saved",
                                          "Title of message box shown when snapshot explorer shall be opened after saving snapshot. DRAVEVIO 800xA integration"),

                        new LocalizedString("Monitoring.Monitoring.Strings", "SnapshotSavedOpenSnapshotExplorer",
                                          "b3adc4ae-7d51-4dac-a8ed-5fde37f1f9f6", "The snapshot was saved. You can view it by starting the Snapshot Explorer function.",
                                          "Message box shown when snapshot explorer shall be opened after saving snapshot. DRAVEVIO 800xA integration"),
                                          null);
                }
            }
        }

        /// <summary>
        /// This method handles the 'Click' event of the taskItems
        /// </summary>
        /// <param name="sender">sender control</param>
        /// <param name="e">event parameters</param>
        private void Taskitem_Click(object sender, EventArgs e)
        {
            // The sender is the TaskItem that was clicked, the same control registered with
            // AddFunctionControl.
            this.dtmFunctionController.ExecuteFunction(sender as System.Windows.Forms.Control);
        }

        /// <summary>
        /// Runs when segmentMeasurements moves, for example when the controls above it in the
        /// auto-sized panel grow. Worked example: Top 314, a GridTopOffset of 20 and a page
        /// scrolled down by 50 give 314 + 20 - 50 = 284.
        /// </summary>
        private void SegmentMeasurements_LocationChanged(object sender, EventArgs e)
        {
            // While the view is hidden its Top is left unchanged; these two handlers only move it
            // while Visible is true.
            if (segmentDeviceDetailsView.Visible)
            {
                // Keeps the detail view aligned with the grid inside segmentMeasurements. Adding
                // AutoScrollPosition.Y, which is zero or negative, moves it with the scrolled tab
                // page. The same formula is used in SegmentMeasurements_DetailViewDataPathChanged
                // and must match it.
                segmentDeviceDetailsView.Top = segmentMeasurements.Top + segmentMeasurements.GridTopOffset +
                    tabpageSystemSegmentMeasurements.AutoScrollPosition.Y;
            }
        }

        /// <summary>
        /// Raised by segmentMeasurements when the row whose details should be shown changes; it
        /// forwards the new path and re-aligns the view.
        /// </summary>
        private void SegmentMeasurements_DetailViewDataPathChanged(object sender, EventArgs e)
        {
            // The path is handed over even while the view is hidden, so it already shows the right
            // data when it appears.
            segmentDeviceDetailsView.DetailDataPath = segmentMeasurements.DetailViewDataPath;

            // Same visibility guard as SegmentMeasurements_LocationChanged, so a hidden view only
            // gets its data path.
            if (segmentDeviceDetailsView.Visible)
            {
                // This is the same expression as in SegmentMeasurements_LocationChanged, so both
                // handlers place the view at one spot.
                segmentDeviceDetailsView.Top = segmentMeasurements.Top + segmentMeasurements.GridTopOffset +
                    tabpageSystemSegmentMeasurements.AutoScrollPosition.Y;
            }
        }

        /// <summary>
        /// Subscribed to uiModeController.SegmentChanged in InitializeComponent. It runs on every
        /// segment change, so the spinner is re-centred on whichever tab is selected at that
        /// moment.
        /// </summary>
        private void UiModeController_SegmentChanged(object sender, SegmentChangedEventArgs e)
        {
            // Sizes the visible content of the selected tab so the progress spinner can be centred
            // on it. Height is the page height; width is the widest child control, capped at the
            // page width.
            System.Drawing.Size contentSize = new System.Drawing.Size(0, tabControlMonitoring.SelectedTabPage.Height);
            // Only each child's Width is compared, not Left plus Width. On the system tab, the
            // details view (300) and the panel (600) give 600, which stays 600 after the cap at
            // the 721-wide page.
            foreach (Control control in tabControlMonitoring.SelectedTabPage.Controls)
            {
                // A tab page with no child controls leaves the width at 0, so the spinner ends up
                // at x = 0.
                contentSize.Width = Math.Max(control.Width, contentSize.Width);
            }
            // The cap at the page width keeps the spinner inside the visible area when a child is
            // wider than the page.
            contentSize.Width = Math.Min(tabControlMonitoring.SelectedTabPage.Width, contentSize.Width);

            // Centres the spinner panel, clamped to 0 so a panel larger than the content stays
            // pinned to the top-left instead of moving off-screen. Example: content 721 wide,
            // panel 74 wide gives x = (721 - 74) / 2 = 323.
            panelProgressSpinner.Location = new System.Drawing.Point(Math.Max(0,(contentSize.Width - panelProgressSpinner.Width) / 2),
                            Math.Max(0, (contentSize.Height - panelProgressSpinner.Height) / 2));

            // With no valid segment the spinner is forced hidden, whatever "Snapshot.ShowSpinner"
            // reports.
            if (!e.SegmentValid)
            {
                // False overrides whatever visibility the data path would give, for as long as the
                // segment stays invalid.
                this.progressSpinner1.VisiblePreset =
                    PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            }
            else
            {
                // A valid segment leaves the spinner to "Snapshot.ShowSpinner" again.
                this.progressSpinner1.VisiblePreset =
                    PrireLin.Components.GUI.NativeControls.BooleanSetting.UNDEFINED;
            }

            // The snapshot toolbar is usable only while a valid segment is selected.
            // disabledSegmentOverlay_VisibleChanged also sets Enabled, so the later of the two
            // events decides the final state.
            this.toolstripApplication.Enabled = e.SegmentValid;
        }

        /// <summary>
        /// The overlay is the uiModeController's OverlayControl and starts hidden. Because this
        /// handler reacts to each show and hide, it can override the Enabled value set by
        /// UiModeController_SegmentChanged.
        /// </summary>
        private void disabledSegmentOverlay_VisibleChanged(object sender, EventArgs e)
        {
            // While the overlay covers the tabs, snapshot commands stay disabled.
            this.toolstripApplication.Enabled = !this.disabledSegmentOverlay.Visible;
        }

        #endregion

        #region Main GUI control

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">indicates whether managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container, which owns uiModeController, statusBarProgress and
            // dtmFunctionController, since they were created with this.components.
            if (disposing && (components != null))
            {
                // Components created with this.components are disposed through the container;
                // controls added to Controls collections are not disposed by this call.
                components.Dispose();
            }
            // The base call runs whether or not disposing is true, so the base form always gets to
            // release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
    /// This method initializes the controls and the layout of this tool GUI.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
        this.identificationArea = new Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline();

        this.taskpaneNavigationArea = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
        this.expandoDeviceNavigation = new DeviceNavigationExpando();
        this.uiModeController = new UIModeControllerOverlay(this.components);
        this.disabledSegmentOverlay = new DisabledSegmentOverlay();
        this.expandoRelatedTasks = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
        this.taskCommissioning = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
        this.taskAdvancedParameterization = new  PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
        this.taskDiagnosis = new  PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
        this.taskOscilloscope = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
        this.taskHistoryExport = new  PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
        this.taskSnapshotExplorer = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
        this.tabControlMonitoring = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
        this.tabpageSystemSegmentMeasurements = new  PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.segmentDeviceDetailsView = new SegmentDeviceDetailsView();
            this.panelSystemSegmentMeasurements = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.segmentMeasurements = new SegmentMeasurements();
            this.systemMeasurements = new SystemMeasurements();
            this.overallQualityStatus = new OverallQualityStatus();
        this.tabpageDeviceSignalLevel = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
        this.advancedPanel1 = new  PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.deviceSignalLevels = new DeviceSignalLevels();
        this.tabpageDeviceMeasurements = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
        this.panelDeviceMeasurements = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.deviceMeasurements = new DeviceMeasurements();
        this.tabpageFieldbusStatistics = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
        this.panelFieldbusStatistics = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.fieldbusStatistics = new FieldbusStatistics();
        this.progressSpinner1 = new global::PrireLin.Frameworks.GUIBase.StandardControls.ProgressSpinner();
        this.splitterApplicationArea = new global::PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
        this.statusBarProgress = new global::PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress(this.components);
            this.panelApplicationArea = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
        this.panelProgressSpinner = new global::PrireLin.Components.GUI.NativeControls.AdvancedPanel();
        this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.toolstripApplication = new System.Windows.Forms.ToolStrip();
            this.toolbuttonStartSnapshot = new PrireLin.Components.GUI.NativeControls.AccessibleToolStripSplitButton();
            this.menuitemStartSnapshotWithOsciRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonCancelSnapshot = new System.Windows.Forms.ToolStripButton();
        this.panelIdentificationArea.SuspendLayout();
        this.panelUserToolbar.SuspendLayout();
        this.panelContent.SuspendLayout();
        (this.panelActionArea).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).BeginInit();
        this.taskpaneNavigationArea.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.uiModeController)).BeginInit();
        this.expandoRelatedTasks.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tabControlMonitoring)).BeginInit();
        this.tabControlMonitoring.SuspendLayout();
        this.tabpageSystemSegmentMeasurements.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).BeginInit();
        this.panelSystemSegmentMeasurements.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.segmentMeasurements)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.systemMeasurements)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatus)).BeginInit();
        this.tabpageDeviceSignalLevel.SuspendLayout();
        this.advancedPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.deviceSignalLevels)).BeginInit();
        this.tabpageDeviceMeasurements.SuspendLayout();
        this.panelDeviceMeasurements.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).BeginInit();
        this.tabpageFieldbusStatistics.SuspendLayout();
        this.panelFieldbusStatistics.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.fieldbusStatistics)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.progressSpinner1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).BeginInit();
        this.panelApplicationArea.SuspendLayout();
        this.panelProgressSpinner.SuspendLayout();
        this.toolstripApplication.SuspendLayout();
        this.SuspendLayout();
        // 
        // guiManager
        // 
        this.guiManager.ApplicationType_ = default(PrireLin.Frameworks.GUIBase.ApplicationType);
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
        this.messageArea.Size = new System.Drawing.Size(976, 9);

        // 
        // panelIdentificationArea
        // 
            this.panelIdentificationArea.AutoSize = true;
        this.panelIdentificationArea.Controls.Add(this.identificationArea);
        this.panelIdentificationArea.Size = new System.Drawing.Size(976, 58);
        // 
        // panelUserToolbar
        // 
        this.panelUserToolbar.Controls.Add(this.toolstripApplication);
            this.panelUserToolbar.Size = new System.Drawing.Size(887, 25);
        // 
        // panelContent
        // 
        this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Controls.Add(this.panelApplicationArea);
        this.panelContent.Controls.Add(this.splitterApplicationArea);
        this.panelContent.Controls.Add(this.taskpaneNavigationArea);
        this.panelContent.Location = new System.Drawing.Point(0, 93);
        this.panelContent.Size = new System.Drawing.Size(976, 503);
        // 
        // panelActionArea
        // 
            this.panelActionArea.AutoSize = true;
        this.panelActionArea.Controls.Add(this.actionArea);
        this.panelActionArea.Location = new System.Drawing.Point(0, 596);
        this.panelActionArea.Size = new System.Drawing.Size(976, 45);
        // 
        // actionArea
        // 
        this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Close;
        this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
        this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
        this.actionArea.Location = new System.Drawing.Point(0, 0);
        this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
        this.actionArea.Name = "actionArea";
        this.actionArea.Size = new System.Drawing.Size(976, 45);
        this.actionArea.TabIndex = 0;
        // 
        // identificationArea
        // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationArea, true);
            this.identificationArea.AutoSize = true;
        this.identificationArea.BackColor = System.Drawing.Color.White;
        this.identificationArea.Dock = System.Windows.Forms.DockStyle.Top;
        this.identificationArea.Location = new System.Drawing.Point(0, 0);
        this.guiManager.SetManagedByGuiFramework(this.identificationArea, true);
        this.identificationArea.Name = "identificationArea";
        this.identificationArea.Size = new System.Drawing.Size(976, 58);
        this.identificationArea.TabIndex = 0;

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
        this.taskpaneNavigationArea.Size = new System.Drawing.Size(248, 501);
        this.taskpaneNavigationArea.TabIndex = 0;
        this.taskpaneNavigationArea.Text = "taskPane1";
        // 
        // expandoDeviceNavigation
        // 
        this.expandoDeviceNavigation.AutoLayout = true;
        this.expandoDeviceNavigation.CanCollapse = false;
        this.expandoDeviceNavigation.Location = new System.Drawing.Point(12, 12);
        this.expandoDeviceNavigation.Name = "expandoDeviceNavigation";
        this.expandoDeviceNavigation.ResourceManagerProvider = this.resourceManagerProvider;
        this.expandoDeviceNavigation.Size = new System.Drawing.Size(224, 323);
        this.expandoDeviceNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.FillHeight;
        this.expandoDeviceNavigation.SpecialGroup = true;
        this.expandoDeviceNavigation.TabIndex = 0;
        this.expandoDeviceNavigation.Text = "Device Navigation";
        this.expandoDeviceNavigation.UiModeController = this.uiModeController;
        // 
        // uiModeController
        // 
        this.guiManager.SetManagedByGuiFramework(this.uiModeController, true);
        this.uiModeController.OverlayControl = this.disabledSegmentOverlay;
        this.uiModeController.SupportedDeviceParts = SupportedDeviceParts.SegmentsOnly;
        this.uiModeController.UIModeDataPath = new PrireLin.Frameworks.GUIBase.DataPath("UIMode");
            this.uiModeController.SegmentChanged += new SegmentChangedEventHandler(this.UiModeController_SegmentChanged);
            // 
        // disabledSegmentOverlay
        // 
        this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.disabledSegmentOverlay, true);
            this.disabledSegmentOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
        this.disabledSegmentOverlay.Location = new System.Drawing.Point(0, 0);
        this.guiManager.SetManagedByGuiFramework(this.disabledSegmentOverlay, true);
        this.disabledSegmentOverlay.Name = "disabledSegmentOverlay";
        this.disabledSegmentOverlay.Size = new System.Drawing.Size(721, 501);
        this.disabledSegmentOverlay.TabIndex = 1;
        this.disabledSegmentOverlay.Visible = false;
            this.disabledSegmentOverlay.VisibleChanged += new System.EventHandler(this.disabledSegmentOverlay_VisibleChanged);
            // 
        // expandoRelatedTasks
        // 
        this.expandoRelatedTasks.AutoLayout = true;
        this.expandoRelatedTasks.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskCommissioning,
            this.taskAdvancedParameterization,
            this.taskDiagnosis,
            this.taskOscilloscope,
            this.taskHistoryExport,
            this.taskSnapshotExplorer});
        this.expandoRelatedTasks.Location = new System.Drawing.Point(12, 347);
        this.expandoRelatedTasks.Name = "expandoRelatedTasks";
        this.expandoRelatedTasks.Size = new System.Drawing.Size(224, 142);
        this.expandoRelatedTasks.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.FillRemainingWindow;
        this.expandoRelatedTasks.TabIndex = 1;
        this.expandoRelatedTasks.Text = "Related Tasks";
        // 
        // taskCommissioning
        // 
        this.taskCommissioning.Location = new System.Drawing.Point(13, 33);
        this.taskCommissioning.Name = "taskCommissioning";
        this.taskCommissioning.Size = new System.Drawing.Size(198, 13);
        this.taskCommissioning.TabIndex = 0;
        this.taskCommissioning.Text = "Commissioning...";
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
        // taskDiagnosis
        // 
        this.taskDiagnosis.Location = new System.Drawing.Point(13, 67);
        this.taskDiagnosis.Name = "taskDiagnosis";
        this.taskDiagnosis.Size = new System.Drawing.Size(198, 13);
        this.taskDiagnosis.TabIndex = 2;
        this.taskDiagnosis.Text = "Diagnostics...";
        this.taskDiagnosis.Click += new System.EventHandler(this.Taskitem_Click);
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
        // tabControlMonitoring
        // 
        this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabControlMonitoring, true);
        this.tabControlMonitoring.Controls.Add(this.tabpageSystemSegmentMeasurements);
        this.tabControlMonitoring.Controls.Add(this.tabpageDeviceSignalLevel);
        this.tabControlMonitoring.Controls.Add(this.tabpageDeviceMeasurements);
        this.tabControlMonitoring.Controls.Add(this.tabpageFieldbusStatistics);
        this.tabControlMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControlMonitoring.Location = new System.Drawing.Point(0, 0);
        this.tabControlMonitoring.Name = "tabControlMonitoring";
        this.tabControlMonitoring.Size = new System.Drawing.Size(721, 501);
        this.tabControlMonitoring.TabIndex = 0;
        // 
        // tabpageSystemSegmentMeasurements
        // 
        this.tabpageSystemSegmentMeasurements.AutoScroll = true;
            this.tabpageSystemSegmentMeasurements.Controls.Add(this.segmentDeviceDetailsView);
            this.tabpageSystemSegmentMeasurements.Controls.Add(this.panelSystemSegmentMeasurements);
            this.tabpageSystemSegmentMeasurements.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabpageSystemSegmentMeasurements.Location = new System.Drawing.Point(0, 22);
        this.tabpageSystemSegmentMeasurements.Name = "tabpageSystemSegmentMeasurements";
        this.tabpageSystemSegmentMeasurements.Size = new System.Drawing.Size(721, 479);
        this.tabpageSystemSegmentMeasurements.TabIndex = 0;
        this.tabpageSystemSegmentMeasurements.Text = "System & Segment Measurements";
        // 
        // segmentDeviceDetailsView
        // 
        this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentDeviceDetailsView, true);
        this.segmentDeviceDetailsView.AutoSize = true;
        this.segmentDeviceDetailsView.DataPathValid = true;
        this.segmentDeviceDetailsView.DetailDataPath = null;
        this.segmentDeviceDetailsView.Location = new System.Drawing.Point(600, 280);
        this.guiManager.SetManagedByGuiFramework(this.segmentDeviceDetailsView, true);
        this.segmentDeviceDetailsView.Name = "segmentDeviceDetailsView";
        this.segmentDeviceDetailsView.Size = new System.Drawing.Size(300, 19);
        this.segmentDeviceDetailsView.TabIndex = 1;
        this.segmentDeviceDetailsView.Visible = false;
        // 
        // panelSystemSegmentMeasurements
        // 
        this.panelSystemSegmentMeasurements.AutoSize = true;
        this.panelSystemSegmentMeasurements.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.panelSystemSegmentMeasurements.Controls.Add(this.segmentMeasurements);
        this.panelSystemSegmentMeasurements.Controls.Add(this.systemMeasurements);
        this.panelSystemSegmentMeasurements.Controls.Add(this.overallQualityStatus);
        this.panelSystemSegmentMeasurements.Location = new System.Drawing.Point(0, 0);
        this.panelSystemSegmentMeasurements.Name = "panelSystemSegmentMeasurements";
        this.panelSystemSegmentMeasurements.Padding = new System.Windows.Forms.Padding(8);
        this.panelSystemSegmentMeasurements.Size = new System.Drawing.Size(600, 392);
        this.panelSystemSegmentMeasurements.TabIndex = 0;
        // 
        // segmentMeasurements
        // 
        this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentMeasurements, true);
        this.segmentMeasurements.AutoSize = true;
        this.segmentMeasurements.DataPathValid = true;
        this.segmentMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
        this.segmentMeasurements.Location = new System.Drawing.Point(8, 314);
        this.guiManager.SetManagedByGuiFramework(this.segmentMeasurements, true);
        this.segmentMeasurements.Name = "segmentMeasurements";
        this.segmentMeasurements.Size = new System.Drawing.Size(584, 70);
        this.segmentMeasurements.TabIndex = 2;
        this.segmentMeasurements.DetailViewDataPathChanged += new System.EventHandler(this.SegmentMeasurements_DetailViewDataPathChanged);
        this.segmentMeasurements.LocationChanged += new System.EventHandler(this.SegmentMeasurements_LocationChanged);
        // 
        // systemMeasurements
        // 
        this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.systemMeasurements, true);
        this.systemMeasurements.AutoSize = true;
        this.systemMeasurements.DataPathValid = true;
        this.systemMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
        this.systemMeasurements.Location = new System.Drawing.Point(8, 85);
        this.guiManager.SetManagedByGuiFramework(this.systemMeasurements, true);
        this.systemMeasurements.Name = "systemMeasurements";
        this.systemMeasurements.Size = new System.Drawing.Size(584, 229);
        this.systemMeasurements.TabIndex = 1;
        // 
        // overallQualityStatus
        // 
        this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.overallQualityStatus, true);
        this.overallQualityStatus.ApplicationLink = OverallQualityStatus.OverallQualityLink.None;
        this.overallQualityStatus.AutoSize = true;
        this.overallQualityStatus.DataPathValid = true;
        this.overallQualityStatus.DiagnosticMessages = OverallQualityStatus.VisibleDiagnosticMessages.FixedDeviceMessagesOnly;
        this.overallQualityStatus.Dock = System.Windows.Forms.DockStyle.Top;
        this.overallQualityStatus.Location = new System.Drawing.Point(8, 8);
        this.guiManager.SetManagedByGuiFramework(this.overallQualityStatus, true);
        this.overallQualityStatus.Name = "overallQualityStatus";
        this.overallQualityStatus.RootPathProvider = this.uiModeController;
        this.overallQualityStatus.Size = new System.Drawing.Size(584, 77);
        this.overallQualityStatus.TabIndex = 0;
        // 
        // tabpageDeviceSignalLevel
        // 
        this.tabpageDeviceSignalLevel.AutoScroll = true;
        this.tabpageDeviceSignalLevel.Controls.Add(this.advancedPanel1);
        this.tabpageDeviceSignalLevel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabpageDeviceSignalLevel.Location = new System.Drawing.Point(0, 0);
        this.tabpageDeviceSignalLevel.Name = "tabpageDeviceSignalLevel";
        this.tabpageDeviceSignalLevel.Size = new System.Drawing.Size(0, 0);
        this.tabpageDeviceSignalLevel.TabIndex = 1;
        this.tabpageDeviceSignalLevel.Text = "Field Device Signal Level";
        // 
        // advancedPanel1
        // 
        this.advancedPanel1.AutoSize = true;
        this.advancedPanel1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.advancedPanel1.Controls.Add(this.deviceSignalLevels);
        this.advancedPanel1.Location = new System.Drawing.Point(0, 0);
        this.advancedPanel1.Name = "advancedPanel1";
        this.advancedPanel1.Padding = new System.Windows.Forms.Padding(8);
        this.advancedPanel1.Size = new System.Drawing.Size(700, 113);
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
        this.deviceSignalLevels.NodeTagSelectionVisible = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
        this.deviceSignalLevels.Size = new System.Drawing.Size(684, 97);
        this.deviceSignalLevels.TabIndex = 0;
        // 
        // tabpageDeviceMeasurements
        // 
        this.tabpageDeviceMeasurements.AutoScroll = true;
        this.tabpageDeviceMeasurements.Controls.Add(this.panelDeviceMeasurements);
        this.tabpageDeviceMeasurements.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabpageDeviceMeasurements.Location = new System.Drawing.Point(0, 0);
        this.tabpageDeviceMeasurements.Name = "tabpageDeviceMeasurements";
        this.tabpageDeviceMeasurements.Size = new System.Drawing.Size(0, 0);
        this.tabpageDeviceMeasurements.TabIndex = 2;
        this.tabpageDeviceMeasurements.Text = "Field Device Measurements";
        // 
        // panelDeviceMeasurements
        // 
        this.panelDeviceMeasurements.AutoSize = true;
        this.panelDeviceMeasurements.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.panelDeviceMeasurements.Controls.Add(this.deviceMeasurements);
        this.panelDeviceMeasurements.Location = new System.Drawing.Point(0, 0);
        this.panelDeviceMeasurements.Name = "panelDeviceMeasurements";
        this.panelDeviceMeasurements.Padding = new System.Windows.Forms.Padding(8);
        this.panelDeviceMeasurements.Size = new System.Drawing.Size(700, 113);
        this.panelDeviceMeasurements.TabIndex = 0;
        // 
        // deviceMeasurements
        // 
        this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.deviceMeasurements, true);
        this.deviceMeasurements.AutoSize = true;
        this.deviceMeasurements.DataPathValid = true;
        this.deviceMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
        this.deviceMeasurements.Location = new System.Drawing.Point(8, 8);
        this.guiManager.SetManagedByGuiFramework(this.deviceMeasurements, true);
        this.deviceMeasurements.Name = "deviceMeasurements";
        this.deviceMeasurements.RootPathProvider = this.uiModeController;
        this.deviceMeasurements.Size = new System.Drawing.Size(684, 97);
        this.deviceMeasurements.TabIndex = 0;
        // 
        // tabpageFieldbusStatistics
        // 
        this.tabpageFieldbusStatistics.AutoScroll = true;
        this.tabpageFieldbusStatistics.Controls.Add(this.panelFieldbusStatistics);
        this.tabpageFieldbusStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabpageFieldbusStatistics.Location = new System.Drawing.Point(0, 0);
        this.tabpageFieldbusStatistics.Name = "tabpageFieldbusStatistics";
        this.tabpageFieldbusStatistics.Size = new System.Drawing.Size(0, 0);
        this.tabpageFieldbusStatistics.TabIndex = 3;
        this.tabpageFieldbusStatistics.Text = "Fieldbus Statistics";
        // 
        // panelFieldbusStatistics
        // 
        this.panelFieldbusStatistics.AutoSize = true;
        this.panelFieldbusStatistics.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.panelFieldbusStatistics.Controls.Add(this.fieldbusStatistics);
        this.panelFieldbusStatistics.Location = new System.Drawing.Point(0, 0);
        this.panelFieldbusStatistics.Name = "panelFieldbusStatistics";
        this.panelFieldbusStatistics.Padding = new System.Windows.Forms.Padding(8);
        this.panelFieldbusStatistics.Size = new System.Drawing.Size(600, 405);
        this.panelFieldbusStatistics.TabIndex = 0;
        // 
        // fieldbusStatistics
        // 
        this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fieldbusStatistics, true);
        this.fieldbusStatistics.AutoSize = true;
        this.fieldbusStatistics.DataPathValid = true;
        this.fieldbusStatistics.Dock = System.Windows.Forms.DockStyle.Top;
        this.fieldbusStatistics.Location = new System.Drawing.Point(8, 8);
        this.guiManager.SetManagedByGuiFramework(this.fieldbusStatistics, true);
        this.fieldbusStatistics.Name = "fieldbusStatistics";
        this.fieldbusStatistics.RootPathProvider = this.uiModeController;
        this.fieldbusStatistics.Size = new System.Drawing.Size(584, 389);
        this.fieldbusStatistics.TabIndex = 0;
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
        // splitterApplicationArea
        // 
        this.splitterApplicationArea.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Style2;
        this.splitterApplicationArea.Location = new System.Drawing.Point(248, 0);
        this.splitterApplicationArea.MinSize = 140;
        this.splitterApplicationArea.Name = "splitterApplicationArea";
        this.splitterApplicationArea.ShowArrows = true;
        this.splitterApplicationArea.Size = new System.Drawing.Size(5, 501);
        this.splitterApplicationArea.TabIndex = 1;
        this.splitterApplicationArea.TabStop = false;
        // 
        // statusBarProgress
        // 
        this.statusBarProgress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.Progress");
        this.statusBarProgress.DataPathValid = true;
        this.guiManager.SetManagedByGuiFramework(this.statusBarProgress, true);
        // 
        // panelApplicationArea
        // 
            this.panelApplicationArea.Controls.Add(this.panelProgressSpinner);
        this.panelApplicationArea.Controls.Add(this.tabControlMonitoring);
        this.panelApplicationArea.Controls.Add(this.disabledSegmentOverlay);
        this.panelApplicationArea.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelApplicationArea.Location = new System.Drawing.Point(253, 0);
            this.panelApplicationArea.Name = "panelApplicationArea";
        this.panelApplicationArea.Size = new System.Drawing.Size(721, 501);
        this.panelApplicationArea.TabIndex = 2;
        // 
        // panelProgressSpinner
        // 
        this.panelProgressSpinner.AutoHide = true;
        this.panelProgressSpinner.AutoSize = true;
        this.panelProgressSpinner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelProgressSpinner.Controls.Add(this.progressSpinner1);
        this.panelProgressSpinner.Location = new System.Drawing.Point(616, 16);
        this.panelProgressSpinner.Name = "panelProgressSpinner";
        this.panelProgressSpinner.Size = new System.Drawing.Size(74, 74);
        this.panelProgressSpinner.TabIndex = 2;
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
            this.toolButtonCancelSnapshot});
            this.toolstripApplication.Location = new System.Drawing.Point(0, 0);
            this.toolstripApplication.Name = "toolstripApplication";
            this.toolstripApplication.Size = new System.Drawing.Size(51, 25);
            this.toolstripApplication.TabIndex = 2;
            // 
            // toolbuttonStartSnapshot
            // 
            this.toolbuttonStartSnapshot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemStartSnapshotWithOsciRecords});
            this.toolbuttonStartSnapshot.Name = "toolbuttonStartSnapshot";
            this.toolbuttonStartSnapshot.Size = new System.Drawing.Size(16, 22);
            this.toolbuttonStartSnapshot.ButtonClick += new System.EventHandler(this.menuitemStartSnapshot_ButtonClick);
            // 
            // menuitemStartSnapshotWithOsciRecords
            // 
            this.menuitemStartSnapshotWithOsciRecords.Name = "menuitemStartSnapshotWithOsciRecords";
            this.menuitemStartSnapshotWithOsciRecords.Size = new System.Drawing.Size(67, 22);
            this.menuitemStartSnapshotWithOsciRecords.Click += new System.EventHandler(this.menuitemStartSnapshot_ButtonClick);
            // 
            // toolButtonCancelSnapshot
            // 
            this.toolButtonCancelSnapshot.Name = "toolButtonCancelSnapshot";
            this.toolButtonCancelSnapshot.Size = new System.Drawing.Size(23, 22);
            this.toolButtonCancelSnapshot.Click += new System.EventHandler(this.toolButtonCancelSnapshot_Click);
            // 
        // MonitoringGui
        // 
            this.Name = "MonitoringGui";
        this.Size = new System.Drawing.Size(976, 664);
        this.panelIdentificationArea.ResumeLayout(false);
        this.panelIdentificationArea.PerformLayout();
        this.panelUserToolbar.ResumeLayout(false);
        this.panelUserToolbar.PerformLayout();
        this.panelContent.ResumeLayout(false);
        this.panelActionArea.ResumeLayout(false);
        this.panelActionArea.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).EndInit();
        this.taskpaneNavigationArea.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.uiModeController)).EndInit();
        this.expandoRelatedTasks.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.tabControlMonitoring)).EndInit();
        this.tabControlMonitoring.ResumeLayout(false);
        this.tabpageSystemSegmentMeasurements.ResumeLayout(false);
        this.tabpageSystemSegmentMeasurements.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).EndInit();
        this.panelSystemSegmentMeasurements.ResumeLayout(false);
        this.panelSystemSegmentMeasurements.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.segmentMeasurements)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.systemMeasurements)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatus)).EndInit();
        this.tabpageDeviceSignalLevel.ResumeLayout(false);
        this.tabpageDeviceSignalLevel.PerformLayout();
        this.advancedPanel1.ResumeLayout(false);
        this.advancedPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.deviceSignalLevels)).EndInit();
        this.tabpageDeviceMeasurements.ResumeLayout(false);
        this.tabpageDeviceMeasurements.PerformLayout();
            this.panelDeviceMeasurements.ResumeLayout(false);
            this.panelDeviceMeasurements.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).EndInit();
        this.tabpageFieldbusStatistics.ResumeLayout(false);
        this.tabpageFieldbusStatistics.PerformLayout();
            this.panelFieldbusStatistics.ResumeLayout(false);
            this.panelFieldbusStatistics.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.fieldbusStatistics)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.progressSpinner1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).EndInit();
            this.panelApplicationArea.ResumeLayout(false);
            this.panelApplicationArea.PerformLayout();
        this.panelProgressSpinner.ResumeLayout(false);
        this.panelProgressSpinner.PerformLayout();
        this.toolstripApplication.ResumeLayout(false);
        this.toolstripApplication.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

        #region Control declaration
        /// <summary>
        /// This container is passed to the constructors of uiModeController, statusBarProgress and
        /// dtmFunctionController, and Dispose releases it.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
        /// <summary>
        /// Set as interactionManager.DefaultControl and given the Close button set.
        /// </summary>
        private global::PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        private global::Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline identificationArea;
        private global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskpaneNavigationArea;
        private global::PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitterApplicationArea;
        /// <summary>
        /// Set to segments only, with disabledSegmentOverlay as its overlay. It is the root path
        /// provider for overallQualityStatus, deviceMeasurements and fieldbusStatistics, and its
        /// SegmentChanged event drives the spinner and the toolbar.
        /// </summary>
        private global::Briririx.Adm.Controls.UIModeController.UIModeControllerOverlay uiModeController;
        /// <summary>
        /// Bound to "Snapshot.Progress" and managed by the GUI framework; it is not added to any
        /// Controls collection in InitializeComponent.
        /// </summary>
        private global::PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress statusBarProgress;
        /// <summary>
        /// Uses uiModeController as its UiModeController and cannot be collapsed.
        /// </summary>
        private global::Briririx.Adm.Controls.DeviceNavigation.DeviceNavigationExpando expandoDeviceNavigation;
        private global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoRelatedTasks;
        private global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskCommissioning;
        private global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskDiagnosis;
        private global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskSnapshotExplorer;
        private global::PrireLin.Components.GUI.NativeControls.AdvancedPanel panelApplicationArea;

        /// <summary>
        /// Docked to fill panelApplicationArea and hidden at start; its visibility changes set
        /// toolstripApplication.Enabled.
        /// </summary>
        private global::Briririx.Adm.Controls.DisabledSegmentOverlay disabledSegmentOverlay;
        /// <summary>
        /// The four pages are added in the order system and segment, signal level, device
        /// measurements, fieldbus statistics; SelectedTabPage from this control sizes the spinner
        /// area.
        /// </summary>
        private global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabControlMonitoring;
        private global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageDeviceMeasurements;
        private global::Briririx.Adm.Controls.Monitoring.DeviceMeasurements deviceMeasurements;
        private global::PrireLin.Components.GUI.NativeControls.AdvancedPanel panelDeviceMeasurements;
        private global::PrireLin.Components.GUI.NativeControls.AdvancedPanel panelFieldbusStatistics;
        private global::Briririx.Adm.Controls.Monitoring.FieldbusStatistics fieldbusStatistics;
        private global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageFieldbusStatistics;
        private global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageSystemSegmentMeasurements;
        private global::PrireLin.Components.GUI.NativeControls.AdvancedPanel panelSystemSegmentMeasurements;
        private global::Briririx.Adm.Controls.Monitoring.SystemMeasurements systemMeasurements;
        private global::Briririx.Adm.Controls.Monitoring.SegmentMeasurements segmentMeasurements;
        /// <summary>
        /// Not docked. Its Top is set by the two segment handlers, and its DetailDataPath starts as
        /// null until segmentMeasurements reports a path.
        /// </summary>
        private global::Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView segmentDeviceDetailsView;
        /// <summary>
        /// Bound to "Snapshot.ShowSpinner" and hidden at start. UiModeController_SegmentChanged
        /// switches its VisiblePreset between False and UNDEFINED.
        /// </summary>
        private global::PrireLin.Frameworks.GUIBase.StandardControls.ProgressSpinner progressSpinner1;
        /// <summary>
        /// AutoHide and AutoSize are on, and its Location is recomputed on each segment change to
        /// centre it over the selected tab.
        /// </summary>
        private global::PrireLin.Components.GUI.NativeControls.AdvancedPanel panelProgressSpinner;
        private global::Briririx.Adm.Controls.Monitoring.OverallQualityStatus overallQualityStatus;
        private global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageDeviceSignalLevel;
        /// <summary>
        /// Holds deviceSignalLevels with 8-pixel padding and vertical auto-size, in the same way
        /// the other tab panels hold their measurement controls.
        /// </summary>
        private global::PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanel1;

        /// <summary>
        /// Maps each related-task item to a function name; Taskitem_Click passes the clicked item
        /// to it.
        /// </summary>
        private global::PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        /// <summary>
        /// Holds the start split button and the cancel button. Its Enabled property is written by
        /// both UiModeController_SegmentChanged and disabledSegmentOverlay_VisibleChanged.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolstripApplication;
        /// <summary>
        /// Its ButtonClick and the dropdown item's Click use the same handler; the executer tells
        /// them apart by the sender.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AccessibleToolStripSplitButton toolbuttonStartSnapshot;
        private System.Windows.Forms.ToolStripButton toolButtonCancelSnapshot;
        private System.Windows.Forms.ToolStripMenuItem menuitemStartSnapshotWithOsciRecords;
        private global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskAdvancedParameterization;
        private global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskOscilloscope;
        private global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskHistoryExport;
        /// <summary>
        /// Hides node tag selection through NodeTagSelectionVisible set to False, and it is managed
        /// by the GUI framework like the other measurement controls.
        /// </summary>
        private global::Briririx.Adm.Controls.Monitoring.DeviceSignalLevels deviceSignalLevels;

        #endregion
    }
}

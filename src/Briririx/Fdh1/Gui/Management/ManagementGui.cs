/*
 * Runs a four-page wizard that edits which database segments a device holds and then downloads
 * that set to it. An observer delivers the device's segment list and slot count, which become
 * ListSegment entries in the segments list, each with a pending status. Tree double-clicks, drag
 * and drop, the row action buttons and the toolbar change those statuses, and UpdateGrid then
 * mirrors the list into the grid. Leaving the first page serializes every non-deleted segment as
 * the download arguments; when something was marked Deleted, the check page first compares device
 * upload data against the deleted Uuids and may ask the user before going on. The sync page stores
 * the device's transaction revision on success, and the final page reports the run through
 * isSuccessful and finishedMessages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess;
using PrireLin;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using Xceed.Grid;
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Interfaces;
using System.Windows.Forms;
using Briririx.DataTypes.Fdh1;
using Briririx.Services;
using Briririx.Services.CommonLibrary;

namespace Briririx.Fdh1.Gui.Management
{
    /// <summary>
    /// Gui for management of device segments settings.
    /// </summary>
    public class ManagementGui : BaseForm, IHostFormCallbacksClient
    {
        /// <summary>
        /// Each value is passed as the client reference of one observer subscription and compared
        /// against it in the update handlers, so a value must not be reused across subscriptions.
        /// </summary>
        private enum SubscriptionId
        {
            /// <summary>
            /// Delivers the device's segment list as GenericListValue&lt;ConfiguredSegment&gt;;
            /// segmentObserver_Update rebuilds the local list from it only when the value changed.
            /// </summary>
            ConfiguredSegments = 0,
            /// <summary>
            /// Delivers the total slot count as an I32Value, which is stored in
            /// overallSegmentsSections and drives the storage label and the slot check in
            /// AddSegment.
            /// </summary>
            OverallSections = 1,
            /// <summary>
            /// Only the writable flag of this subscription is read, to show or clear the power-mode
            /// message; its value is never looked at.
            /// </summary>
            DownloadCommand = 2,
            /// <summary>
            /// Subscribed on the separate segmentDataObserver, whose handler treats any other
            /// client reference as a contract failure.
            /// </summary>
            SegmentData = 3
        }

        /// <summary>
        /// Pending change of one row against the device configuration. InSync and Modified come
        /// from the device list, Added exists only locally until download, and Deleted stays in the
        /// list so the user can undo it.
        /// </summary>
        private enum ListSegmentStatus
        {
            /// <summary>
            /// Row matches the device and the sync info reports its database segment in sync.
            /// Unknown device segments also start in this status.
            /// </summary>
            InSync,
            /// <summary>
            /// Set only by AddSegment for a Uuid not yet in the list. Undoing it removes the entry
            /// from the list instead of changing its status.
            /// </summary>
            Added,
            /// <summary>
            /// Left out of the download arguments and of the used-slot count. Undoing it recomputes
            /// InSync or Modified from the sync info.
            /// </summary>
            Deleted,
            /// <summary>
            /// Chosen when the sync info reports the database segment as not in sync. Like Added,
            /// it is sent with true as the last snapshot wrapper argument.
            /// </summary>
            Modified,
        }

        /// <summary>
        /// Wraps a tree item so the grid's drag handlers recognize it by exact type;
        /// GetData(typeof(DragDropData)) returns null for any other payload, which leaves the drop
        /// effect at None.
        /// </summary>
        private class DragDropData
        {
            /// <summary>
            /// Set once in the constructor to a Segment or a Folder; readers try the Segment cast
            /// first and then the Folder cast.
            /// </summary>
            public Fdh1DataBaseItem Data { get; private set; }

            public DragDropData(Fdh1DataBaseItem data)
            {
                Data = data;
            }
        }

        /// <summary>
        /// One row of the device segment grid. DatabaseSegment is null when the device holds a
        /// segment whose Uuid is not in the local database; such rows are "unknown".
        /// </summary>
        private class ListSegment
        {
            /// <summary>
            /// Identity of the entry. UpdateGrid matches grid rows by it, and AddSegment and the
            /// drag handler search the list by it.
            /// </summary>
            public Guid Uuid { get; set; }
            /// <summary>
            /// Label shown in the Tag column, taken from the database or from the device for
            /// unknown segments; it is also the text listed in the unsaved-data warning.
            /// </summary>
            public string Tag { get; set; }
            /// <summary>
            /// Path text shown in the Path column; for database segments it is built with a
            /// backslash separator.
            /// </summary>
            public string Path { get; set; }

            /// <summary>
            /// The status icon, the download snapshot and the clear-unknown toolbar action all
            /// branch on whether this is null.
            /// </summary>
            public Segment DatabaseSegment { get; set; }
            /// <summary>
            /// Fixed rows get no delete button and must not be set to Deleted from the action cell.
            /// </summary>
            public bool IsFixed { get; set; }
            /// <summary>
            /// Changed in place by the action button, the toolbar and AddSegment; UpdateGrid has to
            /// run afterwards for the change to show in the grid.
            /// </summary>
            public ListSegmentStatus Status { get; set; }

            /// <summary>
            /// Tag and Path stay null here and IsFixed is always false; callers fill in the text
            /// and CreateListSegmentFromDatabase sets IsFixed for the customized segment.
            /// </summary>
            public ListSegment(Guid uuid, Segment databaseSegment, ListSegmentStatus status)
            {
                this.Uuid = uuid;
                this.DatabaseSegment = databaseSegment;
                this.Status = status;
                IsFixed = false;
            }
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the pages in the order management, check, sync, final. The first page's Next
        /// handler relies on this order when it skips ahead by index.
        /// </summary>
        private Wizard wizardDownload;
        private DefaultWizardPage wizardpageSegmentManagement;
        private ProgressWizardPage wizardpageDeviceSync;
        private DefaultWizardPage wizardpageFinal;
        private GroupingSection sectionDatabase;
        private GroupingSection sectionDeviceSegments;
        /// <summary>
        /// Each data row's Tag holds its ListSegment. UpdateGridRow and the action click handler
        /// read it back from there.
        /// </summary>
        private ExtendedGridControl gridDeviceSegments;
        private ExtendedDataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private CollapsibleSplitter splitterDatabase;
        private Briririx.Fdh1.Shared.Controls.Fdh1Treeview treeviewDatabase;
        private ExtendedColumn columnTag;
        private ExtendedColumn columnPath;
        private ExtendedColumn columnStatus;
        private ExtendedDataCell celldataRowTemplate1column2;
        private ExtendedDataCell celldataRowTemplate1column3;
        private ExtendedDataCell celldataRowTemplate1column4;
        private ColumnManagerCell cellcolumnManagerRow1column2;
        private ColumnManagerCell cellcolumnManagerRow1column3;
        private ColumnManagerCell cellcolumnManagerRow1column4;
        private AdvancedPanel panelGridDeviceSegments;
        private ExtendedColumn columnActions;
        private ExtendedDataCell celldataRowTemplate1column11;
        private ColumnManagerCell cellcolumnManagerRow1column11;
        private ToolStrip toolstripSegmentActions;
        private ToolStripButton toolbuttonClearAllSegments;
        private ToolStripButton toolbuttonClearUnknownSegments;
        private DefaultWizardPage wizardpageSegmentCheck;
        private AdvancedProgressBar progressbarSegmentCheck;
        private AdvancedPictureBox pictureboxWizardResult;
        private AdvancedLabel labelWizardSummary;
        /// <summary>
        /// Written only by UpdateStorageInfo, which shows free slots or stays blank while the slot
        /// count is unknown.
        /// </summary>
        private AdvancedLabel labelStorageInfo;

        /// <summary>
        /// Supplies the segment database, the document manager and the sync info; it is null until
        /// RegisterIHostFormCallbacks runs.
        /// </summary>
        private IHostFormCallbacks hostFormCallbacks;
        /// <summary>
        /// Reset to true when the first page is entered. Any cancel, connection break, declined
        /// warning or unfinished download sets it to false, and the final page reads it.
        /// </summary>
        private bool isSuccessful;
        /// <summary>
        /// Written by the tree click handler and compared by the double-click handler; it is null
        /// when the last click missed every node's image and label.
        /// </summary>
        private TreeNode lastClickedNode;
        /// <summary>
        /// Carries the segment list, slot count and download command subscriptions.
        /// </summary>
        private Observer segmentObserver;
        /// <summary>
        /// Carries only the upload data subscription.
        /// </summary>
        private Observer segmentDataObserver;
        /// <summary>
        /// Built once in OnResourceManagerProviderInitialization and assigned to the wizard's
        /// action area while the download command is not writable.
        /// </summary>
        private MessageTemplate messageWrongPowerMode;
        /// <summary>
        /// Its enabled state comes from CommandStateChanged. Clicks run through the command
        /// executer, which binds it to a data path at the end of
        /// OnResourceManagerProviderInitialization.
        /// </summary>
        private MessageCommand commandWrongPowerModeDeactivateMaster;

        /// <summary>
        /// Collects failure texts in the order they occur; they are joined with new lines on the
        /// final page when the run failed. It is cleared when the first page is entered.
        /// </summary>
        private readonly List<string> finishedMessages = new List<string>();
        /// <summary>
        /// Source of truth for the first page; the grid is reconciled from it by UpdateGrid. Every
        /// changed device list replaces its contents.
        /// </summary>
        private List<ListSegment> segments = new List<ListSegment>();
        /// <summary>
        /// A value of -1 means the slot count has not arrived yet. While it is negative the storage
        /// label stays blank, and AddSegment refuses every addition because -1 minus the used count
        /// is never above zero.
        /// </summary>
        private int overallSegmentsSections = -1;

        /// <summary>
        /// Creates the device config gui.
        /// </summary>
        public ManagementGui()
        {
            // Runs first because every later line here uses fields that it creates.
            InitializeComponent();
            messageArea.BlendColor = System.Drawing.Color.White;

            base.IdentificationAreaAvailable = false;
            base.ToolbarsVisible = false;
            base.StatusBarVisible = false;

            // Observer registration waits for this event, when guiManager_Initialized adds both
            // observers to the data access manager; the Release event lets them go again.
            guiManager.Initialized += new EventHandler(guiManager_Initialized);
            guiManager.Release += new EventHandler(guiManager_Release);

            // Init observer
            segmentObserver = new Observer(this);
            // Both observers start disabled and are switched on only while their wizard page is
            // shown. This way, list updates do not overwrite local edits on other pages, and
            // upload data is only evaluated during the check step.
            segmentObserver.Enabled = false;
            // The client reference of each subscription is its SubscriptionId value, and
            // segmentObserver_Update compares against it to route every update entry.
            segmentObserver.AddSubscription((int)SubscriptionId.ConfiguredSegments, new DataPath("SegmentManagement.ConfiguredSegments"));
            segmentObserver.AddSubscription((int)SubscriptionId.OverallSections, new DataPath("SegmentManagement.OverallSegmentSectionCount"));
            segmentObserver.AddSubscription((int)SubscriptionId.DownloadCommand, new DataPath("SegmentManagement.DownloadConfiguredSegments"));
            segmentObserver.Update += new ObserverUpdateEventHandler(segmentObserver_Update);

            segmentDataObserver = new Observer(this);
            segmentDataObserver.Enabled = false;
            // Upload directory data from the device, read on the check page to find segments
            // marked Deleted that still hold data.
            segmentDataObserver.AddSubscription((int)SubscriptionId.SegmentData, new DataPath("Upload.FramData"));
            segmentDataObserver.Update += new ObserverUpdateEventHandler(segmentDataObserver_Update);

            // The path column takes whatever width the other fixed-width columns leave over.
            gridDeviceSegments.AutoSizeColumn = columnPath;
            gridDeviceSegments.AutoSizeColumnMode = ColumnAutoSizeMode.FillAvailableWidth;
            // UpdateActionCell casts the action cell value to ButtonCellData, so the column must
            // carry that data type.
            columnActions.SetDataType(typeof(ButtonCellData));
            // Rows take the height of their full content, so status images and action buttons fit
            // the row.
            dataRowTemplate1.AutoHeightMode = AutoHeightMode.AllContent;
        }

        /// <summary>
        /// Fills the wizard step texts, section and column captions and toolbar texts and images,
        /// and builds the power-mode message and its command. Each text is looked up through the
        /// resource manager with a default given inline.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // The base implementation runs before any lookup here, so
            // resourceManagerProvider.ResourceManager is ready for use.
            base.OnResourceManagerProviderInitialization(sender, e);
            BrinoLin.Infrastructure.Localization.IResourceManager rm = resourceManagerProvider.ResourceManager;

            // Add code to load culture dependent resources into Gui here
            wizardpageSegmentManagement.StepTitle = rm.GetString(
                "ManagementGui.Strings",
                "wizardpageSegmentManagement.StepTitle",
                "4acfcadd-550d-48f5-bc82-09fda2656794",
                "Segment Management",
                "First page of wizard where segments can be added and removed");
            wizardpageSegmentManagement.StepDescription = rm.GetString(
                "ManagementGui.Strings",
                "wizardpageSegmentManagement.StepDescription",
                "02f33f0c-a6e3-46b1-970e-d2a9018ccf36",
                "Manage the segments to get your desired device configuration.",
                "First page of wizard where segments can be added and removed");
            wizardpageSegmentCheck.StepTitle = rm.GetString(
                "ManagementGui.Strings",
                "wizardpageSegmentCheck.StepTitle",
                "25addfc4-3756-43b7-94b9-f9c072f25fb4",
                "Checking for unsaved data",
                "Second page of wizard where it is checked if segments that shall be deleted still have data assigned");
            // The check, sync and final pages have an empty default description; only their titles
            // carry default text.
            wizardpageSegmentCheck.StepDescription = rm.GetString(
                "ManagementGui.Strings",
                "wizardpageSegmentCheck.StepDescription",
                "4afed244-e151-4a7b-a964-6ff6873a9025",
                "",
                "Second page of wizard where it is checked if segments that shall be deleted still have data assigned");
            wizardpageDeviceSync.StepTitle = rm.GetString(
                "ManagementGui.Strings",
                "wizardpageDeviceSync.StepTitle",
                "a0cf19e1-8f34-4d05-8d92-dca4923ab6f5",
                "Updating Device Config",
                "Third page of wizard where the segments are downloaded to device");
            wizardpageDeviceSync.StepDescription = rm.GetString(
                "ManagementGui.Strings",
                "wizardpageDeviceSync.StepDescription",
                "838811f2-3a81-47d1-bd65-4ecf27a60535",
                "",
                "Third page of wizard where the segments are downloaded to device");
            wizardpageFinal.StepTitle = rm.GetString(
                "ManagementGui.Strings",
                "wizardpageFinal.StepTitle",
                "00747229-0d42-41e8-9396-d7d4e9b18693",
                "Download Completed",
                "Final page of wizard with final summary information");
            wizardpageFinal.StepDescription = rm.GetString(
                "ManagementGui.Strings",
                "wizardpageFinal.StepDescription",
                "26c70e24-8767-49e7-aa00-3a8202fa1196",
                "",
                "Final page of wizard with final summary information");

            // The command starts disabled. It becomes usable only after the command executer
            // reports it as both visible and enabled through CommandStateChanged.
            commandWrongPowerModeDeactivateMaster = new MessageCommand(rm.GetString("ManagementGui.Strings",
                "wizardpageSegmentManagement.ActionAreaMessage.WrongPowerMode.Text",
                "35edfb6e-0e78-4a8c-a161-d7690fe6a113",
                "Switch off FDH-1 master to download segments to device.",
                "Message shown in ActionAreaMessage when FDH1 is fieldbus powered and therefore no download is possible (start is deactivated)"));
            commandWrongPowerModeDeactivateMaster.Enabled = false;
            // A click goes to the command executer, which acts on the data path bound to this
            // command at the end of this method.
            commandWrongPowerModeDeactivateMaster.Click += new EventHandler(commandExecuter.ExecuteControlCommand);
            // This one instance is reused. segmentObserver_Update assigns it whenever the download
            // command is not writable and clears it once the command is writable again.
            messageWrongPowerMode = new MessageTemplate(rm.GetString("ManagementGui.Strings",
                "wizardpageSegmentManagement.ActionAreaMessage.WrongPowerMode.Caption",
                "f93ceef6-a519-4c1e-840f-6eb6feb8b334",
                "FDH-1 is Fieldbus powered.",
                "Message shown in ActionAreaMessage when FDH1 is fieldbus powered and therefore no download is possible (starte deactivated)"),
                null,
                rm.GetImage("Resources.PrireLin.CommonImages", "IconStyle.Information", "382a7631-1398-4077-8a54-f5048b12bab2"));
            // The command text is drawn plain and becomes underlined while hot, like a link inside
            // the message.
            messageWrongPowerMode.CommandStyle = System.Drawing.FontStyle.Regular;
            messageWrongPowerMode.CommandStyleHot = System.Drawing.FontStyle.Underline;
            messageWrongPowerMode.Commands.Add(commandWrongPowerModeDeactivateMaster);

            sectionDeviceSegments.HeaderCaption.Text = rm.GetString(
                "ManagementGui.Strings",
                "SectionDeviceSegments.Caption",
                "27c74cb1-b0a6-453e-abe0-d73007a99730",
                "Device Segments",
                ".");
            sectionDatabase.HeaderCaption.Text = rm.GetString(
                "ManagementGui.Strings",
                "SectionDatabase.Caption",
                "93486d59-3909-4b6a-b543-459366ce2b22",
                "Segment Database",
                ".");

            // The designer gives the toolbar buttons only names and sizes; their localized text
            // and images are set here.
            toolbuttonClearAllSegments.Text = rm.GetString(
                "ManagementGui.Strings",
                "toolbuttonClearAllSegments.Text",
                "a2720d26-4b02-4184-ba07-482c69e09759",
                "Remove all segments",
                ".");
            toolbuttonClearUnknownSegments.Text = rm.GetString(
                "ManagementGui.Strings",
                "toolbuttonClearUnknownSegments.Text",
                "f5513d82-e9c7-4842-945c-b66be7015ff4",
                "Remove all unknown segments",
                ".");

            toolbuttonClearAllSegments.Image = rm.GetImage(
                "Briririx.Fdh1.Shared.Images",
                "Management.RemoveAllSegments",
                "ce5648d0-219e-4887-9021-54ed76ae619c");
            toolbuttonClearUnknownSegments.Image = rm.GetImage(
                "Briririx.Fdh1.Shared.Images",
                "Management.RemoveUnknownSegments",
                "720b451d-0f94-415d-8f5a-2318d417f7d0");

            // The designer sets each column title to a dash, and the localized titles replace it
            // here.
            columnTag.Title = rm.GetString(
                "ManagementGui.Strings",
                "columnSegmentTag.Title",
                "da6be548-8667-40b1-93da-4b34e666dec6",
                "Tag",
                ".");
            columnPath.Title = rm.GetString(
                "ManagementGui.Strings",
                "columnSegmentPath.Title",
                "d8c6059e-046e-44fe-9241-9595cea93416",
                "Database Path",
                ".");
            columnStatus.Title = rm.GetString(
                "ManagementGui.Strings",
                "columnSegmentStatus.Title",
                "0361dc14-0bff-4f8c-8b5a-e910351c09d1",
                "Status",
                ".");
            columnActions.Title = rm.GetString(
                "ManagementGui.Strings",
                "columnSegmentActions.Title",
                "316dc393-786f-45d9-b8f8-2f51445e3337",
                "Actions",
                ".");

            // Wires the power-mode command to its data path. CommandStateChanged then keeps the
            // command enabled only while it is both visible and enabled.
            commandExecuter.AddCommandExecutionControl(commandWrongPowerModeDeactivateMaster, new DataPath("Management.DisableCommunication"), CommandStateChanged);
        }

        /// <summary>
        /// Registers the i host form callbacks.
        /// </summary>
        /// <param name="hostFormCallbacks">The host form callbacks.</param>
        public void RegisterIHostFormCallbacks(IHostFormCallbacks hostFormCallbacks)
        {
            // Must be called before any segment list update arrives, because the update handlers
            // and AddSegment resolve segments through this database.
            this.hostFormCallbacks = hostFormCallbacks;

            // The tree shows only folders and segments and hides the unspecific and customized
            // segment entries, so neither of them can be dragged or double-clicked into the list.
            treeviewDatabase.VisibleTreeElements = Briririx.Fdh1.Shared.Controls.Fdh1Treeview.TreeElements.OnlySegmentsAndFolders;
            treeviewDatabase.ShowUnspecificSegment = false;
            treeviewDatabase.ShowCustomizedSegment = false;
            // Roots the tree at the database root. The drag and double-click handlers expect a
            // Segment or Folder object in each node's Tag.
            treeviewDatabase.SetDatabaseRoot(this.hostFormCallbacks.Database.GetRoot(), hostFormCallbacks.DocumentManager);
        }

        /// <summary>
        /// Reconciles the grid with the segments list by Uuid instead of rebuilding it. Matching
        /// rows are updated in place, missing ones are added and leftover rows are removed. The
        /// storage label is refreshed afterwards because the used-slot count may have changed.
        /// </summary>
        private void UpdateGrid()
        {
            // BeginInit here and EndInit at the end bracket every row change, so the grid
            // processes the whole reconcile as one batch.
            gridDeviceSegments.BeginInit();

            // Start with every row marked for removal and strike out each one that still has a
            // segment; whatever remains belongs to segments no longer in the list.
            List<DataRow> rowsToRemove = new List<DataRow>();
            foreach (DataRow row in gridDeviceSegments.DataRows)
            {
                rowsToRemove.Add(row);
            }

            // Each segment is matched by a linear scan over the rows. Example: 5 segments and 4
            // rows matching the first four give four in-place updates, one AddNew and no removals.
            foreach (ListSegment segment in segments)
            {
                DataRow row = null;
                foreach (DataRow iterRow in gridDeviceSegments.DataRows)
                {
                    // Rows whose Tag is not a ListSegment never match and end up removed.
                    ListSegment rowSegment = iterRow.Tag as ListSegment;
                    if (rowSegment != null && rowSegment.Uuid == segment.Uuid)
                    {
                        row = iterRow;
                        break;
                    }
                }

                if (row == null)
                {
                    // New rows get the segment as Tag before UpdateGridRow, which reads the Tag
                    // and asserts it is set.
                    row = gridDeviceSegments.DataRows.AddNew();
                    row.Tag = segment;
                }
                else
                {
                    // Existing rows are opened for editing here; UpdateGridRow closes the edit
                    // with EndEdit on both paths.
                    row.BeginEdit();
                }

                UpdateGridRow(row);
                // A newly added row was never in rowsToRemove, so this Remove does nothing for it;
                // a matched existing row is taken off the removal list.
                rowsToRemove.Remove(row);
            }

            foreach (DataRow row in rowsToRemove)
            {
                // Removal waits until after the loop so that DataRows is not changed while the
                // matching loop is enumerating it.
                row.Remove();
            }

            gridDeviceSegments.EndInit();
            UpdateStorageInfo();
        }

        /// <summary>
        /// Writes text, font, status icon and action button for one row from its ListSegment. The
        /// row must already carry a ListSegment in Tag.
        /// </summary>
        private void UpdateGridRow(DataRow row)
        {
            ListSegment segment = row.Tag as ListSegment;
            DbC.Assert(this, segment != null, "Row has no data assigned!");

            row.Cells[columnTag.Index].Value = segment.Tag;
            row.Cells[columnPath.Index].Value = segment.Path ?? "";

            // Deleted rows stay visible with struck-out text so the deletion can be undone before
            // download.
            if (segment.Status == ListSegmentStatus.Deleted)
            {
                // The strikeout font is derived from the row's current font, so only the style
                // changes and the family and size stay the same.
                row.Font = new System.Drawing.Font(row.Font, System.Drawing.FontStyle.Strikeout);
            }
            else
            {
                // Any status other than Deleted returns the row to its default font, which undoes
                // a strikeout left over from an earlier Deleted status.
                row.ResetFont();
            }

            // The status cell holds an image per status. Example: restoring a Deleted row to
            // Modified swaps the deleted icon for the modified one on the same row.
            switch (segment.Status)
            {
                case ListSegmentStatus.Added:
                    row.Cells[columnStatus.Index].Value = resourceManagerProvider.ResourceManager.GetImage(
                        "Briririx.Fdh1.Shared.Images",
                        "ConfiguredSegments.Added",
                        "276aa857-2e83-4aff-829c-abdacc0536b6");
                    break;
                case ListSegmentStatus.Deleted:
                    row.Cells[columnStatus.Index].Value = resourceManagerProvider.ResourceManager.GetImage(
                        "Briririx.Fdh1.Shared.Images",
                        "ConfiguredSegments.Deleted",
                        "d424e12f-eaae-433c-afde-bb7dcd76912c");
                    break;
                case ListSegmentStatus.Modified:
                    row.Cells[columnStatus.Index].Value = resourceManagerProvider.ResourceManager.GetImage(
                        "Briririx.Fdh1.Shared.Images",
                        "ConfiguredSegments.Modified",
                        "2935c9c7-028a-4a90-8e33-b6649928d3ee");
                    break;
                // An in-sync row without a database segment is shown with the unknown icon; only
                // known in-sync rows show no icon.
                case ListSegmentStatus.InSync:
                    if (segment.DatabaseSegment == null)
                    {
                        row.Cells[columnStatus.Index].Value = resourceManagerProvider.ResourceManager.GetImage(
                            "Briririx.Fdh1.Shared.Images",
                            "ConfiguredSegments.Unknown",
                            "2096faae-5ff5-4532-81e0-1f80011036d8");
                    }
                    else
                    {
                        // all fine, in sync
                        row.Cells[columnStatus.Index].Value = null;
                    }
                    break;
            }

            // The action cell follows the click handler: Added and Deleted rows show an undo
            // button, and InSync and Modified rows show a delete button unless the row is fixed.
            switch (segment.Status)
            {
                case ListSegmentStatus.Added:
                    UpdateActionCell(row.Cells[columnActions.Index] as ExtendedDataCell,
                        resourceManagerProvider.ResourceManager.GetImage(
                            "Briririx.Fdh1.Shared.Images",
                            "ConfiguredSegments.UndoAdd",
                            "4c92713b-15a0-4b5e-82c4-e9d198ece79a"),
                        "Undo segment addition");
                    break;
                case ListSegmentStatus.Deleted:
                    UpdateActionCell(row.Cells[columnActions.Index] as ExtendedDataCell,
                        resourceManagerProvider.ResourceManager.GetImage(
                            "Briririx.Fdh1.Shared.Images",
                            "ConfiguredSegments.UndoDelete",
                            "684cab3f-af91-4a8a-9464-6ba426e7f94a"),
                        "Undo segment deletion");
                    break;
                case ListSegmentStatus.InSync:
                case ListSegmentStatus.Modified:
                    // Fixed rows get no delete button. The cell adapter is swapped for an empty
                    // one when the cell has none yet or still holds a button value from an earlier
                    // status.
                    if (!segment.IsFixed)
                    {
                        UpdateActionCell(row.Cells[columnActions.Index] as ExtendedDataCell,
                            resourceManagerProvider.ResourceManager.GetImage(
                                "Briririx.Fdh1.Shared.Images",
                                "ConfiguredSegments.Delete",
                                "78435cf2-5098-4ea2-a53b-ac86079a23d4"),
                            "Delete segment from device");
                    }
                    else
                    {
                        ExtendedDataCell actionCell = row.Cells[columnActions.Index] as ExtendedDataCell;
                         // remove editor, when nothing to do
                        if (actionCell.CellAdapter == null ||
                            row.Cells[columnActions.Index].Value != null)
                        {
                            actionCell.CellAdapter = new EmptyCellAdapter();
                        }
                    }
                    break;
            }

            row.EndEdit();
        }

        /// <summary>
        /// The button adapter is created only while the cell has no value yet. Later calls reuse
        /// the existing button data and only change its image and tooltip.
        /// </summary>
        private void UpdateActionCell(ExtendedDataCell actionCell, System.Drawing.Image buttonImage, string buttonTooltip)
        {
            // A null value means this cell has never held button data, so it gets a button adapter
            // wired to gridDeviceSegments_ActionCellClicked, which finds the row through the
            // clicked cell.
            if (actionCell.Value == null)
            {
                actionCell.CellAdapter = new ButtonCellAdapter(new EventHandler(gridDeviceSegments_ActionCellClicked), false);
            }
            // The value is read back after the adapter is in place and cast to ButtonCellData, the
            // data type the constructor set on the action column.
            ButtonCellData buttonData = (ButtonCellData)(object)actionCell.Value;
            buttonData.Image = buttonImage;
            buttonData.Tooltip = buttonTooltip;
            // Assigns the changed button data back, so the cell holds the new image and tooltip.
            actionCell.Value = buttonData;
        }

        /// <summary>
        /// Hands both observers to the data access manager once the gui manager is initialized.
        /// They stay disabled until a wizard page switches them on.
        /// </summary>
        private void guiManager_Initialized(object sender, EventArgs e)
        {
            dataAccessManager.AddObserver(segmentObserver);
            dataAccessManager.AddObserver(segmentDataObserver);
        }

        /// <summary>
        /// Counterpart of guiManager_Initialized; it releases both observers when the gui manager
        /// is released.
        /// </summary>
        private void guiManager_Release(object sender, EventArgs e)
        {
            segmentObserver.Release();
            segmentDataObserver.Release();
        }

        /// <summary>
        /// One notification can carry entries for several subscriptions, so each entry is routed by
        /// its client reference; entries with any other reference are ignored.
        /// </summary>
        private void segmentObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (BaseSubscriptionService.SubscriptionData data in e.Updates)
            {
                if (data.ClientReference == (int)SubscriptionId.ConfiguredSegments)
                {
                    // Unchanged notifications are skipped, so a repeated update does not wipe
                    // local edits.
                    if (!(data.ValueChanged))
                    {
                        continue;
                    }

                    GenericListValue<ConfiguredSegment> value = data.Value as GenericListValue<ConfiguredSegment>;
                    DbC.Assert(this, value != null, "Unexpected value type received in update!");

                    // A changed device list replaces the whole local list, which drops all pending
                    // Added and Deleted marks.
                    segments.Clear();
                    // The grid rows are cleared along with the list, so UpdateGrid adds every row
                    // anew instead of reconciling rows whose ListSegments are gone.
                    gridDeviceSegments.DataRows.Clear();

                    foreach (ConfiguredSegment segment in value)
                    {
                        // Each device segment is looked up by Uuid. A hit takes its label, path
                        // and InSync or Modified status from the database and the sync info.
                        Segment databaseSegment = hostFormCallbacks.Database.GetSegment(segment.Uuid);
                        ListSegment listSegment;
                        if (databaseSegment != null)
                        {
                            listSegment = CreateListSegmentFromDatabase(databaseSegment);
                        }
                        else
                        {
                            // A device segment missing from the database is kept with its device
                            // label and a placeholder path, so it can still be deleted or cleared
                            // as unknown.
                            listSegment = new ListSegment(segment.Uuid, null, ListSegmentStatus.InSync);
                            listSegment.Tag = segment.Label;
                            listSegment.Path = "{ Not contained in Database }";
                        }
                        // The list keeps the device order, which is also the order of the snapshot
                        // wrappers built for the download.
                        segments.Add(listSegment);
                    }
                    UpdateGrid();
                }
                else if (data.ClientReference == (int)SubscriptionId.OverallSections)
                {
                    I32Value value = data.Value as I32Value;
                    DbC.Assert(this, value != null, "Unexpected value type received in update!");

                    // Total slots on the device, which AddSegment and UpdateStorageInfo compare
                    // against the used count.
                    overallSegmentsSections = value.Value;
                    UpdateStorageInfo();
                }
                else if (data.ClientReference == (int)SubscriptionId.DownloadCommand)
                {
                    // If the download command is not writable, the power-mode message is shown in
                    // the action area; otherwise the message is cleared.
                    if (((IBasicDataObjectState)data.Flags).IsDAWritable)
                    {
                        wizardDownload.ActionAreaMessage = null;
                    }
                    else
                    {
                        wizardDownload.ActionAreaMessageTooltipStyle = true;
                        wizardDownload.ActionAreaMessage = messageWrongPowerMode;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the check page when device upload data arrives. It warns if any segment marked
        /// for deletion still has data on the device, and then moves on to either the sync page or
        /// the final page.
        /// </summary>
        private void segmentDataObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            // Each SegmentData entry overwrites this variable, so only the last one in a
            // notification is checked.
            GenericListValue<Fdh1UploadDirectoryItem> uploadData = null;

            foreach (BaseSubscriptionService.SubscriptionData data in e.Updates)
            {
                if (data.ClientReference == (int)SubscriptionId.SegmentData)
                {
                    uploadData = data.Value as GenericListValue<Fdh1UploadDirectoryItem>;
                    DbC.Assert(this, uploadData != null, "Unexpected value type received in update!");
                }
                else
                {
                    // Only SegmentData is subscribed on this observer, so any other reference is
                    // treated as a contract failure.
                    DbC.Fail(this, "Unexpected subscription ID!");
                }
            }

            // Without upload data in this update, no check is made and the wizard goes straight to
            // the device sync page.
            if (uploadData != null)
            {
                // create list of segments that shall be deleted
                List<ListSegment> deletedSegments = new List<ListSegment>();
                // Deleted entries are gathered first so the nested loop below compares upload
                // items only with deletions. Example: 2 deleted entries and 10 upload items make
                // 20 Uuid comparisons.
                foreach (ListSegment segment in segments)
                {
                    if (segment.Status == ListSegmentStatus.Deleted)
                    {
                        deletedSegments.Add(segment);
                    }
                }

                // create list of tags of deleted segments for which data is available in FRAM
                List<string> unsavedSegmentTags = new List<string>();
                // One tag is added per matching upload item, so a segment with several items
                // appears several times in the message.
                foreach (Fdh1UploadDirectoryItem item in uploadData)
                {
                    foreach (ListSegment segment in deletedSegments)
                    {
                        if (item.SegmentUuid == segment.Uuid)
                        {
                            unsavedSegmentTags.Add(segment.Tag);
                        }
                    }
                }

                // When no tag matched, the dialog is skipped and the wizard continues to the
                // device sync page.
                if (unsavedSegmentTags.Count > 0)
                {
                    // The default button is No, so confirming by Enter cancels instead of deleting
                    // data.
                    DialogResult result = MessageBox.Show(this,
                        resourceManagerProvider.ResourceManager.GetString(
                        "ManagementGui.Strings",
                        "SegmentToDelete.FramDataAvailable.MsgBoxQuestion",
                        "76745a6e-6f40-47c4-9a88-29f615a99a22",
                        "There is unsaved data available for the following segments.\r\nDeleting the segments will also delete all assigned data.\r\nDo you want to continue?\r\n\r\n{0}",
                        "Message shown in MsgBox when segment shall be deleted which still have assigned data FRAM. (buttons yes=continue+delete/no=cancel wizard)({0}=tags of affected segments)",
                        string.Join(Environment.NewLine, unsavedSegmentTags.ToArray())),
                        resourceManagerProvider.ResourceManager.GetString(
                        "ManagementGui.Strings",
                        "SegmentToDelete.FramDataAvailable.MsgBoxTitle",
                        "2526a2ef-6351-4204-a614-e54acba9db14",
                        "Unsaved data available",
                        "Title of Messagebox shown when segment shall be deleted which still have assigned data FRAM."),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2);
                    // Declining ends the wizard on the final page as a failure, and nothing is
                    // downloaded.
                    if (result == DialogResult.No)
                    {
                        isSuccessful = false;
                        finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString(
                          "ManagementGui.Strings",
                          "StatusMessage.CanceledBecauseOfUnsavedData",
                          "c9e54f87-199d-419d-9fa6-0f5e5a5197a9",
                          "Wizard execution was canceled because of unsaved data.\r\nPlease use Upload function to upload the desired data.",
                          "Status message which is shown at the last wizard page when wizard was canceled by user because of unsaved segment data"));
                        // The return keeps the page selection after this block from overriding the
                        // jump to the final page.
                        wizardDownload.SelectedPage = wizardpageFinal;
                        return;
                    }
                }
            }
            // Reached on Yes, when no tag matched, or without upload data. The sync page carries
            // the download start command and the arguments prepared in
            // wizardpageSegmentManagement_Next.
            wizardDownload.SelectedPage = wizardpageDeviceSync;
        }
    
        /// <summary>
        /// Callback passed to the command executer for the power-mode command only; the assertion
        /// checks that no other command reaches it.
        /// </summary>
        private void CommandStateChanged(object commandObject, bool visible, bool enabled)
        {
            DbC.Assert(this, (commandObject == commandWrongPowerModeDeactivateMaster), "");
            // A hidden command is always disabled, whatever enabled state is reported.
            commandWrongPowerModeDeactivateMaster.Enabled = visible ? enabled : false;
        }

        #region Wizard

        /// <summary>
        /// Entering the first page resets the result state of any earlier run, so a restart begins
        /// as successful with no messages.
        /// </summary>
        private void wizardpageSegmentManagement_PageEnter(object sender, PageSwitchEventArgs e)
        {
            // From here on, changed device lists, slot counts and the download command's writable
            // flag reach segmentObserver_Update.
            segmentObserver.Enabled = true;
            finishedMessages.Clear();
            isSuccessful = true;
        }

        private void wizardpageSegmentManagement_PageLeave(object sender, PageSwitchEventArgs e)
        {
            segmentObserver.Enabled = false;
            // Only the grid rows are cleared here; the segments list is kept because the check
            // page still reads the Deleted marks from it.
            gridDeviceSegments.DataRows.Clear();
        }

        /// <summary>
        /// Builds the download arguments from every non-deleted segment: serialized snapshots plus
        /// the database ident. Deleted segments are left out, which removes them from the device.
        /// </summary>
        private void wizardpageSegmentManagement_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Example: entries A InSync, B Added and C Deleted give two wrappers, A with false and
            // B with true as the last argument, and set deletedSomething, so the check page runs.
            List<BaseSnapshotWrapper> snapshotData = new List<BaseSnapshotWrapper>();
            bool deletedSomething = false;
            foreach (ListSegment segment in segments)
            {
                if (segment.Status != ListSegmentStatus.Deleted)
                {
                    string snapshot = null;
                    uint timestamp = 0;
                    // Unknown segments have no database snapshot and are sent with a null snapshot
                    // and timestamp 0.
                    if (segment.DatabaseSegment != null)
                    {
                        segment.DatabaseSegment.GetBaseSnapshot(out snapshot, out timestamp);
                    }
                    snapshotData.Add(new BaseSnapshotWrapper(
                        segment.Uuid,
                        segment.Tag,
                        snapshot,
                        timestamp,
                        (segment.Status == ListSegmentStatus.Added || segment.Status == ListSegmentStatus.Modified)));
                }
                else
                {
                    deletedSomething = true;
                }
            }
            // Two string arguments are stored on the sync page as its command arguments: the
            // serialized wrapper array and the database ident string.
            wizardpageDeviceSync.CommandArgs =
                new string[] {
                    SerializationHelper.Serialize(snapshotData.ToArray()),
                    hostFormCallbacks.Database.GetRoot().DatabaseIdentString};

            // The check page is only needed when something is deleted; otherwise the wizard jumps
            // straight to the device sync page.
            if (!deletedSomething)
            {
                // Setting NewIndex sends the wizard past the check page. Without it, Next moves to
                // the check page, which follows in page order.
                e.NewIndex = wizardpageDeviceSync.Index;
            }
        }

        private void wizardpageSegmentManagement_Cancel(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Records the cancel text, which the final page lists once isSuccessful is false.
            isSuccessful = false;
            finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString(
                "ManagementGui.Strings",
                "StatusMessage.Canceled",
                "0f14fc93-e29a-4997-8c83-bf26b3e6a175",
                "Wizard execution was canceled.",
                "Status message which is shown at the last wizard page when wizard was canceled by user"));
        }

        private void wizardpageSegmentCheck_PageEnter(object sender, PageSwitchEventArgs e)
        {
            // Upload data is evaluated only from here, and each update that arrives selects the
            // next page.
            segmentDataObserver.Enabled = true;
        }

        private void wizardpageSegmentCheck_PageLeave(object sender, PageSwitchEventArgs e)
        {
            segmentDataObserver.Enabled = false;
        }

        private void wizardpageSegmentCheck_Cancel(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Records the same cancel text as the first page does.
            isSuccessful = false;
            finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString(
                "ManagementGui.Strings",
                "StatusMessage.Canceled",
                "2febfb89-ad76-4688-807f-ff2a5c6b9ca6",
                "Wizard execution was canceled.",
                "Status message which is shown at the last wizard page when wizard was canceled by user"));
        }

        private void wizardpageSegmentCheck_ConnectionBreak(object sender, ExtActionPageSwitchEventArgs e)
        {
            // The designer sets this page's connection break to switch to the last page, where
            // this text is then shown.
            isSuccessful = false;
            finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString(
                "ManagementGui.Strings",
                    "StatusMessage.ConnectionBreak",
                    "43004458-775e-4b01-9a83-74a30675a4cc",
                    "Wizard execution was canceled due to a connection break.",
                    "Status message which is shown at the last wizard page when wizard was canceled due to a connection break"));
        }

        /// <summary>
        /// On success the device reports its ident and a transaction revision, which is stored in
        /// the database root for later sync checks. uint.Parse throws if the second argument is not
        /// a plain unsigned number.
        /// </summary>
        private void wizardpageDeviceSync_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Finished is the only success state. Any other result is a failure whose first result
            // argument holds a serialized localized string.
            if (wizardpageDeviceSync.CommandResult == PrireLin.DataTypes.ECommandState.Finished)
            {
                DbC.Assert(this, wizardpageDeviceSync.CommandResultArgs.Length == 2,
                    "Two arguments expected when Download command is completed successfully!");
                // Example: result arguments of a device ident and "42" store revision 42 for that
                // ident on the database root.
                string deviceIdent = wizardpageDeviceSync.CommandResultArgs[0];
                uint transactionRevision = uint.Parse(wizardpageDeviceSync.CommandResultArgs[1]);
                hostFormCallbacks.Database.GetRoot().SetDeviceTransactionRevision(deviceIdent, transactionRevision);
            }
            else
            {
                isSuccessful = false;
                // The failure text is deserialized from the first result argument and resolved
                // through the resource manager before it is collected.
                finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString(
                    (BrinoLin.Infrastructure.Localization.LocalizedString)SerializationHelper.Deserialize(wizardpageDeviceSync.CommandResultArgs[0])));
            }
        }

        private void wizardpageDeviceSync_ConnectionBreak(object sender, ExtActionPageSwitchEventArgs e)
        {
            // The designer also routes this page's connection break to the last page, so this text
            // appears in the final summary.
            isSuccessful = false;
            finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString(
                "ManagementGui.Strings",
                    "StatusMessage.ConnectionBreak",
                    "1e38c28a-25f9-4b21-bfa3-9b1e758310a2",
                    "Wizard execution was canceled due to a connection break.",
                    "Status message which is shown at the last wizard page when wizard was canceled due to a connection break"));
        }

        /// <summary>
        /// A failed run shows all collected messages, one per line. A successful run shows only the
        /// fixed success text and ignores the message list.
        /// </summary>
        private void wizardpageFinal_PageEnter(object sender, PageSwitchEventArgs e)
        {
            // Example: a declined unsaved-data warning leaves one collected message, so the error
            // image shows with that single text.
            if (isSuccessful)
            {
                pictureboxWizardResult.Image = resourceManagerProvider.ResourceManager.GetImage(
                    "Resources.PrireLin.CommonImages", 
                    "Wizard.Result.Success.64px.Shadow");
                labelWizardSummary.Text = resourceManagerProvider.ResourceManager.GetString(
                    "ManagementGui.Strings",
                    "StatusMessage.Successful",
                    "54ecdf5d-2fe8-48e7-b288-97e5f7b4d1b6",
                    "Download completed successfully.",
                    "Status message which is shown at the last wizard page when wizard was completed successfully");
            }
            else
            {
                pictureboxWizardResult.Image = resourceManagerProvider.ResourceManager.GetImage(
                    "Resources.PrireLin.CommonImages", 
                    "Wizard.Result.Error.64px.Shadow");
                labelWizardSummary.Text = string.Join(Environment.NewLine, finishedMessages.ToArray());
            }
        }

        #endregion // Wizard

        /// <summary>
        /// Remembers the node only when the click hit its image or label. The double-click handler
        /// compares against this node, so double-clicks elsewhere in the row are ignored.
        /// </summary>
        private void treeviewDatabase_Click(object sender, EventArgs e)
        {
            // Click carries no position, so the current mouse position is converted into tree
            // coordinates for the hit test.
            TreeViewHitTestInfo hitInfo = treeviewDatabase.HitTest(treeviewDatabase.PointToClient(Control.MousePosition));
            if (hitInfo.Node != null &&
                (hitInfo.Location & (TreeViewHitTestLocations.Image | TreeViewHitTestLocations.Label)) != 0)
            {
                lastClickedNode = hitInfo.Node;
            }
            else
            {
                // Clearing the node on a miss means a double-click that starts outside an image or
                // label adds nothing.
                lastClickedNode = null;
            }
        }

        /// <summary>
        /// Adds a segment through AddSegment, the same path a drop of one segment takes.
        /// </summary>
        private void treeviewDatabase_DoubleClick(object sender, EventArgs e)
        {
            TreeViewHitTestInfo hitInfo = treeviewDatabase.HitTest(treeviewDatabase.PointToClient(Control.MousePosition));
            // Adds the segment only if both clicks landed on the image or label of the same node.
            // Folders are not added by double-click.
            if (hitInfo.Node != null && hitInfo.Node == lastClickedNode &&
                (hitInfo.Location & (TreeViewHitTestLocations.Image | TreeViewHitTestLocations.Label)) != 0)
            {
                // Folder nodes fail this cast and are skipped; AddSegment deals with duplicates
                // and the slot limit.
                Segment segment = hitInfo.Node.Tag as Segment;
                if (segment != null)
                {
                    // Uses the default updateGrid of true, so the grid and storage label refresh
                    // at once.
                    AddSegment(segment.Uuid);
                }
            }
        }

        /// <summary>
        /// Starts a copy drag from the database tree, which the grid's DragOver and DragDrop
        /// handlers consume.
        /// </summary>
        private void treeviewDatabase_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = e.Item as TreeNode;
            if (node != null)
            {
                Segment segment = node.Tag as Segment;
                if (segment != null)
                {
                    // Segments and folders are both dragged as Copy wrapped in DragDropData, which
                    // is the only type the grid accepts.
                    treeviewDatabase.DoDragDrop(new DragDropData(segment), DragDropEffects.Copy);
                }
                else
                {
                    // Nodes that hold neither a Segment nor a Folder start no drag.
                    Folder folder = node.Tag as Folder;
                    if (folder != null)
                    {
                        treeviewDatabase.DoDragDrop(new DragDropData(folder), DragDropEffects.Copy);
                    }
                }
            }
        }

        /// <summary>
        /// Also handles DragEnter. The effect stays None unless the data is DragDropData. A segment
        /// already in the list is refused unless it is marked Deleted. Folders are always accepted,
        /// and duplicates inside them are filtered later by AddSegment.
        /// </summary>
        private void gridDeviceSegments_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            
            DragDropData data = e.Data.GetData(typeof(DragDropData)) as DragDropData;
            if (data != null)
            {
                Segment segment = data.Data as Segment;
                if (segment != null)
                {
                    // only allow adding once - but allow adding deleted ones
                    foreach (ListSegment listItem in segments)
                    {
                        // Example: dragging a segment whose entry is Added returns with None; one
                        // whose entry is Deleted breaks out of the loop and reaches Copy.
                        if (listItem.Uuid == segment.Uuid)
                        {
                            if (listItem.Status == ListSegmentStatus.Deleted)
                            {
                                break; // allowed
                            }
                            else
                            {
                                return; // do not allow
                            }
                        }
                    }
                }
            }

            e.Effect = DragDropEffects.Copy;
        }

        private void gridDeviceSegments_DragDrop(object sender, DragEventArgs e)
        {
            // The drop does not recheck duplicates, because AddSegment returns early for an entry
            // that is present and not deleted.
            DragDropData data = e.Data.GetData(typeof(DragDropData)) as DragDropData;
            if (data != null)
            {
                Segment segment = data.Data as Segment;
                if (segment != null)
                {
                    AddSegment(segment.Uuid);
                }
                else
                {
                    Folder folder = data.Data as Folder;
                    if (folder != null)
                    {
                        // A folder drop adds its segments in folder order until no slot is left.
                        AddFolder(folder);
                    }
                }
            }
        }

        /// <summary>
        /// The action button toggles by status: Deleted is restored, Added is dropped from the list
        /// entirely, and InSync or Modified is marked Deleted.
        /// </summary>
        private void gridDeviceSegments_ActionCellClicked(object sender, EventArgs e)
        {
            // Senders that are not grid cells, or cells without a parent row, are ignored.
            Cell cell = sender as Cell;
            if (cell != null && cell.ParentRow != null)
            {
                ListSegment segment = cell.ParentRow.Tag as ListSegment;
                if (segment != null)
                {
                    if (segment.Status == ListSegmentStatus.Deleted)
                    {
                        // Undoing a deletion goes through AddSegment, so the slot check applies;
                        // with no free slot a message shows and the row stays Deleted.
                        AddSegment(segment.Uuid);
                    }
                    else if (segment.Status == ListSegmentStatus.Added)
                    {
                        // Added entries exist only locally, so undo removes the entry, and
                        // UpdateGrid then removes its grid row.
                        segments.Remove(segment);
                        UpdateGrid();
                    }
                    else
                    {
                        // Only non-fixed rows get a delete button, so this branch is not reached
                        // for fixed rows.
                        DbC.Assert(this, !(segment.IsFixed), "Cannot delete fixed items!");
                        segment.Status = ListSegmentStatus.Deleted;
                        UpdateGrid();
                    }
                }
            }
        }

        /// <summary>
        /// Only statuses change and no entry leaves the list, so each row can still be undone from
        /// its action cell.
        /// </summary>
        private void toolbuttonClearAllSegments_Click(object sender, EventArgs e)
        {
            bool anyChange = false;

            // Marks every non-fixed InSync or Modified segment as Deleted. Added rows are left
            // untouched, and unknown segments count as non-fixed because they have no database
            // entry.
            foreach (ListSegment segment in segments)
            {
                // Here the fixed check reads the database segment's IsFixed, not
                // ListSegment.IsFixed.
                if (segment.DatabaseSegment == null || !segment.DatabaseSegment.IsFixed)
                {
                    if (segment.Status == ListSegmentStatus.InSync ||
                        segment.Status == ListSegmentStatus.Modified)
                    {
                        segment.Status = ListSegmentStatus.Deleted;
                        anyChange = true;
                    }
                }
            }

            // The grid is redrawn only when a status actually changed.
            if (anyChange)
            {
                UpdateGrid();
            }
        }

        /// <summary>
        /// As with clearing all, rows stay in the list with an undo button, and only their status
        /// changes.
        /// </summary>
        private void toolbuttonClearUnknownSegments_Click(object sender, EventArgs e)
        {
            bool anyChange = false;

            // Unknown means no database segment. Rows that are already Deleted are left as they
            // are.
            foreach (ListSegment segment in segments)
            {
                if (segment.DatabaseSegment == null)
                {
                    if (segment.Status == ListSegmentStatus.InSync ||
                        segment.Status == ListSegmentStatus.Modified)
                    {
                        segment.Status = ListSegmentStatus.Deleted;
                        anyChange = true;
                    }
                }
            }

            if (anyChange)
            {
                UpdateGrid();
            }
        }

        /// <summary>
        /// Adds all segments of the folder with a single grid update at the end. The loop stops at
        /// the first segment that does not fit, so any later segments are not added.
        /// </summary>
        private void AddFolder(Folder folder)
        {
            // Each segment is added without a grid refresh, and the single UpdateGrid below covers
            // them all.
            foreach (Segment segment in folder.GetSegments())
            {
                bool update = false;
                // Segments already listed and not deleted return true and are passed over, so the
                // loop goes on to the next one.
                if (!AddSegment(segment.Uuid, update))
                {
                    break;
                }
            }

            // Runs even when the very first segment failed, so the grid and storage label match
            // whatever was added.
            UpdateGrid();
        }

        /// <summary>
        /// Adds a database segment or restores a deleted one. Returns false only when no slot is
        /// free; a segment already present and not deleted counts as success without any change.
        /// </summary>
        private bool AddSegment(Guid uuid, bool updateGrid = true)
        {
            ListSegment listSegment = null;
            foreach (ListSegment segment in segments)
            {
                if (segment.Uuid == uuid)
                {
                    listSegment = segment;
                    break;
                }
            }
            if (listSegment != null && listSegment.Status != ListSegmentStatus.Deleted)
            {
                return true;
            }

            // Check if there is still space in the device
            if (overallSegmentsSections - GetUsedSectionsCount() <= 0)
            {
                // Example: 8 slots with 8 used entries give 0, so the message shows and false is
                // returned. Restoring a Deleted entry is checked the same way because it would use
                // a slot again.
                MessageBox.Show(
                    this,
                    resourceManagerProvider.ResourceManager.GetString(
                        "ManagementGui.Strings",
                        "wizardpageSegmentManagement.AddSegment.NoSpaceInDevice.Message",
                        "cecc29c8-f2dd-4c50-9025-32556aae8e8b",
                        "No more free segment slots in device.",
                        "Text shown in messagebox when it is tried to add segments although all slots are used."),
                    resourceManagerProvider.ResourceManager.GetString(
                        "Briririx.Fdh1.Shared.Strings",
                        "Fdh1MessageboxTitle",
                        "b26fc400-c0c1-45a6-9754-fb767a814a62",
                        "FDH1",
                        "."),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return false;
            }

            if (listSegment == null)
            {
                Segment segment = hostFormCallbacks.Database.GetSegment(uuid);
                // Only segments from the database can be added; unknown device segments can be
                // restored after deletion, but never added here.
                DbC.Assert(this, segment != null, "Can only add segments that are contained in database!");

                ListSegment newListSegment = CreateListSegmentFromDatabase(segment);
                // Overrides the status from CreateListSegmentFromDatabase, so the new entry counts
                // as a pending addition whatever the sync info says.
                newListSegment.Status = ListSegmentStatus.Added;
                // Appended at the end, so it comes last in the download snapshot order.
                segments.Add(newListSegment);
            }
            else
            {
                // A restored row gets its status back from the sync info instead of returning to
                // Added.
                listSegment.Status = hostFormCallbacks.SyncInfo.IsInSync(listSegment.Uuid) ?
                    ListSegmentStatus.InSync : 
                    ListSegmentStatus.Modified;
            }

            // AddFolder passes false to batch its additions and calls UpdateGrid once afterwards.
            if (updateGrid)
            {
                UpdateGrid();
            }
            return true;
        }

        /// <summary>
        /// Builds an entry for a database segment with its label and backslash path, and InSync or
        /// Modified according to the sync info.
        /// </summary>
        private ListSegment CreateListSegmentFromDatabase(
            Segment databaseSegment)
        {
            ListSegment newListSegment = new ListSegment(databaseSegment.Uuid,
                databaseSegment,
                hostFormCallbacks.SyncInfo.IsInSync(databaseSegment.Uuid) ? ListSegmentStatus.InSync : ListSegmentStatus.Modified);
            newListSegment.Tag = databaseSegment.Label;
            newListSegment.Path = databaseSegment.GetPath('\\', false);
            // The customized segment is fixed, so it cannot be deleted and does not use a device
            // slot.
            if (databaseSegment.Uuid == Fdh1Const.CustomizedSegmentUuid)
            {
                newListSegment.IsFixed = true;
            }
            return newListSegment;
        }

        private void UpdateStorageInfo()
        {
            // The label stays blank until the slot count is known. The free count is clamped at
            // zero: 8 slots with 10 used reads "0 of 8".
            if (overallSegmentsSections >= 0)
            {
                // The template's {0} gets the free count and {1} the total. Example: 8 slots with
                // 5 used entries read "3 of 8 Segment slots free".
                labelStorageInfo.Text =
                    resourceManagerProvider.ResourceManager.GetString(
                        "ManagementGui.Strings",
                        "toollabelStorageInfo.TextTemplate",
                        "fe5b8dc4-daf6-49ce-855c-a033f3bb255b",
                        "{0} of {1} Segment slots free",
                        "Text shown in toolbar on first page to indicate available device space",
                        Math.Max(0, overallSegmentsSections - GetUsedSectionsCount()),
                        overallSegmentsSections
                        );
            }
            else
            {
                labelStorageInfo.Text = "";
            }
        }

        /// <summary>
        /// Counts the slots the pending configuration would use: every row except Deleted ones and
        /// the customized segment. Added rows are counted, even though they are not yet on the
        /// device.
        /// </summary>
        private int GetUsedSectionsCount()
        {
            int sum = 0;
            foreach (ListSegment segment in segments)
            {
                // The customized segment is excluded by Uuid, matching the IsFixed rule in
                // CreateListSegmentFromDatabase. Example: customized, A, B Deleted and C Added
                // count 2.
                if (segment.Uuid != Fdh1Const.CustomizedSegmentUuid &&
                    segment.Status != ListSegmentStatus.Deleted)
                {
                    sum++;
                }
            }
            return sum;
        }

        #region Component Designer generated code

        /// <summary>
        /// Releases the designer components. The observers are released separately through the gui
        /// manager's Release event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The wizard fills the content panel, and the first page holds the
        /// device segment section (toolbar, grid, storage label) beside the database tree, split by
        /// a collapsible splitter. The grid accepts drops and sends both DragEnter and DragOver to
        /// one handler. The first page's Next action and the sync page are bound to the download
        /// data paths, and the check and sync pages send a connection break to the last page.
        /// </summary>
        private void InitializeComponent()
        {
            wizardDownload = new Wizard();
            wizardpageSegmentManagement = new DefaultWizardPage();
            sectionDeviceSegments = new GroupingSection();
            panelGridDeviceSegments = new AdvancedPanel();
            gridDeviceSegments = new ExtendedGridControl();
            columnTag = new ExtendedColumn();
            columnPath = new ExtendedColumn();
            columnStatus = new ExtendedColumn();
            columnActions = new ExtendedColumn();
            dataRowTemplate1 = new ExtendedDataRow();
            celldataRowTemplate1column2 = new ExtendedDataCell();
            celldataRowTemplate1column3 = new ExtendedDataCell();
            celldataRowTemplate1column4 = new ExtendedDataCell();
            celldataRowTemplate1column11 = new ExtendedDataCell();
            groupByRow1 = new GroupByRow();
            columnManagerRow1 = new ColumnManagerRow();
            cellcolumnManagerRow1column2 = new ColumnManagerCell();
            cellcolumnManagerRow1column3 = new ColumnManagerCell();
            cellcolumnManagerRow1column4 = new ColumnManagerCell();
            cellcolumnManagerRow1column11 = new ColumnManagerCell();
            toolstripSegmentActions = new ToolStrip();
            toolbuttonClearAllSegments = new ToolStripButton();
            toolbuttonClearUnknownSegments = new ToolStripButton();
            splitterDatabase = new CollapsibleSplitter();
            sectionDatabase = new GroupingSection();
            treeviewDatabase = new Briririx.Fdh1.Shared.Controls.Fdh1Treeview();
            wizardpageSegmentCheck = new DefaultWizardPage();
            progressbarSegmentCheck = new AdvancedProgressBar();
            wizardpageDeviceSync = new ProgressWizardPage();
            wizardpageFinal = new DefaultWizardPage();
            labelWizardSummary = new AdvancedLabel();
            pictureboxWizardResult = new AdvancedPictureBox();
            labelStorageInfo = new AdvancedLabel();
            panelContent.SuspendLayout();
            wizardDownload.SuspendLayout();
            wizardpageSegmentManagement.PanelContent.SuspendLayout();
            wizardpageSegmentManagement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(sectionDeviceSegments)).BeginInit();
            sectionDeviceSegments.SuspendLayout();
            panelGridDeviceSegments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridDeviceSegments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).BeginInit();
            toolstripSegmentActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(sectionDatabase)).BeginInit();
            sectionDatabase.SuspendLayout();
            wizardpageSegmentCheck.PanelContent.SuspendLayout();
            wizardpageSegmentCheck.SuspendLayout();
            wizardpageDeviceSync.SuspendLayout();
            wizardpageFinal.PanelContent.SuspendLayout();
            wizardpageFinal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureboxWizardResult)).BeginInit();
            SuspendLayout();
            // 
            // guiManager
            // 
            guiManager.ApplicationType_ = ApplicationType.Standard;
            // 
            // codiaTooltip
            // 
            codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            messageArea.Size = new System.Drawing.Size(976, 9);
            // 
            // panelIdentificationArea
            // 
            panelIdentificationArea.Size = new System.Drawing.Size(976, 60);
            // 
            // panelUserToolbar
            // 
            panelUserToolbar.Size = new System.Drawing.Size(887, 25);
            // 
            // panelContent
            // 
            panelContent.Controls.Add(wizardDownload);
            panelContent.Location = new System.Drawing.Point(0, 95);
            panelContent.Size = new System.Drawing.Size(976, 442);
            // 
            // panelActionArea
            // 
            panelActionArea.Location = new System.Drawing.Point(0, 537);
            panelActionArea.Size = new System.Drawing.Size(976, 45);
            panelActionArea.Visible = false;
            // 
            // wizardDownload
            // 
            wizardDownload.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(wizardDownload, true);
            wizardDownload.Name = "wizardDownload";
            wizardDownload.Pages.AddRange(new WizardPage[] {
                wizardpageSegmentManagement,
                wizardpageSegmentCheck,
                wizardpageDeviceSync,
                wizardpageFinal});
            wizardDownload.Size = new System.Drawing.Size(976, 442);
            wizardDownload.TabIndex = 0;
            // 
            // wizardpageSegmentManagement
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(wizardpageSegmentManagement, true);
            wizardpageSegmentManagement.BackAction.Enabled = BooleanSetting.False;
            wizardpageSegmentManagement.Location = new System.Drawing.Point(0, 0);
            wizardpageSegmentManagement.Name = "wizardpageSegmentManagement";
            ((VirtualWizardAction)wizardpageSegmentManagement.NextAction).CommandDataPath = new DataPath("SegmentManagement.DownloadConfiguredSegments");
            // 
            // wizardpageSegmentManagement.PanelContent
            // 
            wizardpageSegmentManagement.PanelContent.Controls.Add(sectionDeviceSegments);
            wizardpageSegmentManagement.PanelContent.Controls.Add(splitterDatabase);
            wizardpageSegmentManagement.PanelContent.Controls.Add(sectionDatabase);
            wizardpageSegmentManagement.Size = new System.Drawing.Size(976, 394);
            wizardpageSegmentManagement.StartVisible = true;
            wizardpageSegmentManagement.TabIndex = 1;
            wizardpageSegmentManagement.PageEnter += new PageSwitchEventHandler(wizardpageSegmentManagement_PageEnter);
            wizardpageSegmentManagement.PageLeave += new PageSwitchEventHandler(wizardpageSegmentManagement_PageLeave);
            wizardpageSegmentManagement.Next += new ExtActionPageSwitchEventHandler(wizardpageSegmentManagement_Next);
            wizardpageSegmentManagement.Cancel += new ExtActionPageSwitchEventHandler(wizardpageSegmentManagement_Cancel);
            // 
            // sectionDeviceSegments
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(sectionDeviceSegments, true);
            sectionDeviceSegments.Controls.Add(panelGridDeviceSegments);
            sectionDeviceSegments.Controls.Add(labelStorageInfo);
            sectionDeviceSegments.Controls.Add(toolstripSegmentActions);
            sectionDeviceSegments.Dock = DockStyle.Fill;
            sectionDeviceSegments.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            sectionDeviceSegments.Location = new System.Drawing.Point(4, 4);
            sectionDeviceSegments.Margin = new Padding(4);
            sectionDeviceSegments.Name = "sectionDeviceSegments";
            sectionDeviceSegments.PaddingInner = new Padding(8);
            sectionDeviceSegments.Size = new System.Drawing.Size(600, 330);
            sectionDeviceSegments.TabIndex = 0;
            // 
            // panelGridDeviceSegments
            // 
            panelGridDeviceSegments.BorderStyle = BorderStyle.Fixed3D;
            panelGridDeviceSegments.Controls.Add(gridDeviceSegments);
            panelGridDeviceSegments.Dock = DockStyle.Fill;
            panelGridDeviceSegments.Location = new System.Drawing.Point(8, 35);
            panelGridDeviceSegments.Name = "panelGridDeviceSegments";
            panelGridDeviceSegments.Size = new System.Drawing.Size(584, 266);
            panelGridDeviceSegments.TabIndex = 12;
            // 
            // gridDeviceSegments
            // 
            codiaTooltip.SetAdvancedTooltipClientDetected(gridDeviceSegments, true);
            gridDeviceSegments.AllowDrop = true;
            gridDeviceSegments.BorderStyle = BorderStyle.None;
            gridDeviceSegments.Columns.Add(columnTag);
            gridDeviceSegments.Columns.Add(columnPath);
            gridDeviceSegments.Columns.Add(columnStatus);
            gridDeviceSegments.Columns.Add(columnActions);
            gridDeviceSegments.DataRowTemplate = dataRowTemplate1;
            gridDeviceSegments.Dock = DockStyle.Fill;
            gridDeviceSegments.FixedColumnSplitter.Visible = false;
            gridDeviceSegments.FixedHeaderRows.Add(groupByRow1);
            gridDeviceSegments.FixedHeaderRows.Add(columnManagerRow1);
            gridDeviceSegments.Location = new System.Drawing.Point(0, 0);
            gridDeviceSegments.Name = "gridDeviceSegments";
            gridDeviceSegments.RowSelectorPane.Visible = false;
            gridDeviceSegments.SelectionMode = System.Windows.Forms.SelectionMode.None;
            gridDeviceSegments.SingleClickEdit = true;
            gridDeviceSegments.Size = new System.Drawing.Size(582, 264);
            gridDeviceSegments.TabIndex = 0;
            gridDeviceSegments.DragDrop += new DragEventHandler(gridDeviceSegments_DragDrop);
            gridDeviceSegments.DragEnter += new DragEventHandler(gridDeviceSegments_DragOver);
            gridDeviceSegments.DragOver += new DragEventHandler(gridDeviceSegments_DragOver);
            // 
            // columnTag
            // 
            columnTag.CanBeCurrent = false;
            columnTag.CellEditorManager = null;
            columnTag.ReadOnly = true;
            columnTag.Title = "-";
            columnTag.VisibleIndex = 0;
            columnTag.Width = 200;
            columnTag.Initialize("Tag", typeof(string));
            // 
            // columnPath
            // 
            columnPath.CanBeCurrent = false;
            columnPath.CellEditorManager = null;
            columnPath.ReadOnly = true;
            columnPath.Title = "-";
            columnPath.VisibleIndex = 1;
            columnPath.Width = 250;
            columnPath.Initialize("Path", typeof(string));
            // 
            // columnStatus
            // 
            columnStatus.CanBeCurrent = false;
            columnStatus.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            columnStatus.ReadOnly = true;
            columnStatus.Title = "-";
            columnStatus.VisibleIndex = 2;
            columnStatus.Width = 50;
            columnStatus.Initialize("Status", typeof(System.Drawing.Image));
            // 
            // columnActions
            // 
            columnActions.CanBeCurrent = true;
            columnActions.CanBeSorted = false;
            columnActions.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            columnActions.Title = "-";
            columnActions.VisibleIndex = 3;
            columnActions.Width = 50;
            columnActions.Initialize("Actions", typeof(string));
            // 
            // dataRowTemplate1
            // 
            dataRowTemplate1.Cells.Add(celldataRowTemplate1column2);
            dataRowTemplate1.Cells.Add(celldataRowTemplate1column3);
            dataRowTemplate1.Cells.Add(celldataRowTemplate1column4);
            dataRowTemplate1.Cells.Add(celldataRowTemplate1column11);
            dataRowTemplate1.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            celldataRowTemplate1column2.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            celldataRowTemplate1column2.WordWrap = false;
            celldataRowTemplate1column2.Initialize("Tag");
            celldataRowTemplate1column3.Trimming = System.Drawing.StringTrimming.EllipsisPath;
            celldataRowTemplate1column3.WordWrap = false;
            celldataRowTemplate1column3.Initialize("Path");
            celldataRowTemplate1column4.Initialize("Status");
            celldataRowTemplate1column11.Initialize("Actions");
            // 
            // groupByRow1
            // 
            groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            columnManagerRow1.Cells.Add(cellcolumnManagerRow1column2);
            columnManagerRow1.Cells.Add(cellcolumnManagerRow1column3);
            columnManagerRow1.Cells.Add(cellcolumnManagerRow1column4);
            columnManagerRow1.Cells.Add(cellcolumnManagerRow1column11);
            cellcolumnManagerRow1column2.Initialize("Tag");
            cellcolumnManagerRow1column3.Initialize("Path");
            cellcolumnManagerRow1column4.Initialize("Status");
            cellcolumnManagerRow1column11.Initialize("Actions");
            // 
            // toolstripSegmentActions
            // 
            toolstripSegmentActions.Items.AddRange(new ToolStripItem[] {
                toolbuttonClearAllSegments,
                toolbuttonClearUnknownSegments});
            toolstripSegmentActions.Location = new System.Drawing.Point(8, 10);
            toolstripSegmentActions.Name = "toolstripSegmentActions";
            toolstripSegmentActions.Size = new System.Drawing.Size(584, 25);
            toolstripSegmentActions.TabIndex = 13;
            // 
            // toolbuttonClearAllSegments
            // 
            toolbuttonClearAllSegments.Name = "toolbuttonClearAllSegments";
            toolbuttonClearAllSegments.Size = new System.Drawing.Size(23, 22);
            toolbuttonClearAllSegments.Click += new EventHandler(toolbuttonClearAllSegments_Click);
            // 
            // toolbuttonClearUnknownSegments
            // 
            toolbuttonClearUnknownSegments.Name = "toolbuttonClearUnknownSegments";
            toolbuttonClearUnknownSegments.Size = new System.Drawing.Size(23, 22);
            toolbuttonClearUnknownSegments.Click += new EventHandler(toolbuttonClearUnknownSegments_Click);
            // 
            // splitterDatabase
            // 
            splitterDatabase.Anchor = AnchorStyles.None;
            splitterDatabase.BackgroundStyle = CollapsibleSplitterBackground.Transparent;
            splitterDatabase.Dock = DockStyle.Right;
            splitterDatabase.Location = new System.Drawing.Point(608, 0);
            splitterDatabase.Name = "splitterDatabase";
            splitterDatabase.Size = new System.Drawing.Size(5, 338);
            splitterDatabase.TabIndex = 1;
            splitterDatabase.TabStop = false;
            // 
            // sectionDatabase
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(sectionDatabase, true);
            sectionDatabase.Controls.Add(treeviewDatabase);
            sectionDatabase.Dock = DockStyle.Right;
            sectionDatabase.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            sectionDatabase.Location = new System.Drawing.Point(617, 4);
            sectionDatabase.Margin = new Padding(4);
            sectionDatabase.Name = "sectionDatabase";
            sectionDatabase.PaddingInner = new Padding(8);
            sectionDatabase.Size = new System.Drawing.Size(355, 330);
            sectionDatabase.TabIndex = 2;
            // 
            // treeviewDatabase
            // 
            treeviewDatabase.AllowDrop = false;
            treeviewDatabase.Dock = DockStyle.Fill;
            treeviewDatabase.Location = new System.Drawing.Point(8, 10);
            guiManager.SetManagedByGuiFramework(treeviewDatabase, true);
            treeviewDatabase.Name = "treeviewDatabase";
            treeviewDatabase.Size = new System.Drawing.Size(339, 312);
            treeviewDatabase.TabIndex = 0;
            treeviewDatabase.ItemDrag += new ItemDragEventHandler(treeviewDatabase_ItemDrag);
            treeviewDatabase.Click += new EventHandler(treeviewDatabase_Click);
            treeviewDatabase.DoubleClick += new EventHandler(treeviewDatabase_DoubleClick);
            // 
            // wizardpageSegmentCheck
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(wizardpageSegmentCheck, true);
            wizardpageSegmentCheck.BackAction.Enabled = BooleanSetting.False;
            wizardpageSegmentCheck.ConnectionBreakAction.SwitchTo = PageSelection.Last;
            wizardpageSegmentCheck.Location = new System.Drawing.Point(0, 0);
            wizardpageSegmentCheck.Name = "wizardpageSegmentCheck";
            wizardpageSegmentCheck.NextAction.Enabled = BooleanSetting.False;
            // 
            // wizardpageSegmentCheck.PanelContent
            // 
            wizardpageSegmentCheck.PanelContent.Controls.Add(progressbarSegmentCheck);
            wizardpageSegmentCheck.PanelContent.Padding = new Padding(16);
            wizardpageSegmentCheck.Size = new System.Drawing.Size(976, 480);
            wizardpageSegmentCheck.TabIndex = 7;
            wizardpageSegmentCheck.PageEnter += new PageSwitchEventHandler(wizardpageSegmentCheck_PageEnter);
            wizardpageSegmentCheck.PageLeave += new PageSwitchEventHandler(wizardpageSegmentCheck_PageLeave);
            wizardpageSegmentCheck.Cancel += new ExtActionPageSwitchEventHandler(wizardpageSegmentCheck_Cancel);
            wizardpageSegmentCheck.ConnectionBreak += new ExtActionPageSwitchEventHandler(wizardpageSegmentCheck_ConnectionBreak);
            // 
            // progressbarSegmentCheck
            // 
            progressbarSegmentCheck.Dock = DockStyle.Top;
            progressbarSegmentCheck.Location = new System.Drawing.Point(16, 16);
            progressbarSegmentCheck.Name = "progressbarSegmentCheck";
            progressbarSegmentCheck.ProgressBarType = ProgressBarType.Marquee;
            progressbarSegmentCheck.Size = new System.Drawing.Size(944, 20);
            progressbarSegmentCheck.TabIndex = 0;
            // 
            // wizardpageDeviceSync
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(wizardpageDeviceSync, true);
            wizardpageDeviceSync.BackAction.Enabled = BooleanSetting.False;
            wizardpageDeviceSync.CancelAction.Enabled = BooleanSetting.False;
            wizardpageDeviceSync.ConnectionBreakAction.SwitchTo = PageSelection.Last;
            wizardpageDeviceSync.DataPath = new DataPath("SegmentManagement.DownloadConfiguredSegmentsStatus");
            wizardpageDeviceSync.DataPathValid = true;
            wizardpageDeviceSync.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(wizardpageDeviceSync, true);
            wizardpageDeviceSync.Name = "wizardpageDeviceSync";
            wizardpageDeviceSync.NextAction.Enabled = BooleanSetting.False;
            wizardpageDeviceSync.Size = new System.Drawing.Size(976, 480);
            wizardpageDeviceSync.StartCommandDataPath = new DataPath("^.DownloadConfiguredSegments");
            wizardpageDeviceSync.TabIndex = 3;
            wizardpageDeviceSync.Next += new ExtActionPageSwitchEventHandler(wizardpageDeviceSync_Next);
            wizardpageDeviceSync.ConnectionBreak += new ExtActionPageSwitchEventHandler(wizardpageDeviceSync_ConnectionBreak);
            // 
            // wizardpageFinal
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(wizardpageFinal, true);
            wizardpageFinal.BackAction.Enabled = BooleanSetting.False;
            wizardpageFinal.CloseVisible = true;
            wizardpageFinal.Location = new System.Drawing.Point(0, 0);
            wizardpageFinal.Name = "wizardpageFinal";
            // 
            // wizardpageFinal.PanelContent
            // 
            wizardpageFinal.PanelContent.Controls.Add(labelWizardSummary);
            wizardpageFinal.PanelContent.Controls.Add(pictureboxWizardResult);
            wizardpageFinal.PanelContent.Padding = new Padding(16);
            wizardpageFinal.RestartVisible = true;
            wizardpageFinal.Size = new System.Drawing.Size(976, 480);
            wizardpageFinal.TabIndex = 5;
            wizardpageFinal.PageEnter += new PageSwitchEventHandler(wizardpageFinal_PageEnter);
            // 
            // labelWizardSummary
            // 
            codiaTooltip.SetAdvancedTooltipClientDetected(labelWizardSummary, true);
            labelWizardSummary.AutoSize = true;
            labelWizardSummary.AutoSizeDirection = AutoSizeDirection.Vertical;
            labelWizardSummary.Dock = DockStyle.Top;
            labelWizardSummary.Location = new System.Drawing.Point(120, 16);
            labelWizardSummary.Margin = new Padding(104, 0, 0, 0);
            labelWizardSummary.Name = "labelWizardSummary";
            labelWizardSummary.Size = new System.Drawing.Size(14, 3);
            labelWizardSummary.TabIndex = 1;
            // 
            // pictureboxWizardResult
            // 
            pictureboxWizardResult.Location = new System.Drawing.Point(24, 16);
            pictureboxWizardResult.Name = "pictureboxWizardResult";
            pictureboxWizardResult.Size = new System.Drawing.Size(80, 16);
            pictureboxWizardResult.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureboxWizardResult.TabIndex = 0;
            pictureboxWizardResult.TabStop = false;
            // 
            // labelStorageInfo
            // 
            codiaTooltip.SetAdvancedTooltipClientDetected(labelStorageInfo, true);
            labelStorageInfo.AutoSize = true;
            labelStorageInfo.AutoSizeDirection = AutoSizeDirection.Vertical;
            labelStorageInfo.Dock = DockStyle.Bottom;
            labelStorageInfo.KeepOneLineOnAutoSize = true;
            labelStorageInfo.Location = new System.Drawing.Point(8, 309);
            labelStorageInfo.Margin = new Padding(0, 8, 0, 0);
            labelStorageInfo.Name = "labelStorageInfo";
            labelStorageInfo.Padding = new Padding(0);
            labelStorageInfo.Size = new System.Drawing.Size(584, 13);
            labelStorageInfo.TabIndex = 14;
            // 
            // ManagementGui
            // 
            Name = "ManagementGui";
            Size = new System.Drawing.Size(976, 605);
            panelContent.ResumeLayout(false);
            wizardDownload.ResumeLayout(false);
            wizardpageSegmentManagement.PanelContent.ResumeLayout(false);
            wizardpageSegmentManagement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(sectionDeviceSegments)).EndInit();
            sectionDeviceSegments.ResumeLayout(false);
            sectionDeviceSegments.PerformLayout();
            panelGridDeviceSegments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridDeviceSegments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).EndInit();
            toolstripSegmentActions.ResumeLayout(false);
            toolstripSegmentActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(sectionDatabase)).EndInit();
            sectionDatabase.ResumeLayout(false);
            wizardpageSegmentCheck.PanelContent.ResumeLayout(false);
            wizardpageSegmentCheck.ResumeLayout(false);
            wizardpageDeviceSync.ResumeLayout(false);
            wizardpageFinal.PanelContent.ResumeLayout(false);
            wizardpageFinal.PanelContent.PerformLayout();
            wizardpageFinal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureboxWizardResult)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

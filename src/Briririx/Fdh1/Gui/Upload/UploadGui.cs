/*
 * Drives a four-page wizard that lists the recordings held in the connected device, lets the user
 * mark each one for upload, deletion or no action and pick a target segment, and then stores the
 * uploaded content as documents in the database. An observer subscribed to the upload directory
 * and the premium flag rebuilds the in-memory deviceData list and the grid. Grid button clicks
 * change an item's Status and call UpdateGridRow to restyle that row. When the first page's Next
 * fires, record ids go to the upload and delete progress pages as command arguments. After a
 * successful upload, ProcessUploadedData matches the returned entries back to deviceData by record
 * id, patches snapshot content, and writes documents and base snapshots. Result messages collect
 * in finishedMessages and isSuccessful; both are reset on entering the first page and shown on the
 * final page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Xceed.Grid;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using Briririx.Services;
using Briririx.Services.CommonLibrary;
using Briririx.Services.Snapshot;
using Briririx.Fdh1.Shared.Controls;
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Interfaces;
using Briririx.DataTypes.Fdh1;
using static Briririx.DataTypes.MeasurePositionEnumList;
using Briririx.DataTypes.Snapshot.DataStore;

namespace Briririx.Fdh1.Gui.Upload
{
    /// <summary>
    /// Wizard form that implements IHostFormCallbacksClient so the host can inject the database,
    /// document manager and segment dialog. Every database call in this class goes through
    /// hostFormCallbacks, so RegisterIHostFormCallbacks must be called before any data arrives or
    /// any grid row is built.
    /// </summary>
    public class UploadGui : BaseForm, IHostFormCallbacksClient
    {
        #region constants

        /// <summary>
        /// Client references passed to AddSubscription; deviceDataObserver_Update compares
        /// update.ClientReference with these to tell the device list from the premium flag.
        /// </summary>
        private enum SubscriptionId
        {
            DeviceData,
            IsPremium
        }

        /// <summary>
        /// Per-row user choice. Upload and Deleted decide which record ids
        /// wizardpageDeviceData_Next sends to the progress pages; None sends the record to neither
        /// page, so it stays in the device.
        /// </summary>
        private enum DeviceDataStatus
        {
            None,    // no action
            Upload,  // check button "upload" is checked
            Deleted  // check button "delete" is checked
        }

        #endregion
        #region fields

        /// <summary>
        /// Set once by RegisterIHostFormCallbacks and dereferenced without a null check in
        /// UpdateGrid, the observer handler, segment selection and ProcessUploadedData.
        /// </summary>
        private IHostFormCallbacks hostFormCallbacks;    // interface for communication with host form

        /// <summary>
        /// Watches both data paths; it is enabled only while the first wizard page is shown, so
        /// updates stop once upload or delete has started.
        /// </summary>
        private readonly Observer deviceDataObserver;
        /// <summary>
        /// Current device directory as converted items. It is rebuilt on every directory update and
        /// is not cleared when the first page is left, because ProcessUploadedData later resolves
        /// uploaded entries against it by record id.
        /// </summary>
        private readonly List<DeviceDataListItem> deviceData = new List<DeviceDataListItem>();
        /// <summary>
        /// Lines for the final page summary: one per uploaded document, plus any cancel,
        /// connection-break or command-failure text. Joined with newlines in
        /// wizardpageFinal_PageEnter.
        /// </summary>
        private readonly List<string> finishedMessages = new List<string>();

        /// <summary>
        /// Latest value of the IsPremium subscription. While false, history recordings get no
        /// upload button and are left at status None.
        /// </summary>
        private bool isPremium;
        /// <summary>
        /// Overall outcome shown on the final page. Set true on entering the first page and set
        /// false by any cancel, connection break or failed command, so a single failure turns the
        /// whole summary into an error.
        /// </summary>
        private bool isSuccessful;

        #endregion
        #region ctor

        /// <summary>
        /// Builds the designer controls, hides the form chrome not used by the wizard, and prepares
        /// the observer and grid columns. No subscription is active yet: the observer is registered
        /// only when guiManager raises Initialized, and enabled only on entering the first page.
        /// </summary>
        public UploadGui()
        {
            InitializeComponent();

            //
            // MESSAGE AREA
            //
            messageArea.BlendColor = System.Drawing.Color.White;

            //
            // IDENTIFICATION AREA
            //
            IdentificationAreaAvailable = false;

            //
            // TOOLBAR
            //
            ToolbarsVisible = false;

            //
            // STATUS BAR
            //
            StatusBarVisible = false;

            //
            // Handling of initilization and release of GuiManager
            // Initialization and release is processed in method guiManager_Initilized
            // Method always is called in CBI thread and needed for subscription/unsubscription of data accesses!
            //
            guiManager.Initialized += new System.EventHandler(guiManager_Initialized);
            // Release is where the observer lets go of its subscriptions. It is paired with
            // Initialized above, which adds the observer to dataAccessManager.
            guiManager.Release += new System.EventHandler(guiManager_Release);

            //
            // Create and initialize observer for device data.
            // Observer is not enabled initially, enabling is done when entering the device data page
            //
            deviceDataObserver = new Observer(this);
            // Kept disabled until wizardpageDeviceData_PageEnter, so the observer subscribes
            // nothing before the user sees the list.
            deviceDataObserver.Enabled = false;
            // The device's upload directory. Each update delivers the complete list as a
            // GenericListValue of Fdh1UploadDirectoryItem.
            deviceDataObserver.AddSubscription((int) SubscriptionId.DeviceData, new DataPath("Upload.FramData"));
            // Premium flag delivered as a BooleanValue; it gates whether history recordings can be
            // uploaded.
            deviceDataObserver.AddSubscription((int) SubscriptionId.IsPremium, new DataPath("IsPremium"));
            deviceDataObserver.Update += deviceDataObserver_Update;

            // The path column takes up the remaining grid width, sized by character count, because
            // segment paths vary in length.
            gridDeviceData.AutoSizeColumn = columnDatabasePath;
            gridDeviceData.AutoSizeColumnMode = ColumnAutoSizeMode.AutoSizeByCharacters;

            // The select-segment, upload and delete columns hold ButtonCellData values instead of
            // plain strings; the designer initialized them as String columns.
            columnSelectSegmentCommand.SetDataType(typeof(ButtonCellData));
            columnActionUpload.SetDataType(typeof(ButtonCellData));
            columnActionDelete.SetDataType(typeof(ButtonCellData));
            
            // Rows grow to fit their full content, so long segment paths or the strikeout text
            // still show completely.
            dataRowTemplate1.AutoHeightMode = AutoHeightMode.AllContent;
        }

        #endregion
        #region implement IHostFormCallbacks

        /// <summary>
        /// Stores the host interface used for database access, file type descriptions and the
        /// segment selection dialog.
        /// </summary>
        public void RegisterIHostFormCallbacks(IHostFormCallbacks hostFormCallbacks)
        {
            this.hostFormCallbacks = hostFormCallbacks;
        }

        #endregion
        #region run time methods

        /// <summary>
        /// Applies localized titles once the resource manager is available. The three button
        /// columns get empty titles because their cells carry their own images and tooltips.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);

            IResourceManager rm = resourceManagerProvider.ResourceManager;

            columnRecordId.Title = rm.GetString("UploadGui.Strings", "DataTable.ColumnRecordId.Title", "574a63e8-a778-4bdd-b38a-4050dd77b559", "Record ID", ".");
            columnType.Title = rm.GetString("UploadGui.Strings", "DataTable.ColumnType.Title", "a4a77534-e665-4ef8-b28a-a53bb2e886ef", "Record Type", ".");
            columnDatabasePath.Title = rm.GetString("UploadGui.Strings", "DataTable.ColumnDatabasePath.Title", "51d057a8-c355-468a-981a-04e4653e4c40", "Upload to", ".");
            columnSelectSegmentCommand.Title = "";
            columnActionUpload.Title = "";
            columnActionDelete.Title = "";
            rowNoDataAvailable.Text = rm.GetString("UploadGui.Strings", "DataTable.Empty.HintText", "509dc978-9473-4601-a183-02a54e31d7f7", "No data to upload available", "Text shown in grid if no data to upload is available in device (grid is empty)");

            wizardpageDeviceData.StepTitle = rm.GetString("UploadGui.Strings", "Wizard.StartPage.Title", "eb186c0d-ef2b-4a94-8f1f-81bee0246471", "Upload recordings", "Upload wizard start page title");
            wizardpageDeviceData.StepDescription = rm.GetString("UploadGui.Strings", "Wizard.StartPage.Description", "d851a830-d3ce-4b05-96b7-0d0a8e8368f4", "Press next to upload recordings", "Upload wizard start page description");
            wizardpageUploadData.StepTitle = rm.GetString("UploadGui.Strings", "Wizard.UploadProgressPage.Title", "b6333b4e-d3d5-463a-bb6e-36f187fca00c", "Uploading recordings", "Upload wizard upload progress page title");
            wizardpageUploadData.StepDescription = rm.GetString("UploadGui.Strings", "Wizard.UploadProgressPage.Description", "dfd46fe1-93d8-4acb-8446-ce70215f331c", "Uploading recordings in progress", "Upload wizard upload progress page description");
            wizardpageDeleteData.StepTitle = rm.GetString("UploadGui.Strings", "Wizard.DeleteProgressPage.Title", "7d939f8f-be27-4159-9e0c-bcefcf1d86a7", "Deleting recordings", "Upload wizard deletion progress page title");
            wizardpageDeleteData.StepDescription = rm.GetString("UploadGui.Strings", "Wizard.DeleteProgressPage.Description", "515f4011-00eb-4c28-9c32-10ec4570f955", "Deleting recordings in progress", "Upload wizard deletion progress page description");
            wizardpageFinal.StepTitle = rm.GetString("UploadGui.Strings", "Wizard.FinalPage.Title", "666b3cf1-36f3-4fd3-979b-d01d12cd41e0", "Summary", "Upload wizard finish page title");
            wizardpageFinal.StepDescription = rm.GetString("UploadGui.Strings", "Wizard.FinalPage.Description", "3fe235b9-f42e-45c3-ba0e-149deacecae0", "Finished uploading recordings", "Upload wizard finish page description");
        }

        /// <summary>
        /// Synchronizes the grid rows with deviceData, matching rows to items by RecordId. Items
        /// with no matching row get a new row with its buttons; every item's row is then refreshed
        /// through UpdateGridRow; rows whose item is gone are removed. Example: rows for records 3
        /// and 5, items 5 and 7. Row 5 is reused, row 7 is created, and row 3 is left in validRows
        /// and removed. Everything runs between BeginInit and EndInit, so the grid redraws once.
        /// </summary>
        private void UpdateGrid()
        {
            gridDeviceData.BeginInit();

            //
            // Create list of row which are currently in grid
            //
            List<DataRow> validRows = new List<DataRow>();
            // Snapshot of the existing rows; each matched or new row is taken out below, so what
            // remains afterwards are the outdated rows.
            foreach (DataRow row in gridDeviceData.DataRows)
            {
                validRows.Add(row);
            }

            //
            // Update grid
            //
            foreach (DeviceDataListItem item in deviceData)
            {
                //
                // Try to find item in currently displayed grid
                //
                DataRow row = null;
                // Linear search over the grid rows by the item's RecordId, read from the row Tag.
                // Rows without a DeviceDataListItem tag never match.
                foreach (DataRow r in gridDeviceData.DataRows)
                {
                    DeviceDataListItem itm = r.Tag as DeviceDataListItem;
                    if ((itm != null) && (itm.RecordId == item.RecordId))
                    {
                        row = r;
                        break;
                    }
                }

                //
                // If item was found: update item
                // Otherwise: Create new data row
                //
                if (row == null)
                {
                    // New row: the Tag links the row back to its item, and every click handler and
                    // UpdateGridRow read the item through the Tag.
                    row = gridDeviceData.DataRows.AddNew();
                    row.Tag = item;
                    row.Cells[columnRecordId.Index].Value = item.RecordId;
                    // The displayed type is the document manager's description for the mapped
                    // document type, not the raw section type.
                    row.Cells[columnType.Index].Value = hostFormCallbacks.DocumentManager.GetFileTypeInfo(item.DocumentType).Description;

                    // The path cell has no right border and the select-segment cell borrows the
                    // path cell's back colour, so both read as one field with a button at its end.
                    ExtendedDataCell cell = row.Cells[columnDatabasePath.Index] as ExtendedDataCell;
                    cell.RightBorder = 0;
                    cell = row.Cells[columnSelectSegmentCommand.Index] as ExtendedDataCell;
                    cell.BackColorMasterCell = row.Cells[columnDatabasePath.Index];
                    cell.RightBorder = 10;
                    // From here on, cell refers to the upload column's cell, which gets either an
                    // empty adapter or the upload button.
                    cell = row.Cells[columnActionUpload.Index] as ExtendedDataCell;
                    cell.RightBorder = 0;

                    // Without premium, a history recording gets no upload button and is forced to
                    // status None. UpdateGridRow later skips the upload cell because its adapter
                    // is an EmptyCellAdapter. This check runs only when a row is created.
                    if ((item.DocumentType == SqlDatabaseDef.Documents.Type_Values.HistoryRecording) && !isPremium)
                    {
                        item.Status = DeviceDataStatus.None;
                        cell.CellAdapter = new EmptyCellAdapter();
                    }

                    else
                    {
                        // New rows start with the upload button checked, which matches the Upload
                        // status every item gets in deviceDataObserver_Update.
                        cell.CellAdapter = new ButtonCellAdapter(true, gridDeviceData_ActionUploadClicked, false);

                        ButtonCellData uploadButtonData = new ButtonCellData();
                        uploadButtonData.Image = resourceManagerProvider.ResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "Upload.UploadData", "8f30558a-a9b3-4629-bf5c-e6dadb5cb8fc");
                        uploadButtonData.Tooltip = resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "DataTable.UploadCheckButton.Tooltip", "2a22b8fe-613b-4e69-9885-8171de548db2", "Mark item to be uploaded (item is automatically deleted from device after upload).", ".");
                        uploadButtonData.Checked = true;
                        row.Cells[columnActionUpload.Index].Value = uploadButtonData;
                    }

                    // Every row gets a delete button, unchecked at first, including history
                    // recordings without premium.
                    cell = row.Cells[columnActionDelete.Index] as ExtendedDataCell;
                    cell.CellAdapter = new ButtonCellAdapter(true, gridDeviceData_ActionDeleteClicked, false);

                    ButtonCellData deleteButtonData = new ButtonCellData();
                    deleteButtonData.Image = resourceManagerProvider.ResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "Upload.DeleteData", "a34226ea-40bb-4c2e-aaa1-3e7f7a8ca9e0");
                    deleteButtonData.Tooltip = resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "DataTable.DeleteCheckButton.Tooltip", "6e6937f4-4643-4070-a98f-504888f46f9c", "Mark item to be deleted from device (no upload).", ".");
                    deleteButtonData.Checked = false;
                    row.Cells[columnActionDelete.Index].Value = deleteButtonData;
                }

                //
                // Make sure row state is up to date...
                //
                UpdateGridRow(row);

                //
                // Remove row from valid list -> needed for deletion of outdated rows afterwards
                //
                validRows.Remove(row);
            }

            //
            // Delete rows which are not valid anymore
            //
            foreach (DataRow row in validRows)
            {
                row.Remove();
            }

            //
            // Update "no data" label state
            //
            rowNoDataAvailable.Visible = (gridDeviceData.DataRows.Count == 0);
            // Next is enabled only when at least one row exists, so the upload command is never
            // started for an empty directory.
            wizardpageDeviceData.NextAction.Enabled = (gridDeviceData.DataRows.Count == 0) ? BooleanSetting.False : BooleanSetting.True;

            //
            // Grid data update finished.
            // for performance reasons, update only once - after complete data is up to date
            // Also starts data processing
            //
            gridDeviceData.EndInit();
        }

        /// <summary>
        /// Brings one row's font, path text, select-segment button and both action buttons in line
        /// with its item's Status. It is called after row creation and after every click that
        /// changes Status or TargetSegment. It opens an edit only if none is open and always ends
        /// with EndEdit. The DbC.Assert requires the row Tag to hold a DeviceDataListItem.
        /// </summary>
        private void UpdateGridRow(DataRow row)
        {
            //
            // Prepare row for editing
            //
            if (row.IsBeingEdited == false)
            {
                row.BeginEdit();
            }

            //
            // Update data
            //
            DeviceDataListItem item = row.Tag as DeviceDataListItem;
            // A row without a DeviceDataListItem tag violates the Tag invariant set in UpdateGrid.
            DbC.Assert(this, item != null, "Row has no data assigned!");

            // cell font - strikeout if row is "deleted"
            if (item.Status == DeviceDataStatus.Deleted)
                row.Font = new System.Drawing.Font(row.Font, FontStyle.Strikeout);
            else
                row.ResetFont();

            // cell 3
            if (item.Status == DeviceDataStatus.Deleted)
                row.Cells[columnDatabasePath.Index].Value = resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "DataTable.CellDatabasePath.ItemDeleted.Text", "29e158e0-fbb6-4fb6-a4ee-ced1f9935f33", "- (No Upload, Delete item in device)", "Text shown in Database Path cell when item state is deleted");
            else if (item.Status == DeviceDataStatus.None)
            {
                // Status None has two texts: history recordings without premium explain why they
                // cannot be uploaded, and every other item says it simply stays in the device.
                if ((item.DocumentType == SqlDatabaseDef.Documents.Type_Values.HistoryRecording) && !isPremium)
                    row.Cells[columnDatabasePath.Index].Value = resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "DataTable.CellDatabasePath.ItemHistoryRecording.NotPremium.Text", "ab2fda8d-bfb5-4ddf-a08c-b7eb0700ea5e", "- (No Upload, Premium version required for upload)", "Text shown in Database Path cell when a history recording is on device and we are not the premium version");
                else
                    row.Cells[columnDatabasePath.Index].Value = resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "DataTable.CellDatabasePath.ItemNoAction.Text", "3400d45c-bc7d-40ab-b86b-4943df62ccba", "- (No Upload, Keep item in device)", "Text shown in Database Path cell when item state is 'no action'");
            }
            else if (item.Status == DeviceDataStatus.Upload)
            {
                // For Upload the cell shows the target segment's path joined with backslashes;
                // GetPath receives true as its second argument.
                Cell cell = row.Cells[columnDatabasePath.Index];
                cell.Value = item.TargetSegment.GetPath('\\', true);
            }


            // cell 4
            ExtendedDataCell extCell = row.Cells[columnSelectSegmentCommand.Index] as ExtendedDataCell;
            // The "..." select-segment button is attached only while the item is marked for
            // upload, and only if the cell has no value yet, so repeated refreshes do not rebuild
            // it.
            if (item.Status == DeviceDataStatus.Upload)
            {
                if (extCell.Value == null)
                {
                    extCell.CellAdapter = new ButtonCellAdapter(gridDeviceData_SelectSegmentClicked, false);
                    // The cast reads back the cell value after the new ButtonCellAdapter is
                    // assigned. The text and tooltip are then written onto that ButtonCellData and
                    // stored back into the cell.
                    ButtonCellData buttonData = (ButtonCellData)extCell.Value;
                    buttonData.Text = "...";
                    buttonData.Tooltip = resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "DataTable.SelectSegmentButton.Tooltip", "c95966dc-693d-4a08-98fa-c31d6218d964", "Select target segment", ".");
                    extCell.Value = buttonData;
                }
            }
            else
            {
                // For None or Deleted the button is replaced by an empty adapter when no adapter
                // is set yet or when a button value is present. Either way the user cannot pick a
                // segment for an item that will not be uploaded.
                if ((extCell.CellAdapter == null) || (extCell.Value != null))
                {
                    extCell.CellAdapter = new EmptyCellAdapter();
                }
            }

            // cell 5
            var uploadCell = row.Cells[columnActionUpload.Index] as ExtendedDataCell;
            // Rows whose upload cell holds an EmptyCellAdapter (history recordings without
            // premium) have no ButtonCellData to sync, so they are skipped.
            bool uploadCellEmpty = uploadCell.CellAdapter is EmptyCellAdapter;
            if (!uploadCellEmpty)
            {
                ButtonCellData uploadButtonData = (ButtonCellData) row.Cells[columnActionUpload.Index].Value;
                bool markedForUpload = (item.Status == DeviceDataStatus.Upload);
                // Checked is changed only when it differs from Status. Example: the delete button
                // is clicked on an Upload row, so Status becomes Deleted and the upload button is
                // unchecked here. The object is assigned back to Value so the change goes through
                // the cell.
                if (uploadButtonData.Checked != markedForUpload)
                {
                    uploadButtonData.Checked = markedForUpload;
                    row.Cells[columnActionUpload.Index].Value = uploadButtonData;
                }
            }

            // cell 6
            ButtonCellData deleteButtonData = (ButtonCellData)row.Cells[columnActionDelete.Index].Value;
            // Same sync for the delete button. Upload and Deleted cannot both be true, so at most
            // one of the two buttons ends up checked.
            bool markedDeleted = (item.Status == DeviceDataStatus.Deleted);
            if (deleteButtonData.Checked != markedDeleted)
            {
                deleteButtonData.Checked = markedDeleted;
                row.Cells[columnActionDelete.Index].Value = deleteButtonData;
            }


            //
            // Row update is complete
            //
            row.EndEdit();
        }

        #endregion
        #region Observers


        /// <summary>
        /// Handles one batch of observer updates. A changed directory rebuilds deviceData from
        /// scratch, resetting every item to Upload, and clears the grid rows. A changed premium
        /// flag only stores the new value. When either changed, UpdateGrid runs once after the
        /// whole batch.
        /// </summary>
        private void deviceDataObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            bool anyChange = false;
            // A batch can hold both subscriptions; anyChange makes sure the grid is redrawn only
            // once for the batch.
            foreach (BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData update in e.Updates)
            {
                if (update.ClientReference == (int)SubscriptionId.DeviceData && update.ValueChanged)
                {
                    // The directory update must be a GenericListValue of Fdh1UploadDirectoryItem;
                    // the assert enforces that before the list is read.
                    GenericListValue<Fdh1UploadDirectoryItem> value = update.Value as GenericListValue<Fdh1UploadDirectoryItem>;
                    DbC.Assert(this, value != null, "Unexpected value type received in update!");

                    // We don't need to distinguish between value added, modified or removed because
                    // we process the complete list of data every time - no partial updates!
                    deviceData.Clear();
                    // The grid rows are cleared together with deviceData, so UpdateGrid creates
                    // every row anew and any earlier user choices are dropped.
                    gridDeviceData.DataRows.Clear();
                    foreach (Fdh1UploadDirectoryItem item in value)
                    {
                        DeviceDataListItem newItem = new DeviceDataListItem();
                        newItem.RecordId = item.EntryId;
                        newItem.Uuid = item.SegmentUuid;
                        // Converts the device section type into a database document type; unknown
                        // section types become External, so the item is still listed.
                        newItem.DocumentType = SectionTypeToDocumentType(item.SectionType);
                        // Every item starts marked for upload.
                        newItem.Status = DeviceDataStatus.Upload;

                        // Looks up the segment named by the device entry in the database.
                        Segment segment = hostFormCallbacks.Database.GetSegment(item.SegmentUuid);
                        if (segment != null)
                        {
                            // A known segment is the default target. It is also remembered as
                            // DatabaseSegment together with its base snapshot revision, which
                            // ProcessUploadedData compares against the uploaded ChangeCounter.
                            newItem.DatabaseSegment = segment;
                            newItem.DatabaseSegmentBaseSnapshotRevision = segment.GetBaseSnapshotRevision();
                            newItem.TargetSegment = segment;
                        }
                        else
                        {
                            // Unknown segment: DatabaseSegment stays null and the target falls
                            // back to the segment at Fdh1Const.UnspecificSegmentUuid.
                            newItem.TargetSegment = hostFormCallbacks.Database.GetSegment(Fdh1Const.UnspecificSegmentUuid);
                        }
                        
                        deviceData.Add(newItem);
                    }
                        
                    // Set even when the list is empty, so the grid still gets cleared and the "no
                    // data" footer shown.
                    anyChange = true;
                }
                else if (update.ClientReference == (int)SubscriptionId.IsPremium && update.ValueChanged)
                {
                    BooleanValue value = update.Value as BooleanValue;
                    DbC.Assert(this, value != null, "Unexpected value type received in update!");
                    
                    // Only the flag is stored here. Existing rows keep their buttons until the
                    // next directory update rebuilds them.
                    this.isPremium = value.Value;
                    anyChange = true;
                }
            }
    
            //
            // Update grid if needed
            //
            if (anyChange)
            {
                // Rows are built after all updates in the batch are applied, so a premium change
                // and a directory change arriving together are both reflected.
                UpdateGrid();
            }
        }

        #endregion
        #region Handling of InitializationAndRelease of GuiManager

        /// <summary>
        /// Raised by guiManager; the observer is registered here, and its subscriptions only become
        /// active once it is also enabled on the first page.
        /// </summary>
        private void guiManager_Initialized(object sender, System.EventArgs e)
        {
            dataAccessManager.AddObserver(deviceDataObserver);
        }

        /// <summary>
        /// Counterpart of guiManager_Initialized; it releases the observer's subscriptions.
        /// </summary>
        private void guiManager_Release(object sender, System.EventArgs e)
        {
            deviceDataObserver.Release();
        }

        #endregion
        #region Grid events

        /// <summary>
        /// Handles the "..." button in a row: asks the host for a segment and makes it the item's
        /// target. When a commissioning report whose database segment is the unspecific one is
        /// moved to a user segment, the user must first choose a measure position. Cancelling that
        /// dialog leaves the target unchanged. Any other destination for such a report resets
        /// MeasurePosition to NotSet.
        /// </summary>
        private void gridDeviceData_SelectSegmentClicked(object sender, System.EventArgs e)
        {
            // which button was clicked?
            Cell cell = sender as Cell;
            // Clicks that cannot be traced to a row with a tagged item are ignored.
            if (cell == null || cell.ParentRow == null)
                return;

            // get data item
            DeviceDataListItem item = cell.ParentRow.Tag as DeviceDataListItem;
            if (item == null)
                return;

            // select segment 
            bool mainStepEnabled = true;
            bool mainStepSelectable = true;
            Segment segment =
                hostFormCallbacks.SelectSegmentFromDialog(mainStepEnabled,
                                                          mainStepSelectable);
            // A null result from the dialog means nothing was chosen, and the item stays
            // unchanged.
            if (segment != null)
            {
                // ask for the measure position when a commissioning report from the unspecific segment
                // is assigned to a user segment
                if (item.DocumentType == SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport &&
                    item.DatabaseSegment != null && item.DatabaseSegment.Uuid ==
                    Fdh1Const.UnspecificSegmentUuid)
                {
                    // Only user segments get a measure position; otherwise the position is cleared
                    // further down.
                    if (Fdh1Const.IsUserSegment(segment.Uuid))
                    {
                        MeasurePositionDialog measurePositionDialog =
                            new MeasurePositionDialog(MeasurePositionEnum.MultipleRow);

                        // The dialog is initialized with null interaction and information managers
                        // and only the resource manager.
                        measurePositionDialog.Initialize((IInteractionManager)null,
                                                         (IInformationManager)null,
                                                         resourceManagerProvider.
                                                             ResourceManager);

                        ModalDialogManager mdMgr =
                            new ModalDialogManager(this, true);

                        mdMgr.ShowCustomDialog(measurePositionDialog, false,
                                               null);

                        // Only OK stores the chosen position; any other result returns before
                        // TargetSegment is touched.
                        if (measurePositionDialog.DialogResult ==
                            DialogResult.OK)
                        {
                            item.MeasurePosition =
                                measurePositionDialog.MeasurePosition;
                        }
                        else
                        {
                            // do not change the assignment mode
                            return;
                        }
                    }
                    else
                    {
                        // The position is cleared so that ProcessUploadedData does not write a
                        // stale position into the snapshot.
                        item.MeasurePosition = MeasurePositionEnum.NotSet;
                    }
                }

                // we can assign the segment now when a valid value is already assigned
                // to the position bits or we have an inappropriate destination like
                // scaling report
                item.TargetSegment = segment;

                // update
                UpdateGridRow(cell.ParentRow as DataRow);
            }
        }

        /// <summary>
        /// Upload button toggle: checked marks the item Upload, unchecked marks it None.
        /// UpdateGridRow then clears the delete button and shows or hides the select-segment button
        /// to match.
        /// </summary>
        private void gridDeviceData_ActionUploadClicked(object sender, System.EventArgs e)
        {
            Cell cell = sender as Cell;
            if ((cell != null) && (cell.ParentRow != null))
            {
                DeviceDataListItem item = cell.ParentRow.Tag as DeviceDataListItem;
                if (item != null)
                {
                    // Checked is read from the cell value after the click, so it already holds the
                    // new state of the toggle.
                    item.Status = ((ButtonCellData)cell.Value).Checked ? DeviceDataStatus.Upload : DeviceDataStatus.None;
                    UpdateGridRow(cell.ParentRow as DataRow);
                }
            }
        }

        /// <summary>
        /// Delete button toggle: checked marks the item Deleted, unchecked returns it to None (not
        /// to Upload). Example: deleting an item and then undoing the delete leaves it at "No
        /// Upload, Keep item in device".
        /// </summary>
        private void gridDeviceData_ActionDeleteClicked(object sender, System.EventArgs e)
        {
            Cell cell = sender as Cell;
            if ((cell != null) && (cell.ParentRow != null))
            {
                DeviceDataListItem item = cell.ParentRow.Tag as DeviceDataListItem;
                if (item != null)
                {
                    item.Status = ((ButtonCellData)cell.Value).Checked ? DeviceDataStatus.Deleted : DeviceDataStatus.None;
                    UpdateGridRow(cell.ParentRow as DataRow);
                }
            }
        }

        #endregion
        #region Wizard event handlers

        /// <summary>
        /// Entering the first page (also after a restart from the final page) starts the
        /// subscriptions and resets the summary state for a new run.
        /// </summary>
        private void wizardpageDeviceData_PageEnter(object sender, PageSwitchEventArgs e)
        {
            // enable observer for device data: observer subscribes data paths when it is enabled
            deviceDataObserver.Enabled = true;

            // initialize message list for final page
            finishedMessages.Clear();

            isSuccessful = true;
        }

        /// <summary>
        /// Stops the subscriptions and empties the grid. deviceData is kept, because
        /// ProcessUploadedData needs it after the upload.
        /// </summary>
        private void wizardpageDeviceData_PageLeave(object sender, PageSwitchEventArgs e)
        {
            // disable observer for device data: observer unsubscribes data paths when it is disabled
            deviceDataObserver.Enabled = false;
            gridDeviceData.DataRows.Clear();
        }

        /// <summary>
        /// Cancelling on the first page marks the run as failed and records the cancel message for
        /// the summary.
        /// </summary>
        private void wizardpageDeviceData_Cancel(object sender, ExtActionPageSwitchEventArgs e)
        {
            // set status / message and go to final page -> process success or no success
            isSuccessful = false;
            finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "StatusMessage.Canceled", "ce27731f-adc1-4ddb-8750-356315cb99a8", "Wizard execution was canceled.", "Status message which is shown at the last wizard page when wizard was canceled by user"));
        }

        /// <summary>
        /// Builds the command arguments for the two progress pages from deviceData. Upload items go
        /// into both lists, because uploaded records are deleted from the device as well; Deleted
        /// items go only into the delete list; None items go into neither. Example: records 4
        /// Upload, 5 Deleted, 6 None give upload {"4"} and delete {"4","5"}.
        /// </summary>
        private void wizardpageDeviceData_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Assign command arguments for the next pages:
            // - data to be uploaded (record ids of the selected recordings)            (upload page)
            // - data to be deleted 
            List<string> dataUpload = new List<string>();
            List<string> dataDelete = new List<string>();

            foreach (DeviceDataListItem item in deviceData)
            {
                if (item.Status == DeviceDataStatus.Upload)
                {
                    // Invariant culture keeps the record ids as plain digits regardless of the
                    // user's locale.
                    dataUpload.Add(item.RecordId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    dataDelete.Add(item.RecordId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                else if (item.Status == DeviceDataStatus.Deleted)
                {
                    dataDelete.Add(item.RecordId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            // The progress pages start their commands with these arguments.
            wizardpageUploadData.CommandArgs = dataUpload.ToArray();
            wizardpageDeleteData.CommandArgs = dataDelete.ToArray();
        }

        /// <summary>
        /// After the upload command finishes, a success result is turned into database documents.
        /// Any other result records the command's localized error, taken from the first result
        /// argument, and jumps straight to the final page, so the delete page is skipped and no
        /// record is deleted.
        /// </summary>
        private void wizardpageUploadData_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            if (wizardpageUploadData.CommandResult == PrireLin.DataTypes.ECommandState.CommandSuccessfulFinished)
            {
                ProcessUploadedData(wizardpageUploadData.CommandResultArgs);
            }
            else
            {
                // set status / message and go to final page -> process success or no success
                isSuccessful = false;
                // On failure the first result argument is expected to be a serialized
                // LocalizedString; it is deserialized and resolved through the resource manager.
                finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString((LocalizedString)SerializationHelper.Deserialize(wizardpageUploadData.CommandResultArgs[0])));

                // Jumping to the final page skips wizardpageDeleteData, which otherwise follows
                // this page in the wizard's page order.
                e.NewIndex = this.wizardpageFinal.Index;
            }
        }

        /// <summary>
        /// Cancelling during upload marks the run as failed and records the cancel text for the
        /// summary.
        /// </summary>
        private void wizardpageUploadData_Cancel(object sender, ExtActionPageSwitchEventArgs e)
        {
            // set status / message and go to final page -> process success or no success
            isSuccessful = false;
            finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "StatusMessage.Canceled", "1769111c-0514-4dd1-9a3d-bd2667a04b3b", "Wizard execution was canceled.", "Status message which is shown at the last wizard page when wizard was canceled by user"));
        }

        /// <summary>
        /// A connection break during upload also fails the run. The designer sets this action to
        /// run the cancel command manually and to switch to an absolute page.
        /// </summary>
        private void wizardpageUploadData_ConnectionBreak(object sender, ExtActionPageSwitchEventArgs e)
        {
            // set status / message and go to final page -> process success or no success
            isSuccessful = false;
            finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "StatusMessage.ConnectionBreak", "e0abf00b-70db-4967-a4ca-f81b99d31c9d", "Wizard execution was canceled due to a connection break.", "Status message which is shown at the last wizard page when wizard was canceled due to a connection break"));
        }

        /// <summary>
        /// The delete page comes right before the final page, so no page jump is needed here. A
        /// failed command only records its localized error from the first result argument and marks
        /// the run as failed.
        /// </summary>
        private void wizardpageDeleteData_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            if (wizardpageDeleteData.CommandResult != PrireLin.DataTypes.ECommandState.CommandSuccessfulFinished)
            {
                // set status / message and go to final page -> process success or no success
                isSuccessful = false;
                finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString((LocalizedString)SerializationHelper.Deserialize(wizardpageDeleteData.CommandResultArgs[0])));
            }
        }

        /// <summary>
        /// Cancelling during deletion fails the run; the documents already stored during upload are
        /// kept.
        /// </summary>
        private void wizardpageDeleteData_Cancel(object sender, ExtActionPageSwitchEventArgs e)
        {
            // set status / message and go to final page -> process success or no success
            isSuccessful = false;
            finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "StatusMessage.Canceled", "b6fed4b1-0951-45d6-93fc-92634f09c443", "Wizard execution was canceled.", "Status message which is shown at the last wizard page when wizard was canceled by user"));
        }

        /// <summary>
        /// A connection break during deletion fails the run, with the same message as on the upload
        /// page.
        /// </summary>
        private void wizardpageDeleteData_ConnectionBreak(object sender, ExtActionPageSwitchEventArgs e)
        {
            // set status / message and go to final page -> process success or no success
            isSuccessful = false;
            finishedMessages.Add(resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "StatusMessage.ConnectionBreak", "c200faeb-e3b3-4e15-906e-d81aaca88f53", "Wizard execution was canceled due to a connection break.", "Status message which is shown at the last wizard page when wizard was canceled due to a connection break"));
        }

        /// <summary>
        /// Shows the success or error image according to isSuccessful and lists every collected
        /// message, one per line. An empty list leaves the label empty.
        /// </summary>
        private void wizardpageFinal_PageEnter(object sender, PageSwitchEventArgs e)
        {
            if (isSuccessful)
                pictureboxSummary.Image = (Image)resourceManagerProvider.ResourceManager.GetImage("Resources.PrireLin.CommonImages", "Wizard.Result.Success.64px.Shadow");
            else
                pictureboxSummary.Image = (Image)resourceManagerProvider.ResourceManager.GetImage("Resources.PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");

            // Assign status messages to labelSummary
            labelSummary.Text = string.Join(Environment.NewLine, finishedMessages.ToArray());
        }

        #endregion
        #region helper methods / classes

        /// <summary>
        /// Maps a device section type to a database document type. Both snapshot report variants
        /// map to SnapshotReport, and a scaling report becomes a CommissioningWizardReport. Any
        /// other value reports a failure through DbC.Fail and still returns External, so the item
        /// can be listed.
        /// </summary>
        static SqlDatabaseDef.Documents.Type_Values SectionTypeToDocumentType(Fdh1NvDirectoryEnums.ESectionType sectionType)
        {
            switch (sectionType)
            {
                case Fdh1NvDirectoryEnums.ESectionType.SnapshotReport:
                case Fdh1NvDirectoryEnums.ESectionType.SnapshotReport_Filled:
                    return SqlDatabaseDef.Documents.Type_Values.SnapshotReport;

                case Fdh1NvDirectoryEnums.ESectionType.ScalingReport:
                    return SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport;

                case Fdh1NvDirectoryEnums.ESectionType.FailureMarginReport:
                    return SqlDatabaseDef.Documents.Type_Values.FailureMarginReport;

                case Fdh1NvDirectoryEnums.ESectionType.HistoryRecording:
                    return SqlDatabaseDef.Documents.Type_Values.HistoryRecording;

                case Fdh1NvDirectoryEnums.ESectionType.OscilloscopeRecording:
                    return SqlDatabaseDef.Documents.Type_Values.Oscilloscope;

                default:
                    // In this case the failure is reported and External is returned, so the item
                    // can still be listed.
                    DbC.Fail(typeof(UploadGui), "Section type not implemented yet: " + sectionType);
                    return SqlDatabaseDef.Documents.Type_Values.External;
            }
        }

        /// <summary>
        /// Returns the label format for a new document. The caller passes the recording date as {0}
        /// and the entry id as {1}. For unmapped types the enum name is returned, which carries no
        /// placeholders, so the label is just that name.
        /// </summary>
        string GetDocumentLabel(SqlDatabaseDef.Documents.Type_Values documentType)
        {
            switch(documentType)
            {
                case SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport:
                    return ComWizReport.DefaultCommissioningReportUploadName;
                case SqlDatabaseDef.Documents.Type_Values.FailureMarginReport:
                    return FailureMarginReport.DefaultFailureMarginReportUploadName;
                case SqlDatabaseDef.Documents.Type_Values.SnapshotReport:
                    return SnapshotReport.DefaultSnapshotReportUploadName;
                case SqlDatabaseDef.Documents.Type_Values.Oscilloscope:
                    return OscilloscopeRecording.DefaultOscilloscopeRecordingUploadName;
                case SqlDatabaseDef.Documents.Type_Values.HistoryRecording:
                    return HistoryRecording.DefaultHistoryRecordingUploadName;
                default:
                    return documentType.ToString();
            }
        }

        /// <summary>
        /// Turns the upload command's result into database content. data[0] holds a serialized list
        /// of uploaded items, each matched to its deviceData entry by record id. The target segment
        /// always comes from the grid choice, never from the uploaded data. Commissioning and
        /// snapshot report contents may be rewritten before AddDocument stores them. Afterwards
        /// each collected commissioning report becomes its segment's new base snapshot. Null or
        /// empty input does nothing.
        /// </summary>
        private void ProcessUploadedData(string[] data)
        {
            if ((data == null) || (data.Length == 0))
            {
                return;
            }

            //
            // Initial status message
            //
            string statusUploadResult = resourceManagerProvider.ResourceManager.GetString("UploadGui.Strings", "StatusMessage.RecordingUploaded", "6cf2a596-4d01-46dd-9a80-97dd50a4e29d", "Recording was successfully uploaded and added: {0}", "Status message which is shown at the last wizard page when recording was uploaded");

            //
            // Deserialize uploaded content from device
            //
            List<Fdh1UploadContentItem> itemList = (List<Fdh1UploadContentItem>)SerializationHelper.Deserialize(data[0]);

            //
            // Assign segment information for assignment of documents
            // The destination of the items is the content of "DeviceData" grid; do not take UUID from uploaded data
            //
            Dictionary<Guid, Fdh1UploadContentItem> segmentSnapshots = new Dictionary<Guid, Fdh1UploadContentItem>();   // last item added with same segment: if same record id and base snapshot: replace snapshot
            // Items are handled in the order they were deserialized; segmentSnapshots keeps at
            // most one report per segment and is applied only after the loop.
            foreach (Fdh1UploadContentItem item in itemList)
            {
                //
                // Assign UUID
                //
                DeviceDataListItem matchedItem = null;
                // Linear search by record id. An unknown id fails the assert, because the target
                // segment cannot be known without a match.
                foreach (DeviceDataListItem dataItem in deviceData)
                {
                    if (dataItem.RecordId == item.EntryId)
                    {
                        matchedItem = dataItem;
                        break;
                    }
                }
                DbC.Assert(this, matchedItem != null, "Uploaded entry with unknown record id!");

                //
                // If a commissioning report shall be uploaded to a specific segment: check if it belongs to the
                // same base snapshot (same revision) as the segment in the database - if there are several, use the newest one
                //
                if ((matchedItem.DocumentType == SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport) && (matchedItem.TargetSegment.Uuid != Fdh1Const.UnspecificSegmentUuid) && (matchedItem.TargetSegment.Uuid != Fdh1Const.CustomizedSegmentUuid))
                {
                    // A report qualifies as the segment's new base snapshot only if it stays in
                    // the segment it came from and its ChangeCounter equals the revision recorded
                    // from the database when the list was built.
                    if ((matchedItem.DatabaseSegment != null) && ((matchedItem.TargetSegment.Uuid == matchedItem.DatabaseSegment.Uuid) && (item.ChangeCounter == matchedItem.DatabaseSegmentBaseSnapshotRevision)))
                    {
                        Fdh1UploadContentItem otherEntry;
                        if (segmentSnapshots.TryGetValue(matchedItem.TargetSegment.Uuid, out otherEntry))
                        {
                            int recordIndexDifference = (item.EntryId - otherEntry.EntryId);
                            // Keeps the newer of two qualifying reports for the same segment, with
                            // record ids that wrap around. A positive difference below 32768 means
                            // newer, and so does a difference below -32768. Example: the kept id
                            // is 10 and the new one is 12, giving 2, so the new one replaces it.
                            // The kept id is 65530 and the new one is 5, giving -65525, so the new
                            // one also replaces it. The kept id is 12 and the new one is 10,
                            // giving -2, so the kept report stays.
                            if ((recordIndexDifference > 0) && (recordIndexDifference < 32768) || ( recordIndexDifference < -32768))
                            {
                                segmentSnapshots[matchedItem.TargetSegment.Uuid] = item;
                            }
                        }
                        else
                        {
                            segmentSnapshots.Add(matchedItem.TargetSegment.Uuid, item);
                        }
                    }

                    //
                    // Set new measure position (e.g. entered by user)
                    //
                    if (matchedItem.MeasurePosition != MeasurePositionEnum.NotSet)
                    {
                        SnapshotDataStore snapshotStore = Fdh1SnapshotHelper.DeserializeSnapshotStore(item.Data);
                        snapshotStore.TopologyInfo.MeasurePosition = (int) matchedItem.MeasurePosition;
                        item.Data = Fdh1SnapshotHelper.SerializeSnapshotStore(snapshotStore);
                    }
                }
                else if ((matchedItem.DocumentType == SqlDatabaseDef.Documents.Type_Values.SnapshotReport) && (matchedItem.DatabaseSegment != null) && item.ChangeCounter == matchedItem.DatabaseSegmentBaseSnapshotRevision)
                {
                    string baseSnapshot;
                    uint snapshotTs;
                    matchedItem.DatabaseSegment.GetBaseSnapshot(out baseSnapshot, out snapshotTs);
                    // Nothing is copied when the segment has no base snapshot, when the base is
                    // not a commissioning run, or when the report is not a baseline report.
                    if (!string.IsNullOrEmpty(baseSnapshot))
                    {
                        SnapshotDataStore baseSnapshotStore = Fdh1SnapshotHelper.DeserializeSnapshotStore(baseSnapshot);
                        if (baseSnapshotStore.IsCommissioningRun)
                        {
                            SnapshotDataStore snapshotReport = Fdh1SnapshotHelper.DeserializeSnapshotStore(item.Data);
                            if (snapshotReport.IsBaselineReport)
                            {
                                // The base snapshot's description, end time and report result
                                // become the report's baseline comment, time and result, and the
                                // report data is re-serialized.
                                snapshotReport.BaselineComment = baseSnapshotStore.Description;
                                snapshotReport.BaselineDateTime = baseSnapshotStore.EndTime;
                                snapshotReport.BaselineResult = baseSnapshotStore.ReportResult;
                                item.Data = Fdh1SnapshotHelper.SerializeSnapshotStore(snapshotReport);
                            }
                        }
                    }
                }

                //
                // Create item in database
                //
                string itemLabel = GetDocumentLabel(matchedItem.DocumentType);
                // Stores the (possibly rewritten) content as UTF-8 bytes under the chosen target
                // segment, with the recording date and tag from the device.
                Document document = hostFormCallbacks.Database.AddDocument(
                                                              matchedItem.TargetSegment.Uuid,
                                                              String.Format(itemLabel, item.RecordingDate, item.EntryId),
                                                              matchedItem.DocumentType,
                                                              Encoding.UTF8.GetBytes(item.Data),
                                                              item.RecordingDate,
                                                              item.Tag,
                                                              false);

                // A summary message is added only when the database returns a document; a null
                // result adds no line and does not fail the run.
                if (document != null)
                {
                    finishedMessages.Add(String.Format(statusUploadResult, document.Label));
                }
            }

            // update all modified measurement setup snapshots
            foreach (KeyValuePair<Guid, Fdh1UploadContentItem> kvp in segmentSnapshots)
            {
                // Each segment gets the one report chosen by the record id comparison as its new
                // base snapshot. This happens after all documents have been added.
                hostFormCallbacks.Database.SetSegmentBaseSnapshot(kvp.Key, kvp.Value.Data);
            }
        }

        /// <summary>
        /// Per-record state for one grid row: device identity, mapped document type, the user's
        /// Status and target segment, and the database segment and revision recorded at load time
        /// for the snapshot checks.
        /// </summary>
        private class DeviceDataListItem
        {
            #region constructors
            /// <summary>
            /// MeasurePosition starts at NotSet, so ProcessUploadedData leaves the snapshot
            /// untouched unless the user chose a position.
            /// </summary>
            public DeviceDataListItem()
            {
                MeasurePosition = MeasurePositionEnum.NotSet;
            } 
            #endregion

            #region properties
            /// <summary>
            /// Device entry id; it ties rows, command arguments and uploaded items together and
            /// must be unique within the list.
            /// </summary>
            public UInt32 RecordId { get; set; }
            public Guid Uuid { get; set; }
            public SqlDatabaseDef.Documents.Type_Values DocumentType { get; set; }
            public DeviceDataStatus Status { get; set; }
            /// <summary>
            /// Where the document will be stored; it is set for every item when the list is built
            /// and can be changed through the "..." button.
            /// </summary>
            public Segment TargetSegment { get; set; }
            /// <summary>
            /// Segment found in the database for the device entry, or null when it is unknown. Only
            /// a non-null value allows base snapshot updates and baseline copying.
            /// </summary>
            public Segment DatabaseSegment { get; set; }
            /// <summary>
            /// Base snapshot revision read when the list was built, compared against the uploaded
            /// ChangeCounter.
            /// </summary>
            public UInt32 DatabaseSegmentBaseSnapshotRevision { get; set; }

            public MeasurePositionEnum MeasurePosition { get; set; } 
            #endregion
        }

        #endregion
        #region Form designer generated code

        #region Generated last with IDE-version 1.0.2320.15416

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer component container before the base form
            // cleans up.
            if (disposing)
            {

                if ((components != null)) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the pages in this order: device list, upload progress, delete progress, final
        /// summary. The upload page's failure jump and the delete page's fall-through to the
        /// summary both rely on this order.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizard;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardpageDeviceData;
        /// <summary>
        /// Runs the upload command with the record ids from wizardpageDeviceData_Next. Back and
        /// Next are disabled, so the page advances only when its command finishes.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage wizardpageUploadData;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardpageFinal;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelSummary;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanel1;
        /// <summary>
        /// Grid bound to deviceData through row Tags, sorted by record id in descending order, with
        /// selection disabled and single-click editing so one click toggles a button.
        /// </summary>
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl gridDeviceData;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn columnRecordId;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn columnType;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn columnDatabasePath;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn columnActionUpload;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn columnActionDelete;
        /// <summary>
        /// Template for every data row. Its cells are added in the same order as the grid columns,
        /// so the select-segment cell sits between the path and the upload cells.
        /// </summary>
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate1;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column1;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column2;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column3;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column4;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column5;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column6;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column4;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column5;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column6;
        /// <summary>
        /// Fourth visible column, holding the "..." button that UpdateGridRow shows only for items
        /// marked for upload.
        /// </summary>
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn columnSelectSegmentCommand;
        /// <summary>
        /// Runs the delete command with the ids of both uploaded and deleted records; it follows
        /// the upload page in the wizard.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage wizardpageDeleteData;
        private PrireLin.Components.GUI.NativeControls.AdvancedPictureBox pictureboxSummary;
        /// <summary>
        /// Footer text made visible by UpdateGrid only when the grid has no data rows.
        /// </summary>
        private Xceed.Grid.TextRow rowNoDataAvailable;

        /// <summary>
        /// Creates the wizard pages, grid, columns and row templates and wires the page event
        /// handlers. Layout is suspended while building and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
            this.wizardpageDeviceData = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.advancedPanel1 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.gridDeviceData = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
            this.columnRecordId = new PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn();
            this.columnType = new PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn();
            this.columnDatabasePath = new PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn();
            this.columnSelectSegmentCommand = new PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn();
            this.columnActionUpload = new PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn();
            this.columnActionDelete = new PrireLin.Components.GUI.Xceed.Grid.ExtendedColumn();
            this.dataRowTemplate1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
            this.celldataRowTemplate1column1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column2 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column3 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column6 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column4 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column5 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column6 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column4 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column5 = new Xceed.Grid.ColumnManagerCell();
            this.wizardpageUploadData = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.wizardpageDeleteData = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.wizardpageFinal = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.pictureboxSummary = new PrireLin.Components.GUI.NativeControls.AdvancedPictureBox();
            this.labelSummary = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.rowNoDataAvailable = new Xceed.Grid.TextRow();
            this.panelContent.SuspendLayout();
            this.wizard.SuspendLayout();
            this.wizardpageDeviceData.PanelContent.SuspendLayout();
            this.wizardpageDeviceData.SuspendLayout();
            this.advancedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.wizardpageUploadData.SuspendLayout();
            this.wizardpageDeleteData.SuspendLayout();
            this.wizardpageFinal.PanelContent.SuspendLayout();
            this.wizardpageFinal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Embedded;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.BlendColor = System.Drawing.Color.White;
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.Size = new System.Drawing.Size(1024, 16);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(935, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.wizard);
            this.panelContent.Location = new System.Drawing.Point(0, 51);
            this.panelContent.Size = new System.Drawing.Size(1024, 654);
            this.panelActionArea.Visible = false;
            // 
            // wizard
            // 
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizard, true);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage[] {
            this.wizardpageDeviceData,
            this.wizardpageUploadData,
            this.wizardpageDeleteData,
            this.wizardpageFinal});
            this.wizard.Size = new System.Drawing.Size(1024, 654);
            this.wizard.TabIndex = 3;
            // 
            // wizardpageDeviceData
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageDeviceData, true);
            this.wizardpageDeviceData.Location = new System.Drawing.Point(0, 0);
            this.wizardpageDeviceData.Name = "wizardpageDeviceData";
            this.wizardpageDeviceData.NextAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Upload.UploadFramData");
            this.wizardpageDeviceData.PanelContent.Controls.Add(this.advancedPanel1);
            this.wizardpageDeviceData.PanelContent.Margin = new System.Windows.Forms.Padding(8);
            this.wizardpageDeviceData.Size = new System.Drawing.Size(1024, 606);
            this.wizardpageDeviceData.TabIndex = 1;
            this.wizardpageDeviceData.PageEnter += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.wizardpageDeviceData_PageEnter);
            this.wizardpageDeviceData.PageLeave += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.wizardpageDeviceData_PageLeave);
            this.wizardpageDeviceData.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageDeviceData_Next);
            this.wizardpageDeviceData.Cancel += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageDeviceData_Cancel);
            // 
            // advancedPanel1
            // 
            this.advancedPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.advancedPanel1.Controls.Add(this.gridDeviceData);
            this.advancedPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedPanel1.Location = new System.Drawing.Point(0, 0);
            this.advancedPanel1.Name = "advancedPanel1";
            this.advancedPanel1.Size = new System.Drawing.Size(1008, 534);
            this.advancedPanel1.TabIndex = 1;
            // 
            // gridDeviceData
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.gridDeviceData, true);
            this.gridDeviceData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDeviceData.Columns.Add(this.columnRecordId);
            this.gridDeviceData.Columns.Add(this.columnType);
            this.gridDeviceData.Columns.Add(this.columnDatabasePath);
            this.gridDeviceData.Columns.Add(this.columnSelectSegmentCommand);
            this.gridDeviceData.Columns.Add(this.columnActionUpload);
            this.gridDeviceData.Columns.Add(this.columnActionDelete);
            this.gridDeviceData.DataRowTemplate = this.dataRowTemplate1;
            this.gridDeviceData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDeviceData.FixedColumnSplitter.Visible = false;
            this.gridDeviceData.FixedHeaderRows.Add(this.groupByRow1);
            this.gridDeviceData.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridDeviceData.FooterRows.Add(this.rowNoDataAvailable);
            this.gridDeviceData.Location = new System.Drawing.Point(0, 0);
            this.gridDeviceData.Name = "gridDeviceData";
            this.gridDeviceData.RowSelectorPane.Visible = false;
            this.gridDeviceData.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.gridDeviceData.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.columnRecordId});
            this.gridDeviceData.SingleClickEdit = true;
            this.gridDeviceData.Size = new System.Drawing.Size(1006, 532);
            this.gridDeviceData.TabIndex = 0;
            // 
            // columnRecordId
            // 
            this.columnRecordId.CanBeCurrent = false;
            this.columnRecordId.SortDirection = Xceed.Grid.SortDirection.Descending;
            this.columnRecordId.VisibleIndex = 0;
            this.columnRecordId.Width = 50;
            this.columnRecordId.Initialize("RecordId", typeof(System.UInt32));
            // 
            // columnType
            // 
            this.columnType.CanBeCurrent = false;
            this.columnType.VisibleIndex = 1;
            this.columnType.Width = 300;
            this.columnType.Initialize("Type", typeof(System.String));
            // 
            // columnDatabasePath
            // 
            this.columnDatabasePath.CanBeCurrent = false;
            this.columnDatabasePath.VisibleIndex = 2;
            this.columnDatabasePath.Initialize("DatabasePath", typeof(System.String));
            // 
            // columnSelectSegmentCommand
            // 
            this.columnSelectSegmentCommand.CanBeCurrent = true;
            this.columnSelectSegmentCommand.VisibleIndex = 3;
            this.columnSelectSegmentCommand.Width = 40;
            this.columnSelectSegmentCommand.Initialize("SelectSegmentCommand", typeof(System.String));
            // 
            // columnActionUpload
            // 
            this.columnActionUpload.CanBeCurrent = true;
            this.columnActionUpload.VisibleIndex = 4;
            this.columnActionUpload.Width = 50;
            this.columnActionUpload.Initialize("ActionUpload", typeof(System.String));
            // 
            // columnActionDelete
            // 
            this.columnActionDelete.CanBeCurrent = true;
            this.columnActionDelete.VisibleIndex = 5;
            this.columnActionDelete.Width = 50;
            this.columnActionDelete.Initialize("ActionDelete", typeof(System.String));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column6);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column4);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column5);
            this.dataRowTemplate1.VerticalAlignment = Xceed.Grid.VerticalAlignment.Top;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.Initialize("RecordId");
            // 
            // celldataRowTemplate1column2
            // 
            this.celldataRowTemplate1column2.Initialize("Type");
            // 
            // celldataRowTemplate1column3
            // 
            this.celldataRowTemplate1column3.Initialize("DatabasePath");
            // 
            // celldataRowTemplate1column6
            // 
            this.celldataRowTemplate1column6.Initialize("SelectSegmentCommand");
            // 
            // celldataRowTemplate1column4
            // 
            this.celldataRowTemplate1column4.Initialize("ActionUpload");
            // 
            // celldataRowTemplate1column5
            // 
            this.celldataRowTemplate1column5.Initialize("ActionDelete");
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column6);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column4);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column5);
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("RecordId");
            // 
            // cellcolumnManagerRow1column2
            // 
            this.cellcolumnManagerRow1column2.Initialize("Type");
            // 
            // cellcolumnManagerRow1column3
            // 
            this.cellcolumnManagerRow1column3.Initialize("DatabasePath");
            // 
            // cellcolumnManagerRow1column6
            // 
            this.cellcolumnManagerRow1column6.Initialize("SelectSegmentCommand");
            // 
            // cellcolumnManagerRow1column4
            // 
            this.cellcolumnManagerRow1column4.Initialize("ActionUpload");
            // 
            // cellcolumnManagerRow1column5
            // 
            this.cellcolumnManagerRow1column5.Initialize("ActionDelete");
            // 
            // wizardpageUploadData
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageUploadData, true);
            this.wizardpageUploadData.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageUploadData.CancelAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Upload.CancelCommand");
            this.wizardpageUploadData.CancelAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.ParallelCommandExecution;
            this.wizardpageUploadData.CancelAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.Enabled;
            this.wizardpageUploadData.ConnectionBreakAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Upload.CancelCommand");
            this.wizardpageUploadData.ConnectionBreakAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.ManualCommandExecution;
            this.wizardpageUploadData.ConnectionBreakAction.SwitchTo = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Absolute;
            this.wizardpageUploadData.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Upload.CommandStatus");
            this.wizardpageUploadData.DataPathValid = true;
            this.wizardpageUploadData.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardpageUploadData, true);
            this.wizardpageUploadData.Name = "wizardpageUploadData";
            this.wizardpageUploadData.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageUploadData.Size = new System.Drawing.Size(1024, 648);
            this.wizardpageUploadData.StartCommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.UploadFramData");
            this.wizardpageUploadData.TabIndex = 3;
            this.wizardpageUploadData.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageUploadData_Next);
            this.wizardpageUploadData.Cancel += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageUploadData_Cancel);
            this.wizardpageUploadData.ConnectionBreak += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageUploadData_ConnectionBreak);
            // 
            // wizardpageDeleteData
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageDeleteData, true);
            this.wizardpageDeleteData.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageDeleteData.CancelAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Upload.CancelCommand");
            this.wizardpageDeleteData.CancelAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.ParallelCommandExecution;
            this.wizardpageDeleteData.CancelAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.Enabled;
            this.wizardpageDeleteData.ConnectionBreakAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Upload.CancelCommand");
            this.wizardpageDeleteData.ConnectionBreakAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.ManualCommandExecution;
            this.wizardpageDeleteData.ConnectionBreakAction.SwitchTo = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Absolute;
            this.wizardpageDeleteData.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Upload.CommandStatus");
            this.wizardpageDeleteData.DataPathValid = true;
            this.wizardpageDeleteData.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardpageDeleteData, true);
            this.wizardpageDeleteData.Name = "wizardpageDeleteData";
            this.wizardpageDeleteData.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageDeleteData.Size = new System.Drawing.Size(1024, 648);
            this.wizardpageDeleteData.StartCommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.DeleteFramData");
            this.wizardpageDeleteData.TabIndex = 7;
            this.wizardpageDeleteData.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageDeleteData_Next);
            this.wizardpageDeleteData.Cancel += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageDeleteData_Cancel);
            this.wizardpageDeleteData.ConnectionBreak += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageDeleteData_ConnectionBreak);
            // 
            // wizardpageFinal
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageFinal, true);
            this.wizardpageFinal.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageFinal.CloseVisible = true;
            this.wizardpageFinal.Location = new System.Drawing.Point(0, 0);
            this.wizardpageFinal.Name = "wizardpageFinal";
            this.wizardpageFinal.PanelContent.Controls.Add(this.pictureboxSummary);
            this.wizardpageFinal.PanelContent.Controls.Add(this.labelSummary);
            this.wizardpageFinal.PanelContent.Padding = new System.Windows.Forms.Padding(16);
            this.wizardpageFinal.RestartVisible = true;
            this.wizardpageFinal.Size = new System.Drawing.Size(1024, 648);
            this.wizardpageFinal.TabIndex = 5;
            this.wizardpageFinal.PageEnter += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.wizardpageFinal_PageEnter);
            // 
            // pictureboxSummary
            // 
            this.pictureboxSummary.AccessibleRole = AccessibleRole.Graphic;
            this.pictureboxSummary.Location = new System.Drawing.Point(24, 16);
            this.pictureboxSummary.Name = "pictureboxSummary";
            this.pictureboxSummary.Size = new System.Drawing.Size(80, 16);
            this.pictureboxSummary.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureboxSummary.TabIndex = 2;
            this.pictureboxSummary.TabStop = false;
            // 
            // labelSummary
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.labelSummary, true);
            this.labelSummary.AutoSize = true;
            this.labelSummary.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSummary.Location = new System.Drawing.Point(136, 16);
            this.labelSummary.Margin = new System.Windows.Forms.Padding(120, 0, 0, 0);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(0, 3);
            this.labelSummary.TabIndex = 1;
            // 
            // rowNoDataAvailable
            // 
            this.rowNoDataAvailable.Visible = false;
            // 
            // UploadGui
            //
            this.Name = "UploadGui";
            this.Size = new System.Drawing.Size(1024, 705);
            this.panelContent.ResumeLayout(false);
            this.wizard.ResumeLayout(false);
            this.wizardpageDeviceData.PanelContent.ResumeLayout(false);
            this.wizardpageDeviceData.ResumeLayout(false);
            this.advancedPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.wizardpageUploadData.ResumeLayout(false);
            this.wizardpageDeleteData.ResumeLayout(false);
            this.wizardpageFinal.PanelContent.ResumeLayout(false);
            this.wizardpageFinal.PanelContent.PerformLayout();
            this.wizardpageFinal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxSummary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion

        #endregion
    }
}

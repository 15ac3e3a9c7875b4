/*
 * Edits the offline segment settings through framework controls bound to data paths, and keeps the
 * field device list, the detail panel and the toolbar buttons in step with one another. The
 * constructor lays out the controls and registers the add and remove buttons with the command
 * executer. Those registrations route command state and localized text back into this form. When
 * the resource manager becomes available, the two grids are built in code and every caption and
 * header is localized; the titles can only be set after the columns exist. From then on the grid
 * selection drives the rest. The selected row's data path feeds the detail panel and decides
 * whether delete is enabled. Changes of the commissioning type enable or disable the Limits tab
 * and the two detail sections.
 */
using System;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using BrinoLin.BasicDataTypes;

namespace Briririx.Fdh1.Gui.Offline {
    /// <summary>
    /// the Offline Gui for ADM.FDH1.
    /// </summary>
    public partial class OfflineGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm {
        /// <summary>
        /// Matched against the subscription id in CommandExecuterCommandPropertyChanged; an update
        /// with this id becomes the button's Text.
        /// </summary>
        private const int TextPropertyId = -2147483646;
        /// <summary>
        /// Matched the same way; an update with this id becomes the button's ToolTipText, and ids
        /// matching neither constant are ignored.
        /// </summary>
        private const int ToolTipTextPropertyId = -2147483644;
        /// <summary>
        /// Bit mask for guiManager.SessionState in GridFieldDevicesSelectedRowsChanged; the delete
        /// button is refreshed there only when at least one of these bits is set.
        /// </summary>
        private const int SessionStateMask = 0xF0000;
        /// <summary>
        /// Fixed count of rows built in the field device grid, one for each index 0 to 31 under
        /// Limits.FieldDevice[idx]; rows are only shown or hidden later, never added or removed.
        /// </summary>
        private const int NumberOfFieldDevices = 32;

        /// <summary>
        /// initializes a new instance of the <see cref="OfflineGui"/>-class.
        /// </summary>
        public OfflineGui() {
            // forcing assembly PrireLin.Frameworks.GuiBaseModul
            // to be loaded for Activator.CreateInstance( )
            // otherwise you receive unhandled System.IO.FileNotFoundException
            // in the testcases when using VS2013 and NUnit2.6.3
            PrireLin.Frameworks.GUIBaseModule.GuiBaseControlPort.ForceRealReference();
            // Must come before the registrations below, because it creates the tool buttons they
            // refer to.
            this.InitializeComponent();
            // Hides the base form's identification area, toolbars and status bar; only the content
            // and action area remain.
            this.IdentificationAreaAvailable = false;
            this.ToolbarsVisible = false;
            this.StatusBarVisible = false;
            // Binds the Add button to the command at AddFieldDevice. Its visibility and enabled
            // state reach the button through AddFieldDeviceCommandStateChanged, and its text and
            // tooltip come through CommandExecuterCommandPropertyChanged.
            this.commandExecuter.AddCommandExecutionControl(
                                                this.toolbuttonAddFieldDevice,
                                                new PrireLin.Frameworks.GUIBase.DataPath("AddFieldDevice"),
                                                this.AddFieldDeviceCommandStateChanged,
                                                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.CommandPropertyChangedDelegate(this.CommandExecuterCommandPropertyChanged));
            // Binds the Delete button to RemoveFieldDevice the same way. Its state callback also
            // requires a selected row, so the command being enabled is not enough on its own.
            this.commandExecuter.AddCommandExecutionControl(
                                                this.toolbuttonDeleteFieldDevice,
                                                new PrireLin.Frameworks.GUIBase.DataPath("RemoveFieldDevice"),
                                                this.RemoveFieldDeviceCommandStateChanged,
                                                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.CommandPropertyChangedDelegate(this.CommandExecuterCommandPropertyChanged));
        }

        #region OnResourceManagerProvider
        /// <inheritdoc />
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e) {
            // The base call runs first; BuildFieldDevicesGrid then requires a non-null
            // ResourceManager and fails its contract check otherwise.
            base.OnResourceManagerProviderInitialization(sender, e);
            // The grid columns are created inside these two builders, so the title assignments
            // below would hit null fields if they ran before them.
            this.BuildFieldDevicesGrid();
            this.BuildNodesSignalLevelGrid();
            BrinoLin.Infrastructure.Localization.IResourceManager rm = this.resourceManagerProvider.ResourceManager;
            this._colAdr.Title = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "Fielddevice.Address", 
                             "e05bd14d-b9e8-40b8-8e28-b1cc70aa2e1c", 
                             "Address", 
                             "Column Header in Segments configured nodes list");
            this._colTag.Title = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "Fielddevice.Tag", 
                             "9696686a-d544-4c8e-bb9b-923fb262fc0b", 
                             "Tag", 
                             "Column Header in Segments configured nodes list");
            this._colNodeDetailsDesc.Title = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "FieldDeviceSignalLevel.Property", 
                             "cdd1e6fc-f67e-44db-a4aa-a6709b551348", 
                             "Property", 
                             "Column Header in Segments field device signal level table");
            this._colNodeDetailsSignalLevelLimit.Title =
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "FieldDeviceSignalLevel.AlarmLimit", 
                             "c38640c3-2cf0-40db-a6e3-d36b90a59393", 
                             "Alarm Limit", 
                             "Column Header in Segments field device signal level table");
            this._colNodeDetailsSignalLevelAlarm.Title = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "FieldDeviceSignalLevel.AlarmEnabled", 
                             "2f7f60ae-585f-456a-aeea-6ff564184636", 
                             "Alarm Enabled", 
                             "Column Header in Segments field device signal level table");
            // Row indices 0 to 4 follow the order in which BuildNodesSignalLevelGrid adds its
            // rows: alarm low, warning low, warning high, alarm high, hysteresis. Reordering the
            // rows there without changing these indices would put the wrong labels on the rows.
            this.gridFDSignalLevel.InnerGridControl.DataRows[0].Cells[this._colNodeDetailsDesc.Index].Value = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "SignalLevel.AlarmLow", 
                             "86fea525-0f6f-48de-88f8-adb4580f4f8f", 
                             "Out of spec. low", 
                             "Row text in Nodes Signal Level Grid");
            this.gridFDSignalLevel.InnerGridControl.DataRows[1].Cells[this._colNodeDetailsDesc.Index].Value = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "SignalLevel.WarningLow", 
                             "ce435caa-37d2-43f3-8510-ef95438fe86c", 
                             "Maintenance low", 
                             "Row text in Nodes Signal Level Grid");
            this.gridFDSignalLevel.InnerGridControl.DataRows[2].Cells[this._colNodeDetailsDesc.Index].Value = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "SignalLevel.WarningHigh", 
                             "49b675a5-4065-4893-ac26-6a4a3fab3a4d", 
                             "Maintenance high", 
                             "Row text in Nodes Signal Level Grid");
            this.gridFDSignalLevel.InnerGridControl.DataRows[3].Cells[this._colNodeDetailsDesc.Index].Value = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "SignalLevel.AlarmHigh", 
                             "d4229283-58ec-4368-ad2c-2a2693e72789", 
                             "Out of spec. high", 
                             "Row text in Nodes Signal Level Grid");
            this.gridFDSignalLevel.InnerGridControl.DataRows[4].Cells[this._colNodeDetailsDesc.Index].Value = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "SignalLevel.Hysteresis", 
                             "77109d79-06fb-48a8-a0b2-56a0c379710c", 
                             "Hysteresis", 
                             "Row text in Nodes Signal Level Grid");
            // The designer gives the detail sections the caption "Section"; these assignments
            // replace it and the other section headers with localized text.
            this.sectionCommissioningStatus.HeaderCaption.Text =
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "Section.CommissioningStatus", 
                             "c8ea12b9-4d30-4df2-aa2f-2a71d4542970", 
                             "Commissioning status", 
                             "Section header Commissioning Status in Offline Gui");
            this.groupingSectionSegmentRecordData.HeaderCaption.Text = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "Section.SegmentRecordData", 
                             "b9105cb7-dd52-4fe0-966a-d70693fe33ff", 
                             "Segment record data", 
                             "Section header Segment Record Data in Offline Gui");
            this.sectionDeviceInfo.HeaderCaption.Text = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "Section.DeviceInfo", 
                             "e63df2f1-25fe-44ac-b0e2-09029086f6ce", 
                             "Device Information", 
                             "Section header Field devices info in Offline Gui");
            this.sectionDeviceCouplerAlarm.HeaderCaption.Text = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "Section.CouplerAlarm", 
                             "9fe3fc66-c9ec-432a-b540-d389bc95537b", 
                             "Coupler Alarm", 
                             "Section header Field devices coupler alarm in Offline Gui");
            this.sectionDeviceLimits.HeaderCaption.Text = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "Section.DeviceLimits", 
                             "7568496a-8670-4224-9d32-3eb6c5d4608d", 
                             "Signal Level Limits", 
                             "Section header Field devices signal limits in Offline Gui");
            // Replaces the tab texts set by the designer with localized ones.
            this.pageLimits.Text = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "TabPage.SegmentLimits", 
                             "7527dccf-6ff7-4ae9-9b7c-a7819a3bd25b", 
                             "Segment Limits", 
                             "Segment Limits tab in Offline Gui");
            this.pageTopology.Text = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "TabPage.TopologySettings", 
                             "338fb740-746a-477d-a82f-33b7ad48fbd0", 
                             "Topology", 
                             "Topology settings tab in Offline Gui");
            this.pageDevices.Text = 
                rm.GetString("Briririx.Fdh1.Gui.Offline.OfflineGui.Strings", 
                             "TabPage.FieldDevices", 
                             "a77a7c59-7904-4c9c-8cea-2bcb1d153812", 
                             "Field Devices", 
                             "Field Devices tab in Offline Gui");
        }
        #endregion

        #region FieldDeviceGrid events
        /// <summary>
        /// Called by the command executer whenever the add command's state changes; it copies that
        /// state onto the button unchanged.
        /// </summary>
        private void AddFieldDeviceCommandStateChanged(object commandObject, bool visible, bool enabled) {
            this.toolbuttonAddFieldDevice.Visible = visible;
            this.toolbuttonAddFieldDevice.Enabled = enabled;
        }

        /// <summary>
        /// Delete is enabled only when the command allows it and a row is selected.
        /// GridFieldDevicesSelectedRowsChanged also calls this directly with a null commandObject,
        /// so the button follows selection changes as well as command changes.
        /// </summary>
        private void RemoveFieldDeviceCommandStateChanged(object commandObject, bool visible, bool enabled) {
            this.toolbuttonDeleteFieldDevice.Visible = visible;
            this.toolbuttonDeleteFieldDevice.Enabled = enabled
                                                       && this.gridFieldDevices.InnerGridControl.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Handles localized property updates for the registered buttons. It looks up the string
        /// named by the value's Value and writes it to the item's Text or ToolTipText, depending on
        /// which id constant matches. commandObject is cast to ToolStripItem, so only tool strip
        /// items may be registered with this callback.
        /// </summary>
        private void CommandExecuterCommandPropertyChanged(object commandObject, PrireLin.Frameworks.GUIBase.BaseSubscriptionID id, BrinoLin.BasicDataTypes.LocalizedStringValue value) {
            if ((int)id == TextPropertyId) {
                ((ToolStripItem)commandObject).Text = this.resourceManagerProvider.ResourceManager.GetString(((LocalizedStringValue)value).Value);
            } else if ((int)id == ToolTipTextPropertyId) {
                ((ToolStripItem)commandObject).ToolTipText = this.resourceManagerProvider.ResourceManager.GetString(((LocalizedStringValue)value).Value);
            }
        }

        /// <summary>
        /// The command executer runs the command that the constructor registered for the clicked
        /// button.
        /// </summary>
        private void ToolbuttonAddFieldDeviceClick(object sender, EventArgs e) {
            this.commandExecuter.ExecuteControlCommand(sender);
        }

        /// <summary>
        /// Removes the device of the selected row. Its Tag, the grid index from
        /// BuildFieldDevicesGrid, is passed as the command's only argument as text. For example,
        /// the row at Limits.FieldDevice[5] passes "5". Nothing happens when no row is selected or
        /// the selected row is hidden.
        /// </summary>
        private void ToolbuttonDeleteFieldDeviceClick(object sender, EventArgs e) {
            if(this.gridFieldDevices.InnerGridControl.SelectedRows.Count > 0) {
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow dr = this.gridFieldDevices.InnerGridControl.SelectedRows[0] as PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow;
                if(dr != null && dr.Visible) {
                    // The selection is cleared before the command runs, so no selection is left
                    // pointing at the device being removed.
                    this.gridFieldDevices.InnerGridControl.SelectedRows.Clear();
                    this.commandExecuter.ExecuteControlCommand(sender, new string[]{dr.Tag.ToString()});
                }
            }
        }
        #endregion

        #region CommissioningCombobox event
        /// <summary>
        /// A commissioning value of 0 counts as a new or empty topology. It disables the Limits tab
        /// and hides the coupler alarm and signal limit sections. Any other value enables the tab
        /// and shows both sections again.
        /// </summary>
        private void ComboboxCommissioningValueChanged(object sender, EventArgs e) {
            bool newOrEmptyTopology = (0 == (int)this.enumRadioGroupCommissioning.Value);
            if(newOrEmptyTopology) {
                // Switches to the Topology tab before disabling Limits, so the user is not left on
                // a disabled page.
                if(this.advancedTabControl.SelectedTabPage == this.pageLimits) {
                    this.advancedTabControl.SelectedTabPage = this.pageTopology;
                }
                this.pageLimits.TabEnabled = false;
                this.sectionDeviceCouplerAlarm.Visible = false;
                this.sectionDeviceLimits.Visible = false;
            } else {
                this.pageLimits.TabEnabled = true;
                this.sectionDeviceCouplerAlarm.Visible = true;
                this.sectionDeviceLimits.Visible = true;
            }
        }
        #endregion

        #region Grid setup
        /// <summary>
        /// Builds the address, tag and hidden duplicated columns and one row for each possible
        /// field device. Each row's visibility is controlled by data, so only some of the
        /// NumberOfFieldDevices rows appear at a time.
        /// </summary>
        private void BuildFieldDevicesGrid() {
            PrireLin.Frameworks.GUIBase.DataPath row_path;

            BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, this.resourceManagerProvider.ResourceManager);
            // Column and row setup sits between BeginInit and EndInit, so the grid is initialized
            // once, when the setup is complete.
            this.gridFieldDevices.BeginInit( );
            //setup the column data
            this._colAdr = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn(
                "Address", // Key
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this._colAdr.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceSetAddress");
            this._colAdr.DataPathValid = true;
            this._colAdr.Width = 40;
            // The rows are ordered by device address, not by their index, so the on-screen
            // position of a row can differ from its Tag.
            this._colAdr.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this._colTag = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn(
                "Tag", // Key
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this._colTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTag");
            this._colTag.DataPathValid = true;
            this._colTag.Width = 100;
            this._colDuplicated = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn(
                "Duplicated", // Key
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this._colDuplicated.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Duplicated");
            this._colDuplicated.DataPathValid = true;
            // The Duplicated column is bound to data like the others but is kept out of view.
            this._colDuplicated.Visible = false;

            this.gridFieldDevices.AddColumns(this._colAdr, this._colTag, this._colDuplicated);
            for(int idx = 0; NumberOfFieldDevices > idx; idx++) {
                // For example, idx 3 yields the path Limits.FieldDevice[3]; the detail panel later
                // takes this path from the selected row.
                row_path = new PrireLin.Frameworks.GUIBase.DataPath(string.Format("Limits.FieldDevice[{0}]", idx));
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow newRow = this.gridFieldDevices.AddNewRow( );
                newRow.AutoHeightMode = Xceed.Grid.AutoHeightMode.DynamicRows;
                // The index stored here is what ToolbuttonDeleteFieldDeviceClick sends with the
                // remove command.
                newRow.Tag = idx;
                newRow.DataPath = row_path;
                newRow.DataPathValid = true;
                PrireLin.Frameworks.GUIBase.DataTypeAdapters.IntegerAdapter address_adapter = new PrireLin.Frameworks.GUIBase.DataTypeAdapters.IntegerAdapter( );
                newRow[this._colAdr].CellAdapter =
                    new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                                                        address_adapter,
                                                        false);
                PrireLin.Frameworks.GUIBase.DataTypeAdapters.StringAdapter tag_adapter = new PrireLin.Frameworks.GUIBase.DataTypeAdapters.StringAdapter( );
                newRow[this._colTag].CellAdapter =
                    new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                                                        tag_adapter,
                                                        false);
                PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter duplicated_adapter = new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter( );
                newRow[this._colDuplicated].CellAdapter =
                    new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                                                        duplicated_adapter,
                                                        false);

                // Each row gets its own visibility controller bound to its DeviceSetAddress, for
                // example Limits.FieldDevice[3].DeviceSetAddress. Rows start hidden
                // (DefaultVisibility false) and are shown or hidden as that controller decides.
                newRow.RowController = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.GridElementVisibilityController( );
                newRow.RowController.RootPathProvider = this.gridFieldDevices.RootPathProvider;
                newRow.RowController.DataPath = row_path.Append(new PrireLin.Frameworks.GUIBase.DataPath("DeviceSetAddress"));
                newRow.RowController.DataPathValid = true;
                newRow.RowController.DefaultVisibility = false;
                // Visibility changes drive the select-on-add behaviour and keep some row selected;
                // see GridFieldDevicesRowVisibleChanged.
                newRow.VisibleChanged += this.GridFieldDevicesRowVisibleChanged;
                newRow.EndEdit( );
            }

            // Single selection lets the other handlers treat SelectedRows[0] as the selected row.
            this.gridFieldDevices.InnerGridControl.SelectionMode = SelectionMode.One;
            this.gridFieldDevices.InnerGridControl.SelectedRowsChanged += this.GridFieldDevicesSelectedRowsChanged;
            this.gridFieldDevices.StatusColumnVisible = true;
            this.gridFieldDevices.InnerGridControl.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.FlexibleColumn;
            // The tag column takes up any extra width when the grid resizes.
            this.gridFieldDevices.InnerGridControl.AutoSizeColumn = this._colTag;
            this.gridFieldDevices.EndInit( );
        }

        /// <summary>
        /// Builds the fixed five-row signal level table: four limits, each with an enable checkbox,
        /// and a hysteresis row. The row order here must match the row indices used for labels in
        /// OnResourceManagerProviderInitialization.
        /// </summary>
        private void BuildNodesSignalLevelGrid() {
            this.gridFDSignalLevel.BeginInit( );

            //setup the column data
            this._colNodeDetailsDesc = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.LabelColumn(
                                           "Description", // Key
                                           100); // width
            // Both value columns are bound to SignalLevel; each cell then sets its own member
            // path, such as AlarmLowLimit or AlarmLowEnabled.
            this._colNodeDetailsSignalLevelLimit = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn(
                "SignalLevelLimit", // Key
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this._colNodeDetailsSignalLevelLimit.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SignalLevel");
            this._colNodeDetailsSignalLevelLimit.DataPathValid = true;
            this._colNodeDetailsSignalLevelLimit.Width = 80;
            this._colNodeDetailsSignalLevelLimit.CellRightBorder = 0;
            this._colNodeDetailsSignalLevelAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn(
                "SignalLevelAlarm", // Key
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this._colNodeDetailsSignalLevelAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SignalLevel");
            this._colNodeDetailsSignalLevelAlarm.DataPathValid = true;
            this._colNodeDetailsSignalLevelAlarm.Width = 20;

            // The description column carries no data path; its cells receive localized text after
            // the grid is built.
            this.gridFDSignalLevel.AddColumns(this._colNodeDetailsDesc, this._colNodeDetailsSignalLevelLimit, this._colNodeDetailsSignalLevelAlarm);
            PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow newRow;
            newRow = this.gridFDSignalLevel.AddNewRow( );
            newRow.DataPathValid = true;
            newRow[this._colNodeDetailsSignalLevelLimit].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AlarmLowLimit");
            newRow[this._colNodeDetailsSignalLevelLimit].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter( ),
                false);
            newRow[this._colNodeDetailsSignalLevelAlarm].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AlarmLowEnabled");
            // With TreatReadonlyAsDisabled set, a read-only flag shows as a disabled checkbox.
            newRow[this._colNodeDetailsSignalLevelAlarm].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter { TreatReadonlyAsDisabled = true });
            // The checkbox cell takes its background color from the limit cell in the same row, so
            // each row looks like one unit.
            newRow[this._colNodeDetailsSignalLevelAlarm].BackColorMasterCell = newRow[this._colNodeDetailsSignalLevelLimit];
            newRow.EndEdit( );

            newRow = this.gridFDSignalLevel.AddNewRow( );
            newRow.DataPathValid = true;
            newRow[this._colNodeDetailsSignalLevelLimit].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("WarningLowLimit");
            newRow[this._colNodeDetailsSignalLevelLimit].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter( ),
                false);
            newRow[this._colNodeDetailsSignalLevelAlarm].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("WarningLowEnabled");
            newRow[this._colNodeDetailsSignalLevelAlarm].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter { TreatReadonlyAsDisabled = true });
            newRow[this._colNodeDetailsSignalLevelAlarm].BackColorMasterCell = newRow[this._colNodeDetailsSignalLevelLimit];
            newRow.EndEdit( );

            newRow = this.gridFDSignalLevel.AddNewRow( );
            newRow.DataPathValid = true;
            newRow[this._colNodeDetailsSignalLevelLimit].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("WarningHighLimit");
            newRow[this._colNodeDetailsSignalLevelLimit].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter( ),
                false);
            newRow[this._colNodeDetailsSignalLevelAlarm].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("WarningHighEnabled");
            newRow[this._colNodeDetailsSignalLevelAlarm].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter { TreatReadonlyAsDisabled = true });
            newRow[this._colNodeDetailsSignalLevelAlarm].BackColorMasterCell = newRow[this._colNodeDetailsSignalLevelLimit];
            newRow.EndEdit( );

            newRow = this.gridFDSignalLevel.AddNewRow( );
            newRow.DataPathValid = true;
            newRow[this._colNodeDetailsSignalLevelLimit].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AlarmHighLimit");
            newRow[this._colNodeDetailsSignalLevelLimit].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter( ),
                false);
            newRow[this._colNodeDetailsSignalLevelAlarm].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AlarmHighEnabled");
            newRow[this._colNodeDetailsSignalLevelAlarm].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter { TreatReadonlyAsDisabled = true });
            newRow[this._colNodeDetailsSignalLevelAlarm].BackColorMasterCell = newRow[this._colNodeDetailsSignalLevelLimit];
            newRow.EndEdit( );

            newRow = this.gridFDSignalLevel.AddNewRow( );
            newRow.DataPathValid = true;
            newRow[this._colNodeDetailsSignalLevelLimit].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Hysteresis");
            newRow[this._colNodeDetailsSignalLevelLimit].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter( ),
                false);
            // Hysteresis has no enable flag, so its checkbox cell gets an empty adapter and no
            // data path.
            newRow[this._colNodeDetailsSignalLevelAlarm].CellAdapter =
                new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.EmptyCellAdapter( );
            newRow[this._colNodeDetailsSignalLevelAlarm].BackColorMasterCell = newRow[this._colNodeDetailsSignalLevelLimit];
            newRow.EndEdit( );

            this.gridFDSignalLevel.StatusColumnVisible = true;
            this.gridFDSignalLevel.InnerGridControl.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.FlexibleColumn;
            // The description column takes up any extra width.
            this.gridFDSignalLevel.InnerGridControl.AutoSizeColumn = this._colNodeDetailsDesc;
            this.gridFDSignalLevel.EndInit( );
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Runs whenever a field device row is shown or hidden. While the add command is executing,
        /// a row that becomes visible is taken as the new device and selected. After that, a
        /// selection is kept: if none exists, the first visible row is chosen, or the sender if it
        /// is visible and the grid reports no first visible row. If a selection exists but no row
        /// is visible, the selection is cleared.
        /// </summary>
        private void GridFieldDevicesRowVisibleChanged(object sender, EventArgs eventArgs) {
            if(this.commandExecuter[this.toolbuttonAddFieldDevice].CommandState == PrireLin.DataTypes.ECommandState.Executing) {
                Xceed.Grid.DataRow newData = (Xceed.Grid.DataRow)sender;
                if(newData.Visible) {
                    this.gridFieldDevices.InnerGridControl.SelectedRows.Clear();
                    this.gridFieldDevices.InnerGridControl.SelectedRows.Add(newData);
                    if(this.gridFieldDevices.InnerGridControl.SortedColumns.Count > 0) {
                        // In a sorted grid, the new row's final position depends on its sort
                        // value, which may still be empty. Scrolling is therefore put off until
                        // GridFieldDevicesRowCellValueChanged sees a value.
                        newData.CellValueChanged += this.GridFieldDevicesRowCellValueChanged;
                    } else {
                        newData.BringIntoView();
                    }
                }
            }

            if(this.gridFieldDevices.InnerGridControl.SelectedRows.Count == 0) {
                Xceed.Grid.Row fr = this.gridFieldDevices.InnerGridControl.FirstVisibleRow;
                if(fr == null) {
                    Xceed.Grid.DataRow dr = (Xceed.Grid.DataRow)sender;
                    if(dr.Visible) {
                        fr = dr;
                    }
                }
                if(fr != null) {
                    this.gridFieldDevices.InnerGridControl.SelectedRows.Add(fr);
                }
            } else {
                if(this.gridFieldDevices.InnerGridControl.FirstVisibleRow == null) {
                    this.gridFieldDevices.InnerGridControl.SelectedRows.Clear();
                }
            }
        }

        /// <summary>
        /// Handles a single event per row: once the first sorted column's cell has a value, it
        /// scrolls the row into view and unsubscribes. If sorting has been turned off in the
        /// meantime, it unsubscribes without scrolling.
        /// </summary>
        private void GridFieldDevicesRowCellValueChanged(object sender, EventArgs e) {
            Xceed.Grid.DataRow newData = sender as Xceed.Grid.DataRow;
            if(this.gridFieldDevices.InnerGridControl.SortedColumns.Count > 0) {
                if(newData.Cells[this.gridFieldDevices.InnerGridControl.SortedColumns[0].Index].Value != null) {
                    newData.BringIntoView();
                    newData.CellValueChanged -= this.GridFieldDevicesRowCellValueChanged;
                }
            } else {
                newData.CellValueChanged -= this.GridFieldDevicesRowCellValueChanged;
            }
        }

        /// <summary>
        /// A change of the grid's full data path is treated like a selection change, so the detail
        /// panel's path and the delete state are worked out again.
        /// </summary>
        private void GridFieldDevicesFullDataPathChanged(object sender, PrireLin.Frameworks.GUIBase.DataPathChangedEventArgs e) {
            GridFieldDevicesSelectedRowsChanged(this.gridFieldDevices, EventArgs.Empty);
        }

        /// <summary>
        /// Points the detail panel at the selected row's data path, for example
        /// Limits.FieldDevice[2]. The detail controls name this panel as their RootPathProvider and
        /// carry relative paths such as DeviceTag.
        /// </summary>
        private void GridFieldDevicesSelectedRowsChanged(object sender, EventArgs eventArgs) {
            PrireLin.Frameworks.GUIBase.DataPath fd_path = null;
            if(this.gridFieldDevices.InnerGridControl.SelectedRows.Count > 0) {
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow gridrow = this.gridFieldDevices.InnerGridControl.SelectedRows[0] as PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow;
                if(gridrow != null) {
                    fd_path = gridrow.DataPath;
                }
            }

            // With no selected row, or a selected row that is not a CodiaRow, the panel's path is
            // marked invalid and the panel is disabled.
            if(null == fd_path) {
                this.panelFieldDeviceDetails.DataPathValid = false;
                this.panelFieldDeviceDetails.Enabled = false;
            } else {
                this.panelFieldDeviceDetails.DataPath = fd_path;
                this.panelFieldDeviceDetails.DataPathValid = true;
                this.panelFieldDeviceDetails.Enabled = true;
            }
            // Refreshes the delete button from the command executer's current visible and enabled
            // values, so that its selection condition is applied again.
            if(0 != ((int)this.guiManager.SessionState & SessionStateMask)) {
                this.RemoveFieldDeviceCommandStateChanged(null,
                                                          this.commandExecuter[this.toolbuttonDeleteFieldDevice].IsVisible,
                                                          this.commandExecuter[this.toolbuttonDeleteFieldDevice].IsEnabled);
            }
        }
        #endregion
    }
}

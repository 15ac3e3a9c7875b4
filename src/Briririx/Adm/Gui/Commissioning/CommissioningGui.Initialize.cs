/*
 * Sets the captions of the segment limit-values grid, builds the column layout of the per-node
 * signal-level limit grid, and sets the captions of that node grid. The two Initialize methods
 * only write Title and Label texts from the resource manager, so they need their columns and rows
 * to exist already. The node grid's columns are created by
 * CreateSegmentPage5NodesSignalLevelLimitValuesGrid, which must therefore run before
 * InitializeSegmentPage5NodesSignalLevelLimitValuesGrid. Shared state is held in class fields: the
 * column and row objects, resourceManagerProvider, guiManager and the _dataPath fields bound to
 * the checkbox columns.
 */
using System.Text;

using Xceed.Grid;

using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;

using Briririx.Adm.Controls;
using Commissioning = Briririx.Adm.Gui.Commissioning;

namespace Briririx.Adm.Gui.Commissioning
{
    partial class CommissioningGui
    {

        #region "WizardSegmentPage5FieldDeviceSignalLevelLimitValues-Initialize-Section"

        /// <summary>
        /// Gives the segment limit grid its seven column titles and seven row labels. Each
        /// GetString call passes the string table name, a key, an identifier, the English text and
        /// a note on where the text is shown. Nothing is created here, so every column and row
        /// field it writes must already be assigned when it runs.
        /// </summary>
        private void InitializeSegmentPage5SegmentLimitValuesGrid()
        {
            // Reads the resource manager once and reuses it for all fourteen lookups.
            BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = resourceManagerProvider.ResourceManager;
            // The keys ColumnLowAlarm.Title through ColumnHysteresis.Title are the same keys the
            // node grid uses in InitializeSegmentPage5NodesSignalLevelLimitValuesGrid, but with
            // different identifiers and notes, so a text change in one method should be checked
            // against the other.
            this.columnSegmentPage5SegmentLowAlarmLimit.Title = resourceManager.GetString("Commissioning.Strings", "ColumnLowAlarm.Title", "c0fbbb15-5820-4486-9dec-5a9bb78d3a4f", "Low Out of Specification", "WizardSegmentPage5SegmentLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5SegmentLowWarningLimit.Title = resourceManager.GetString("Commissioning.Strings", "ColumnLowWarning.Title", "271f6e52-8723-4cc4-a251-3c58f13fceb3", "Low Maintenance Required", "WizardSegmentPage5SegmentLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5SegmentMinPeak.Title = resourceManager.GetString("Commissioning.Strings", "ColumnMinPeak.Title", "ab9a6c42-d1c3-40bd-bfb7-30bb62de996f", "Minimum Peak Value", "WizardSegmentPage5SegmentLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5SegmentMaxPeak.Title = resourceManager.GetString("Commissioning.Strings", "ColumnMaxPeak.Title", "2007b9b8-a09a-483f-a01a-695101cdecbb", "Maximum Peak Value", "WizardSegmentPage5SegmentLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5SegmentHighWarningLimit.Title = resourceManager.GetString("Commissioning.Strings", "ColumnHighWarning.Title", "3368f9c6-3018-450a-9164-3dabe626d121", "High Maintenance Required", "WizardSegmentPage5SegmentLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5SegmentHighAlarmLimit.Title = resourceManager.GetString("Commissioning.Strings", "ColumnHighAlarm.Title", "2e3a4077-e182-4df5-a356-095852fa642d", "High Out of Specification", "WizardSegmentPage5SegmentLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5SegmentHysteresis.Title = resourceManager.GetString("Commissioning.Strings", "ColumnHysteresis.Title", "71ed7511-3374-4575-bf1e-1dbd4e3e9581", "Hysteresis", "WizardSegmentPage5SegmentLimitValuesGrid: Title text for the column.");
            // Row labels carry their unit in brackets (V, mA, %, mV, us), so the grid cells need
            // no unit of their own.
            this.rowSegmentPage5SegmentVoltage.Label = resourceManager.GetString("Commissioning.Strings", "RowVoltage.Label", "f8104765-65c8-41f7-9e06-e16ac26f553a", "Voltage [V]", "WizardSegmentPage5SegmentLimitValuesGrid: Label text for the row.");
            this.rowSegmentPage5SegmentCurrent.Label = resourceManager.GetString("Commissioning.Strings", "RowCurrent.Label", "4b49229e-1018-47b6-9f5c-b974331e0578", "Current [mA]", "WizardSegmentPage5SegmentLimitValuesGrid: Label text for the row.");
            this.rowSegmentPage5SegmentUnbalance.Label = resourceManager.GetString("Commissioning.Strings", "RowUnbalance.Label", "3639a6cc-44d9-48f3-be66-854cb46df860", "Unbalance [%]", "WizardSegmentPage5SegmentLimitValuesGrid: Label text for the row.");
            this.rowSegmentPage5SegmentMinSignalLevel.Label = resourceManager.GetString("Commissioning.Strings", "RowMinSignalLevel.Label", "08a01107-6ac2-468a-a391-8b84544e9d7c", "Min.Signal Level [mV]" , "WizardSegmentPage5SegmentLimitValuesGrid: Label text for the row.");
            this.rowSegmentPage5SegmentMaxSignalLevel.Label = resourceManager.GetString("Commissioning.Strings", "RowMaxSignalLevel.Label", "a0c0afd8-1292-4569-975f-f001f74cbce5", "Max.Signal Level [mV]", "WizardSegmentPage5SegmentLimitValuesGrid: Label text for the row.");
            this.rowSegmentPage5SegmentNoise.Label = resourceManager.GetString("Commissioning.Strings", "RowNoise.Label", "67260224-4b79-4687-a36c-eb15a2c63b1c", "Noise [mV]", "WizardSegmentPage5SegmentLimitValuesGrid: Label text for the row.");
            this.rowSegmentPage5SegmentJitter.Label = resourceManager.GetString("Commissioning.Strings", "RowJitter.Label", "08f15862-d47c-47f4-8582-f6ebf52a125a", "Jitter [us]", "WizardSegmentPage5SegmentLimitValuesGrid: Label text for the row.");
        }

        /// <summary>
        /// Builds the fifteen columns of the per-node limit grid and binds each one to a property
        /// of the row object through a DataPath. Text columns use TextCellAdapter.ColumnDataType
        /// and checkbox columns use CheckBoxCellAdapter.ColumnDataType. The two coupler columns
        /// also get a visibility controller that reads a device capability flag. This must run
        /// before InitializeSegmentPage5NodesSignalLevelLimitValuesGrid, which sets titles on the
        /// column fields assigned here.
        /// </summary>
        private void CreateSegmentPage5NodesSignalLevelLimitValuesGrid()
        {
            // Paired with the EndInit call at the end of the method, so all column setup between
            // the two calls is applied as one initialization of the grid.
            this.gridSegmentPage5FieldDeviceSignalLevelLimitValues.BeginInit();

            // Rows are sorted by ascending Address, so devices appear in address order no matter
            // what order the data arrives in.
            this.columnSegmentPage5NodeAddress = new CodiaColumn("Address", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeAddress.DataPath = new DataPath("Address");
            this.columnSegmentPage5NodeAddress.DataPathValid = true;
            this.columnSegmentPage5NodeAddress.Width = 30;
            this.columnSegmentPage5NodeAddress.SortDirection=SortDirection.Ascending;

            // Binds to VisibleNodeTag and gets no fixed width, because this column is made the
            // grid's auto-size column further down.
            this.columnSegmentPage5NodeTag = new CodiaColumn("Tag", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeTag.DataPath = new DataPath("VisibleNodeTag");
            this.columnSegmentPage5NodeTag.DataPathValid = true;
            
            // Each limit value column has CellRightBorder 0 and is followed by its own 20-pixel
            // checkbox column, so the value cell and its on/off box sit together without a
            // dividing border. The same pattern repeats for the low warning, high warning and high
            // alarm limits.
            this.columnSegmentPage5NodeLowAlarmLimit = new CodiaColumn("LowAlarmLimit", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeLowAlarmLimit.DataPath = new DataPath("AlarmLowLimit");
            this.columnSegmentPage5NodeLowAlarmLimit.DataPathValid = true;
            this.columnSegmentPage5NodeLowAlarmLimit.Width = 50;
            this.columnSegmentPage5NodeLowAlarmLimit.CellRightBorder = 0;
            
            // Config checkbox columns get an empty title, and
            // InitializeSegmentPage5NodesSignalLevelLimitValuesGrid leaves them untitled. Their
            // data path is a shared _dataPath field rather than a new DataPath, so whatever else
            // uses that field refers to the same path instance.
            this.columnSegmentPage5NodeLowAlarmConfig = new CodiaColumn("LowAlarmConfig", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeLowAlarmConfig.Title = "";
            this.columnSegmentPage5NodeLowAlarmConfig.DataPath = _dataPathAlarmLow;
            this.columnSegmentPage5NodeLowAlarmConfig.DataPathValid = true;
            this.columnSegmentPage5NodeLowAlarmConfig.Width = 20;

            this.columnSegmentPage5NodeLowWarningLimit = new CodiaColumn("LowWarningLimit", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeLowWarningLimit.DataPath = new DataPath("WarningLowLimit");
            this.columnSegmentPage5NodeLowWarningLimit.DataPathValid = true;
            this.columnSegmentPage5NodeLowWarningLimit.Width = 50;
            this.columnSegmentPage5NodeLowWarningLimit.CellRightBorder = 0;

            this.columnSegmentPage5NodeLowWarningConfig = new CodiaColumn("LowWarningConfig", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeLowWarningConfig.Title = "";
            this.columnSegmentPage5NodeLowWarningConfig.DataPath = _dataPathWarningLow;
            this.columnSegmentPage5NodeLowWarningConfig.DataPathValid = true;
            this.columnSegmentPage5NodeLowWarningConfig.Width = 20;

            // The peak columns bind to ActualMinimum and ActualMaximum rather than limit
            // properties, and they have no checkbox partner, so they keep their right border.
            this.columnSegmentPage5NodeMinPeak = new CodiaColumn("MinPeak", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeMinPeak.DataPath = new DataPath("ActualMinimum");
            this.columnSegmentPage5NodeMinPeak.DataPathValid = true;
            this.columnSegmentPage5NodeMinPeak.Width = 45;
            
            this.columnSegmentPage5NodeMaxPeak = new CodiaColumn("MaxPeak", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeMaxPeak.DataPath = new DataPath("ActualMaximum");
            this.columnSegmentPage5NodeMaxPeak.DataPathValid = true;
            this.columnSegmentPage5NodeMaxPeak.Width = 45;
            
            this.columnSegmentPage5NodeHighWarningLimit = new CodiaColumn("HighWarningLimit", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeHighWarningLimit.DataPath = new DataPath("WarningHighLimit");
            this.columnSegmentPage5NodeHighWarningLimit.DataPathValid = true;
            this.columnSegmentPage5NodeHighWarningLimit.Width = 50;
            this.columnSegmentPage5NodeHighWarningLimit.CellRightBorder = 0;

            this.columnSegmentPage5NodeHighWarningConfig = new CodiaColumn("HighWarningConfig", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeHighWarningConfig.Title = "";
            this.columnSegmentPage5NodeHighWarningConfig.DataPath = _dataPathWarningHigh;
            this.columnSegmentPage5NodeHighWarningConfig.DataPathValid = true;
            this.columnSegmentPage5NodeHighWarningConfig.Width = 20;

            this.columnSegmentPage5NodeHighAlarmLimit = new CodiaColumn("HighAlarmLimit", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeHighAlarmLimit.DataPath = new DataPath("AlarmHighLimit");
            this.columnSegmentPage5NodeHighAlarmLimit.DataPathValid = true;
            this.columnSegmentPage5NodeHighAlarmLimit.Width = 50;
            this.columnSegmentPage5NodeHighAlarmLimit.CellRightBorder = 0;

            this.columnSegmentPage5NodeHighAlarmConfig = new CodiaColumn("HighAlarmConfig", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeHighAlarmConfig.Title = "";
            this.columnSegmentPage5NodeHighAlarmConfig.DataPath = _dataPathAlarmHigh;
            this.columnSegmentPage5NodeHighAlarmConfig.DataPathValid = true;
            this.columnSegmentPage5NodeHighAlarmConfig.Width = 20;

            // Hysteresis has no checkbox partner; it is the last of the value columns before the
            // two coupler checkboxes.
            this.columnSegmentPage5NodeHysteresis = new CodiaColumn("Hysteresis", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            this.columnSegmentPage5NodeHysteresis.DataPath = new DataPath("Hysteresis");
            this.columnSegmentPage5NodeHysteresis.DataPathValid = true;
            this.columnSegmentPage5NodeHysteresis.Width = 45;

            // The coupler warning column is shown or hidden by a GridElementVisibilityController.
            // The controller resolves its path against the grid, which is set as RootPathProvider,
            // so the relative path starting with ^.^ leads to
            // DeviceIdentification.SupportsNodeCouplerAlarms from the grid's context. The
            // controller is registered with guiManager and also set as the column's
            // ColumnController below.
            this.columnSegmentPage5NodeCouplerWarning = new CodiaColumn("CouplerWarning", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            GridElementVisibilityController columnVisibilityController = new GridElementVisibilityController(this.columnSegmentPage5NodeCouplerWarning, true, false);
            columnVisibilityController.RootPathProvider = this.gridSegmentPage5FieldDeviceSignalLevelLimitValues;
            columnVisibilityController.DataPath = new DataPath("^.^.DeviceIdentification.SupportsNodeCouplerAlarms");
            columnVisibilityController.DataPathValid = true;
            guiManager.RegisterManageableControl(columnVisibilityController);

            // Binds to the WARNING_ON_OFF member of the row's CouplerAlarmConfig, while the
            // coupler alarm column binds to ALARM_ON_OFF of the same object.
            this.columnSegmentPage5NodeCouplerWarning.DataPath = new DataPath("CouplerAlarmConfig.WARNING_ON_OFF");
            this.columnSegmentPage5NodeCouplerWarning.DataPathValid = true;
            this.columnSegmentPage5NodeCouplerWarning.Width = 20;
            this.columnSegmentPage5NodeCouplerWarning.ColumnController = columnVisibilityController;

            // The local variable is reassigned to a new controller for the alarm column. The first
            // controller is still reachable through the guiManager registration and the warning
            // column's ColumnController, so each coupler column keeps its own controller bound to
            // the same capability flag.
            this.columnSegmentPage5NodeCouplerAlarm = new CodiaColumn("CouplerAlarm", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            columnVisibilityController = new GridElementVisibilityController(this.columnSegmentPage5NodeCouplerAlarm, true, false);
            columnVisibilityController.RootPathProvider = this.gridSegmentPage5FieldDeviceSignalLevelLimitValues;
            columnVisibilityController.DataPath = new DataPath("^.^.DeviceIdentification.SupportsNodeCouplerAlarms");
            columnVisibilityController.DataPathValid = true;
            guiManager.RegisterManageableControl(columnVisibilityController);

            this.columnSegmentPage5NodeCouplerAlarm.DataPath = new DataPath("CouplerAlarmConfig.ALARM_ON_OFF");
            this.columnSegmentPage5NodeCouplerAlarm.DataPathValid = true;
            this.columnSegmentPage5NodeCouplerAlarm.Width = 20;
            this.columnSegmentPage5NodeCouplerAlarm.ColumnController = columnVisibilityController;

            // The argument order sets the on-screen column order: address, tag, low alarm with its
            // box, low warning with its box, min and max peak, high warning with its box, high
            // alarm with its box, hysteresis, then the coupler warning and alarm boxes. Reordering
            // here breaks the pairing of each border-less limit column with the checkbox to its
            // right.
            this.gridSegmentPage5FieldDeviceSignalLevelLimitValues.AddColumns(
                this.columnSegmentPage5NodeAddress,
                this.columnSegmentPage5NodeTag,
                this.columnSegmentPage5NodeLowAlarmLimit,
                this.columnSegmentPage5NodeLowAlarmConfig,
                this.columnSegmentPage5NodeLowWarningLimit,
                this.columnSegmentPage5NodeLowWarningConfig,
                this.columnSegmentPage5NodeMinPeak,
                this.columnSegmentPage5NodeMaxPeak,
                this.columnSegmentPage5NodeHighWarningLimit,
                this.columnSegmentPage5NodeHighWarningConfig,
                this.columnSegmentPage5NodeHighAlarmLimit,
                this.columnSegmentPage5NodeHighAlarmConfig,
                this.columnSegmentPage5NodeHysteresis,
                this.columnSegmentPage5NodeCouplerWarning,
                this.columnSegmentPage5NodeCouplerAlarm
                );

            // Enables the status column at a fixed width of 23 and makes the Tag column take up
            // the remaining width, never narrower than 20.
            this.gridSegmentPage5FieldDeviceSignalLevelLimitValues.DataPathValid = true;
            this.gridSegmentPage5FieldDeviceSignalLevelLimitValues.StatusColumnVisible = true;
            this.gridSegmentPage5FieldDeviceSignalLevelLimitValues.StatusColumn.Width = 23;
            this.gridSegmentPage5FieldDeviceSignalLevelLimitValues.InnerGridControl.AutoSizeColumn = this.columnSegmentPage5NodeTag;
            this.gridSegmentPage5FieldDeviceSignalLevelLimitValues.InnerGridControl.AutoSizeColumnMinWidth = 20;

            // Closes the initialization opened by BeginInit; the columns and grid settings above
            // take effect together from here.
            this.gridSegmentPage5FieldDeviceSignalLevelLimitValues.EndInit();
        }

        /// <summary>
        /// Sets localized titles on eleven of the node grid's fifteen columns; the four limit
        /// checkbox columns keep the empty titles set at creation. It only writes Title on fields
        /// assigned in CreateSegmentPage5NodesSignalLevelLimitValuesGrid, so calling it before that
        /// method leaves those fields unassigned when they are used.
        /// </summary>
        private void InitializeSegmentPage5NodesSignalLevelLimitValuesGrid()
        {
            BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = resourceManagerProvider.ResourceManager;
            // The notes on the Address and Tag entries lack the colon-and-space separator used in
            // the other entries, so they read differently in the string table.
            this.columnSegmentPage5NodeAddress.Title = resourceManager.GetString("Commissioning.Strings", "ColumnAddress.Title", "dd157ab7-f01c-4821-bb8a-ff5dfcb76a95", "Address", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGridTitle text for the column.");
            this.columnSegmentPage5NodeTag.Title = resourceManager.GetString("Commissioning.Strings", "ColumnTag.Title", "d3183327-751b-4559-9d43-51c589c6eadf", "Tag", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGridTitle text for the column.");
            this.columnSegmentPage5NodeLowAlarmLimit.Title = resourceManager.GetString("Commissioning.Strings", "ColumnLowAlarm.Title", "2871ac2b-05b3-4627-a45f-ab472d47ed70", "Low Out of Specification", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5NodeLowWarningLimit.Title = resourceManager.GetString("Commissioning.Strings", "ColumnLowWarning.Title", "e18e7cf4-7106-4d6f-9df0-762e9705aba5", "Low Maintenance Required", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5NodeMinPeak.Title = resourceManager.GetString("Commissioning.Strings", "ColumnMinPeak.Title", "09976759-f486-4c67-a22a-40328592a3c0", "Minimum Peak Value", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5NodeMaxPeak.Title = resourceManager.GetString("Commissioning.Strings", "ColumnMaxPeak.Title", "f0fced46-5b17-478e-9a22-85347ef0318e", "Maximum Peak Value", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5NodeHighWarningLimit.Title = resourceManager.GetString("Commissioning.Strings", "ColumnHighWarning.Title", "e1f22b77-c99a-4c28-9c51-673167dc3430", "High Maintenance Required", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5NodeHighAlarmLimit.Title = resourceManager.GetString("Commissioning.Strings", "ColumnHighAlarm.Title", "814540ec-6cc3-4729-8478-149de148cd92", "High Out of Specification", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5NodeHysteresis.Title = resourceManager.GetString("Commissioning.Strings", "ColumnHysteresis.Title", "526278d3-d0be-4221-af2d-70e2686b9761", "Hysteresis", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            // Coupler titles are set whether or not the visibility controllers currently hide
            // these columns, so the text is ready when a device reports support for coupler
            // alarms.
            this.columnSegmentPage5NodeCouplerWarning.Title = resourceManager.GetString("Commissioning.Strings", "ColumnCouplerWarning.Title", "66047775-299e-4874-ba5d-8c65cf4492dc", "Coupler Maintenance Required", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            this.columnSegmentPage5NodeCouplerAlarm.Title = resourceManager.GetString("Commissioning.Strings", "ColumnCouplerAlarm.Title", "07d83c34-bc08-42b4-8dc7-2f27a69a74ab", "Coupler Out of Specification", "WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
        }
        #endregion

    }
}

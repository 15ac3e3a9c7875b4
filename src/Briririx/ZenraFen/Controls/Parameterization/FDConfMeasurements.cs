/*
 * Builds a settings grid with one row for each of 18 field device slots and 16 columns. The
 * columns are the device address and tag, then four signal-level limit groups (low alarm, low
 * warning, high warning, high alarm), each shown as a state image, a limit value and an enabled
 * checkbox, then two coupler error checkboxes. The constructor creates all columns and rows and
 * binds them through data paths relative to each row's "FDConfigured[i]" element. OnInitialize
 * runs later and adds the localized column titles and registers the coupler column visibility
 * controllers, which only exist once the constructor has run. Each row and each coupler column
 * gets a GridElementVisibilityController bound to a boolean data path.
 */
using System.Text;

using Briririx.Adm.Controls.DataTypeAdapters;

using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using Briririx.Adm.Controls;

using Xceed.Grid;

using CellAdapters = PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using DataTypeAdapters = PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace Briririx.ZenraFen.Controls.Parameterization
{
    /// <summary>
    /// Each column field stays in scope after creation so that every row can reach its cells
    /// through row[column], and so that titles and controllers can be set on the same columns later
    /// during initialization.
    /// </summary>
    public class FDConfMeasurements : CodiaGrid
    {
        #region Private Variables

        private CodiaColumn _columnNodeAddress;
        private CodiaColumn _columnNodeTag;
        private CodiaColumn _columnNodeLowAlarmState;
        private CodiaColumn _columnNodeLowAlarmLimit;
        private CodiaColumn _columnNodeLowAlarmEnabled;
        private CodiaColumn _columnNodeLowWarningState;
        private CodiaColumn _columnNodeLowWarningLimit;
        private CodiaColumn _columnNodeLowWarningEnabled;
        private CodiaColumn _columnNodeHighWarningState;
        private CodiaColumn _columnNodeHighWarningLimit;
        private CodiaColumn _columnNodeHighWarningEnabled;
        private CodiaColumn _columnNodeHighAlarmState;
        private CodiaColumn _columnNodeHighAlarmLimit;
        private CodiaColumn _columnNodeHighAlarmEnabled;
        private CodiaColumn _columnNodeCouplerWarning;
        private CodiaColumn _columnNodeCouplerAlarm;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion // Private Variables

        #region Constructor & Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public FDConfMeasurements()
        {
            //
            // This call is required by the Windows.Forms Designer.
            //
            InitializeComponent();

            // After construction, the columns and all 18 rows exist, but the limit and coupler
            // columns have no titles yet; those are filled in OnInitialize.
            CreateSegmentConfMeasurementsGrid();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the designer container is disposed here; columns and rows are left to the
                // base class teardown.
                if(components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Constructor & Destructor

        #region Inherited Methods

        protected override void OnInitialize()
        {
            // The base initialization runs first, then the titles and controller registration,
            // which use the grid's ResourceManager and ControlManager.
            base.OnInitialize();

            InitializeSegmentConfMeasurementsGrid();
        }

        #endregion // Inherited Methods

        // ----------------------------------------------------------------------

        #region Private Methods

        private void CreateSegmentConfMeasurementsGrid()
        {
            // Every column, grid setting and row below is created inside this BeginInit/EndInit
            // pair, which closes at the end of the method.
            BeginInit();

            #region Create Columns

            // Address
            this._columnNodeAddress = new CodiaColumn("Address", CellAdapters.TextCellAdapter.ColumnDataType);
            // Column data paths are relative member names, resolved against each row's own path,
            // so the same column reads DEVICE_ADDRESS of whichever FDConfigured entry the row is
            // bound to.
            this._columnNodeAddress.DataPath = new DataPath("DEVICE_ADDRESS");
            this._columnNodeAddress.DataPathValid = true;
            this._columnNodeAddress.Width = 30;
            // Rows are shown in ascending device address order, not in slot index order.
            this._columnNodeAddress.SortDirection = SortDirection.Ascending;

            // Tag
            this._columnNodeTag = new CodiaColumn("Tag", CellAdapters.TextCellAdapter.ColumnDataType);
            this._columnNodeTag.DataPath = new DataPath("DEVICE_TAG");
            this._columnNodeTag.DataPathValid = true;

            // Low Out of Specification Alarm State
            this._columnNodeLowAlarmState = new CodiaColumn("LowAlarmState", CellAdapters.ImageCellAdapter.ColumnDataType);
            // State columns read a flag from DEVICE_STATUS, while the matching limit and enabled
            // columns read from SIGNAL_LEVEL, so one limit group spans two parts of the device
            // data.
            this._columnNodeLowAlarmState.DataPath = new DataPath("DEVICE_STATUS.SignalLevelLoLoOOS");
            this._columnNodeLowAlarmState.DataPathValid = true;
            this._columnNodeLowAlarmState.Width = 20;
            // State and enabled columns keep an empty header; only the limit column of each group
            // gets a localized title in InitializeSegmentConfMeasurementsGrid, so that title heads
            // the group of three.
            this._columnNodeLowAlarmState.Title = "";
            // Dropping the right border of the state and limit cells leaves no divider inside a
            // group; only the enabled column at the group's end keeps its border.
            this._columnNodeLowAlarmState.CellRightBorder = CellBorderStyle.None;
            // Low Out of Specification Alarm Limit
            this._columnNodeLowAlarmLimit = new CodiaColumn("LowAlarmLimit", CellAdapters.TextCellAdapter.ColumnDataType);
            // Alarm limits and enabled flags are direct members of SIGNAL_LEVEL (AlarmLowLimit,
            // AlarmLowEnabled), unlike the warning groups below, which nest them under
            // WarningLow/WarningHigh.
            this._columnNodeLowAlarmLimit.DataPath = new DataPath("SIGNAL_LEVEL.AlarmLowLimit");
            this._columnNodeLowAlarmLimit.DataPathValid = true;
            this._columnNodeLowAlarmLimit.Width = 35;
            this._columnNodeLowAlarmLimit.CellRightBorder = CellBorderStyle.None;
            // Low Out of Specification Alarm Enabled
            this._columnNodeLowAlarmEnabled = new CodiaColumn("LowAlarmEnabled", CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this._columnNodeLowAlarmEnabled.DataPath = new DataPath("SIGNAL_LEVEL.AlarmLowEnabled");
            this._columnNodeLowAlarmEnabled.DataPathValid = true;
            this._columnNodeLowAlarmEnabled.Title = "";
            this._columnNodeLowAlarmEnabled.Width = 20;

            // Low Maintenance Required Warning State
            this._columnNodeLowWarningState = new CodiaColumn("LowWarningState", CellAdapters.ImageCellAdapter.ColumnDataType);
            this._columnNodeLowWarningState.DataPath = new DataPath("DEVICE_STATUS.SignalLevelLoMR");
            this._columnNodeLowWarningState.DataPathValid = true;
            this._columnNodeLowWarningState.Width = 20;
            this._columnNodeLowWarningState.Title = "";
            this._columnNodeLowWarningState.CellRightBorder = CellBorderStyle.None;
            // Low Maintenance Required Warning Limit
            this._columnNodeLowWarningLimit = new CodiaColumn("LowWarningLimit", CellAdapters.TextCellAdapter.ColumnDataType);
            // Warning limits are read one level deeper, through WarningLow.Value and
            // WarningLow.WarningEnabled, so changing the paths here must follow that nested shape
            // rather than the alarm one.
            this._columnNodeLowWarningLimit.DataPath = new DataPath("SIGNAL_LEVEL.WarningLow.Value");
            this._columnNodeLowWarningLimit.DataPathValid = true;
            this._columnNodeLowWarningLimit.Width = 35;
            this._columnNodeLowWarningLimit.CellRightBorder = CellBorderStyle.None;
            // Low Maintenance Required Warning Enabled
            this._columnNodeLowWarningEnabled = new CodiaColumn("LowWarningEnabled", CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this._columnNodeLowWarningEnabled.DataPath = new DataPath("SIGNAL_LEVEL.WarningLow.WarningEnabled");
            this._columnNodeLowWarningEnabled.DataPathValid = true;
            this._columnNodeLowWarningEnabled.Title = "";
            this._columnNodeLowWarningEnabled.Width = 20;

            // High Maintenance Required Warning State
            this._columnNodeHighWarningState = new CodiaColumn("HighWarningState", CellAdapters.ImageCellAdapter.ColumnDataType);
            this._columnNodeHighWarningState.DataPath = new DataPath("DEVICE_STATUS.SignalLevelHiMR");
            this._columnNodeHighWarningState.DataPathValid = true;
            this._columnNodeHighWarningState.Width = 20;
            this._columnNodeHighWarningState.Title = "";
            this._columnNodeHighWarningState.CellRightBorder = CellBorderStyle.None;
            // High Maintenance Required Warning Limit
            this._columnNodeHighWarningLimit = new CodiaColumn("HighWarningLimit", CellAdapters.TextCellAdapter.ColumnDataType);
            this._columnNodeHighWarningLimit.DataPath = new DataPath("SIGNAL_LEVEL.WarningHigh.Value");
            this._columnNodeHighWarningLimit.DataPathValid = true;
            this._columnNodeHighWarningLimit.Width = 35;
            this._columnNodeHighWarningLimit.CellRightBorder = CellBorderStyle.None;
            // High Maintenance Required Warning Enabled
            this._columnNodeHighWarningEnabled = new CodiaColumn("HighWarningEnabled", CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this._columnNodeHighWarningEnabled.DataPath = new DataPath("SIGNAL_LEVEL.WarningHigh.WarningEnabled");
            this._columnNodeHighWarningEnabled.DataPathValid = true;
            this._columnNodeHighWarningEnabled.Title = "";
            this._columnNodeHighWarningEnabled.Width = 20;
            
            // High Out of Specification Alarm State
            this._columnNodeHighAlarmState = new CodiaColumn("HighAlarmState", CellAdapters.ImageCellAdapter.ColumnDataType);
            this._columnNodeHighAlarmState.DataPath = new DataPath("DEVICE_STATUS.SignalLevelHiHiOOS");
            this._columnNodeHighAlarmState.DataPathValid = true;
            this._columnNodeHighAlarmState.Width = 20;
            this._columnNodeHighAlarmState.Title = "";
            this._columnNodeHighAlarmState.CellRightBorder = CellBorderStyle.None;
            // High Out of Specification Alarm Limit
            this._columnNodeHighAlarmLimit = new CodiaColumn("HighAlarmLimit", CellAdapters.TextCellAdapter.ColumnDataType);
            // The group order across the grid is low alarm, low warning, high warning, high alarm,
            // which matches the order passed to AddColumns below.
            this._columnNodeHighAlarmLimit.DataPath = new DataPath("SIGNAL_LEVEL.AlarmHighLimit");
            this._columnNodeHighAlarmLimit.DataPathValid = true;
            this._columnNodeHighAlarmLimit.Width = 35;
            this._columnNodeHighAlarmLimit.CellRightBorder = CellBorderStyle.None;
            // High Out of Specification Alarm Enabled
            this._columnNodeHighAlarmEnabled = new CodiaColumn("HighAlarmEnabled", CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this._columnNodeHighAlarmEnabled.DataPath = new DataPath("SIGNAL_LEVEL.AlarmHighEnabled");
            this._columnNodeHighAlarmEnabled.DataPathValid = true;
            this._columnNodeHighAlarmEnabled.Title = "";
            this._columnNodeHighAlarmEnabled.Width = 20;

            // Coupler Maintenance Required
            this._columnNodeCouplerWarning = new CodiaColumn("CouplerWarning", CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            // The coupler columns are plain checkboxes bound to DEVICE_COUPLER_ERROR flags; they
            // have no state image or limit value.
            this._columnNodeCouplerWarning.DataPath = new DataPath("DEVICE_COUPLER_ERROR.MaintenanceRequired");
            this._columnNodeCouplerWarning.DataPathValid = true;
            this._columnNodeCouplerWarning.Width = 20;

            // Coupler Out of Specification
            this._columnNodeCouplerAlarm = new CodiaColumn("CouplerAlarm", CellAdapters.CheckBoxCellAdapter.ColumnDataType);
            this._columnNodeCouplerAlarm.DataPath = new DataPath("DEVICE_COUPLER_ERROR.OutOfSpecification");
            this._columnNodeCouplerAlarm.DataPathValid = true;
            this._columnNodeCouplerAlarm.Width = 20;

            #endregion

            // Add columns to grid
            this.AddColumns(
                _columnNodeAddress,
                _columnNodeTag,
                _columnNodeLowAlarmState,
                _columnNodeLowAlarmLimit,
                _columnNodeLowAlarmEnabled,
                _columnNodeLowWarningState,
                _columnNodeLowWarningLimit,
                _columnNodeLowWarningEnabled,
                _columnNodeHighWarningState,
                _columnNodeHighWarningLimit,
                _columnNodeHighWarningEnabled,
                _columnNodeHighAlarmState,
                _columnNodeHighAlarmLimit,
                _columnNodeHighAlarmEnabled,
                _columnNodeCouplerWarning,
                _columnNodeCouplerAlarm
                );

            // Marks the grid's own data path as valid so the relative paths of rows and columns
            // can resolve beneath it.
            this.DataPathValid = true;

            this.StatusColumnVisible = true;
            // The status column is narrow like the state image columns, at 20.
            this.StatusColumn.Width = 20;

            // The Tag column takes up any spare width when the grid is resized, but never shrinks
            // below 20; all other columns keep their fixed widths.
            this.InnerGridControl.AutoSizeColumn = _columnNodeTag;
            this.InnerGridControl.AutoSizeColumnMinWidth = 20;

            // Set Visibility of columns
            _columnNodeCouplerWarning.ColumnController = new GridElementVisibilityController(_columnNodeCouplerWarning, true, false)
            {
                RootPathProvider = this,
                DataPath = new DataPath("^.System.IsNotDartOrStandaloneBoard"),
                DataPathValid = true
            };

            // Both coupler columns get a controller with the same arguments and the same
            // "^.System.IsNotDartOrStandaloneBoard" path, resolved from this grid as root, so the
            // two columns always follow one shared flag.
            _columnNodeCouplerAlarm.ColumnController = new GridElementVisibilityController(_columnNodeCouplerAlarm, true, false)
            {
                RootPathProvider = this,
                DataPath = new DataPath("^.System.IsNotDartOrStandaloneBoard"),
                DataPathValid = true
            };

            // Add rows which represent all FieldDevices
            for (int i = 0; i < 18; ++i)
            {
                // The row count is fixed at 18 and does not depend on the data; index 0 to 17
                // becomes the row's FDConfigured slot, and whether each slot shows is left to its
                // row controller.
                AddGridSegmentPage5NodesSignalLevelLimitValuesRow(i);
            }

            EndInit();
        }


        /// <summary>
        /// Binds one row to a device slot, gives every cell a typed adapter, links each group's
        /// cells to its limit cell and attaches the row's visibility controller; it relies on all
        /// column fields having been created first.
        /// </summary>
        private void AddGridSegmentPage5NodesSignalLevelLimitValuesRow(int index)
        {
            // The cells are reached by column below, so this must run after the columns have been
            // added to the grid.
            CodiaRow row = AddNewRow();

            // For index 4, the row path becomes "FDConfigured[4]", so the Address cell resolves to
            // "FDConfigured[4].DEVICE_ADDRESS".
            row.DataPath = new DataPath(string.Format("FDConfigured[{0}]", index));

            row.DataPathValid = true;

            // Address values go through an integer adapter and Tag values through a string
            // adapter; the limit columns below use a double adapter instead.
            row[_columnNodeAddress].CellAdapter = new CellAdapters.TextCellAdapter(new DataTypeAdapters.IntegerAdapter(), false);
            row[_columnNodeTag].CellAdapter = new CellAdapters.TextCellAdapter(new DataTypeAdapters.StringAdapter(), false);

            // Low Out of Specification Alarm State
            // Column is visible, if Low Alarm Enabled is enabled. Pass enabled flag as path, as relative path from Cell to "*" cannot be calculated.
            row[_columnNodeLowAlarmState].CellAdapter =
                new CellAdapters.ImageCellAdapter(
                    new AlarmViewerAdapter(false, true,
                        new DataPath("^.^.SIGNAL_LEVEL.AlarmLowEnabled")));
            // Limit blinks, the following cells too
            row[_columnNodeLowAlarmLimit].CellAdapter = new CellAdapters.TextCellAdapter(new DataTypeAdapters.DoubleAdapter(), false);
            // Enabled flags use a checkbox with a boolean adapter, bound to the same member as the
            // path handed to the state adapter above.
            row[_columnNodeLowAlarmEnabled].CellAdapter = new CellAdapters.CheckBoxCellAdapter(new DataTypeAdapters.BooleanAdapter());

            // The limit cell is the back color master for both other cells of its group, so a
            // color applied to the limit cell also covers the state image and the enabled
            // checkbox.
            row[_columnNodeLowAlarmState].BackColorMasterCell = row[_columnNodeLowAlarmLimit];
            row[_columnNodeLowAlarmEnabled].BackColorMasterCell = row[_columnNodeLowAlarmLimit];

            // Low Maintenance Required State
            // Column is visible, if Warning Low is enabled. Pass enabled flag as path, as relative path from Cell to "*" cannot be calculated.
            row[_columnNodeLowWarningState].CellAdapter =
                new CellAdapters.ImageCellAdapter(
                    new AlarmViewerAdapter(true, true,
                        new DataPath("^.^.SIGNAL_LEVEL.WarningLow.WarningEnabled")));
            // Limit blinks, the following cells too
            row[_columnNodeLowWarningLimit].CellAdapter = new CellAdapters.TextCellAdapter(new DataTypeAdapters.DoubleAdapter(), false);
            row[_columnNodeLowWarningEnabled].CellAdapter = new CellAdapters.CheckBoxCellAdapter(new DataTypeAdapters.BooleanAdapter());

            // Same master-cell link for the low warning group, with its own limit cell as master,
            // so each group colors on its own.
            row[_columnNodeLowWarningState].BackColorMasterCell = row[_columnNodeLowWarningLimit];
            row[_columnNodeLowWarningEnabled].BackColorMasterCell = row[_columnNodeLowWarningLimit];

            // High Maintenance Required State
            // Column is visible, if Warning High is enabled. Pass enabled flag as path, as relative path from Cell to "*" cannot be calculated.
            row[_columnNodeHighWarningState].CellAdapter =
                new CellAdapters.ImageCellAdapter(
                    new AlarmViewerAdapter(true, true,
                        new DataPath("^.^.SIGNAL_LEVEL.WarningHigh.WarningEnabled")));
            // Limit blinks, the following cells too
            row[_columnNodeHighWarningLimit].CellAdapter = new CellAdapters.TextCellAdapter(new DataTypeAdapters.DoubleAdapter(), false);
            row[_columnNodeHighWarningEnabled].CellAdapter = new CellAdapters.CheckBoxCellAdapter(new DataTypeAdapters.BooleanAdapter());

            // The high warning group links to its own limit cell in the same way.
            row[_columnNodeHighWarningState].BackColorMasterCell = row[_columnNodeHighWarningLimit];
            row[_columnNodeHighWarningEnabled].BackColorMasterCell = row[_columnNodeHighWarningLimit];

            // High Out of Specification Alarm State
            // Status Column is visible, if High Alarm Enabled is enabled.
            row[_columnNodeHighAlarmState].CellAdapter =
                new CellAdapters.ImageCellAdapter(
                    new AlarmViewerAdapter(false, true,
                        new DataPath("^.^.SIGNAL_LEVEL.AlarmHighEnabled")));
            // Hi Hi Alarm is blinking, or not available in some devices - the following columns too
            row[_columnNodeHighAlarmLimit].CellAdapter = new CellAdapters.TextCellAdapter(new DataTypeAdapters.DoubleAdapter(), false);
            row[_columnNodeHighAlarmEnabled].CellAdapter = new CellAdapters.CheckBoxCellAdapter(new DataTypeAdapters.BooleanAdapter());

            // The high alarm group links to its own limit cell; with this, all four groups are
            // wired alike.
            row[_columnNodeHighAlarmState].BackColorMasterCell = row[_columnNodeHighAlarmLimit];
            row[_columnNodeHighAlarmEnabled].BackColorMasterCell = row[_columnNodeHighAlarmLimit];

            // The coupler cells get no back color master, so their color is not tied to any limit
            // group.
            row[_columnNodeCouplerWarning].CellAdapter =
                new CellAdapters.CheckBoxCellAdapter(new DataTypeAdapters.BooleanAdapter());

            row[_columnNodeCouplerAlarm].CellAdapter =
                new CellAdapters.CheckBoxCellAdapter(new DataTypeAdapters.BooleanAdapter());

            // The row controller's path is the row's own path with "IsDeviceAddressNotZero"
            // appended, and it uses the row's root, so each slot's visibility follows its own
            // device entry. For the coupler columns above, the grid itself is the root instead.
            row.RowController = new GridElementVisibilityController(
                row, true, false)
            {
                RootPathProvider = row.RootPathProvider,
                DataPath = row.DataPath.Append(new DataPath("IsDeviceAddressNotZero")),
                DataPathValid = true
            };

            // Ends the edit of the new row after all adapters, master cells and the controller
            // have been set.
            row.EndEdit();
        }


        /// <summary>
        /// Fills in the localized column titles and registers the coupler column controllers. It
        /// must run after CreateSegmentConfMeasurementsGrid, since it uses the column fields and
        /// the ColumnController objects set there.
        /// </summary>
        private void InitializeSegmentConfMeasurementsGrid()
        {
            // WizardSegment: Grid with the conf measurements of a segment
            
            BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = ResourceManager;
            // Each call passes a resource section, a key, an identifier, an English text and a
            // description; the Address and Tag titles set here replace the names given when the
            // columns were built.
            _columnNodeAddress.Title = resourceManager.GetString("Commissioning.Strings","ColumnAddress.Title","7a2d9b05-239e-433b-bfb3-530724518419","Address","WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            _columnNodeTag.Title = resourceManager.GetString("Commissioning.Strings","ColumnTag.Title","ff491bee-c48b-4d2f-9f57-4bc0dd031988","Tag","WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            // Each limit column carries the title of its whole group; the state and enabled
            // columns next to it keep the empty titles set at creation.
            _columnNodeLowAlarmLimit.Title = resourceManager.GetString("Commissioning.Strings","ColumnLowAlarm.Title","b15e3df1-515d-4514-a432-4590086eb8a8","Low Out of Specification","WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            _columnNodeLowWarningLimit.Title = resourceManager.GetString("Commissioning.Strings","ColumnLowWarning.Title","38b8566a-c606-43d1-a357-37ed5179c495","Low Maintenance Required","WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            _columnNodeHighWarningLimit.Title = resourceManager.GetString("Commissioning.Strings","ColumnHighWarning.Title","e86dcab7-1658-4d85-8caf-42a02a6cc373","High Maintenance Required","WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            _columnNodeHighAlarmLimit.Title = resourceManager.GetString("Commissioning.Strings","ColumnHighAlarm.Title","14231176-d492-414c-82b0-dbb59eb14e3d","High Out of Specification","WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            // The coupler columns get their titles here as well, whether or not their visibility
            // controller shows them.
            _columnNodeCouplerWarning.Title = resourceManager.GetString("Commissioning.Strings","ColumnCouplerWarning.Title","0b029f69-6ac7-4880-bf7b-220bc60a304d","Coupler Maintenance Required","WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");
            _columnNodeCouplerAlarm.Title = resourceManager.GetString("Commissioning.Strings","ColumnCouplerAlarm.Title","778bcfce-e56d-47cd-8781-717f7d922e70","Coupler Out of Specification","WizardSegmentPage5FieldDeviceSignalLevelLimitValuesGrid: Title text for the column.");

            // Register visibility controllers at CodiaControlManager to activate IUpdateBinding("Visible") preventing blinking
            ControlManager.RegisterManageableControl(_columnNodeCouplerAlarm.ColumnController);
            // The registration order is alarm first, then warning; both controllers come from
            // CreateSegmentConfMeasurementsGrid, so this line would fail with a null controller if
            // column creation had not run.
            ControlManager.RegisterManageableControl(_columnNodeCouplerWarning.ColumnController);
        }

        #endregion // Private Methods

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "FDConfMeasurements";
            this.Size = new System.Drawing.Size(824, 64);
            this.ResumeLayout(false);
        }

        #endregion // Component Designer generated code
    }
}

/*
 * Builds a fixed grid of segment measurement thresholds with seven rows, each bound to a data path
 * string such as "H1_U", and fifteen columns. The columns are a label, then a state image, numeric
 * limit and on/off checkbox for each of low alarm and low warning, the actual value, the same
 * three columns for high warning and high alarm, and hysteresis. The constructor builds everything
 * in CreateSegmentConfMeasurementsGrid: columns take their paths from GetColumnDataPath, and
 * BuildSegmentConfMeasurementsGridRow fills each row, giving thresholds a row does not use empty
 * adapters. Several titles and all row labels are only filled in when the framework later calls
 * OnInitialize. ShowCurrentValueColumn hides or shows the value column and moves the auto-size
 * column to match.
 */
namespace Briririx.Adm.Controls.Parameterization.Online
{
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
    using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
    using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
    using PrireLin.Components.GUI.Xceed.Grid;
    using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Xceed.Grid;
    using Briririx.Adm.Controls.DataTypeAdapters;
    using BrinoLin.Infrastructure.DesignByContract;

    /// <summary>
    /// Summary description for SegmentConfMeasurements
    /// </summary>
    public class SegmentConfMeasurements : CodiaGrid
    {
        #region Fields

        /// <summary>
        /// Container released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Fifteen column fields, created in CreateSegmentConfMeasurementsGrid and added in this
        /// declaration order, which is also the left-to-right display order.
        /// </summary>
        private LabelColumn columnSegmentLabel;
        private CodiaColumn columnSegmentLowAlarmState;
        private CodiaColumn columnSegmentLowAlarmLimit;
        private CodiaColumn columnSegmentLowAlarmConfig;
        private CodiaColumn columnSegmentLowWarningState;
        private CodiaColumn columnSegmentLowWarningLimit;
        private CodiaColumn columnSegmentLowWarningConfig;
        private CodiaColumn columnSegmentCurrentValue;
        private CodiaColumn columnSegmentHighWarningState;
        private CodiaColumn columnSegmentHighWarningLimit;
        private CodiaColumn columnSegmentHighWarningConfig;
        private CodiaColumn columnSegmentHighAlarmState;
        private CodiaColumn columnSegmentHighAlarmLimit;
        private CodiaColumn columnSegmentHighAlarmConfig;
        private CodiaColumn columnSegmentHysteresis;

        /// <summary>
        /// One row per measurement, added in this order; each row gets its label in OnInitialize.
        /// </summary>
        private CodiaRow rowSegmentVoltage;
        private CodiaRow rowSegmentCurrent;
        private CodiaRow rowSegmentUnbalance;
        private CodiaRow rowSegmentMinSignalLevel;
        private CodiaRow rowSegmentMaxSignalLevel;
        private CodiaRow rowSegmentNoise;
        private CodiaRow rowSegmentJitter;

        #endregion // Fields

        #region Livecycle Management

        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentConfMeasurements"/> class.
        /// </summary>
        public SegmentConfMeasurements()
        {
            // InitializeComponent sets name and size first. The grid build then creates the
            // columns and rows that OnInitialize later dereferences when it sets titles and
            // labels.
            InitializeComponent();
            CreateSegmentConfMeasurementsGrid();
        }

        /// <summary>
        /// Sets the control name and an initial 824 by 64 size between SuspendLayout and
        /// ResumeLayout(false), so these assignments trigger no layout pass of their own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SegmentConfMeasurements";
            this.Size = new System.Drawing.Size(824, 64);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Releases the container only on an explicit Dispose (disposing true), then always lets
        /// the base grid release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed resources are released here, and only when disposing is true.
            if (disposing)
                if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion // Livecycle Management

        #region Runtime Interface

        /// <summary>
        /// Starts true. The constructor also calls the setter with true once the columns exist, so
        /// the auto-size settings are applied at least once.
        /// </summary>
        private bool _showCurrentValueColumn = true;
        /// <summary>
        /// DefaultValue(true) matches the field's initial value, so the WinForms designer
        /// serializes the property only when it is set to false.
        /// </summary>
        [Category("Codia Appearance")]
        [DefaultValue(true)]
        public bool ShowCurrentValueColumn
        {
            get { return _showCurrentValueColumn; }
            // The setter dereferences columnSegmentCurrentValue, columnSegmentLabel and
            // InnerGridControl. It can only run after CreateSegmentConfMeasurementsGrid has
            // created them; before that it throws NullReferenceException.
            set
            {
                _showCurrentValueColumn = value;
                // if hide CurrentValue column, set the Label column as Resizeable
                if (_showCurrentValueColumn)
                {
                    // With the value column shown, the status column takes the spare width and may
                    // shrink down to 20.
                    InnerGridControl.AutoSizeColumnMinWidth = 20;
                    InnerGridControl.AutoSizeColumn = (Column)StatusColumn;
                }
                else
                {
                    // With the value column hidden, the label column takes the spare width
                    // instead. Its minimum of 100 equals the width the label column is created
                    // with.
                    InnerGridControl.AutoSizeColumnMinWidth = 100;
                    InnerGridControl.AutoSizeColumn = (Column)columnSegmentLabel;
                }

                // DataPathValid is switched together with Visible, so a hidden value column also
                // has its data path marked invalid. Setting true again restores both.
                columnSegmentCurrentValue.DataPathValid = _showCurrentValueColumn;
                columnSegmentCurrentValue.Visible = _showCurrentValueColumn;
            }
        }

        /// <summary>
        /// Called by the framework to initialize the control at runtime.
        /// <para>Invoked by the framework after initializing the data bindings.</para>
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs before any titles or labels are looked up.
            base.OnInitialize();

            // The explicit cast throws InvalidCastException if the base resource manager does not
            // implement this interface.
            BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = (BrinoLin.Infrastructure.Localization.IResourceManager)base.ResourceManager;

            // Only the four limit columns, the value column and the hysteresis column get titles.
            // The label, state and config columns keep the empty titles set at construction, and
            // the limit columns have no title at all until this runs. Each lookup passes a string
            // table name, a key, an identifier, English text and a description.
            columnSegmentLowAlarmLimit.Title = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.ColumnLowAlarm.Title", "8accceb3-bf03-4238-b59f-57c085dccacc", "Low Out of Specification", "Title text for the column.");
            columnSegmentLowWarningLimit.Title = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.ColumnLowWarning.Title", "dbcef62f-878b-4e28-9e1a-1f576b45a5da", "Low Maintenance Required", "Title text for the column.");
            columnSegmentCurrentValue.Title = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.ColumnCurrentValue.Title", "02d6954f-3a69-44ec-8b66-e4711d344be5", "Current Value", "Title text for the column.");
            columnSegmentHighWarningLimit.Title = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.ColumnHighWarning.Title", "aaa96b5b-dde8-4aea-95b1-a947f055de06", "High Maintenance Required", "Title text for the column.");
            columnSegmentHighAlarmLimit.Title = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.ColumnHighAlarm.Title", "b552f9da-1864-43cf-a308-bed6bbfab69c", "High Out of Specification", "Title text for the column.");
            columnSegmentHysteresis.Title = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.ColumnHysteresis.Title", "505af541-fe10-45e4-9dae-68ef4ae34396", "Hysteresis", "Title text for the column.");

            // Row labels are looked up in the same way. Their English text carries the unit, for
            // example [V] for voltage and [mV] for the signal level and noise rows.
            rowSegmentVoltage.Label = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.RowVoltage.Label", "d77b1995-beb1-4b2e-8b23-c9609441a93e", "Voltage [V]", "Label text for the row.");
            rowSegmentCurrent.Label = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.RowCurrent.Label", "7a957d1f-a2f8-4623-aafe-23a33c3ab38f", "Current [mA]", "Label text for the row.");
            rowSegmentUnbalance.Label = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.RowUnbalance.Label", "7928249e-4da3-4eb7-a85b-6e2ffdd3bd27", "Unbalance [%]", "Label text for the row.");
            rowSegmentMinSignalLevel.Label = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.RowMinSignalLevel.Label", "31cefafb-185c-415d-ad27-692c2afc22a6", "Min.Signal Level [mV]", "Label text for the row.");
            rowSegmentMaxSignalLevel.Label = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.RowMaxSignalLevel.Label", "74776983-8e27-46d0-8345-a2013b751c39", "Max.Signal Level [mV]", "Label text for the row.");
            rowSegmentNoise.Label = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.RowNoise.Label", "ae3c6a15-54bc-461e-bd63-bd6c15fcf340", "Noise [mV]", "Label text for the row.");
            rowSegmentJitter.Label = resourceManager.GetString("Adm2Controls.Strings", "Parameterization.SegmentMeasurements.RowJitter.Label", "21d4baad-116f-40fa-88ed-961db41c222c", "Jitter [us]", "Label text for the row.");
        }

        #endregion // Runtime Interface

        #region Implementation

        /// <summary>
        /// Builds a grid.
        /// </summary>
        private void CreateSegmentConfMeasurementsGrid()
        {
            // BeginInit here and EndInit at the end bracket the whole build, so all column and row
            // setup happens inside one initialization.
            BeginInit();

            // The label column is 100 wide and aligns text to the top. Long labels are cut with an
            // ellipsis instead of wrapping.
            columnSegmentLabel = new LabelColumn("Label", 100);
            columnSegmentLabel.Title = "";
            columnSegmentLabel.VerticalAlignment = VerticalAlignment.Top;
            columnSegmentLabel.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            columnSegmentLabel.WordWrap = false; 

            // low state
            columnSegmentLowAlarmState = new CodiaColumn("LowAlarmState", ImageCellAdapter.ColumnDataType);
            // The state column uses image cells 20 wide with no right border, so it joins visually
            // with the limit cell beside it. Its path comes from GetColumnDataPath, here
            // "AlarmLow.ALARM_STATE".
            columnSegmentLowAlarmState.Title = "";
            columnSegmentLowAlarmState.DataPath = GetColumnDataPath(SettingsPart.State, SettingsType.AlarmLow);
            columnSegmentLowAlarmState.DataPathValid = true;
            columnSegmentLowAlarmState.Width = 20;
            columnSegmentLowAlarmState.CellRightBorder = 0;

            // The limit column gets no title here; OnInitialize sets it. With a width of 35, each
            // state, limit and config trio spans 20 + 35 + 20 = 75, the same as the value column.
            columnSegmentLowAlarmLimit = new CodiaColumn("LowAlarmLimit", TextCellAdapter.ColumnDataType);
            columnSegmentLowAlarmLimit.DataPath = GetColumnDataPath(SettingsPart.Limit, SettingsType.AlarmLow);
            columnSegmentLowAlarmLimit.DataPathValid = true;
            columnSegmentLowAlarmLimit.Width = 35;
            columnSegmentLowAlarmLimit.CellRightBorder = 0;

            // The config column keeps its right border, which closes the trio; its checkbox reads
            // "AlarmLowConfig.ALARM_ON_OFF".
            columnSegmentLowAlarmConfig = new CodiaColumn("LowAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            columnSegmentLowAlarmConfig.Title = "";
            columnSegmentLowAlarmConfig.DataPath = GetColumnDataPath(SettingsPart.Config, SettingsType.AlarmLow);
            columnSegmentLowAlarmConfig.DataPathValid = true;
            columnSegmentLowAlarmConfig.Width = 20;

            // low warning
            columnSegmentLowWarningState = new CodiaColumn("LowWarningState", ImageCellAdapter.ColumnDataType);
            // The low warning trio repeats the low alarm layout, with WarningLow paths from
            // GetColumnDataPath.
            columnSegmentLowWarningState.Title = "";
            columnSegmentLowWarningState.DataPath = GetColumnDataPath(SettingsPart.State, SettingsType.WarningLow);
            columnSegmentLowWarningState.DataPathValid = true;
            columnSegmentLowWarningState.Width = 20;
            columnSegmentLowWarningState.CellRightBorder = 0;

            columnSegmentLowWarningLimit = new CodiaColumn("LowWarningLimit", TextCellAdapter.ColumnDataType);
            columnSegmentLowWarningLimit.DataPath = GetColumnDataPath(SettingsPart.Limit, SettingsType.WarningLow);
            columnSegmentLowWarningLimit.DataPathValid = true;
            columnSegmentLowWarningLimit.Width = 35;
            columnSegmentLowWarningLimit.CellRightBorder = 0;

            columnSegmentLowWarningConfig = new CodiaColumn("LowWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            columnSegmentLowWarningConfig.Title = "";
            columnSegmentLowWarningConfig.DataPath = GetColumnDataPath(SettingsPart.Config, SettingsType.WarningLow);
            columnSegmentLowWarningConfig.DataPathValid = true;
            columnSegmentLowWarningConfig.Width = 20;

            // Value
            columnSegmentCurrentValue = new CodiaColumn("CurrentValue", TextCellAdapter.ColumnDataType);
            // The value column reads "Actual" directly rather than through GetColumnDataPath, so
            // an override of that method does not move it. The row controller also refers to
            // "Actual" under each row path.
            columnSegmentCurrentValue.DataPath = new DataPath("Actual");
            columnSegmentCurrentValue.DataPathValid = true;
            columnSegmentCurrentValue.Width = 75;

            // high warning
            columnSegmentHighWarningState = new CodiaColumn("HighWarningState", ImageCellAdapter.ColumnDataType);
            // The high warning trio mirrors the low ones, using WarningHigh paths.
            columnSegmentHighWarningState.Title = "";
            columnSegmentHighWarningState.DataPath = GetColumnDataPath(SettingsPart.State, SettingsType.WarningHigh);
            columnSegmentHighWarningState.DataPathValid = true;
            columnSegmentHighWarningState.Width = 20;
            columnSegmentHighWarningState.CellRightBorder = 0;

            columnSegmentHighWarningLimit = new CodiaColumn("HighWarningLimit", TextCellAdapter.ColumnDataType);
            columnSegmentHighWarningLimit.DataPath = GetColumnDataPath(SettingsPart.Limit, SettingsType.WarningHigh);
            columnSegmentHighWarningLimit.DataPathValid = true;
            columnSegmentHighWarningLimit.Width = 35;
            columnSegmentHighWarningLimit.CellRightBorder = 0;

            columnSegmentHighWarningConfig = new CodiaColumn("HighWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            columnSegmentHighWarningConfig.Title = "";
            columnSegmentHighWarningConfig.DataPath = GetColumnDataPath(SettingsPart.Config, SettingsType.WarningHigh);
            columnSegmentHighWarningConfig.DataPathValid = true;
            columnSegmentHighWarningConfig.Width = 20;

            // high alarm
            columnSegmentHighAlarmState = new CodiaColumn("HighAlarmState", ImageCellAdapter.ColumnDataType);
            columnSegmentHighAlarmState.Title = "";
            // The high alarm trio uses AlarmHigh paths.
            columnSegmentHighAlarmState.DataPath = GetColumnDataPath(SettingsPart.State, SettingsType.AlarmHigh);
            columnSegmentHighAlarmState.DataPathValid = true;
            columnSegmentHighAlarmState.Width = 20;
            columnSegmentHighAlarmState.CellRightBorder = 0;

            columnSegmentHighAlarmLimit = new CodiaColumn("HighAlarmLimit", TextCellAdapter.ColumnDataType);
            columnSegmentHighAlarmLimit.DataPath = GetColumnDataPath(SettingsPart.Limit, SettingsType.AlarmHigh);
            columnSegmentHighAlarmLimit.DataPathValid = true;
            columnSegmentHighAlarmLimit.Width = 35;
            columnSegmentHighAlarmLimit.CellRightBorder = 0;

            columnSegmentHighAlarmConfig = new CodiaColumn("HighAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            columnSegmentHighAlarmConfig.Title = "";
            columnSegmentHighAlarmConfig.DataPath = GetColumnDataPath(SettingsPart.Config, SettingsType.AlarmHigh);
            columnSegmentHighAlarmConfig.DataPathValid = true;
            columnSegmentHighAlarmConfig.Width = 20;

            // Hysteresis also uses a fixed path and is 50 wide.
            columnSegmentHysteresis = new CodiaColumn("Hysteresis", TextCellAdapter.ColumnDataType);
            columnSegmentHysteresis.DataPath = new DataPath("Hysteresis");
            columnSegmentHysteresis.DataPathValid = true;
            columnSegmentHysteresis.Width = 50;

            // add colums 
            Column[] columnSet = new Column[]{
                   columnSegmentLabel, 
                   columnSegmentLowAlarmState, columnSegmentLowAlarmLimit, columnSegmentLowAlarmConfig,
                   columnSegmentLowWarningState, columnSegmentLowWarningLimit, columnSegmentLowWarningConfig,
                   columnSegmentCurrentValue,
                   columnSegmentHighWarningState, columnSegmentHighWarningLimit, columnSegmentHighWarningConfig,
                   columnSegmentHighAlarmState, columnSegmentHighAlarmLimit, columnSegmentHighAlarmConfig,
                   columnSegmentHysteresis
            };

            // All fifteen columns are added at once. The array order is the display order, and the
            // ShowCurrentValueColumn setter later refers to these same column objects.
            AddColumns(columnSet);

            // Turns on the status column, which the ShowCurrentValueColumn setter uses as the
            // auto-size column while the value column is shown.
            StatusColumnVisible = true;
            DataPathValid = true;
            
            // Walks every column of the inner grid, the status column included, and turns off
            // sorting. The rows then stay in the order they are added below.
            foreach (Column col in this.InnerGridControl.Columns)
            {
                col.CanBeSorted = false;
            }
            
            // adapt view which contains the Current column or not
            ShowCurrentValueColumn = true;
            
            // add rows
            rowSegmentVoltage = BuildSegmentConfMeasurementsGridRow("H1_U", true, true, true, true, true);
            // The flags are low alarm, low warning, high warning, high alarm, then row controller.
            // Voltage and unbalance use all four thresholds; current uses only the two warnings;
            // min signal level only the low pair; max signal level, noise and jitter only the high
            // pair. Only the first three rows get a controller, and all three have a low warning,
            // whose limit the controller's path names.
            rowSegmentCurrent = BuildSegmentConfMeasurementsGridRow("H1_I", false, true, true, false, true);
            rowSegmentUnbalance = BuildSegmentConfMeasurementsGridRow("H1_DC_UNBALANCE", true, true, true, true, true);
            rowSegmentMinSignalLevel = BuildSegmentConfMeasurementsGridRow("H1_SIGNAL_LEVEL_MIN", true, true, false, false, false);
            rowSegmentMaxSignalLevel = BuildSegmentConfMeasurementsGridRow("H1_SIGNAL_LEVEL_MAX", false, false, true, true, false);
            rowSegmentNoise = BuildSegmentConfMeasurementsGridRow("H1_NOISE_LEVEL", false, false, true, true, false);
            rowSegmentJitter = BuildSegmentConfMeasurementsGridRow("H1_JITTER_LEVEL", false, false, true, true, false);

            // Closes the initialization opened by BeginInit, after all seven rows exist.
            EndInit();
        }

        /// <summary>
        /// Adds one row to the grid and returns it. The row gets a cell adapter for each threshold
        /// trio, the value and the hysteresis, while unused trios get EmptyCellAdapter so those
        /// cells show nothing. It must run after the columns exist, because it indexes cells by the
        /// column fields, and each cell must be an ExtendedDataCell or the casts throw.
        /// </summary>
        private CodiaRow BuildSegmentConfMeasurementsGridRow(string dataPath, bool lowAlarmApplicable, bool lowWarningApplicable, bool highWarningApplicable, bool highAlarmApplicable, bool createRowController)
        {
            CodiaRow row = this.AddNewRow();
            // The row path is exactly the string passed in, for example "H1_U". The row controller
            // below builds its paths from the same string.
            row.DataPath = new DataPath(dataPath);
            row.DataPathValid = true;

            // low alarm
            if (lowAlarmApplicable)
            {
                AlarmViewerAdapter alarmViewerAdapter;
                // GetDiffDataPath rewrites the config path relative to the state column's path
                // before handing it to the alarm viewer. Alarm trios pass false as the first
                // argument, warning trios true. The state and config cells then name the limit
                // cell as their BackColorMasterCell.
                alarmViewerAdapter = new AlarmViewerAdapter(false, true, GetDiffDataPath(columnSegmentLowAlarmState.DataPath, columnSegmentLowAlarmConfig.DataPath));
                ((ExtendedDataCell)row[columnSegmentLowAlarmState]).CellAdapter = new ImageCellAdapter(alarmViewerAdapter);
                ((ExtendedDataCell)row[columnSegmentLowAlarmLimit]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
                ((ExtendedDataCell)row[columnSegmentLowAlarmConfig]).CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());

                ((ExtendedDataCell)row[columnSegmentLowAlarmState]).BackColorMasterCell = row[columnSegmentLowAlarmLimit];
                ((ExtendedDataCell)row[columnSegmentLowAlarmConfig]).BackColorMasterCell = row[columnSegmentLowAlarmLimit];
            }
            else
            {
                ((ExtendedDataCell)row[columnSegmentLowAlarmState]).CellAdapter = new EmptyCellAdapter();
                ((ExtendedDataCell)row[columnSegmentLowAlarmLimit]).CellAdapter = new EmptyCellAdapter();
                ((ExtendedDataCell)row[columnSegmentLowAlarmConfig]).CellAdapter = new EmptyCellAdapter();
            }

            // low warning
            if (lowWarningApplicable)
            {
                AlarmViewerAdapter alarmViewerAdapter;
                // Same as the low alarm block, except that the viewer's first argument is true, as
                // in the other warning trio.
                alarmViewerAdapter = new AlarmViewerAdapter(true, true, GetDiffDataPath(columnSegmentLowWarningState.DataPath, columnSegmentLowWarningConfig.DataPath));
                ((ExtendedDataCell)row[columnSegmentLowWarningState]).CellAdapter = new ImageCellAdapter(alarmViewerAdapter);
                ((ExtendedDataCell)row[columnSegmentLowWarningLimit]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
                ((ExtendedDataCell)row[columnSegmentLowWarningConfig]).CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());

                ((ExtendedDataCell)row[columnSegmentLowWarningState]).BackColorMasterCell = row[columnSegmentLowWarningLimit];
                ((ExtendedDataCell)row[columnSegmentLowWarningConfig]).BackColorMasterCell = row[columnSegmentLowWarningLimit];
            }
            else
            {
                ((ExtendedDataCell)row[columnSegmentLowWarningState]).CellAdapter = new EmptyCellAdapter();
                ((ExtendedDataCell)row[columnSegmentLowWarningLimit]).CellAdapter = new EmptyCellAdapter();
                ((ExtendedDataCell)row[columnSegmentLowWarningConfig]).CellAdapter = new EmptyCellAdapter();
            }

            // value
            ((ExtendedDataCell)row[columnSegmentCurrentValue]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);

            // high warning
            if (highWarningApplicable)
            {
                AlarmViewerAdapter alarmViewerAdapter;
                // High warning mirrors the low warning block, with the same true first argument to
                // the viewer.
                alarmViewerAdapter = new AlarmViewerAdapter(true, true, GetDiffDataPath(columnSegmentHighWarningState.DataPath, columnSegmentHighWarningConfig.DataPath));
                ((ExtendedDataCell)row[columnSegmentHighWarningState]).CellAdapter = new ImageCellAdapter(alarmViewerAdapter);
                ((ExtendedDataCell)row[columnSegmentHighWarningLimit]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
                ((ExtendedDataCell)row[columnSegmentHighWarningConfig]).CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());

                ((ExtendedDataCell)row[columnSegmentHighWarningState]).BackColorMasterCell = row[columnSegmentHighWarningLimit];
                ((ExtendedDataCell)row[columnSegmentHighWarningConfig]).BackColorMasterCell = row[columnSegmentHighWarningLimit];
            }
            else
            {
                ((ExtendedDataCell)row[columnSegmentHighWarningState]).CellAdapter = new EmptyCellAdapter();
                ((ExtendedDataCell)row[columnSegmentHighWarningLimit]).CellAdapter = new EmptyCellAdapter();
                ((ExtendedDataCell)row[columnSegmentHighWarningConfig]).CellAdapter = new EmptyCellAdapter();
            }

            // high alarm
            if (highAlarmApplicable)
            {
                AlarmViewerAdapter alarmViewerAdapter;
                // High alarm mirrors the low alarm block, with false as the viewer's first
                // argument.
                alarmViewerAdapter = new AlarmViewerAdapter(false, true, GetDiffDataPath(columnSegmentHighAlarmState.DataPath, columnSegmentHighAlarmConfig.DataPath));
                ((ExtendedDataCell)row[columnSegmentHighAlarmState]).CellAdapter = new ImageCellAdapter(alarmViewerAdapter);
                ((ExtendedDataCell)row[columnSegmentHighAlarmLimit]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
                ((ExtendedDataCell)row[columnSegmentHighAlarmConfig]).CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
                
                ((ExtendedDataCell)row[columnSegmentHighAlarmState]).BackColorMasterCell = row[columnSegmentHighAlarmLimit];
                ((ExtendedDataCell)row[columnSegmentHighAlarmConfig]).BackColorMasterCell = row[columnSegmentHighAlarmLimit];
            }
            else
            {
                ((ExtendedDataCell)row[columnSegmentHighAlarmState]).CellAdapter = new EmptyCellAdapter();
                ((ExtendedDataCell)row[columnSegmentHighAlarmLimit]).CellAdapter = new EmptyCellAdapter();
                ((ExtendedDataCell)row[columnSegmentHighAlarmConfig]).CellAdapter = new EmptyCellAdapter();
            }

            ((ExtendedDataCell)row[columnSegmentHysteresis]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);

            // Only rows built with createRowController set get a GridElementVisibilityController.
            // For "H1_U" it receives "H1_U.WarningLowLimit" as its data path and "H1_U.Actual" as
            // an additional path, with this grid as its root path provider.
            if (createRowController)
            {
                row.RowController = new GridElementVisibilityController();
                row.RowController.RootPathProvider = this;
                row.RowController.DataPath = new DataPath(dataPath + ".WarningLowLimit");
                row.RowController.AdditionalDataPaths = new DataPath[]{
				    new DataPath(dataPath + ".Actual")
			    };
                row.RowController.DataPathValid = true;
            }

            // Ends the edit on the row returned by AddNewRow, after all its adapters and any
            // controller are in place.
            row.EndEdit();

            return row;
        }

        /// <summary>
        /// Gets the column data path for the specified part.
        /// </summary>
        protected virtual DataPath GetColumnDataPath(SettingsPart part, SettingsType type)
        {
            // Maps each of the three parts across the four types, twelve pairs in all, to fixed
            // paths. State and config paths are two-level names under AlarmLow/AlarmHigh or
            // AlarmLowConfig/AlarmHighConfig; limit paths are single names. The method is virtual
            // and is called from the constructor, so an override runs before a derived class's
            // constructor body.
            switch (part)
            {
                case SettingsPart.State:
                    switch (type)
                    {
                        case SettingsType.AlarmLow: return new DataPath("AlarmLow.ALARM_STATE");
                        case SettingsType.WarningLow: return new DataPath("AlarmLow.WARNING_STATE");
                        case SettingsType.WarningHigh: return new DataPath("AlarmHigh.WARNING_STATE");
                        case SettingsType.AlarmHigh: return new DataPath("AlarmHigh.ALARM_STATE");
                    }
                    // A matching part with an unlisted type breaks out to the failure below
                    // instead of returning.
                    break;

                case SettingsPart.Limit:
                    switch (type)
                    {
                        case SettingsType.AlarmLow: return new DataPath("AlarmLowLimit");
                        case SettingsType.WarningLow: return new DataPath("WarningLowLimit");
                        case SettingsType.WarningHigh: return new DataPath("WarningHighLimit");
                        case SettingsType.AlarmHigh: return new DataPath("AlarmHighLimit");
                    }
                    break;

                case SettingsPart.Config:
                    switch (type)
                    {
                        case SettingsType.AlarmLow: return new DataPath("AlarmLowConfig.ALARM_ON_OFF");
                        case SettingsType.WarningLow: return new DataPath("AlarmLowConfig.WARNING_ON_OFF");
                        case SettingsType.WarningHigh: return new DataPath("AlarmHighConfig.WARNING_ON_OFF");
                        case SettingsType.AlarmHigh: return new DataPath("AlarmHighConfig.ALARM_ON_OFF");
                    }
                    break;
            }

            // Reached for any part and type pair not listed above. If DbC.Fail returns, the method
            // yields null, and the calling column's DataPath becomes null.
            DbC.Fail(this, "Unexpected params received!");

            return null;
        }

        /// <summary>
        /// Gets the differential data path for complex expressions that need more than one direction
        /// as DataPath only support binary expressions most of the time.
        /// <para>This is usually used for Read/Write handling and could be used for bidirectional issues, too.</para>
        /// <para>The returned <see cref="DataPath"/> brings <paramref name="targetDataPath"/> into the context
        /// of <paramref name="sourceDataPath"/>.</para>
        /// </summary>
        private DataPath GetDiffDataPath(DataPath sourceDataPath, DataPath targetDataPath)
        {
            // Without a source context the target path needs no adjustment and is returned as is;
            // a null target is returned as null.
            if (sourceDataPath == null || sourceDataPath.IsEmpty)
                return targetDataPath;

            // One "^." entry is built for each unit of the source path's Length. For example, if
            // the state path "AlarmLow.ALARM_STATE" has Length 2, the config path
            // "AlarmLowConfig.ALARM_ON_OFF" gets two "^." entries in front, stepping up two levels
            // before descending to the config value.
            string[] insertedParentDataPath = new string[sourceDataPath.Length];
            for (int i = 0; i < insertedParentDataPath.Length; i++)
                insertedParentDataPath[i] = "^.";

            // The parent steps are inserted at index 0, in front of the whole target path.
            return targetDataPath.Insert(0, insertedParentDataPath);
        }

        #endregion // Implementation

    }
}

/*
 * Builds a parameter grid with one row per segment measurement and, for each of the four limits
 * (low alarm, low warning, high warning, high alarm), a numeric limit column followed by an on/off
 * checkbox column, plus a hysteresis column. The constructor creates all ten columns and seven
 * rows with their data paths and cell adapters. Titles and row labels are filled in only later,
 * when OnInitialize runs and a resource manager is available. Per-row flags passed to CreateRow
 * decide which limit/checkbox pairs get editors; the rest show empty cells.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Xceed.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using Briririx.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using Briririx.Services;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Adm.Controls.Parameterization.Offline
{
	/// <summary>
	/// Grid for the limits, alarm/warning configuration and hysteresis
	/// of the segment measurements.
	/// </summary>
	public class SegmentConfMeasurements : CodiaGrid
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Label column on the left; it is also the auto-size column, so it absorbs any spare grid
		/// width.
		/// </summary>
		private LabelColumn columnSegmentLabel;
		/// <summary>
		/// Each limit column is immediately followed by its checkbox column; the two are styled to
		/// read as a single pair.
		/// </summary>
		private CodiaColumn columnSegmentLowAlarmLimit;
		private CodiaColumn columnSegmentLowAlarmConfig;
		private CodiaColumn columnSegmentLowWarningLimit;
		private CodiaColumn columnSegmentLowWarningConfig;
		private CodiaColumn columnSegmentHighWarningLimit;
		private CodiaColumn columnSegmentHighWarningConfig;
		private CodiaColumn columnSegmentHighAlarmLimit;
		private CodiaColumn columnSegmentHighAlarmConfig;
		private CodiaColumn columnSegmentHysteresis;

		/// <summary>
		/// One field per measurement row, assigned in CreateSegmentConfMeasurementsGrid and given
		/// labels in InitializeSegmentConfMeasurementsGrid, so both methods must run on the same
		/// instance in that order.
		/// </summary>
		private CodiaRow rowSegmentVoltage;
		private CodiaRow rowSegmentCurrent;
		private CodiaRow rowSegmentUnbalance;
		private CodiaRow rowSegmentMinSignalLevel;
		private CodiaRow rowSegmentMaxSignalLevel;
		private CodiaRow rowSegmentNoise;
		private CodiaRow rowSegmentJitter;

		#region Construction/Destruction
		/// <summary>
		/// Creates the container that Dispose releases; it is created before the grid is built in
		/// the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose and not on the finalizer
			// path.
			if( disposing )
			{
				// Guards against the container not having been created.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base grid is disposed in both paths, after this class's own resources.
			base.Dispose( disposing );
		}

		/// <summary>
		/// .ctor
		/// </summary>
		public SegmentConfMeasurements()
		{
			// The container is set up first, then the columns and rows are built; localized texts
			// are not set here but in OnInitialize.
			InitializeComponent();
			CreateSegmentConfMeasurementsGrid();
		}

		/// <summary>
		/// Localization is deferred to this override because it reads this.ResourceManager, and the
		/// columns and rows it labels already exist from the constructor.
		/// </summary>
		protected override void OnInitialize()
		{
			// Base initialization runs first, before any titles or labels are assigned.
			base.OnInitialize();
			InitializeSegmentConfMeasurementsGrid();
		}
		#endregion

		/// <summary>
		/// Builds every column and row between BeginInit and EndInit, so the grid does not redraw
		/// while the structure is changing.
		/// </summary>
		private void CreateSegmentConfMeasurementsGrid()
		{
			// Prevent draw
			this.BeginInit();

			// Create columns
			columnSegmentLabel = new LabelColumn( "Label", 100 );
			// The label column has no header text; only the row labels identify the measurements.
			columnSegmentLabel.Title = "";
			columnSegmentLabel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Top;
			// Ellipsis trimming with word wrap off keeps long row labels on a single line instead
			// of growing the row height.
			columnSegmentLabel.Trimming = StringTrimming.EllipsisCharacter;
			columnSegmentLabel.WordWrap = false;

			// Limit columns hold text cells; the actual numeric editor is attached per row in
			// CreateRow.
			columnSegmentLowAlarmLimit = new CodiaColumn(
				"LowAlarmLimit",
				TextCellAdapter.ColumnDataType );
			columnSegmentLowAlarmLimit.DataPath = GetColumnDataPath( SettingsPart.Limit, SettingsType.AlarmLow );
			columnSegmentLowAlarmLimit.DataPathValid = true;
			columnSegmentLowAlarmLimit.Width = 70;
			// Removing the right border visually joins this limit cell to the checkbox cell that
			// follows it.
			columnSegmentLowAlarmLimit.CellRightBorder = 0;

			columnSegmentLowAlarmConfig = new CodiaColumn(
				"LowAlarmConfig",
				CheckBoxCellAdapter.ColumnDataType );
			// Checkbox columns stay untitled; the header of the preceding limit column covers the
			// pair.
			columnSegmentLowAlarmConfig.Title = "";
			columnSegmentLowAlarmConfig.DataPath = GetColumnDataPath( SettingsPart.Config, SettingsType.AlarmLow );
			columnSegmentLowAlarmConfig.DataPathValid = true;
			columnSegmentLowAlarmConfig.Width = 20;

			columnSegmentLowWarningLimit = new CodiaColumn(
				"LowWarningLimit",
				TextCellAdapter.ColumnDataType );
			columnSegmentLowWarningLimit.DataPath = GetColumnDataPath( SettingsPart.Limit, SettingsType.WarningLow );
			columnSegmentLowWarningLimit.DataPathValid = true;
			columnSegmentLowWarningLimit.Width = 70;
			columnSegmentLowWarningLimit.CellRightBorder = 0;

			columnSegmentLowWarningConfig = new CodiaColumn(
				"LowWarningConfig",
				CheckBoxCellAdapter.ColumnDataType );
			columnSegmentLowWarningConfig.Title = "";
			columnSegmentLowWarningConfig.DataPath = GetColumnDataPath( SettingsPart.Config, SettingsType.WarningLow );
			columnSegmentLowWarningConfig.DataPathValid = true;
			columnSegmentLowWarningConfig.Width = 20;

			columnSegmentHighWarningLimit = new CodiaColumn(
				"HighWarningLimit",
				TextCellAdapter.ColumnDataType );
			columnSegmentHighWarningLimit.DataPath = GetColumnDataPath( SettingsPart.Limit, SettingsType.WarningHigh );
			columnSegmentHighWarningLimit.DataPathValid = true;
			columnSegmentHighWarningLimit.Width = 70;
			columnSegmentHighWarningLimit.CellRightBorder = 0;			

			columnSegmentHighWarningConfig = new CodiaColumn(
				"HighWarningConfig",
				CheckBoxCellAdapter.ColumnDataType );
			columnSegmentHighWarningConfig.Title = "";
			columnSegmentHighWarningConfig.DataPath = GetColumnDataPath( SettingsPart.Config, SettingsType.WarningHigh );
			columnSegmentHighWarningConfig.DataPathValid = true;
			columnSegmentHighWarningConfig.Width = 20;

			columnSegmentHighAlarmLimit = new CodiaColumn(
				"HighAlarmLimit",
				TextCellAdapter.ColumnDataType );
			columnSegmentHighAlarmLimit.DataPath = GetColumnDataPath( SettingsPart.Limit, SettingsType.AlarmHigh );
			columnSegmentHighAlarmLimit.DataPathValid = true;
			columnSegmentHighAlarmLimit.Width = 70;
			columnSegmentHighAlarmLimit.CellRightBorder = 0;

			columnSegmentHighAlarmConfig = new CodiaColumn(
				"HighAlarmConfig",
				CheckBoxCellAdapter.ColumnDataType );
			columnSegmentHighAlarmConfig.Title = "";
			columnSegmentHighAlarmConfig.DataPath = GetColumnDataPath( SettingsPart.Config, SettingsType.AlarmHigh );
			columnSegmentHighAlarmConfig.DataPathValid = true;
			columnSegmentHighAlarmConfig.Width = 20;

			columnSegmentHysteresis = new CodiaColumn(
				"Hysteresis",
				TextCellAdapter.ColumnDataType );
			// Hysteresis does not go through GetColumnDataPath; it uses a fixed relative path, so
			// a derived class that overrides GetColumnDataPath does not change it.
			columnSegmentHysteresis.DataPath = new DataPath( "Hysteresis" );
			columnSegmentHysteresis.DataPathValid = true;
			columnSegmentHysteresis.Width = 66;

			// Add columns to grid
			AddColumns( new Column[]
				{
					columnSegmentLabel,
					columnSegmentLowAlarmLimit,
					columnSegmentLowAlarmConfig,
					columnSegmentLowWarningLimit,
					columnSegmentLowWarningConfig,
					columnSegmentHighWarningLimit,
					columnSegmentHighWarningConfig,
					columnSegmentHighAlarmLimit,
					columnSegmentHighAlarmConfig,
					columnSegmentHysteresis
				} );

			// Configure grid
			this.StatusColumnVisible = true;
			// The label column never shrinks below 50 while auto-sizing.
			this.InnerGridControl.AutoSizeColumnMinWidth = 50;
			this.InnerGridControl.AutoSizeColumn = columnSegmentLabel;
			
			// Columns cannot be sorted
			foreach( Column column in this.InnerGridControl.Columns )
			{
				// Sorting is disabled because the row order is fixed by creation order and is not
				// data driven.
				column.CanBeSorted = false;
			}

			// Create rows
			rowSegmentVoltage = CreateRow( "H1_U", true, true, true, true );

			// Visibility depending on available warning settings data
			rowSegmentVoltage.RowController = new GridElementVisibilityController();
			// The controller resolves its path against this grid's root data rather than against
			// the row's own path, so the path below spells out the row prefix in full.
			rowSegmentVoltage.RowController.RootPathProvider = this;
			// Example: the voltage row uses "H1_U.WarningLowLimit", which is the row path "H1_U"
			// joined with the column path "WarningLowLimit" from GetColumnDataPath.
			rowSegmentVoltage.RowController.DataPath = new DataPath( "H1_U.WarningLowLimit" );
			rowSegmentVoltage.RowController.DataPathValid = true;

			// Current has only warning limits; its low and high alarm pairs are created as empty
			// cells.
			rowSegmentCurrent = CreateRow( "H1_I", false, true, true, false );

			// Visibility depending on available warning settings data
			rowSegmentCurrent.RowController = new GridElementVisibilityController();
			rowSegmentCurrent.RowController.RootPathProvider = this;
			rowSegmentCurrent.RowController.DataPath = new DataPath( "H1_I.WarningLowLimit" );
			rowSegmentCurrent.RowController.DataPathValid = true;

			rowSegmentUnbalance = CreateRow( "H1_DC_UNBALANCE", true, true, true, true );

			// Visibility depending on available warning settings data
			rowSegmentUnbalance.RowController = new GridElementVisibilityController();
			rowSegmentUnbalance.RowController.RootPathProvider = this;
			rowSegmentUnbalance.RowController.DataPath = new DataPath( "H1_DC_UNBALANCE.WarningLowLimit" );
			rowSegmentUnbalance.RowController.DataPathValid = true;

			// Min signal level has only the low alarm and low warning pairs, while max signal
			// level, noise and jitter have only the high ones; none of these four rows gets a
			// visibility controller here.
			rowSegmentMinSignalLevel = CreateRow( "H1_SIGNAL_LEVEL_MIN", true, true, false, false );
			rowSegmentMaxSignalLevel = CreateRow( "H1_SIGNAL_LEVEL_MAX", false, false, true, true );
			rowSegmentNoise = CreateRow( "H1_NOISE_LEVEL", false, false, true, true );
			rowSegmentJitter = CreateRow( "H1_JITTER_LEVEL", false, false, true, true );

			// Draw
			this.EndInit();
		}

		/// <summary>
		/// Adds one row bound to the given relative data path and assigns cell adapters. Each true
		/// flag gives that limit a double-valued text editor and a checkbox; each false flag puts
		/// empty adapters in both cells of the pair. Hysteresis is always editable.
		/// </summary>
		private CodiaRow CreateRow(
			string dataPath,
			bool lowAlarmApplicable,
			bool lowWarningApplicable,
			bool highWarningApplicable,
			bool highAlarmApplicable )
		{
			// The row is filled while still in edit and is committed by EndEdit at the end.
			CodiaRow row = AddNewRow();
			row.DataPath = new DataPath( dataPath );
			row.DataPathValid = true;

			// Low alarm value and low alarm status
			if( lowAlarmApplicable )
			{
				// DoubleAdapter makes the limit cell edit a double value.
				row[columnSegmentLowAlarmLimit].CellAdapter = new TextCellAdapter( new DoubleAdapter(), false );

				BooleanAdapter booleanAdapter = new BooleanAdapter();
				// When the bound value is read-only, the checkbox is shown disabled.
				booleanAdapter.TreatReadonlyAsDisabled = true;
				row[columnSegmentLowAlarmConfig].CellAdapter = new CheckBoxCellAdapter( booleanAdapter );
				// The checkbox takes its background colour from the limit cell, so both cells of
				// the pair share one colour.
				row[columnSegmentLowAlarmConfig].BackColorMasterCell = row[columnSegmentLowAlarmLimit];
			}
			else
			{
				// Both cells of a pair are emptied together, so a row never shows a checkbox
				// without its limit or the reverse.
				row[columnSegmentLowAlarmLimit].CellAdapter = new EmptyCellAdapter();
				row[columnSegmentLowAlarmConfig].CellAdapter = new EmptyCellAdapter();
			}

			// Low warning value and low warning status
			if( lowWarningApplicable )
			{
				row[columnSegmentLowWarningLimit].CellAdapter = new TextCellAdapter( new DoubleAdapter(), false );

				BooleanAdapter booleanAdapter = new BooleanAdapter();
				booleanAdapter.TreatReadonlyAsDisabled = true;
				row[columnSegmentLowWarningConfig].CellAdapter = new CheckBoxCellAdapter( booleanAdapter );
				row[columnSegmentLowWarningConfig].BackColorMasterCell = row[columnSegmentLowWarningLimit];
			}
			else
			{
				row[columnSegmentLowWarningLimit].CellAdapter = new EmptyCellAdapter();
				row[columnSegmentLowWarningConfig].CellAdapter = new EmptyCellAdapter();
			}

			// High warning value and high warning status
			if( highWarningApplicable )
			{
				row[columnSegmentHighWarningLimit].CellAdapter = new TextCellAdapter( new DoubleAdapter(), false );

				BooleanAdapter booleanAdapter = new BooleanAdapter();
				booleanAdapter.TreatReadonlyAsDisabled = true;
				row[columnSegmentHighWarningConfig].CellAdapter = new CheckBoxCellAdapter( booleanAdapter );
				row[columnSegmentHighWarningConfig].BackColorMasterCell = row[columnSegmentHighWarningLimit];
			}
			else
			{
				row[columnSegmentHighWarningLimit].CellAdapter = new EmptyCellAdapter();
				row[columnSegmentHighWarningConfig].CellAdapter = new EmptyCellAdapter();
			}

			// High alarm value and high alarm status
			if( highAlarmApplicable )
			{
				row[columnSegmentHighAlarmLimit].CellAdapter = new TextCellAdapter( new DoubleAdapter(), false );

				BooleanAdapter booleanAdapter = new BooleanAdapter();
				booleanAdapter.TreatReadonlyAsDisabled = true;
				row[columnSegmentHighAlarmConfig].CellAdapter = new CheckBoxCellAdapter( booleanAdapter );
				row[columnSegmentHighAlarmConfig].BackColorMasterCell = row[columnSegmentHighAlarmLimit];
			}
			else
			{
				row[columnSegmentHighAlarmLimit].CellAdapter = new EmptyCellAdapter();
				row[columnSegmentHighAlarmConfig].CellAdapter = new EmptyCellAdapter();
			}

			// Hysteresis
			row[columnSegmentHysteresis].CellAdapter = new TextCellAdapter( new DoubleAdapter(), false );

			// Commits the row only after every cell adapter is in place.
			row.EndEdit();
			return row;
		}

		/// <summary>
		/// Factory method for data paths of columns.
		/// </summary>
		/// <param name="part">Data part of configuration.</param>
		/// <param name="type">Type of setting.</param>
		/// <returns>DataPath.</returns>
		/// <remarks>
		/// Returned data paths are local, not absolute/global.
		/// </remarks>
		protected virtual DataPath GetColumnDataPath( SettingsPart part, SettingsType type )
		{
			// Limit paths name the numeric fields directly, e.g. (Limit, WarningHigh) gives
			// "WarningHighLimit".
			if( part.Equals( SettingsPart.Limit ))
			{
				switch( type )
				{
					case SettingsType.AlarmLow:
						return new DataPath( "AlarmLowLimit" );
					case SettingsType.WarningLow:
						return new DataPath( "WarningLowLimit" );
					case SettingsType.WarningHigh:
						return new DataPath( "WarningHighLimit" );
					case SettingsType.AlarmHigh:
						return new DataPath( "AlarmHighLimit" );
				}
			}
			else if( part.Equals( SettingsPart.Config ))
			{
				switch( type )
				{
					case SettingsType.AlarmLow:
						// Config paths select a flag inside a shared object. Both low-side flags
						// live in AlarmLowConfig and both high-side flags in AlarmHighConfig; e.g.
						// (Config, WarningLow) gives "AlarmLowConfig.WARNING_ON_OFF".
						return new DataPath( "AlarmLowConfig.ALARM_ON_OFF" );
					case SettingsType.WarningLow:
						return new DataPath( "AlarmLowConfig.WARNING_ON_OFF" );
					case SettingsType.WarningHigh:
						return new DataPath( "AlarmHighConfig.WARNING_ON_OFF" );
					case SettingsType.AlarmHigh:
						return new DataPath( "AlarmHighConfig.ALARM_ON_OFF" );
				}
			}
			
			// Any part or type not matched above ends up here and reports a contract failure; the
			// null return only satisfies the method's signature.
			DbC.Fail( this, "Unexpected params received!" );
			return null;
		}

		/// <summary>
		/// Assigns localized header texts and row labels. Every lookup uses the same resource set
		/// and passes its own key and identifier, the English text written in the call and a short
		/// description.
		/// </summary>
		private void InitializeSegmentConfMeasurementsGrid()
		{
			// Initialize GUI texts using a resource manager
			BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = this.ResourceManager;

			#region Initialize column titles
			// Only the four limit columns and the hysteresis column receive titles; the checkbox
			// columns keep the empty titles set when the grid was built.
			columnSegmentLowAlarmLimit.Title =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.ColumnLowAlarm.Title",
				"a838ba3d-019b-4802-aa2a-ead0d83af09a",
				"Low Out of Specification",
				"Title text for the column.");
			columnSegmentLowWarningLimit.Title =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.ColumnLowWarning.Title",
				"b09a377f-49c9-4f0d-adc1-0fd73da30dcc",
				"Low Maintenance Required",
				"Title text for the column.");
			columnSegmentHighWarningLimit.Title =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.ColumnHighWarning.Title",
				"5be93ec2-e972-4f61-8c15-15a930cc8e02",
				"High Maintenance Required",
				"Title text for the column.");
			columnSegmentHighAlarmLimit.Title =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.ColumnHighAlarm.Title",
				"74d55392-fd8b-4e26-84cc-f9e6eeaf0d0b",
				"High Out of Specification",
				"Title text for the column.");
			columnSegmentHysteresis.Title =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.ColumnHysteresis.Title",
				"ad74035e-05fe-4a48-9126-c4936aef5aaa",
				"Hysteresis",
				"Title text for the column.");
			#endregion

			#region Initialize row label
			// Row labels carry their unit in brackets, so changing a unit means changing this text
			// along with the resource entry.
			rowSegmentVoltage.Label =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.RowVoltage.Label",
				"3ec044f4-2888-442c-91fe-bda5706c625d",
				"Voltage [V]",
				"Label text for the row.");
			rowSegmentCurrent.Label =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.RowCurrent.Label",
				"d5c9a9a9-fecd-4e67-9ced-a4c1791e30db",
				"Current [mA]",
				"Label text for the row.");
			rowSegmentUnbalance.Label =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.RowUnbalance.Label",
				"ace7189b-0f91-4953-99fe-9ed5b5a196ee",
				"Unbalance [%]",
				"Label text for the row.");
			rowSegmentMinSignalLevel.Label =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.RowMinSignalLevel.Label",
				"d88da0e2-a7dd-42db-a7b5-727fca126a70",
				"Min.Signal Level [mV]",
				"Label text for the row.");
			rowSegmentMaxSignalLevel.Label =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.RowMaxSignalLevel.Label",
				"7505e82b-747c-47f2-b309-ae9ac1e0619c",
				"Max.Signal Level [mV]",
				"Label text for the row.");
			rowSegmentNoise.Label =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.RowNoise.Label",
				"35067081-b42a-4fa1-8e67-f08086e51ac1",
				"Noise [mV]",
				"Label text for the row.");
			rowSegmentJitter.Label =
				resourceManager.GetString(
				"Adm2Controls.Strings",
				"Parameterization.SegmentMeasurements.RowJitter.Label",
				"cb82f7a7-fa6d-43e0-90a7-9a1ef2976c8c",
				"Jitter [us]",
				"Label text for the row.");
			#endregion
		}
	}
}

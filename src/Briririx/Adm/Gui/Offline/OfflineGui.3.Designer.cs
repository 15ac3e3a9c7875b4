using System.Drawing;
using BrinoLin.Infrastructure.Localization;
using PrireLin;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;

namespace Briririx.Adm.Gui.Offline
{
    public partial class OfflineGui : BaseForm
    {
        private CodiaGrid gridConfNodesSettingsSignalLevel;
        private LabelColumn columnConfNodeLabel;
        private CodiaColumn columnConfNodeLowAlarmLimit;
        private CodiaColumn columnConfNodeLowAlarmConfig;
        private CodiaColumn columnConfNodeLowWarningLimit;
        private CodiaColumn columnConfNodeLowWarningConfig;
        private CodiaColumn columnConfNodeHighWarningLimit;
        private CodiaColumn columnConfNodeHighWarningConfig;
        private CodiaColumn columnConfNodeHighAlarmLimit;
        private CodiaColumn columnConfNodeHighAlarmConfig;
        private CodiaColumn columnConfNodeHysteresis;
        private CodiaRow rowConfNodeSignalLevel;
        #region Grids

        private void CreateNodeConfSignalLevelGrid()
        {
            gridConfNodesSettingsSignalLevel.BeginInit();

            // Columns

            columnConfNodeLabel = new LabelColumn("Label", 100);

            columnConfNodeLabel.Title = "";
            columnConfNodeLabel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            columnConfNodeLabel.Trimming = StringTrimming.EllipsisCharacter;
            columnConfNodeLabel.WordWrap = false;

            columnConfNodeLowAlarmLimit = new CodiaColumn("LowAlarmLimit", TextCellAdapter.ColumnDataType);
            columnConfNodeLowAlarmLimit.DataPath = new DataPath("AlarmLowLimit");
            columnConfNodeLowAlarmLimit.DataPathValid = true;

            columnConfNodeLowAlarmLimit.Width = 70;
            columnConfNodeLowAlarmLimit.CellRightBorder = 0;

            columnConfNodeLowAlarmConfig = new CodiaColumn("LowAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            columnConfNodeLowAlarmConfig.Title = "";
            columnConfNodeLowAlarmConfig.DataPath = new DataPath("AlarmLowConfig.ALARM_ON_OFF");
            columnConfNodeLowAlarmConfig.DataPathValid = true;

            columnConfNodeLowAlarmConfig.Width = 20;

            columnConfNodeLowWarningLimit = new CodiaColumn("LowWarningLimit", TextCellAdapter.ColumnDataType);
            columnConfNodeLowWarningLimit.DataPath = new DataPath("WarningLowLimit");
            columnConfNodeLowWarningLimit.DataPathValid = true;

            columnConfNodeLowWarningLimit.Width = 70;
            columnConfNodeLowWarningLimit.CellRightBorder = 0;

            columnConfNodeLowWarningConfig = new CodiaColumn("LowWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            columnConfNodeLowWarningConfig.Title = "";
            columnConfNodeLowWarningConfig.DataPath = new DataPath("AlarmLowConfig.WARNING_ON_OFF");
            columnConfNodeLowWarningConfig.DataPathValid = true;

            columnConfNodeLowWarningConfig.Width = 20;

            columnConfNodeHighWarningLimit = new CodiaColumn("HighWarningLimit", TextCellAdapter.ColumnDataType);
            columnConfNodeHighWarningLimit.DataPath = new DataPath("WarningHighLimit");
            columnConfNodeHighWarningLimit.DataPathValid = true;

            columnConfNodeHighWarningLimit.Width = 70;
            columnConfNodeHighWarningLimit.CellRightBorder = 0;

            columnConfNodeHighWarningConfig = new CodiaColumn("HighWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            columnConfNodeHighWarningConfig.Title = "";
            columnConfNodeHighWarningConfig.DataPath = new DataPath("AlarmHighConfig.WARNING_ON_OFF");
            columnConfNodeHighWarningConfig.DataPathValid = true;

            columnConfNodeHighWarningConfig.Width = 20;

            columnConfNodeHighAlarmLimit = new CodiaColumn("HighAlarmLimit", TextCellAdapter.ColumnDataType);
            columnConfNodeHighAlarmLimit.DataPath = new DataPath("AlarmHighLimit");
            columnConfNodeHighAlarmLimit.DataPathValid = true;

            columnConfNodeHighAlarmLimit.Width = 70;
            columnConfNodeHighAlarmLimit.CellRightBorder = 0;

            columnConfNodeHighAlarmConfig = new CodiaColumn("HighAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            columnConfNodeHighAlarmConfig.Title = "";
            columnConfNodeHighAlarmConfig.DataPath = new DataPath("AlarmHighConfig.ALARM_ON_OFF");
            columnConfNodeHighAlarmConfig.DataPathValid = true;

            columnConfNodeHighAlarmConfig.Width = 20;

            columnConfNodeHysteresis = new CodiaColumn("Hysteresis", TextCellAdapter.ColumnDataType);
            columnConfNodeHysteresis.DataPath = new DataPath("Hysteresis");
            columnConfNodeHysteresis.DataPathValid = true;

            columnConfNodeHysteresis.Width = 66;

            gridConfNodesSettingsSignalLevel.AddColumns(columnConfNodeLabel,
            columnConfNodeLowAlarmLimit, columnConfNodeLowAlarmConfig,
            columnConfNodeLowWarningLimit, columnConfNodeLowWarningConfig,
            columnConfNodeHighWarningLimit, columnConfNodeHighWarningConfig,
            columnConfNodeHighAlarmLimit, columnConfNodeHighAlarmConfig,
            columnConfNodeHysteresis);

            gridConfNodesSettingsSignalLevel.StatusColumnVisible = true;

            // StatusColumn

            gridConfNodesSettingsSignalLevel.InnerGridControl.AutoSizeColumn = gridConfNodesSettingsSignalLevel.StatusColumn;
            gridConfNodesSettingsSignalLevel.InnerGridControl.AutoSizeColumnMinWidth = 20;

            // Adjustments

            foreach (Xceed.Grid.Column column in gridConfNodesSettingsSignalLevel.InnerGridControl.Columns)
            {
                column.CanBeSorted = false;
            }

            // Rows

            rowConfNodeSignalLevel = gridConfNodesSettingsSignalLevel.AddNewRow();

            rowConfNodeSignalLevel.DataPath = new DataPath("SIGNAL_LEVEL");
            rowConfNodeSignalLevel.DataPathValid = true;

            rowConfNodeSignalLevel[columnConfNodeLowAlarmLimit].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
            rowConfNodeSignalLevel[columnConfNodeLowAlarmConfig].CellAdapter = new CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
            rowConfNodeSignalLevel[columnConfNodeLowAlarmConfig].BackColorMasterCell = rowConfNodeSignalLevel[columnConfNodeLowAlarmLimit];
            rowConfNodeSignalLevel[columnConfNodeLowWarningLimit].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
            rowConfNodeSignalLevel[columnConfNodeLowWarningConfig].CellAdapter = new CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
            rowConfNodeSignalLevel[columnConfNodeLowWarningConfig].BackColorMasterCell = rowConfNodeSignalLevel[columnConfNodeLowWarningLimit];
            rowConfNodeSignalLevel[columnConfNodeHighWarningLimit].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
            rowConfNodeSignalLevel[columnConfNodeHighWarningConfig].CellAdapter = new CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
            rowConfNodeSignalLevel[columnConfNodeHighWarningConfig].BackColorMasterCell = rowConfNodeSignalLevel[columnConfNodeHighWarningLimit];
            rowConfNodeSignalLevel[columnConfNodeHighAlarmLimit].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
            rowConfNodeSignalLevel[columnConfNodeHighAlarmConfig].CellAdapter = new CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
            rowConfNodeSignalLevel[columnConfNodeHighAlarmConfig].BackColorMasterCell = rowConfNodeSignalLevel[columnConfNodeHighAlarmLimit];
            rowConfNodeSignalLevel[columnConfNodeHysteresis].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);

            rowConfNodeSignalLevel.EndEdit();

            gridConfNodesSettingsSignalLevel.EndInit();
        }

        private void InitializeNodeConfSignalLevelGrid()
        {
            IResourceManager localizationManager = this.resourceManagerProvider.ResourceManager;

            columnConfNodeLowAlarmLimit.Title = localizationManager.GetString("Adm.OnlineGui.Strings", "Grid.ConfNodeSettings.ColumnLowAlarm.Title", "1002fcf7-63a2-47c6-a7a1-c7f7f934d45a", @"Low Out of Specification", "Title text for the column.");
            columnConfNodeLowWarningLimit.Title = localizationManager.GetString("Adm.OnlineGui.Strings", "Grid.ConfNodeSettings.ColumnLowWarning.Title", "5003ae44-dc62-493d-9eda-25519531e722", @"Low Maintenance Required", "Title text for the column.");
            columnConfNodeHighWarningLimit.Title = localizationManager.GetString("Adm.OnlineGui.Strings", "Grid.ConfNodeSettings.ColumnHighWarning.Title", "b3ccfaa4-e942-4094-a1a6-4ef1d3b9f287", @"High Maintenance Required", "Title text for the column.");
            columnConfNodeHighAlarmLimit.Title = localizationManager.GetString("Adm.OnlineGui.Strings", "Grid.ConfNodeSettings.ColumnHighAlarm.Title", "329d78ca-ab8a-458e-896a-4e1cf797a6cc", @"High Out of Specification", "Title text for the column.");
            columnConfNodeHysteresis.Title = localizationManager.GetString("Adm.OnlineGui.Strings", "Grid.ConfNodeSettings.ColumnHysteresis.Title", "dc4b7847-fbec-46ce-bec4-54458c9ffbdf", @"Hysteresis", "Title text for the column.");
            rowConfNodeSignalLevel.Label = localizationManager.GetString("Adm.OnlineGui.Strings", "Grid.ConfNodeSettings.RowSignalLevel.Label", "0b727491-01b4-41f2-a9a4-9cc0e7479356", @"Signal Level [mV]", "Label text for the row.");
        }
        #endregion
    }
}

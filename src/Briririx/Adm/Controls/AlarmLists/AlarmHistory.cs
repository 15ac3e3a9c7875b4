/*
 * Shows an alarm and warning history in a read-only grid grouped by age, with a lower pane that
 * lists the documented reasons for the selected entry. Initialize loads an XML reasons document,
 * builds the filter menus from it and localizes the UI. It must run before any list update,
 * because descriptions, reasons and filter items are all looked up in that document. Each list
 * update from the observer rebuilds every row, refreshes the address filter, reapplies the filter
 * and then restores a selection. Toolbar actions filter the rows, export them to a
 * semicolon-separated file, or, after the user confirms, send a clear command whose argument is
 * built from the segment number kept from a second subscription.
 */
namespace Briririx.Adm.Controls.AlarmLists
{
  using System;
  using System.Collections;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Xml;
  using Xceed.Grid;
  using Xceed.Grid.Collections;
  using Xceed.SmartUI;
  using Xceed.SmartUI.Controls.MenuBar;
  using Xceed.SmartUI.Controls.OptionList;
  using Xceed.SmartUI.Controls.ToolBar;
  using BrinoLin.BasicDataTypes;
  using BrinoLin.Infrastructure.DesignByContract;
  using BrinoLin.Infrastructure.Localization;
  using BrinoLin.Infrastructure.Logging;
  using BrinoLin.Services.Application.DataAccess;
  using PrireLin.Infrastructure.Helper;
  using PrireLin.Frameworks.GUIBase;
  using PrireLin.Frameworks.GUIBase.AggregationClasses;
  using PrireLin.Frameworks.GUIBase.BaseControls;
  using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
  using PrireLin.Frameworks.GUIBase.StandardControls.Components;
  using PrireLin.Components.GUI.NativeControls;
  using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
  using PrireLin.Components.GUI.Xceed;
  using PrireLin.Components.GUI.Xceed.Grid;
  using Briririx.DataTypes;
  using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

  /// <summary>
  /// Alarm history.
  /// </summary>
  public class AlarmHistory : ParameterControlBase, IManagedControlContainer
  {
    /// <summary>
    /// Enumeration of subscription ids.
    /// </summary>
    private enum SubscriptionId
    {
      /// <summary>
      /// GUI current segment
      /// </summary>
      GuiCurrentSegment = 1
    }

    /// <summary>
    /// Filter value for system alarms.
    /// </summary>
    private const ushort MODBUS_INDEX_FILTER_SYSTEM = 1023;

    /// <summary>
    /// Filter value for segment alarms.
    /// </summary>
    private const ushort MODBUS_INDEX_FILTER_SEGMENT = 63;

    /// <summary>
    /// Filter value for node alarms.
    /// </summary>
    private const ushort MODBUS_INDEX_FILTER_NODE = 63;

    /// <summary>
    /// Minimum height of detail grid.
    /// </summary>
    private const int PanelHistoryMinimumHeight = 150;

    /// <summary>
    /// Xml document with reasons.
    /// </summary>
    private ExtendedXmlDocument xmlReasons;

    /// <summary>
    /// Icon for alarm entering.
    /// </summary>
    private Bitmap alarmIconComing = null;

    /// <summary>
    /// Icon for warning entering.
    /// </summary>
    private Bitmap warningIconComing = null;

    /// <summary>
    /// Icon for alarm leaving.
    /// </summary>
    private Bitmap alarmIconGoing = null;

    /// <summary>
    /// Icon for warning leaving.
    /// </summary>
    private Bitmap warningIconGoing = null;

    /// <summary>
    /// Current segment (1 based).
    /// </summary>
    private int currentSegment;

    /// <summary>
    /// Designer-created grid, toolbar and layout parts; InitializeComponent builds and wires them,
    /// and the code below reads and writes several of them directly.
    /// </summary>
    private Xceed.Grid.GroupByRow groupByRow1;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column2;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column3;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column4;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column4;
    private Xceed.Grid.Group group1;
    private Xceed.Grid.GroupManagerRow groupManagerRow1;
    /// <summary>
    /// These columns hold the display values of each row; their Index properties address the cells
    /// that ObserverValueChanged fills.
    /// </summary>
    private Xceed.Grid.Column columnIcon;
    private Xceed.Grid.Column columnDate;
    private Xceed.Grid.Column columnDescription;
    /// <summary>
    /// columnAge is hidden and only carries the age bucket text that group1 groups by, so the group
    /// titles are those localized bucket strings.
    /// </summary>
    private Xceed.Grid.Column columnAge;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column11;
    /// <summary>
    /// columnSortIndex is hidden and holds each item's position in the received list; the grid
    /// sorts ascending on it, so rows keep the order in which the history arrived.
    /// </summary>
    private Xceed.Grid.Column columnSortIndex;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelHistory;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelReasons;
    private System.Windows.Forms.Splitter splitter1;
    /// <summary>
    /// commandExecuter ties both clear menu items to the AlarmHistoryManagement.C_AH_CLEAR command
    /// and reports their visibility and enabled state through CommandStateChanged.
    /// </summary>
    private PrireLin.Frameworks.GUIBase.StandardControls.Components.CommandExecuter commandExecuter;
    private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem separatorMenuItem1;
    private PrireLin.Components.GUI.Xceed.XceedSmartToolBar toolbar;
    private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem separatorMenuItem2;
    private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem separatorMenuItem3;
    /// <summary>
    /// toolFilterSettings is the drop-down that holds the select tools, the System, Segment and
    /// Field Devices category lists and the address filter; closing it reapplies the filter.
    /// </summary>
    private Xceed.SmartUI.Controls.ToolBar.MenuTool toolFilterSettings;
    private Xceed.SmartUI.Controls.ToolBar.CheckTool toolFilterOnOff;
    private Xceed.SmartUI.Controls.OptionList.Node toolNodeSystem;
    private Xceed.SmartUI.Controls.OptionList.Node toolNodeSegment;
    private Xceed.SmartUI.Controls.OptionList.Node toolNodeFielddevices;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolSelectNone;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolSetFilterCurrentAlarms;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolSelectAll;
    /// <summary>
    /// toolAddressFilter is rebuilt on every list update with one check box per field-device
    /// address found in the rows, or with a single placeholder item when there are none.
    /// </summary>
    private Xceed.SmartUI.Controls.ToolBar.MenuTool toolAddressFilter;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolExport;
    private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool2;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelControls;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl gridHistoryList;
    /// <summary>
    /// gridHistoryReasons is the lower pane; CurrentRowChanged fills it from the XML Reasons node
    /// of the selected item or clears it.
    /// </summary>
    private GridReasons gridHistoryReasons;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelToolbarSeperator;
    private Xceed.SmartUI.Controls.ToolBar.MenuTool toolClearHistoryMenu;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem toolClearSystemAndSegmentHistory;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem toolClearSegmentHistoryOnly;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Default constructor
    /// </summary>
    public AlarmHistory()
    {
      // The grid and SmartUI license keys are assigned before InitializeComponent creates any grid
      // or toolbar items of those libraries.
      Xceed.Grid.Licenser.LicenseKey = Licenses.GetLicense(typeof(Xceed.Grid.Licenser));
      Xceed.SmartUI.Licenser.LicenseKey = Licenses.GetLicense(typeof(Xceed.SmartUI.Licenser));

      InitializeComponent();

      // Lets each data row take the height its whole content needs, so long descriptions are not
      // cut off.
      dataRowTemplate1.AutoHeightMode = Xceed.Grid.AutoHeightMode.AllContent;
      // Toolbar texts are only set in Initialize, so the toolbar is refreshed again once the
      // control has loaded.
      Load += new EventHandler(AlarmHistory_Load);

      // The group header font is derived from the control font; AlarmHistory_FontChanged repeats
      // this whenever the font changes.
      groupManagerRow1.Font = new Font(Font, FontStyle.Bold);
    }

    #region Properties

    /// <summary>
    /// Returns default label settings.
    /// </summary>
    protected override CaptionLabelOptions DefaultLabelSettings
    {
      get
      {
        // Keeps the base settings but hides the caption label for this control.
        CaptionLabelOptions settings = base.DefaultLabelSettings;
        settings.Visible = false;

        return settings;
      }
    }

    /// <summary>
    /// Default label alignment for this grid.
    /// </summary>
    protected override PrireLin.Components.GUI.NativeControls.VerticalAlignment DefaultLineAlignment
    {
      get
      {
        return PrireLin.Components.GUI.NativeControls.VerticalAlignment.Center;
      }
    }

    /// <summary>
    /// Minimum height of this control.
    /// </summary>
    public int RequiredMinimumHeight
    {
      get
      {
        // Sums the history panel's top offset, its 150 pixel minimum, the splitter and the reasons
        // panel; with the designer sizes that is 36 + 150 + 5 + 150 = 341.
        // splitter1_SplitterMoving enforces the same minimum while the user drags.
        return (advancedPanelHistory.Top + AlarmHistory.PanelHistoryMinimumHeight + 
          splitter1.Height + advancedPanelReasons.Height);
      }
    }

    #endregion

    #region IManageableControl Members

    #region Release
    /// <summary>
    /// Is called when the translation manager wants to release the control.
    /// <see cref="IManagedControlContainer"/>
    /// </summary>
    /// <param name="reason">Specifies the reason why the container must be released.</param>
    void IManagedControlContainer.Release(ReleaseReason reason)
    {
      // Releasing only empties the history grid through ResetControl; filter menus, icons and the
      // reasons document stay in place.
      ResetControl();
    }
    #endregion

    #region Initialize
    /// <summary>
    /// Method used to initialize the control.
    /// <see cref="IManagedControlContainer"/>
    /// </summary>
    /// <param name="controlManager">Tranlation manager used to register component.</param>
    /// <param name="interactionManager">Open Screen Host</param>
    /// <param name="informationManager">Manager to access all information about the installation</param>
    /// <param name="resourceManager">Interface to the Resource Manager.</param>
    public void Initialize(IControlManager controlManager, IInteractionManager interactionManager,
      IInformationManager informationManager, IResourceManager resourceManager)
    {

      // The reasons document must be loaded first, because CreateFilterList, GetDescription and
      // GetReasons all query xmlReasons and GetXmlNode requires it to be set.
      string reasonFile = this.resourceManager.GetObject("AlarmLists.Diagnostics.Files",
        "diagnostics.xml") as string;
      this.xmlReasons = new ExtendedXmlDocument(reasonFile);

      // Fills the System, Segment and Field Devices menus with one checked item per alarm defined
      // in the document.
      this.CreateFilterList();

      // Store icons
      this.alarmIconComing = this.resourceManager.GetImage("Namur.Icons",
        "DeviceStatus.OutOfSpecification",
        "c8a505b3-5536-4f95-8c4a-3f5b0c321d7b");

      // The four icons are stored once here; ObserverValueChanged picks one per row from the
      // item's Actual category.
      this.warningIconComing = this.resourceManager.GetImage("Namur.Icons",
        "DeviceStatus.MaintenanceRequired",
        "b34926a8-9aaa-4737-818a-bcf0956bd058");

      this.alarmIconGoing = this.resourceManager.GetImage("Adm2Controls.Images",
        "Alarm.going",
        "ecc98ce4-f6ba-45b5-b196-afd78ebcbd68");

      this.warningIconGoing = this.resourceManager.GetImage("Adm2Controls.Images",
        "Warning.going",
        "11111ea8-2575-4b3f-bf04-ef9e613a3ea2");

      // Column titles and toolbar texts are localized here, replacing the designer's literal
      // texts; the icon column gets an empty default title.
      this.columnDescription.Title = this.resourceManager.GetString(
        "Adm2Controls.Strings",
        "AlarmHistory.Column.Description",
        "afdb1c2e-38c3-4968-a359-758ded075fc4",
        "Description",
        "Column Title");

      this.columnDate.Title = this.resourceManager.GetString(
        "Adm2Controls.Strings",
        "AlarmHistory.Column.Date",
        "5855ae7a-32ce-4fa1-8996-c99e75ab7a18",
        "Date",
        "Column Title");

      this.columnIcon.Title = this.resourceManager.GetString(
        "Adm2Controls.Strings",
        "AlarmHistory.Column.Icon",
        "9bb078c2-0e4f-42d9-ab1d-06b2545aa03c",
        "",
        "Column Title");

      this.toolFilterOnOff.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.FilterOnOff",
          "d1f90537-f23a-433d-b1bc-c69e9e2c499f",
          "Filter On/Off",
          "Toolbar Menu");

      this.toolFilterSettings.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.FilterSettings",
          "7ba1c201-53af-46e4-a847-cfb63037ab92",
          "Filter Settings",
          "Toolbar Menu");

      this.toolAddressFilter.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.AddressFilterMenu",
          "f2efd2e5-96d4-46f1-9392-76bb2ace397b",
          "Address Filter",
          "Toolbar");

      this.toolNodeFielddevices.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.Fielddevices",
          "574ca6cc-9dee-4abe-94e3-abbe0a3994bc",
          "Field Devices",
          "Toolbar");

      this.toolNodeSegment.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.Segment",
          "6cebf815-3fc0-4272-b503-e04d3ada9dc1",
          "Segment",
          "Toolbar");

      this.toolNodeSystem.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.System",
          "3c31cf70-8b84-4334-9a46-5ad5a429b11e",
          "System",
          "Toolbar");

      this.toolSelectAll.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.SelectAll",
          "26e70ec1-7921-43e4-aaf6-e671b5d70e98",
          "Select All",
          "Toolbar");

      this.toolSelectNone.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.SelectNode",
          "4826fc4c-e594-4ab1-a2db-82c0c05ab442",
          "Select None",
          "Toolbar");

      this.toolSetFilterCurrentAlarms.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.SelectCurrentAlarms",
          "33f257a8-66fb-4269-99c3-810b10b500fc",
          "Set Filter To Current Alarms",
          "Toolbar");

      this.toolExport.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.Export",
          "80ffb052-3960-4787-a505-687c78d15bd1",
          "Export...",
          "Toolbar");

      this.toolClearHistoryMenu.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.ResetHistory",
          "a931d2bb-8bcd-45f0-b88d-363bd885134b",
          "Clear History",
          "Toolbar");

      this.toolClearSystemAndSegmentHistory.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.ClearSystemAndSegmentHistory",
          "7093a038-98c7-460e-a9fe-5aba8b68894d",
          "Clear System and Segment Entries",
          "Toolbar");

      this.toolClearSegmentHistoryOnly.Text = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.Toolbar.ClearSegmentHistoryOnly",
          "980c4b16-121f-4010-b776-636438d327a9",
          "Clear Segment Entries only",
          "Toolbar");

      this.saveFileDialog.Title = this.resourceManager.GetString(
          "Adm2Controls.Strings",
          "AlarmHistory.ExportDialog.Title",
          "832cf0f0-610f-4573-8227-6344010dcdff",
          "Export Alarm History",
          "Title of the export file dialog");
      // The default extension is added when the user types a file name without one.
      this.saveFileDialog.DefaultExt = "txt";
      this.saveFileDialog.Filter =
          FileDialogFilterGenerator.Generate(
            this.resourceManager,
            new FilterItem(
                FileFormat.CsvFile,
                this.resourceManager.GetString("Adm2Controls.Strings",
                    "AlarmHistory.ExportDialog.FileFormatDescription",
                    "2351f074-eedf-46e9-8fb9-bad3d1dd8f82",
                    "Comma Separated Values",
                    "Text shown in File Type Combobox of File Save Dialog to filter the files in the current folder."))
          );

      // The command executer is registered with the control manager before the clear items are
      // bound to it.
      controlManager.RegisterManageableControl(this.commandExecuter);
      // One delegate serves both items; CommandStateChanged receives the affected item as its
      // first argument.
      CommandStateChangedDelegate commandStateChangedDelegates =
          new CommandStateChangedDelegate(
              this.CommandStateChanged);
      // Both clear items use the same C_AH_CLEAR command and differ only in the argument passed
      // when it runs: the segment number, or its negation.
      this.commandExecuter.AddCommandExecutionControl(
              this.toolClearSegmentHistoryOnly,
              new DataPath("AlarmHistoryManagement.C_AH_CLEAR"),
              commandStateChangedDelegates);
      this.commandExecuter.AddCommandExecutionControl(
              this.toolClearSystemAndSegmentHistory,
              new DataPath("AlarmHistoryManagement.C_AH_CLEAR"),
              commandStateChangedDelegates);
    }
    #endregion

    #region ResetControl & ResetBinding
    /// <summary>
    /// Remove all rows.
    /// </summary>
    protected override void ResetControl()
    {
      // Only data rows are removed; the next list update rebuilds them, and the address filter
      // entries are kept until then.
      gridHistoryList.DataRows.Clear();
    }
    #endregion
    #endregion

    #region Parameter management

    #region AddObserver
    /// <summary>
    /// Database observer.
    /// </summary>
    /// <param name="parameterObserver">Observer instance.</param>
    protected override void AddObserver(Observer parameterObserver)
    {
      // Extends the data path of the subscription under this key with
      // AlarmHistory.AlarmHistoryList, so its updates carry the history list that
      // ObserverValueChanged handles.
      parameterObserver[-2147483647].DataPath =
        parameterObserver[-2147483647].DataPath.
        Append(new DataPath("AlarmHistory.AlarmHistoryList"));

      // Adds the selected-segment subscription; its client reference is
      // SubscriptionId.GuiCurrentSegment, which ObserverValueChanged checks first.
      parameterObserver.AddSubscription(
          (int)SubscriptionId.GuiCurrentSegment,
          new DataPath("UIMode.SelectedSegment"));
      // Four further subscription keys are removed from the observer before it is used.
      parameterObserver.RemoveSubscription(-2147483644);
      parameterObserver.RemoveSubscription(-2147483646);
      parameterObserver.RemoveSubscription(-2147483645);
      parameterObserver.RemoveSubscription(-2147483643);

    }
    #endregion

    #region ObserverValueChanged
    /// <summary>
    /// Observer value changed.
    /// </summary>
    /// <param name="updateEvent">Event that has occured.</param>
    /// <param name="validationParamaterChanged">true if a parameter changed
    /// that requires a complete new validation.</param>
    protected override void ObserverValueChanged(BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged)
    {
      // None of the updates handled here requires a complete new validation.
      validationParamaterChanged = false;

      // Update current segment info.
      if (updateEvent.ClientReference == (int)SubscriptionId.GuiCurrentSegment)
      {
        // The segment value arrives zero based and is stored one based, so a selected segment of 0
        // becomes 1; the clear commands later send this number.
        this.currentSegment =
          ((I32Value)updateEvent.Value).Value + 1;
        return;
      }

      // Any update other than the segment one is treated as a new history list. The previous
      // selection is captured first, as an item clone or a group title, because the rows are
      // rebuilt below.
      AlarmHistorySessionItem currentAlarm = null;
      string currentGroupTitle = null;
      Row currentRow = null;

      // Get current DataRow.
      if (this.gridHistoryList.CurrentRow != null)
      {
        // Only a visible data row can supply an item to restore; a group header row supplies its
        // title instead.
        if (this.gridHistoryList.CurrentRow is DataRow &&
            this.gridHistoryList.CurrentRow.Visible)
        {
          // Get current item.
          DbC.Assert(this, 
            ((DataRow)this.gridHistoryList.CurrentRow).Tag != null, 
            "DataRow has no data attached to it!");
          
          // Searches backwards from the current row for a visible data row. The current item is
          // cloned only when such a row exists before it, so a selection on the first visible row
          // saves no item.
          int index = this.gridHistoryList.DataRows.IndexOf(
            (DataRow)this.gridHistoryList.CurrentRow);

          // try to select previous one
          if (index > 0)
          {
            --index;
            while (index >= 0 &&
              !this.gridHistoryList.DataRows[index].Visible)
            {
              --index;
            }
            if (index >= 0)
            {
              // The clone of the current row's item is compared with each new item after the rows
              // are rebuilt.
              currentAlarm = 
                (AlarmHistorySessionItem)(
                  (AlarmHistorySessionItem)((DataRow)
                    this.gridHistoryList.CurrentRow).Tag).Clone();
            }
          }
        }
        else if (this.gridHistoryList.CurrentRow is GroupManagerRow)
        {
          // A selected group header is remembered by its title, which is one of the localized age
          // bucket texts.
          currentGroupTitle = 
            ((GroupManagerRow)this.gridHistoryList.CurrentRow).Title;
        }
      }

      // Get new state history.
      GenericListValue<AlarmHistorySessionItem> itemList =
          updateEvent.Value as GenericListValue<AlarmHistorySessionItem>;

      // Fill History.
      this.gridHistoryList.BeginInit();

      // Rows are rebuilt from scratch between BeginInit and EndInit, so the grid redraws and
      // regroups only once the list, the address entries and the filter are all in place.
      this.gridHistoryList.DataRows.Clear();
      for (var index = 0; index < itemList.Value.Length; ++index)
      {
        var itemValue = itemList.Value[index];
        DataRow row = this.gridHistoryList.DataRows.AddNew();
        row.Tag = itemValue;
        // The date text is the timestamp in local time as short date plus long time; the CSV
        // export reuses this cell text.
        row.Cells[this.columnDate.Index].Value =
          itemValue.Timestamp.ToLocalTime().ToShortDateString() +
          " " + itemValue.Timestamp.ToLocalTime().ToLongTimeString();
        // Stores the position in the received list; because the grid sorts on this hidden column,
        // the item at index 0 stays first within its age group.
        row.Cells[this.columnSortIndex.Index].Value = index;
        // The numeric category goes into the icon cell's accessible description, so the icon's
        // meaning is also available as text.
        row.Cells[this.columnIcon.Index].AccessibleDescription =
          ((int)itemValue.Actual).ToString();
        // Each of the four categories gets its icon; any other category leaves the icon cell
        // empty.
        switch (itemValue.Actual)
        {
          case enumAlarmHistoryCategory.AlarmComing:
            row.Cells[this.columnIcon.Index].Value = this.alarmIconComing;
            break;
          case enumAlarmHistoryCategory.AlarmGoing:
            row.Cells[this.columnIcon.Index].Value = this.alarmIconGoing;
            break;
          case enumAlarmHistoryCategory.WarningComing:
            row.Cells[this.columnIcon.Index].Value = this.warningIconComing;
            break;
          case enumAlarmHistoryCategory.WarningGoing:
            row.Cells[this.columnIcon.Index].Value = this.warningIconGoing;
            break;
          default: break;
        }

        // Sets the age bucket text for the hidden grouping column: under 24 hours, under 8 days,
        // or older. An age of 30 hours has TotalHours 30, not below 24, and TotalDays 1.25, below
        // 8, so it lands in "within last week".
        if (itemValue.Age.TotalHours < 24)
          row.Cells[this.columnAge.Index].Value =
            this.resourceManager.GetString("Adm2Controls.Strings",
              "AlarmHistory.AgeGrouping.Within24Hours",
              "0bfef3cb-7375-4543-826f-577c5ea83db6",
              "within last 24 hours",
              "Grouping within 24 hours");
        else if (itemValue.Age.TotalDays < 8)
          row.Cells[this.columnAge.Index].Value =
            this.resourceManager.GetString("Adm2Controls.Strings",
              "AlarmHistory.AgeGrouping.WithinOneWeek",
              "fa6d6291-62d5-43be-ad76-0a5e3fb5c4a2",
              "within last week",
              "Grouping within last week");
        else
          row.Cells[this.columnAge.Index].Value =
            this.resourceManager.GetString("Adm2Controls.Strings",
              "AlarmHistory.AgeGrouping.OlderThanOneWeek",
              "f5e89a50-a654-42cd-b5df-9ed9fa9b62b7",
              "older than one week",
              "Grouping older one week"); 

        // The description comes from the reasons document, with a segment or address prefix added;
        // see GetDescription.
        row.Cells[this.columnDescription.Index].Value =
          this.GetDescription(itemValue);

        // Ends the edit of the new row after all of its cells are set.
        row.EndEdit();

        // State string.
        if (itemValue.Equals(currentAlarm))
        {
          // The new row whose item equals the saved clone becomes the row to reselect.
          currentRow = row;
        }
      }

      // The address entries must be rebuilt from the new rows before ApplyFilter reads which
      // addresses are unchecked.
      this.UpdateAddressFilterEntries();

      this.ApplyFilter();
      
      this.gridHistoryList.EndInit();

      // select the record which fits best
      if (currentRow == null)
      {
        // If the old item was not found, falls back to the group header with the same title, or
        // otherwise to the first visible data row.
        if (currentGroupTitle != null)
        {
          foreach (Group group in this.gridHistoryList.Groups)
          {
            if (group.Title == currentGroupTitle)
            {
              // Selects the group's first header row, which carries its title.
              currentRow = group.HeaderRows[0];
              break;
            }
          }
        }
        else
        {
          for (var index = 0; index < this.gridHistoryList.DataRows.Count; ++index)
          {
            if (this.gridHistoryList.DataRows[index].Visible)
            {
              currentRow = this.gridHistoryList.DataRows[index];
              break;
            }
          }
        }
      }
      // The chosen row becomes the only selected row and the current row. Afterwards, export and
      // clear history are enabled only when at least one data row exists, hidden rows included.
      if (currentRow != null)
      {
        this.gridHistoryList.SelectedRows.Clear();
        this.gridHistoryList.SelectedRows.Add(currentRow);
        this.gridHistoryList.CurrentRow = currentRow;
        // Scrolling to the row only happens while the grid is visible.
        if (this.gridHistoryList.Visible)
        {
          this.gridHistoryList.CurrentRow.BringIntoView();
        }
      }

      // state export button
      this.toolExport.Enabled = (this.gridHistoryList.DataRows.Count > 0);
      
      // state events 
      this.toolClearHistoryMenu.Enabled = this.toolExport.Enabled;
    }
    #endregion

    #region GetEditControl
    /// <summary>
    /// Returns the control with which the parameter is edited. A control
    /// which directly corresponds to a simple data type (string, int, float, bool)
    /// may also be specified. In this case the corresponding adapter will be
    /// automatically be instantiated.<br/>
    /// If the property <see cref="ParameterControlBase.UnitControl"/> is set
    /// <see cref="ParameterControlBase.GetUnitControl"/> will be called instead.
    /// Therefore if the control should be used to edit one of the simple data
    /// types GetUnitControl must be called like
    /// return base.GetUnitControl();
    /// </summary>
    /// <returns>Control with which the parameter is edited.</returns>
    protected override Control GetEditControl()
    {
      // The history grid is the edit control, and GetEditControlType reports it as a type other
      // than the simple data type adapters.
      return this.gridHistoryList;
    }

    /// <summary>
    /// Return the type of the Edit Control
    /// </summary>
    /// <returns>Edit Control Type</returns>
    protected override ParameterControlType GetEditControlType()
    {
      return ParameterControlType.OtherControl;
    }
    #endregion

    #endregion

    #region Events

    #region Others

    /// <summary>
    /// Font changed.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void AlarmHistory_FontChanged(object sender, EventArgs e)
    {
      // Rebuilds the bold group header font from the new control font.
      groupManagerRow1.Font = new Font(Font, FontStyle.Bold);
    }

    /// <summary>
    /// Grid current row changed.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void CurrentRowChanged(object sender, EventArgs e)
    {
      // Rows without a Tag clear the reasons pane. A data row shows the Reasons node of its item,
      // or an empty pane when the document has none for it.
      Row currentRow = this.gridHistoryList.CurrentRow;
      if (currentRow != null && currentRow.Tag != null)
      {
        AlarmHistorySessionItem currentAlarm = (AlarmHistorySessionItem)currentRow.Tag;

        XmlNode reasonsNode = this.GetReasons(currentAlarm);
        if (reasonsNode != null)
        {
          // The document's namespace manager is passed along so the pane can resolve the same
          // default prefix that the queries here use.
          this.gridHistoryReasons.SetReason(
            reasonsNode,
            this.xmlReasons.NamespaceManager);
        }
        else
        {
          this.gridHistoryReasons.Clear();
        }
      }
      else
      {
        this.gridHistoryReasons.Clear();
      }
    }

    /// <summary>
    /// State of controls changed.
    /// </summary>
    /// <param name="enabled">true if enabled.</param>
    /// <param name="readOnly">true if read only.</param>
    protected override void ControlStateChanged(bool enabled, bool readOnly)
    {
      // The enabled state covers the whole panel, including the toolbar and both grids.
      this.advancedPanelControls.Enabled = enabled;
    }

    #endregion

    #region toolbar buttons

    /// <summary>
    /// Request to clear the system and entries of the current segment.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void toolClearSystemAndSegmentHistory_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      // Asks for confirmation first, with No as the default button; the clear only runs from the
      // ClearSystemAndSegmentHistory callback when the user answers Yes.
      this.interactionManager.ShowFdtMessageBox(
          new LocalizedString("Adm2Controls.Strings",
              "ClearSystemAndSegmentHistoryCommand.SafetyRequest.Title",
          "20b28b55-90ba-4a94-aa4f-1fe3e6123ea4",
          "Clear Alarm History",
          "Title of Safety Request that is shown before the Alarm History is deleted."),
          new LocalizedString("Adm2Controls.Strings",
              "ClearSystemAndSegmentHistoryCommand.SafetyRequest.Text",
          "f788c666-5525-4dbc-9abf-4e7462b35ec9",
          "You are about to clear the complete Alarm History of the current segment including system alarms. Do you want to continue?",
          "Message body of Safety Request that is shown before the Alarm History is deleted."),
          MessageBoxIcon.Question,
          MessageBoxButtons.YesNo,
          MessageBoxDefaultButton.Button2,
          this.ClearSystemAndSegmentHistory);
    }

    /// <summary>
    /// Clear system and segment history on user request.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">transported payload.</param>
    private void ClearSystemAndSegmentHistory(object sender, DialogClosedEventArgs e)
    {
      if (e.DialogResult == DialogResult.Yes)
      {
        // Sends the one-based current segment as a positive number, for example "3" for segment 3;
        // the segment-only clear sends the negated value.
        commandExecuter.ExecuteControlCommand(
            this.toolClearSystemAndSegmentHistory,
            this.currentSegment.ToString());
      }
    }

    /// <summary>
    /// Request to clear the segment history.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void toolClearSegmentHistoryOnly_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      // Uses the same confirmation as above with its own texts; the ClearSegmentHistory callback
      // does the work.
      this.interactionManager.ShowFdtMessageBox(
          new LocalizedString("Adm2Controls.Strings",
            "ClearSegmentHistoryOnlyCommand.SafetyRequest.Title",
        "0d73028a-c713-4de7-b6b0-51f5455519ae",
        "Clear Alarm History",
        "Title of Safety Request that is shown before the Alarm History is deleted."),
          new LocalizedString("Adm2Controls.Strings",
            "ClearSegmentHistoryOnlyCommand.SafetyRequest.Text",
        "e1441d1b-0e49-4b90-b491-1fcf0d3c3659",
        "You are about to clear the Alarm History of the current segment. Do you want to continue?",
        "Message body of Safety Request that is shown before the Alarm History is deleted."),
          MessageBoxIcon.Question,
          MessageBoxButtons.YesNo,
          MessageBoxDefaultButton.Button2,
          this.ClearSegmentHistory);
    }

    /// <summary>
    /// Clear segment history on user request.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">transported payload.</param>
    private void ClearSegmentHistory(object sender, DialogClosedEventArgs e)
    {
      if (e.DialogResult == DialogResult.Yes)
      {
        // The negated number selects the segment-only clear: for segment 3 the argument is "-3".
        this.commandExecuter.ExecuteControlCommand(
            this.toolClearSegmentHistoryOnly,
            (-this.currentSegment).ToString());
      }
    }

    #endregion

    #region Rights

    /// <summary>
    /// Only send Command if the User has enough rights
    /// </summary>
    /// <param name="commandControl">enabled Control of the menu element</param>
    /// <param name="visible">Visibility changed</param>
    /// <param name="enabled">Enable changed</param>
    private void CommandStateChanged(object commandControl, bool visible, bool enabled)
    {
      (commandControl as MenuItem).Enabled = enabled;
      (commandControl as MenuItem).Visible = visible;
      // The parent Clear History menu is shown while at least one of its items is visible; its
      // VisibleChanged handler then shows or hides separatorTool2 with it.
      this.toolClearHistoryMenu.Visible = this.toolClearSegmentHistoryOnly.Visible ||
        this.toolClearSystemAndSegmentHistory.Visible;
    }

    #endregion

    #region user interface

    /// <summary>
    /// Refresh Toolbar after load because in the
    /// initialize method the resource manager of 
    /// FdtEmbeddedHostControl is not already initialized.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void AlarmHistory_Load(object sender, EventArgs e)
    {
      // Refreshes the items and then their layout, so the toolbar shows the texts set in
      // Initialize.
      this.toolbar.Items.Refresh(true);
      this.toolbar.Items.Layout.Refresh();
    }

    #endregion

    #endregion

    #region Helpers

    /// <summary>
    /// Extract reasons node from xml file. May return null if no reasons are
    /// stored.(undocumented alarm)
    /// </summary>
    /// <param name="alarm">History item of session.</param>
    /// <returns>Reasons node or null.</returns>
    private XmlNode GetReasons(AlarmHistorySessionItem alarm)
    {
      // Returns null when the alarm has no entry in the document or its entry has no Reasons
      // child.
      XmlNode reasons = null;
      XmlNode xmlAlarmNode = this.GetXmlNode(alarm);
      if (xmlAlarmNode != null)
      {
        reasons = xmlAlarmNode.SelectSingleNode("default:Reasons",
          this.xmlReasons.NamespaceManager);
      }
      return reasons;
    }

    /// <summary>
    /// Extract name node from reason list.
    /// </summary>
    /// <param name="alarm">History item of session.</param>
    /// <returns>Description of the alarm.</returns>
    private string GetDescription(AlarmHistorySessionItem alarm)
    {
      string description;
      XmlNode xmlAlarmNode = this.GetXmlNode(alarm);

      if (xmlAlarmNode != null)
      {
        // A documented alarm uses the Description child of its document entry.
        XmlNode descriptionNode = xmlAlarmNode.SelectSingleNode("default:Description",
          this.xmlReasons.NamespaceManager);
        description = descriptionNode.InnerText;
      }
      else
      {
        // An undocumented alarm shows its index in lowercase hexadecimal, so index 300 yields
        // "Unknown (12c)".
        description = this.resourceManager.GetString(new LocalizedString(
          "Adm2Controls.Strings",
          "UnknownAlarm",
          "5bfb3a52-3e22-4201-af59-958eca16142a",
          "Unknown ({0})",
          "Unknown Alarm",
          alarm.Index.ToString("x")));
      }

      // Segment items get a "Segment n: " prefix and node items an "Address n: " prefix, so a node
      // alarm at address 17 reads "Address 17: " followed by the description; all other items get
      // no prefix.
      if (alarm.IsSegment)
      {
        description = "Segment " + alarm.SegmentNumber.ToString() + ": "
          + description;
      }
      else if (alarm.IsNode)
      {
        description = "Address " + alarm.Address.ToString() + ": "
          + description;
      }
      return description;
    }

    /// <summary>
    /// Locate alarm history object in xml file
    /// </summary>
    /// <param name="alarmItem">history item of session.</param>
    /// <returns>xml object</returns>
    private XmlNode GetXmlNode(AlarmHistorySessionItem alarmItem)
    {
      // Requires the reasons document, which Initialize loads.
      DbC.RequireMemberNotNull(this, this.xmlReasons);

      string region;
      int index;

      // The region selects both the document section and the mask; an item that is neither system
      // nor segment is looked up under Node.
      if (alarmItem.IsSystem)
      {
        region = "System";
        // System indexes keep their low 10 bits (mask 1023), while segment and node indexes keep
        // their low 6 bits (mask 63). Index 261 stays 261 for a system alarm but becomes 5 for a
        // segment or node alarm.
        index = alarmItem.Index & MODBUS_INDEX_FILTER_SYSTEM;
      }
      else if (alarmItem.IsSegment)
      {
        region = "Segment";
        index = alarmItem.Index & MODBUS_INDEX_FILTER_SEGMENT;
      }
      else
      {
        region = "Node";
        index = alarmItem.Index & MODBUS_INDEX_FILTER_NODE;
      }

      // Builds a path such as
      // default:Config/default:Segment/default:Alarms/default:Alarm[@index='5'] and returns null
      // when no entry matches.
      XmlNode alarm = this.xmlReasons.SelectSingleNode(
        "default:Config/default:" + region +
        "/default:Alarms/default:Alarm[@index='" + index + "']");

      return alarm;
    }
    #endregion

    #region Context menu

    /// <summary>
    /// Update address filter entries.
    /// </summary>
    private void UpdateAddressFilterEntries()
    {
      // Keyed by address, the sorted list holds one entry per address in ascending order; a later
      // row with the same address replaces the earlier entry with an equal one.
      SortedList alarmFilterList = new SortedList();

      // Addresses the user has unchecked keep their state when the entries are rebuilt.
      ArrayList uncheckedAddresses = new ArrayList();
      // Unchecked entries are remembered by their Tag, which holds the address; only the unchecked
      // state carries over, and new addresses start checked.
      foreach (SmartItem subItem in this.toolAddressFilter.Items)
      {
        if (subItem is CheckBoxNode &&
          !(subItem as CheckBoxNode).Checked)
        {
          uncheckedAddresses.Add(subItem.Tag);
        }
      }

      // Only node items produce entries, and each label is the address cast to byte.
      foreach (DataRow row in this.gridHistoryList.DataRows)
      {
        AlarmHistorySessionItem alarm = row.Tag as AlarmHistorySessionItem;
        if (alarm.IsNode)
        {
          CheckBoxNode addressItem = new CheckBoxNode(
            ((byte)alarm.Address).ToString());
          addressItem.Checked = !uncheckedAddresses.Contains(alarm.Address);
          addressItem.Tag = (row.Tag as AlarmHistorySessionItem).Address;

          alarmFilterList[alarm.Address] = addressItem;
        }
      }

      // The menu is replaced in address order. With no node items a plain, non-checkable
      // placeholder is shown, and the filter loops skip it because it is not a CheckBoxNode.
      if (alarmFilterList.Values.Count > 0)
      {
        CheckBoxNode[] sortedArray = new CheckBoxNode[alarmFilterList.Values.Count];
        alarmFilterList.Values.CopyTo(sortedArray, 0);
        this.toolAddressFilter.Items.Clear();
        this.toolAddressFilter.Items.AddRange(sortedArray);
      }
      else
      {
        this.toolAddressFilter.Items.Clear();
        string noFielddevicesFoundText = this.resourceManager.GetString(
          new LocalizedString("Adm2Controls.Strings", 
          "AlarmHistory.Toolbar.NoFielddevicesFound",
          "b0e8aa38-da1e-4435-b7a9-5379c348b5db",
          "No fielddevices found",
          "Filter entry when no fielddevices found")
        );
        this.toolAddressFilter.Items.Add(
          new MenuItem(noFielddevicesFoundText)
          );
      }

      this.UpdateAddressFilterEnabled();
    }

    /// <summary>
    /// Enables filter address list.
    /// </summary>
    private void UpdateAddressFilterEnabled()
    {
      // Address filtering is enabled only while at least one field-device category item is
      // checked.
      bool enabled = false;

      foreach (CheckBoxNode subItem in this.toolNodeFielddevices.Items)
      {
        enabled = enabled || subItem.Checked;
      }

      this.toolAddressFilter.Enabled = enabled;
    }

    /// <summary>
    /// Apply filter on list.
    /// </summary>
    private void ApplyFilter()
    {
      // Visibility changes are batched between BeginInit and EndInit.
      this.gridHistoryList.BeginInit();

      // With the filter off, every row is shown; the menu check states are kept for the next time
      // the filter is switched on.
      if (this.toolFilterOnOff.Checked)
      {
        // filter is active - hide unwanted items
        ArrayList systemList = new ArrayList();
        // Unchecked items are collected per menu by their Tags: category indexes stored as ushort
        // for the three category menus, and addresses for the address menu.
        ArrayList segmentList = new ArrayList();
        ArrayList nodeList = new ArrayList();
        ArrayList addressList = new ArrayList();

        // system
        foreach (CheckBoxNode subItem in this.toolNodeSystem.Items)
        {
          if (!subItem.Checked)
          {
            systemList.Add(subItem.Tag);
          }
        }

        // segment
        foreach (CheckBoxNode subItem in this.toolNodeSegment.Items)
        {
          if (!subItem.Checked)
          {
            segmentList.Add(subItem.Tag);
          }
        }

        // fieldbus
        foreach (CheckBoxNode subItem in this.toolNodeFielddevices.Items)
        {
          if (!subItem.Checked)
          {
            nodeList.Add(subItem.Tag);
          }
        }

        // addresses
        foreach (SmartItem subItem in this.toolAddressFilter.Items)
        {
          if (subItem is CheckBoxNode &&
            !(subItem as CheckBoxNode).Checked)
          {
            addressList.Add(subItem.Tag);
          }
        }

        // loop through list
        foreach (DataRow row in this.gridHistoryList.DataRows)
        {
          AlarmHistorySessionItem alarmItem =
            row.Tag as AlarmHistorySessionItem;

          bool visible = true;
          if (alarmItem.IsSystem)
          {
            // The masked index is cast to ushort because ArrayList.Contains compares boxed values
            // with Equals, and a boxed int never equals the boxed ushort Tags set in
            // AddFilterItems.
            visible = !systemList.Contains(
              (ushort)(alarmItem.Index &
              AlarmHistory.MODBUS_INDEX_FILTER_SYSTEM)
              );
          }
          else if (alarmItem.IsSegment)
          {
            visible = !segmentList.Contains(
              (ushort)(alarmItem.Index &
              AlarmHistory.MODBUS_INDEX_FILTER_SEGMENT)
              );
          }
          else if (alarmItem.IsNode)
          {
            // A node row must pass both its category check and its address check, so an unchecked
            // address 17 hides every alarm from that address even when its category is checked.
            visible = !nodeList.Contains(
              (ushort)(alarmItem.Index &
              AlarmHistory.MODBUS_INDEX_FILTER_NODE)
              );
            visible &= !addressList.Contains(alarmItem.Address);
          }
          (row as Xceed.Grid.GridElement).Visible = visible;
        }
      }
      else
      {
        // show all
        foreach (DataRow row in this.gridHistoryList.DataRows)
        {
          // Clears any hiding left from an earlier filtered pass.
          row.Visible = true;
        }
      }

      this.gridHistoryList.EndInit();
    }

    /// <summary>
    /// Enable or disable filtering.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void toolFilterOnOff_Click(object sender, SmartItemClickEventArgs e)
    {
      // Reapplies the filter with the tool's new checked state.
      ApplyFilter();
    }

    /// <summary>
    /// Filter settings closed.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void toolFilterSettings_DropDownClosed(object sender, EventArgs e)
    {
      // Check box changes inside the drop-down only take effect when it closes.
      ApplyFilter();
    }

    /// <summary>
    /// Create filter list.
    /// </summary>
    private void CreateFilterList()
    {
      // Only the field-device items watch their checked state, which keeps the address filter's
      // enabled state in step with them.
      this.AddFilterItems("System", this.toolNodeSystem, false);
      this.AddFilterItems("Segment", this.toolNodeSegment, false);
      this.AddFilterItems("Node", this.toolNodeFielddevices, true);
    }

    /// <summary>
    /// Add one menu set checkable items.
    /// </summary>
    /// <param name="region">Region of the alarms in the xml file.</param>
    /// <param name="node">Node that receives the items.</param>
    /// <param name="addCheckedEvent">true to observe the checked state of the items.</param>
    private void AddFilterItems(string region, Node node, bool addCheckedEvent)
    {
      // Each Alarm entry of the region becomes one checked item labelled with its description and
      // tagged with its index attribute as ushort. A missing Description child or an index
      // attribute that is not a number in ushort range throws here.
      XmlNodeList alarmList = this.xmlReasons.SelectNodes("default:Config/default:" + region + "/default:Alarms/default:Alarm");
      foreach (XmlNode alarm in alarmList)
      {
        String description = alarm.SelectSingleNode("default:Description",
          this.xmlReasons.NamespaceManager).InnerText;
        ushort index = ushort.Parse(alarm.Attributes["index"].Value);

        CheckBoxNode item = new CheckBoxNode(description);
        item.Checked = true;
        item.Tag = index;
        node.Items.Add(item);

        if (addCheckedEvent)
        {
          item.CheckedChanged += new EventHandler(this.CheckedListBox_CheckedChanged);
        }
      }
    }

    /// <summary>
    /// Disable everything.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void toolSelectNone_Click(object sender, SmartItemClickEventArgs e)
    {
      SetCheckedToFilter(false);
    }

    /// <summary>
    /// Enable or disable all items.
    /// </summary>
    /// <param name="enable">Enable if true.</param>
    private void SetCheckedToFilter(bool enable)
    {
      // Sets all four filter collections and skips non-checkable items such as the address
      // placeholder; the filter itself is applied later by ApplyFilter.
      SmartItemCollection[] items = new SmartItemCollection[]
        {
          this.toolNodeSystem.Items,
          this.toolNodeSegment.Items,
          this.toolNodeFielddevices.Items,
          this.toolAddressFilter.Items
        };
      foreach (SmartItemCollection itemList in items)
      {
        foreach (SmartItem item in itemList)
        {
          if (item is CheckBoxNode)
          {
            (item as CheckBoxNode).Checked = enable;
          }
        }
      }
    }

    /// <summary>
    /// Set filter according to the current alarms.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void toolSetFilterCurrentAlarms_Click(object sender, SmartItemClickEventArgs e)
    {
      // Clears every check first, then checks only the categories and addresses that occur in the
      // rows, hidden rows included; the result is applied when the Filter Settings drop-down
      // closes.
      this.toolSelectNone_Click(sender, e);

      foreach (DataRow row in this.gridHistoryList.DataRows)
      {
        AlarmHistorySessionItem alarmItem =
          row.Tag as AlarmHistorySessionItem;

        if (alarmItem.IsSystem)
        {
          foreach (CheckBoxNode child in this.toolNodeSystem.Items)
          {
            // Each Tag is unboxed to ushort and compared with the masked index, so Tag 5 matches a
            // segment alarm whose index is 261.
            if (((ushort)child.Tag) == (alarmItem.Index &
              AlarmHistory.MODBUS_INDEX_FILTER_SYSTEM))
            {
              child.Checked = true;
            }
          }
        }
        else if (alarmItem.IsSegment)
        {
          foreach (CheckBoxNode child in this.toolNodeSegment.Items)
          {
            if (((ushort)child.Tag) == (alarmItem.Index &
              AlarmHistory.MODBUS_INDEX_FILTER_SEGMENT))
            {
              child.Checked = true;
            }
          }
        }
        else if (alarmItem.IsNode)
        {
          foreach (CheckBoxNode child in this.toolNodeFielddevices.Items)
          {
            if (((ushort)child.Tag) == (alarmItem.Index &
              AlarmHistory.MODBUS_INDEX_FILTER_NODE))
            {
              child.Checked = true;
            }
          }

          foreach (SmartItem child in this.toolAddressFilter.Items)
          {
            // Address entries are matched by parsing their label, which UpdateAddressFilterEntries
            // built from the address cast to byte.
            if ((child is CheckBoxNode) &&
              Byte.Parse(child.Text) == alarmItem.Address)
            {
              (child as CheckBoxNode).Checked = true;
            }
          }
        }
      }
    }

    /// <summary>
    /// Select all items.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void toolSelectAll_Click(object sender, SmartItemClickEventArgs e)
    {
      this.SetCheckedToFilter(true);
    }

    /// <summary>
    /// One checkbox changed.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void CheckedListBox_CheckedChanged(object sender, EventArgs e)
    {
      // Re-evaluated whenever a field-device category item is checked or unchecked.
      this.UpdateAddressFilterEnabled();
    }
    #endregion

    private void toolResetHistory_VisibleChanged(object sender, EventArgs e)
    {
      // Shows the separator in front of the Clear History menu only while that menu is visible.
      this.separatorTool2.Visible = this.toolClearHistoryMenu.Visible;
    }

    private void splitter1_SplitterMoving(object sender, SplitterEventArgs e)
    {
      // Keeps the history panel at least 150 pixels high: with the panel top at 36, a drag to 100
      // leaves only 64, so the split is moved to 186.
      if ((e.SplitY - this.advancedPanelHistory.Top) < 
        AlarmHistory.PanelHistoryMinimumHeight)
      {
        e.SplitY = this.advancedPanelHistory.Top + AlarmHistory.PanelHistoryMinimumHeight;
      }
    }

    /// <summary>
    /// Writes the grid's data rows to a file as semicolon-separated lines: quoted date, segment
    /// number, address, the localized quoted category pair and the quoted description. An existing
    /// file is overwritten. Any exception is logged and shown to the user, and the writer is closed
    /// in either case.
    /// </summary>
    private bool Export2Csv(string fileName)
    {
      System.IO.StreamWriter writer = null;

      // Rows are taken in the grid's sorted order, which follows the hidden sort index of the
      // received list.
      ReadOnlyDataRowList rows = this.gridHistoryList.GetSortedDataRows(true);

      try
      {
        // Passing false opens the file for overwriting instead of appending.
        writer = new System.IO.StreamWriter(fileName, false);

        foreach (DataRow myRow in rows)
        {
          AlarmHistorySessionItem alarm = myRow.Tag as AlarmHistorySessionItem;

          String line = "";

          // Date;Segment;Address;Type,Alarm;Description
          line += "\"" + myRow.Cells[this.columnDate.Index].Value.ToString() + "\";";
          // For a warning that appears at address 17 in segment 2, the line reads the quoted date,
          // then 2;17;"Maintenance required";"Appear"; and then the quoted description.
          line += alarm.SegmentNumber.ToString() + ";";
          line += ((byte)alarm.Address).ToString() + ";";

          // The category pair comes from localized strings whose defaults already contain the
          // quotes and the trailing separator.
          switch (alarm.Actual)
          {
            case enumAlarmHistoryCategory.WarningComing:
              line += this.resourceManager.GetString("Adm2Controls.Strings",
              "AlarmHistory.ExportToCSV.WarningComing",
              "e9436d8c-df2d-46ca-af04-542fb7e0d01e",
              "\"Maintenance required\";\"Appear\";",
              "Export to CSV");
              break;
            case enumAlarmHistoryCategory.AlarmComing:
              line += this.resourceManager.GetString("Adm2Controls.Strings",
              "AlarmHistory.ExportToCSV.AlarmComing",
              "8a854f25-ae23-437c-93a3-8dc74fd6e06e",
              "\"Out of specification\";\"Appear\";",
              "Export to CSV");
              break;
            case enumAlarmHistoryCategory.AlarmGoing:
              line += this.resourceManager.GetString("Adm2Controls.Strings",
              "AlarmHistory.ExportToCSV.AlarmGoing",
              "b50d8009-9f27-487c-8437-dfd4c690778c",
              "\"Out of specification\";\"Disappear\";",
              "Export to CSV");
              break;
            case enumAlarmHistoryCategory.WarningGoing:
              line += this.resourceManager.GetString("Adm2Controls.Strings",
              "AlarmHistory.ExportToCSV.WarningGoing",
              "93c89a06-a70c-4bdf-9b0c-06a7d04b7aaa",
              "\"Maintenance required\";\"Disappear\";",
              "Export to CSV");
              break;
          }

          line += "\"" + myRow.Cells[this.columnDescription.Index].Value.ToString() + "\"";

          writer.WriteLine(line);
        }
      }
      catch (Exception ex)
      {
        // The exception is logged as a warning, and its message text is placed into the error
        // dialog shown through the interaction manager.
        Log.Warn(this, "Exception in CSV export", ex);
        this.interactionManager.ShowFdtErrorMessage(
          new LocalizedString("Adm2Controls.Strings",
          "AlarmHistory.ExportToCsv.ErrorTitle",
          "00000000-0003-0000-0025-000000000006",
          "Error exporting",
          "Export to CSV"),
          new LocalizedString("Adm2Controls.Strings",
          "AlarmHistory.ExportToCsv.ErrorDescription",
          "00000000-0003-0000-0025-000000000007",
          "Error exporting file.\r\nDetails:\r\n{0}",
          "Export to CSV",
          ex.Message),
          null
          );
      }
      finally
      {
        // Closes the writer whether or not writing failed.
        if (writer != null) writer.Close();
      }

      return true;
    }

    /// <summary>
    /// Request export as CSV file.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void toolExport_Click(object sender, SmartItemClickEventArgs e)
    {
      // The dialog is shown through the interaction manager, and the export runs from the
      // SaveFileDialog_Closed callback.
      CommonDialogClosedEventHandler eventHandler = SaveFileDialog_Closed;
      this.interactionManager.ShowCommonDialog(saveFileDialog, eventHandler);
    }

    /// <summary>
    /// Helper method to handle the system file dialog windows CLOSED event.
    /// </summary>
    /// <param name="sender">Msg source.</param>
    /// <param name="e">Event args.</param>
    private void SaveFileDialog_Closed(object sender,
        CommonDialogClosedEventArgs e)
    {
      if (e.DialogResult == DialogResult.OK)
      {
        // Exports only on an OK result, using the file name the user chose.
        Export2Csv((e.Dialog as SaveFileDialog).FileName);
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Builds the layout. The history grid fills its panel, the reasons pane docks at the bottom
    /// with splitter1 above it, and the toolbar sits above a 4 pixel spacer docked at the top. The
    /// grid is read-only and single-selection, sorted by the hidden columnSortIndex and grouped by
    /// the hidden columnAge through group1. The filter tools, clear items, splitter and font change
    /// are wired to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmHistory));
      this.gridHistoryList = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
      this.columnDescription = new Xceed.Grid.Column();
      this.columnDate = new Xceed.Grid.Column();
      this.columnIcon = new Xceed.Grid.Column();
      this.columnAge = new Xceed.Grid.Column();
      this.columnSortIndex = new Xceed.Grid.Column();
      this.dataRowTemplate1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
      this.celldataRowTemplate1column1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      this.celldataRowTemplate1column2 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      this.celldataRowTemplate1column3 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      this.celldataRowTemplate1column4 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      this.celldataRowTemplate1column11 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      this.groupByRow1 = new Xceed.Grid.GroupByRow();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column4 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
      this.group1 = new Xceed.Grid.Group();
      this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
      this.advancedPanelHistory = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.toolbar = new PrireLin.Components.GUI.Xceed.XceedSmartToolBar(this.components);
      this.toolFilterOnOff = new Xceed.SmartUI.Controls.ToolBar.CheckTool("Filter On/Off");
      this.toolFilterSettings = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Filter Settings");
      this.toolSelectNone = new Xceed.SmartUI.Controls.ToolBar.Tool("Select None");
      this.toolSetFilterCurrentAlarms = new Xceed.SmartUI.Controls.ToolBar.Tool("Set Filter to Current Alarms");
      this.toolSelectAll = new Xceed.SmartUI.Controls.ToolBar.Tool("Select All");
      this.separatorMenuItem1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
      this.toolNodeSystem = new Xceed.SmartUI.Controls.OptionList.Node("toolNodeSystem");
      this.separatorMenuItem2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
      this.toolNodeSegment = new Xceed.SmartUI.Controls.OptionList.Node("toolNodeSegment");
      this.separatorMenuItem3 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
      this.toolNodeFielddevices = new Xceed.SmartUI.Controls.OptionList.Node("toolNodeFielddevices");
      this.toolAddressFilter = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Address Filter");
      this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
      this.toolExport = new Xceed.SmartUI.Controls.ToolBar.Tool("Export...");
      this.separatorTool2 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
      this.toolClearHistoryMenu = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Clear History");
      this.toolClearSystemAndSegmentHistory = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Clear system and segment entries");
      this.toolClearSegmentHistoryOnly = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Clear segment entries only");
      this.advancedPanelReasons = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.gridHistoryReasons = new GridReasons();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.commandExecuter = new PrireLin.Frameworks.GUIBase.StandardControls.Components.CommandExecuter(this.components);
      this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.advancedPanelControls = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.panelToolbarSeperator = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      ((System.ComponentModel.ISupportInitialize)(this.gridHistoryList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.advancedPanelHistory.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.toolbar)).BeginInit();
      this.advancedPanelReasons.SuspendLayout();
      this.advancedPanelControls.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // gridHistoryList
      // 
      this.gridHistoryList.AccessibleName = "AlarmHistoryList";
      this.tooltipProxy.SetAdvancedTooltipClientDetected(this.gridHistoryList, true);
      this.gridHistoryList.AllowCellNavigation = false;
      this.gridHistoryList.AutoSizeColumn = this.columnDescription;
      this.gridHistoryList.AutoSizeColumnMinWidth = 50;
      this.gridHistoryList.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.Fill;
      this.gridHistoryList.BackColor = System.Drawing.SystemColors.Control;
      this.gridHistoryList.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridHistoryList.Columns.Add(this.columnDate);
      this.gridHistoryList.Columns.Add(this.columnDescription);
      this.gridHistoryList.Columns.Add(this.columnIcon);
      this.gridHistoryList.Columns.Add(this.columnAge);
      this.gridHistoryList.Columns.Add(this.columnSortIndex);
      this.gridHistoryList.DataRowTemplate = this.dataRowTemplate1;
      this.gridHistoryList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridHistoryList.FixedColumnSplitter.Visible = false;
      this.gridHistoryList.FixedHeaderRows.Add(this.groupByRow1);
      this.gridHistoryList.FixedHeaderRows.Add(this.columnManagerRow1);
      this.gridHistoryList.GroupTemplates.Add(this.group1);
      this.gridHistoryList.InactiveSelectionBackColor = System.Drawing.SystemColors.Highlight;
      this.gridHistoryList.InactiveSelectionForeColor = System.Drawing.SystemColors.HighlightText;
      this.gridHistoryList.Location = new System.Drawing.Point(0, 0);
      this.gridHistoryList.Name = "gridHistoryList";
      this.gridHistoryList.ReadOnly = true;
      this.gridHistoryList.RowSelectorPane.Visible = false;
      this.gridHistoryList.SelectionMode = System.Windows.Forms.SelectionMode.One;
      this.gridHistoryList.Size = new System.Drawing.Size(440, 303);
      this.gridHistoryList.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.columnSortIndex});
      this.gridHistoryList.TabIndex = 0;
      this.gridHistoryList.CurrentRowChanged += new System.EventHandler(this.CurrentRowChanged);
      // 
      // columnDescription
      // 
      this.columnDescription.VisibleIndex = 3;
      this.columnDescription.Width = 55;
      this.columnDescription.Initialize("columnDescription", typeof(string));
      // 
      // columnDate
      // 
      this.columnDate.VisibleIndex = 0;
      this.columnDate.Width = 136;
      this.columnDate.Initialize("columnDate", typeof(string));
      // 
      // columnIcon
      // 
      this.columnIcon.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
      this.columnIcon.VisibleIndex = 1;
      this.columnIcon.Width = 32;
      this.columnIcon.Initialize("columnIcon", typeof(System.Drawing.Bitmap));
      // 
      // columnAge
      // 
      this.columnAge.Visible = false;
      this.columnAge.VisibleIndex = 2;
      this.columnAge.Initialize("columnAge", typeof(string));
      // 
      // columnSortIndex
      // 
      this.columnSortIndex.SortDirection = Xceed.Grid.SortDirection.Ascending;
      this.columnSortIndex.Visible = false;
      this.columnSortIndex.VisibleIndex = 4;
      this.columnSortIndex.Initialize("columnSortIndex", typeof(int));
      // 
      // dataRowTemplate1
      // 
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column4);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
      this.celldataRowTemplate1column1.Initialize("columnDate");
      this.celldataRowTemplate1column2.Initialize("columnDescription");
      this.celldataRowTemplate1column3.Initialize("columnIcon");
      this.celldataRowTemplate1column4.Initialize("columnAge");
      this.celldataRowTemplate1column11.Initialize("columnSortIndex");
      // 
      // groupByRow1
      // 
      this.groupByRow1.Visible = false;
      // 
      // columnManagerRow1
      // 
      this.columnManagerRow1.AllowCellNavigation = false;
      this.columnManagerRow1.AllowSort = false;
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column4);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
      this.columnManagerRow1.ShowFixedColumnSplitter = Xceed.Grid.ShowFixedColumnSplitter.Never;
      this.cellcolumnManagerRow1column1.Initialize("columnDate");
      this.cellcolumnManagerRow1column2.Initialize("columnDescription");
      this.cellcolumnManagerRow1column3.Initialize("columnIcon");
      this.cellcolumnManagerRow1column4.Initialize("columnAge");
      this.cellcolumnManagerRow1column11.Initialize("columnSortIndex");
      // 
      // group1
      // 
      this.group1.GroupBy = "columnAge";
      this.group1.HeaderRows.Add(this.groupManagerRow1);
      // 
      // groupManagerRow1
      // 
      this.groupManagerRow1.TitleFormat = "%GroupTitle%";
      // 
      // advancedPanelHistory
      // 
      this.advancedPanelHistory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.advancedPanelHistory.Controls.Add(this.gridHistoryList);
      this.advancedPanelHistory.Dock = System.Windows.Forms.DockStyle.Fill;
      this.advancedPanelHistory.Location = new System.Drawing.Point(0, 36);
      this.advancedPanelHistory.Name = "advancedPanelHistory";
      this.advancedPanelHistory.Size = new System.Drawing.Size(442, 305);
      this.advancedPanelHistory.TabIndex = 2;
      // 
      // toolbar
      // 
      this.toolbar.BackColor = System.Drawing.SystemColors.Control;
      this.toolbar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolFilterOnOff,
            this.toolFilterSettings,
            this.separatorTool1,
            this.toolExport,
            this.separatorTool2,
            this.toolClearHistoryMenu});
      this.toolbar.Location = new System.Drawing.Point(3, 3);
      this.toolbar.Name = "toolbar";
      this.toolbar.Size = new System.Drawing.Size(436, 26);
      this.toolbar.TabIndex = 0;
      this.toolbar.Text = "toolbar";
      // 
      // toolFilterOnOff
      // 
      this.toolFilterOnOff.Image = ((System.Drawing.Image)(resources.GetObject("toolFilterOnOff.Image")));
      this.toolFilterOnOff.Name = "toolFilterOnOff";
      this.toolFilterOnOff.Text = "Filter On/Off";
      this.toolFilterOnOff.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolFilterOnOff_Click);
      // 
      // toolFilterSettings
      // 
      this.toolFilterSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolFilterSettings.Image")));
      this.toolFilterSettings.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolSelectNone,
            this.toolSetFilterCurrentAlarms,
            this.toolSelectAll,
            this.separatorMenuItem1,
            this.toolNodeSystem,
            this.separatorMenuItem2,
            this.toolNodeSegment,
            this.separatorMenuItem3,
            this.toolNodeFielddevices,
            this.toolAddressFilter});
      this.toolFilterSettings.Name = "toolFilterSettings";
      this.toolFilterSettings.Text = "Filter Settings";
      this.toolFilterSettings.DropDownClosed += new System.EventHandler(this.toolFilterSettings_DropDownClosed);
      // 
      // toolSelectNone
      // 
      this.toolSelectNone.Name = "toolSelectNone";
      this.toolSelectNone.Text = "Select None";
      this.toolSelectNone.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolSelectNone_Click);
      // 
      // toolSetFilterCurrentAlarms
      // 
      this.toolSetFilterCurrentAlarms.Name = "toolSetFilterCurrentAlarms";
      this.toolSetFilterCurrentAlarms.Text = "Set Filter to Current Alarms";
      this.toolSetFilterCurrentAlarms.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolSetFilterCurrentAlarms_Click);
      // 
      // toolSelectAll
      // 
      this.toolSelectAll.Name = "toolSelectAll";
      this.toolSelectAll.Text = "Select All";
      this.toolSelectAll.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolSelectAll_Click);
      // 
      // separatorMenuItem1
      // 
      this.separatorMenuItem1.Name = "separatorMenuItem1";
      // 
      // toolNodeSystem
      // 
      this.toolNodeSystem.Name = "toolNodeSystem";
      this.toolNodeSystem.Text = "toolNodeSystem";
      // 
      // separatorMenuItem2
      // 
      this.separatorMenuItem2.Name = "separatorMenuItem2";
      // 
      // toolNodeSegment
      // 
      this.toolNodeSegment.Name = "toolNodeSegment";
      this.toolNodeSegment.Text = "toolNodeSegment";
      // 
      // separatorMenuItem3
      // 
      this.separatorMenuItem3.Name = "separatorMenuItem3";
      // 
      // toolNodeFielddevices
      // 
      this.toolNodeFielddevices.Name = "toolNodeFielddevices";
      this.toolNodeFielddevices.Text = "toolNodeFielddevices";
      // 
      // toolAddressFilter
      // 
      this.toolAddressFilter.Name = "toolAddressFilter";
      this.toolAddressFilter.Text = "Address Filter";
      // 
      // separatorTool1
      // 
      this.separatorTool1.Name = "separatorTool1";
      // 
      // toolExport
      // 
      this.toolExport.Image = ((System.Drawing.Image)(resources.GetObject("toolExport.Image")));
      this.toolExport.Name = "toolExport";
      this.toolExport.Text = "Export...";
      this.toolExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolExport_Click);
      // 
      // separatorTool2
      // 
      this.separatorTool2.Name = "separatorTool2";
      // 
      // toolClearHistoryMenu
      // 
      this.toolClearHistoryMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolClearHistoryMenu.Image")));
      this.toolClearHistoryMenu.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolClearSystemAndSegmentHistory,
            this.toolClearSegmentHistoryOnly});
      this.toolClearHistoryMenu.Name = "toolClearHistoryMenu";
      this.toolClearHistoryMenu.Text = "Clear History";
      this.toolClearHistoryMenu.VisibleChanged += new System.EventHandler(this.toolResetHistory_VisibleChanged);
      // 
      // toolClearSystemAndSegmentHistory
      // 
      this.toolClearSystemAndSegmentHistory.Image = ((System.Drawing.Image)(resources.GetObject("toolClearSystemAndSegmentHistory.Image")));
      this.toolClearSystemAndSegmentHistory.Name = "toolClearSystemAndSegmentHistory";
      this.toolClearSystemAndSegmentHistory.Text = "Clear system and segment entries";
      this.toolClearSystemAndSegmentHistory.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolClearSystemAndSegmentHistory_Click);
      // 
      // toolClearSegmentHistoryOnly
      // 
      this.toolClearSegmentHistoryOnly.Image = ((System.Drawing.Image)(resources.GetObject("toolClearSegmentHistoryOnly.Image")));
      this.toolClearSegmentHistoryOnly.Name = "toolClearSegmentHistoryOnly";
      this.toolClearSegmentHistoryOnly.Text = "Clear segment entries only";
      this.toolClearSegmentHistoryOnly.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolClearSegmentHistoryOnly_Click);
      // 
      // advancedPanelReasons
      // 
      this.advancedPanelReasons.Controls.Add(this.gridHistoryReasons);
      this.advancedPanelReasons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.advancedPanelReasons.Location = new System.Drawing.Point(0, 346);
      this.advancedPanelReasons.Name = "advancedPanelReasons";
      this.advancedPanelReasons.Size = new System.Drawing.Size(442, 150);
      this.advancedPanelReasons.TabIndex = 2;
      // 
      // gridHistoryReasons
      // 
      this.gridHistoryReasons.AccessibleName = "AlarmHistoryReasons";
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridHistoryReasons, true);
      this.gridHistoryReasons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridHistoryReasons.Location = new System.Drawing.Point(0, 0);
      this.gridHistoryReasons.Name = "gridHistoryReasons";
      this.gridHistoryReasons.Size = new System.Drawing.Size(442, 150);
      this.gridHistoryReasons.TabIndex = 0;
      // 
      // splitter1
      // 
      this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splitter1.Location = new System.Drawing.Point(0, 341);
      this.splitter1.Margin = new System.Windows.Forms.Padding(0);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(442, 5);
      this.splitter1.TabIndex = 3;
      this.splitter1.TabStop = false;
      this.splitter1.SplitterMoving += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoving);
      // 
      // advancedPanelControls
      // 
      this.advancedPanelControls.Controls.Add(this.advancedPanelHistory);
      this.advancedPanelControls.Controls.Add(this.splitter1);
      this.advancedPanelControls.Controls.Add(this.panelToolbarSeperator);
      this.advancedPanelControls.Controls.Add(this.toolbar);
      this.advancedPanelControls.Controls.Add(this.advancedPanelReasons);
      this.advancedPanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
      this.advancedPanelControls.Location = new System.Drawing.Point(182, 0);
      this.advancedPanelControls.Name = "advancedPanelControls";
      this.advancedPanelControls.Size = new System.Drawing.Size(442, 496);
      this.advancedPanelControls.TabIndex = 2;
      // 
      // panelToolbarSeperator
      // 
      this.panelToolbarSeperator.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelToolbarSeperator.Location = new System.Drawing.Point(0, 32);
      this.panelToolbarSeperator.Name = "panelToolbarSeperator";
      this.panelToolbarSeperator.Size = new System.Drawing.Size(442, 4);
      this.panelToolbarSeperator.TabIndex = 1;
      // 
      // AlarmHistory
      // 
      this.Controls.Add(this.advancedPanelControls);
      this.Name = "AlarmHistory";
      this.Size = new System.Drawing.Size(624, 496);
      this.FontChanged += new System.EventHandler(this.AlarmHistory_FontChanged);
      ((System.ComponentModel.ISupportInitialize)(this.gridHistoryList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.advancedPanelHistory.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.toolbar)).EndInit();
      this.advancedPanelReasons.ResumeLayout(false);
      this.advancedPanelControls.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}

 /*
  * Shows the current alarms delivered by one observer subscription as a read-only grid grouped by
  * category, and shows the reasons for the selected alarm in a second grid below it. OnInitialize
  * loads the diagnostics XML, and Initialize stores the control manager and loads icons and column
  * titles. ObserverValueChanged rebuilds every row on each update and restores the previous
  * selection by matching segment, address and alarm reference. A row whose alarm carries a value
  * reference gets a live cell adapter registered with the control manager, and Clear unregisters
  * these adapters before the rows are dropped.
  */
 using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Infrastructure.Helper;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Components.GUI.Xceed.Grid;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;
using System.Xml;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Adm.Controls.AlarmLists
{
  public partial class CurrentAlarmList : ParameterControlBase, IManagedControlContainer, IManageableControl
  {
    /// <summary>
    /// Minimum height in pixels of the alarm panel, enforced by the splitter handler and included
    /// in RequiredMinimumHeight.
    /// </summary>
    private const int PanelAlarmsMinimumHeight = 150;
    private IControlManager controlManager;
    /// <summary>
    /// Queried by GetXmlNode, GetReasons and GetDescription, so rows can only be built after
    /// OnInitialize has loaded it.
    /// </summary>
    private ExtendedXmlDocument xmlReasons;
    private Bitmap alarmIcon;
    private Bitmap warningIcon;

    public CurrentAlarmList()
    {
      // The license key is assigned before InitializeComponent creates the grid parts.
      Licenser.LicenseKey = PrireLin.Components.GUI.Xceed.Licenses.GetLicense(typeof(Licenser));
      InitializeComponent();

      dataRowTemplate1.AutoHeightMode = AutoHeightMode.Minimum;
      // Replaces the designer's string type so the value column matches the TextCellAdapter that
      // AddNewConfiguredDeviceRow puts into value cells.
      columnAlarmValue.SetDataType(TextCellAdapter.ColumnDataType);
    }

    protected override PrireLin.Frameworks.GUIBase.BaseControls.CaptionLabelOptions DefaultLabelSettings
    {
      get
      { 
	PrireLin.Frameworks.GUIBase.BaseControls.CaptionLabelOptions options = base.DefaultLabelSettings;
	options.Visible = false;
	return options;
      }
    }

    protected override PrireLin.Components.GUI.NativeControls.VerticalAlignment DefaultLineAlignment
    {
      get
      {
	return PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
      }
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      // A result that is not a string becomes null through the as cast.
      string path = resourceManager.GetObject(@"AlarmLists.Diagnostics.Files", @"diagnostics.xml") as string;
      xmlReasons = new ExtendedXmlDocument(path);
    }

    public override object Value
    {
      get
      {
	// return null is necessary for use of master-detail 
	return null;
      }
      set
      {
	// The control only displays data, so assigning a value always throws.
	throw new InvalidOperationException("Setting value is not allowed!");
      }
    }

    protected override void AddObserver(Observer parameterObserver)
    {
      // Narrows the main subscription to the "CurrentAlarmList" sub-path and removes four other
      // subscriptions of this observer.
      parameterObserver[-2147483647].DataPath = parameterObserver[-2147483647].DataPath.Append(new DataPath("CurrentAlarmList"));

      parameterObserver.RemoveSubscription(-2147483644);
      parameterObserver.RemoveSubscription(-2147483646);
      parameterObserver.RemoveSubscription(-2147483645);
      parameterObserver.RemoveSubscription(-2147483643);

    }

    protected override void ResetControl()
    {
      Clear();
    }

    protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
    {
      validationParamaterChanged = false;

      // Updates for any other client reference are ignored.
      if (updateEvent.ClientReference == -2147483647)
      {
	if (!(updateEvent.Value is GenericListValue<AlarmListDeviceItem>))
	{
	  DbC.Fail(this, "updateEvent has a wrong DataType for this type of control!");
	}
	GenericListValue<AlarmListDeviceItem> alarmList = updateEvent.Value as GenericListValue<AlarmListDeviceItem>;
	// An empty list clears rows and reasons and returns before BeginInit, so no init block is left
	// open.
	if (alarmList.Length == 0)
	{
	  Clear();
	  return;
	}

	gridAlarmList.BeginInit();
	// The selected alarm is read from the row Tag before Clear discards the rows; selectedRow is
	// then reset so it is non-null only if a rebuilt row matches.
	DataRow selectedRow = gridAlarmList.CurrentRow as DataRow;
	AlarmListDeviceItem selectedItem = null;
	if (selectedRow != null)
	{
	  selectedItem = selectedRow.Tag as AlarmListDeviceItem;
	}
	selectedRow = null;

	Clear();
	foreach(AlarmListDeviceItem item in alarmList.Value)
	{
	  DataRow newRow = AddNewConfiguredDeviceRow(item);
	  // If several new items match the old selection, the last one wins.
	  if (selectedItem != null && CompareAlarmListDeviceItem(item, selectedItem))
	        {
		  selectedRow = newRow;
	        }
	}

	// Sort directions are set inside the init block so the rebuilt rows are ordered on EndInit.
	columnAlarmDescription.SortDirection = SortDirection.Ascending;
	columnAlarmCategory.SortDirection = SortDirection.Descending;
	gridAlarmList.EndInit();

	if (selectedRow != null)
	{
	  // Selection is restored only after EndInit, and the row is scrolled to only while the
	  // control is visible.
	  gridAlarmList.SelectedRows.Clear();
	  gridAlarmList.SelectedRows.Add(selectedRow);
	  gridAlarmList.CurrentRow = selectedRow;
	  if (this.Visible)
	  {
	    selectedRow.BringIntoView();
	  }
	}
      }
    }

    protected override void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
    {
      // The grid is read-only, so content is always reported as valid.
      isValid = true;
      isDataTypeCompliant = true;
    }

    private DataRow AddNewConfiguredDeviceRow(AlarmListDeviceItem alarmItem)
    {
      DbC.RequireMemberNotNull(this, resourceManager);
      DataRow newRow = gridAlarmList.DataRows.AddNew();
      newRow.Tag = alarmItem;
      // The numeric alarm type goes into AccessibleDescription; only the two listed types get an
      // icon, others leave the cell empty.
      newRow.Cells[columnAlarmType.Index].AccessibleDescription = ((int)alarmItem.AlarmType).ToString();
      if (alarmItem.AlarmType == ExtendedNamurStatus.OutOfSpecification)
      {
	newRow.Cells[columnAlarmType.Index].Value = alarmIcon;
      }
      else if (alarmItem.AlarmType == ExtendedNamurStatus.MaintenanceRequired)
      {
	newRow.Cells[columnAlarmType.Index].Value = warningIcon;
      }

      string category;
      // With the default texts, SegmentId -1 gives "System", SegmentId 2 with address -1 gives
      // "Segment 3", and SegmentId 2 with address 5 gives "Fielddevices of Segment 3", since the
      // segment number is shown one-based.
      if (alarmItem.SegmentId == -1)
      {
	category = resourceManager.GetString("Adm2Controls.Strings", "CurrentAlarms.Category.System", "cde1e2d6-5723-487a-b5fd-a99456395369", "System", "System category");
      }
      else if (alarmItem.FielddeviceAddress == -1)
      {
	category = resourceManager.GetString(new LocalizedString("Adm2Controls.Strings", "CurrentAlarms.Category.Segment", "9ecf2407-f36f-4310-891f-faf58f4cffac", "Segment {0}", "Segment category", alarmItem.SegmentId + 1));
      }
      else
      {
	category = resourceManager.GetString(new LocalizedString("Adm2Controls.Strings", "CurrentAlarms.Category.Fielddevice", "4b579848-2fbb-43de-a7a0-4535e354e380", "Fielddevices of Segment {0}", "Fielddevices category", alarmItem.SegmentId + 1));
      }
      newRow.Cells[columnAlarmCategory.Index].Value = category;
      newRow.Cells[columnAlarmDescription.Index].Value = GetDescription(alarmItem);

      // The value cell is bound live: a DoubleAdapter on the referenced data path, shown as
      // percent through a TextCellAdapter that is registered with controlManager and later
      // unregistered by Clear.
      if(alarmItem.RefValueReference != null)
      {
	DoubleAdapter value = new DoubleAdapter();
	bool displayAsPercentValue = true;
	TextCellAdapter valueTextCellAdapter = new TextCellAdapter(value, displayAsPercentValue);
	(newRow.Cells[columnAlarmValue.Index] as ExtendedDataCell).CellAdapter = valueTextCellAdapter;
	value.DataPath = GetDataPathFromFullNameReference(alarmItem.RefValueReference.Value);
	value.DataPathValid = true;
	controlManager.RegisterManageableControl(valueTextCellAdapter);
      }

      newRow.EndEdit();

      return newRow;

    }

    /// <summary>
    /// controlManager must be set here before any update adds a row with a value reference, since
    /// AddNewConfiguredDeviceRow and Clear use it; icons loaded here are used for every later row.
    /// </summary>
    public void Initialize(IControlManager controlManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
    {
      this.controlManager = controlManager;
      alarmIcon = this.resourceManager.GetImage(@"Namur.Icons", @"DeviceStatus.OutOfSpecification", "45aba99b-de9c-4e6a-b593-0055d2277771");
      warningIcon = this.resourceManager.GetImage(@"Namur.Icons", @"DeviceStatus.MaintenanceRequired", "7962acc9-da7d-40c1-9757-994470119e6e");
      columnAlarmCategory.Title = this.resourceManager.GetString(@"Adm2Controls.Strings", @"CurrentAlarms.Column.Category", "517df4b4-b743-4b5b-8689-d23c6d731724", "", "column Title");
      columnAlarmDescription.Title = this.resourceManager.GetString(@"Adm2Controls.Strings", @"CurrentAlarms.Column.Description", "970e1937-6648-446b-91d7-a0ab01bda8b7", "Description", "column Title");
      columnAlarmType.Title = this.resourceManager.GetString(@"Adm2Controls.Strings", @"CurrentAlarms.Column.AlarmType", "8b2f637e-63c3-40a6-a92e-345800e4a0bb", "", "column Title");
      columnAlarmValue.Title = this.resourceManager.GetString(@"Adm2Controls.Strings", @"CurrentAlarms.Column.Value", "51120d7c-186c-47a9-b079-c12aa8b73773", "Value", "column Title");
    }

    /// <summary>
    /// Releasing clears all rows, which also unregisters their value adapters.
    /// </summary>
    void IManagedControlContainer.Release(ReleaseReason reason)
    {
      ResetControl();
    }

    /// <summary>
    /// The reasons grid follows the current row and is cleared for rows without a Tag or without a
    /// Reasons node.
    /// </summary>
    private void CurrentRowChanged(object sender, EventArgs e)
    {
      Row selectedRow = gridAlarmList.CurrentRow;
      if ((selectedRow != null) && (selectedRow.Tag != null))
      {
	AlarmListDeviceItem alarm = selectedRow.Tag as AlarmListDeviceItem;
	XmlNode reasons = GetReasons(alarm);
	if (reasons != null)
        {
	  gridAlarmReasons.SetReason(reasons, xmlReasons.NamespaceManager);
        }
	else
        {
	  gridAlarmReasons.Clear();
        }
      }
      else
      {
	gridAlarmReasons.Clear();
      }
    }

    /// <summary>
    /// Returns null when the alarm has no entry in the diagnostics document.
    /// </summary>
    private XmlNode GetReasons(AlarmListDeviceItem alarm)
    {
      XmlNode result = null;
      XmlNode alarmNode = GetXmlNode(alarm);
      if (alarmNode != null)
      {
	result = alarmNode.SelectSingleNode(@"default:Reasons", xmlReasons.NamespaceManager);
      }
      return result;
    }

    /// <summary>
    /// Falls back to the localized "Unknown (reference)" text when the alarm is not in the XML; for
    /// a field device the address is prepended, e.g. address 7 gives "Address 7", a line break,
    /// then the description.
    /// </summary>
    private string GetDescription(AlarmListDeviceItem alarm)
    {
      string result;
      XmlNode alarmNode = GetXmlNode(alarm);
      if (alarmNode != null)
      {
	XmlNode description = alarmNode.SelectSingleNode(@"default:Description", xmlReasons.NamespaceManager);
	result = description.InnerText;
      }
      else
      {
	result = resourceManager.GetString(new LocalizedString(@"Adm2Controls.Strings", @"UnknownAlarm", "b3deb58b-b252-4eea-a3bd-40fa96e7359a", "Unknown ({0})", "Unknown Alarm", alarm.RefAlarmReference));
      }
      if (alarm.FielddeviceAddress != -1)
      {
	result = "Address " + alarm.FielddeviceAddress.ToString() + System.Environment.NewLine + result;
      }
      return result;
    }

    private XmlNode GetXmlNode(AlarmListDeviceItem alarm)
    {
      DbC.RequireMemberNotNull(this, xmlReasons);
      string location = "System";
      // The most specific location wins: any address above -1 gives "Node", else a segment above
      // -1 gives "Segment", else "System".
      if (alarm.FielddeviceAddress > -1)
      {
	location = "Node";
      }
      else if (alarm.SegmentId > -1)
      {
	location = "Segment";
      }
      // Every element uses the "default" namespace prefix, and the alarm reference is matched
      // against the name attribute.
      return xmlReasons.SelectSingleNode(@"default:Config/default:" + location + @"/default:Alarms/default:Alarm[@name='" + alarm.RefAlarmReference + @"']");
    }

    private DataPath GetDataPathFromFullNameReference(string[] fullname)
    {
      // The first entry is dropped: {"a","b","c"} becomes the path {"b","c"}, so at least two
      // entries are required.
      DbC.Require(this, fullname.Length > 1, "Fullname shall have more than 1 entry");
      string[] localPath = new string[fullname.Length - 1];
      System.Array.Copy(fullname, 1, localPath, 0, fullname.Length - 1);
      return new DataPath(localPath);
    }

    private void CurrentAlarmList_FontChanged(object sender, EventArgs e)
    {
      // Group header rows use a bold copy of the control font, rebuilt on each font change.
      groupManagerRow1.Font = new Font(this.Font, FontStyle.Bold);
    }

    /// <summary>
    /// Prüft, ob zwei AlarmListDeviceItems den gleichen Alarm des gleichen Feldgerätes repräsentieren
    /// </summary>
    /// <param name="a">Erstes AlarmListDeviceItem</param>
    /// <param name="b">Zweites AlarmListDeviceItem</param>
    /// <returns>true, wenn die AlarmListDeviceItems des gleichen feldgerätes repräsentieren, ansonste false</returns>
    private bool CompareAlarmListDeviceItem(AlarmListDeviceItem a, AlarmListDeviceItem b)
    {
      DbC.RequireParameterNotNull(this, a);
      DbC.RequireParameterNotNull(this, b);

      // Items are equal when segment, address and alarm reference all match; alarm type and value
      // are not compared.
      bool ret = (a.SegmentId == b.SegmentId);
      ret &= (a.FielddeviceAddress == b.FielddeviceAddress);
      ret &= (a.RefAlarmReference == b.RefAlarmReference);

      return ret;
    }

    protected override Control GetEditControl()
    {
      return gridAlarmList;
    }

    protected override ParameterControlType GetEditControlType()
    {
      return ParameterControlType.ManualDataType;
    }

    private void Clear()
    {
      // Only value cells holding a registered adapter are unregistered; rows without a value
      // reference have none.
      foreach (DataRow row in gridAlarmList.DataRows)
      {
	ExtendedDataCell dataCell = row.Cells[columnAlarmValue.Index] as ExtendedDataCell;
	if (dataCell != null)
	{
	  IManagedControlContainer valueCellAdapter = dataCell.CellAdapter as IManagedControlContainer;
	  if (valueCellAdapter != null)
	  {
	    controlManager.UnregisterManageableControl(valueCellAdapter);
	  }
	}
      }
      gridAlarmList.DataRows.Clear();
      gridAlarmReasons.Clear();
    }

    protected override void ControlStateChanged(bool enabled, bool readOnly)
    {
      // Only the enabled state is applied; readOnly is ignored because the grid is always
      // read-only.
      this.advancedPanelControls.Enabled = enabled;
    }

    private void splitter1_SplitterMoving(object sender, SplitterEventArgs e)
    {
      // Example: with the panel top at 0, dragging to SplitY 100 is clamped to 150.
      if (e.SplitY - advancedPanelAlarms.Top < PanelAlarmsMinimumHeight)
      {
	e.SplitY = advancedPanelAlarms.Top + PanelAlarmsMinimumHeight;
      }
    }

    /// <summary>
    /// Returns the minimum required height of the control
    /// </summary>
    public int RequiredMinimumHeight
    {
      get
      {
	// With the designer sizes this is 0 + 150 + 5 + 150 = 305.
	return advancedPanelAlarms.Top + PanelAlarmsMinimumHeight + splitter1.Height + advancedPanelReasons.Height;
      }
    }

  }
}
